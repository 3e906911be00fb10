/*
 * Adds to the partial ObjectControlpoints class a private enum of eleven control point tab page
 * types.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Runtime.Remoting.Services;
using Xceed.Grid;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.CommonClassLib;
using VideoOS.Platform;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.AdgangsEditor
{
    public partial class ObjectControlpoints : ObjectBase
    {
        /// <summary>
        /// Members get implicit values by position, Identification 0 through Note 10, so reordering
        /// them changes any number stored or cast from them.
        /// </summary>
        private enum ControlpointTabPageType
        {
            Identification,
            Surveillance,
            SaftyLevel,
            DAS,
            UsedBy,
            Persons,
            Timetables,
            LogSettings,
            Input,
            Output,
            Note
        }
    }
}
