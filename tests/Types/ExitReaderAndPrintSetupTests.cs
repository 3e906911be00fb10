using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.PrintSetup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Xunit;

namespace UniLock.Tests.Types
{
    public class ExitReaderAndPrintSetupTests
    {
        /// <summary>
        /// The DAS out-reader setting as the editor stores it (UdlaeserFunktion 0/1/2, ObjectControlpoints) reads
        /// through the Web API and writes back as the same number, the one the poller sends to the unit.
        /// </summary>
        [Theory]
        [InlineData(0, WebAPIExitReaderFunction.PostponeMinutesAndUnlock)]
        [InlineData(1, WebAPIExitReaderFunction.NoPostponeMinutes)]
        [InlineData(2, WebAPIExitReaderFunction.NoUnlock)]
        public void TheStoredOutReaderSettingReadsAndWritesThroughTheWebApi(int stored, WebAPIExitReaderFunction dto)
        {
            Assert.Equal(dto, WebAPIOutReaderFunctionalityMapper.MapToDto((OutReaderFunction)stored));
            Assert.Equal(stored, (int)WebAPIOutReaderFunctionalityMapper.MapToDomain(dto));
        }

        /// <summary>The control-point print setup's extra fields, saved as rows and read back by the factory.</summary>
        [Fact]
        public void TheControlPointPrintSetupKeepsItsExtraFields()
        {
            var setup = new LDPrintSetupControlpoint(5, "PC1", 3001, PrintSetupFilterMode.All, new List<long> { 1 }, true,
                new Dictionary<long, long> { [0] = 7, [1] = 9 }, false);
            setup.Convert(out dbPrintSetup row);
            var items = new List<dbPrintSetupItem>();
            setup.Convert(ref items);

            var read = (LDPrintSetupControlpoint)new PrintSetupFactory().Create(row, items);

            Assert.Equal(new Dictionary<long, long> { [0] = 7, [1] = 9 }, read.SelectedExtraFieldIds);
        }
    }
}
