using System.Collections.Generic;

using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

using ColumnSetup = Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation.ColumnSetup;
using PrimaryKeySetup = Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation.PrimaryKeySetup;
using RawBaseTypeObject = Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance.RawBaseTypeObject;
using RawBaseTypeObjects = Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.RawBaseTypeObjects;
using SqlCompareCondition = Syvoto.SharedLibrary.Sql.SqlCompareCondition;
using ISqlCondition = Syvoto.SharedLibrary.Sql.ISqlCondition;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    /// <summary>
    /// Opdaterer databasen til en struktur, der gemmer en liste over underfoldere til billedeindlæsning. Hvis brugeren har valgt stamdatafelt som kilde til billeder, så skal altså Person, PersonAfdeling og PersonStilling medtages i billedesøgning
    /// </summary>
    internal class Update_DataDb_20130807 : DataDbUpdate
    {
        /// <summary>
        /// Tabelnavn for billedmapperne
        /// </summary>
        private const string TablePictureFolderName = "PictureFolderName";

        /// <summary>
        /// Execute databaseopdatering
        /// </summary>
        public override void Execute()
        {
            // OID is the only column that is not nullable, because it becomes the primary key
            // below.
            List<ColumnSetup> colSetups;

            // Opret tabellen, der skal indeholde listen over billedmapper
            colSetups = new List<ColumnSetup>()
            {
                new ColumnSetup("OID", ULDataType.Int, false),
                new ColumnSetup("Navn", ULDataType.NVarChar(50), true),
                new ColumnSetup("Oprettet", ULDataType.DateTime, true),
                new ColumnSetup("Aendret", ULDataType.DateTime, true),
                new ColumnSetup("FeltNr", ULDataType.Int, true),
                new ColumnSetup("LeadingSeparator", ULDataType.NVarChar(20), true),
                new ColumnSetup("StamdataFeltNr", ULDataType.Int, true)
            };

            // Primærnøgle
            PrimaryKeySetup pkSetup = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName(TablePictureFolderName), "OID");

            // The table must exist before LoadPicturePathSetup, because loading and GetSchema both
            // read TablePictureFolderName.
            SchemaManipulator.CreateTable(DatabaseType, TablePictureFolderName, colSetups, pkSetup);

            // If no environment row exists, a blank object built from the schema is used. Its
            // UseStamdataPicture is then not a bool, so the migration branch below is skipped.
            IRawBaseTypeObject rawEnvironmentSetup;
            LoadEnvironmentSetup(out rawEnvironmentSetup);

            // After loading, PicturePathSetup guarantees exactly five entries, so indexes 0 to 2
            // below always exist.
            IRawBaseTypeObjects rawPicturePathSetups;
            LoadPicturePathSetup(out rawPicturePathSetups);

            // Hvis omgivelserne bruger stamdatabilleder, så angives stamdatafeltet i de første billedmapper
            if (rawEnvironmentSetup["UseStamdataPicture"] is bool &&
                (bool)rawEnvironmentSetup["UseStamdataPicture"])
            {
                // Personfeltet opdateres med stamdatafeltet fra omgivelserne
                ((IDictionary<string, object>)rawPicturePathSetups[0])["FeltNr"] = 0;
                ((IDictionary<string, object>)rawPicturePathSetups[0])["LeadingSeparator"] = string.Empty;
                ((IDictionary<string, object>)rawPicturePathSetups[0])["StamdataFeltNr"] = rawEnvironmentSetup["StamdataPictureField"];

                // Personafdeling og personstilling skal så også indlæses
                ((IDictionary<string, object>)rawPicturePathSetups[1])["FeltNr"] = 1;
                ((IDictionary<string, object>)rawPicturePathSetups[1])["LeadingSeparator"] = string.Empty;
                ((IDictionary<string, object>)rawPicturePathSetups[1])["StamdataFeltNr"] = -1;

                ((IDictionary<string, object>)rawPicturePathSetups[2])["FeltNr"] = 2;
                ((IDictionary<string, object>)rawPicturePathSetups[2])["LeadingSeparator"] = string.Empty;
                ((IDictionary<string, object>)rawPicturePathSetups[2])["StamdataFeltNr"] = -1;
            }

            // Save runs in every case, even when nothing was changed, so the five folders created
            // by PicturePathSetup are always written.
            SavePicturePathSetup(rawPicturePathSetups);
        }

        /// <summary>
        /// Ændrer miljøsetup, så det passer til den nye måde at indstille sti på
        /// </summary>
        /// <param name="environmentSetup">Miljøsetup til at rense</param>
        private static void EnvironmentSetup(ref IRawBaseTypeObject environmentSetup)
        {
            // Er der ingen sti til personbilleder, så slås den brugerdefinerede sti fra
            if (!(environmentSetup["PersonPicturePath"] is string) ||
                ((string)environmentSetup["PersonPicturePath"]).Length == 0)
            {
                ((IDictionary<string, object>)environmentSetup)["CustomPath"] = false;
            }
        }

        /// <summary>
        /// Ændrer billedsti-indstillinger, så antallet passer til, hvad vi har brug for nu
        /// </summary>
        /// <param name="rawPicturePathSetups">Billedsti-indstillinger til at rense</param>
        private static void PicturePathSetup(ref IRawBaseTypeObjects rawPicturePathSetups)
        {
            // Hvis der ikke er fem i alt, så fjernes alle, og der oprettes fem nye billedmapper
            if (rawPicturePathSetups.Count != 5)
            {
                // Any count other than five, including zero, throws away all loaded rows, so
                // partially filled data is never kept.
                rawPicturePathSetups.Clear();

                // This gives FeltNr values 0, 1, 2, 3 and 4, one for each index, with
                // StamdataFeltNr set to -1, which the migration above also uses for folders that
                // have no master-data field.
                for (int fieldNumberIndex = 0; fieldNumberIndex < 5; fieldNumberIndex++)
                {
                    // The new object reuses the field list of the collection, so it has the same
                    // columns as the loaded or schema-built set.
                    RawBaseTypeObject rawBaseTypeObject = new RawBaseTypeObject((uint)DataContractBaseType.PictureFolder, rawPicturePathSetups.Fields)
                    {
                        ["FeltNr"] = fieldNumberIndex,
                        ["StamdataFeltNr"] = -1
                    };

                    // OID is not set here, so these new objects carry whatever the constructor
                    // gives for OID when they are saved.
                    rawPicturePathSetups.Add(rawBaseTypeObject);
                }
            }
        }

        /// <summary>
        /// Henter miljøet fra databasen og renser det op
        /// </summary>
        /// <param name="rawEnvironmentSetup">Miljøsetup, renset, hvis det er nødvendigt</param>
        private void LoadEnvironmentSetup(out IRawBaseTypeObject rawEnvironmentSetup)
        {
            // Vi anvender det rå datalag for at indlæse objektet
            if (!RawDataLayerWrapped.LoadBaseTypeObject(out rawEnvironmentSetup, (uint)DataContractBaseType.Environment, this.DatabaseType, "IndstillingsOmgivelser").IsOk)
            {
                // Der var ikke noget miljøsetup i databasen, derfor opretter vi et komplet nyt miljøsetup
                List<string> fields;
                // Vi spørger skemaet om feltnavnene til et komplet miljøsetup
                RawDataLayerWrapped.GetSchema(out fields, this.DatabaseType, "IndstillingsOmgivelser");

                // Vi returnerer et nyt miljøsetup
                rawEnvironmentSetup = new RawBaseTypeObject((uint)DataContractBaseType.Environment, fields);
            }

            // Vi korrigerer de indlæste feltværdier
            EnvironmentSetup(ref rawEnvironmentSetup);
        }

        /// <summary>
        /// Henter alle sti-indstillingerne fra databasen og renser dem op, hvis det er nødvendigt
        /// </summary>
        /// <param name="rawPicturePathSetups">Billedsti-indstillinger, renset, hvis det er nødvendigt</param>
        private void LoadPicturePathSetup(out IRawBaseTypeObjects rawPicturePathSetups)
        {
            // Vi anvender det rå datalag for at indlæse billedmapperne
            if (!RawDataLayerWrapped.LoadBaseTypeObjects(out rawPicturePathSetups, (uint)DataContractBaseType.PictureFolder, this.DatabaseType, TablePictureFolderName).IsOk)
            {
                // This fallback is reached when loading fails. It builds an empty collection with
                // the table's column names, and PicturePathSetup then fills it with five entries.
                List<string> fields;
                RawDataLayerWrapped.GetSchema(out fields, this.DatabaseType, TablePictureFolderName);

                rawPicturePathSetups = new RawBaseTypeObjects((uint)DataContractBaseType.PictureFolder, fields);
            }

            // Vi korrigerer de indlæste feltværdier
            PicturePathSetup(ref rawPicturePathSetups);
        }

        /// <summary>
        /// Gemmer sti-indstillinger til databasen
        /// </summary>
        /// <param name="rawPicturePathSetups">Billedsti-indstillinger, der skal gemmes</param>
        private void SavePicturePathSetup(IRawBaseTypeObjects rawPicturePathSetups)
        {
            // Først skal eksisterende sti-indstillinger fjernes fra databasen
            RawDataLayerWrapped.DeleteBaseTypeObjects(this.DatabaseType, TablePictureFolderName, string.Empty, 0);

            // Derefter gemmes hver sti-indstilling
            foreach (IRawBaseTypeObject rawPicturePathSetup in rawPicturePathSetups)
            {
                // Each row is saved with a condition on its own OID. The table was just emptied,
                // so this condition matches no existing row.
                ISqlCondition rawPicturePathSetupCondition = SqlCompareCondition.Equals("OID", rawPicturePathSetup["OID"]);
                RawDataLayerWrapped.SaveBaseTypeObject(rawPicturePathSetup, this.DatabaseType, TablePictureFolderName, rawPicturePathSetupCondition.ToString());
            }
        }
    }
}
