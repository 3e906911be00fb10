/*
 * Prints persons in a long form, one block per person, and a block can run across several pages.
 * PrintPersonLongFormController loads one person's data through the service client and passes it
 * to PrintLongFormData. PrintLongFormData writes six sections in a fixed order: master data, keys,
 * validity periods, group rights, door rights and effective rights. Each section asks the print
 * calculator for room and returns false when the page is full. Done flags and row counters for
 * each section keep the progress, so the next call for the same person resumes where the last page
 * stopped. They are cleared once the person is complete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Formatting;
using Syvoto.UniLock.AdgangsEditor.Print.Common;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.UnilockCommonResources;
using static Syvoto.UniLock.AdgangsEditor.Print.Common.PrintWriterFormatted;
using EnumForUploadTilOnguard = Syvoto.UniLock.AdgangsEditor.Print.Persons.PrintItemEnumeration;
using PrFileOffset = Syvoto.UniLock.AdgangsEditor.Print.Common.PrintWriterFormatted.EnumHColumns;


namespace Syvoto.UniLock.AdgangsEditor.Print.Persons
{
    /// <summary>
    /// Resume state lives in instance fields, so calls for different persons must not be
    /// interleaved while a person is unfinished.
    /// </summary>
    public abstract class PrintPersonsOutputCreatorLongFormBase : PrintPersonsOutputCreatorBase
    {
        #region Fields
        /// <summary>
        /// Counts persons finished so far; in one-person-per-page mode it is reset to 0 once it
        /// reaches the requested number of persons.
        /// </summary>
        protected int m_PrintPersonLongFormControllerCounter;

        /// <summary>
        /// Control point names keyed by oid, used to label the rows of the door and effective
        /// rights sections.
        /// </summary>
        private readonly dbOIDDictionary m_Controlpoints;
        /// <summary>
        /// Timetable names keyed by oid; oids 1, 2 and 4 are answered from resource texts before
        /// this dictionary is consulted.
        /// </summary>
        private readonly dbOIDDictionary m_Timetables;

        /// <summary>
        /// When true, each finished person ends the page.
        /// </summary>
        private readonly bool m_OnePersonPrPage;

        /// <summary>
        /// Index of the next row to print in each list section; kept across pages and cleared when
        /// the person is done.
        /// </summary>
        private int m_PeriodOfValidityCounter;
        private int m_GroupAccessRightsCounter;
        private int m_DoorAccessRightsCounter;
        private int m_EffectiveAccessRightsCounter;

        /// <summary>
        /// Set once a section has printed completely, so a resumed call skips it.
        /// </summary>
        private bool m_PrintEffectiveAccessRightsDone;
        private bool m_PrintDoorAccessRightsDone;
        private bool m_PrintGroupAccessRightsDone;
        private bool m_PrintPeriodOfValiditDone;
        private bool m_PrintColumnsPersonLongFormDone;
        private bool m_PrintKeyDataDone;
        #endregion

        #region Constructor and Destructor
        protected PrintPersonsOutputCreatorLongFormBase(IPrintWriterFormatted printWriter, IPrintCalculator printCalculator, dbIndstillingsOmgivelse environmentSetup, dbOIDDictionary persons, dbOIDDictionary controlpoints, dbOIDDictionary timetables, Dictionary<int, Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil.ComboBoxItemOid> selectedColumns, bool onePersonPrPage) : base(printWriter, printCalculator, environmentSetup, persons, selectedColumns)
        {
            m_OnePersonPrPage = onePersonPrPage;
            m_Controlpoints = controlpoints;
            m_Timetables = timetables;
            
        }



        #endregion



        #region Public   Methods

        /// <summary>
        /// Only prepares the writer for long-form output; the person blocks are printed through
        /// PrintPersonLongFormController.
        /// </summary>
        public override void DrawResult()
        {
            m_PrintWriter.SetupLongFormPrint();
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Returns true when the current page is finished. Either the person ran past the page
        /// bottom, so HasMorePages is true and the state is kept, or the person ended in
        /// one-person-per-page mode. Returns false when a load fails, or when a person finished
        /// outside that mode, so more can follow on the same page. numberOfPersons only matters in
        /// one-person-per-page mode. Example with three persons: the third completion makes the
        /// counter 3, HasMorePages becomes false and the counter goes back to 0.
        /// </summary>
        protected bool PrintPersonLongFormController(long personOid, int numberOfPersons)
        {
            var serviceClient = ULServiceClient.UniqueInstance;

            // Both loads must succeed; if either fails nothing is printed and the person counter
            // is not advanced.
            var persistedPersonRes = serviceClient.Data.LoadForEdit_Personer(personOid, out dbPerson person, out var accessRights, out var masterData, out var keyList, out var validPeriodes, out var groupAccessRights);

            if (persistedPersonRes.IsOk)
            {
                var persistedEffectiveGroupAccessRightsRes = serviceClient.Data.LoadAllEffektivAdgangsRettighederForPersistedULPerson(out var effectiveAccessRights, personOid);

                if (persistedEffectiveGroupAccessRightsRes.IsOk)
                {
                    // A false result means a section hit the page bottom; flags and counters stay
                    // as they are, so the next page resumes inside this person.
                    if (!PrintLongFormData(person, accessRights, masterData, keyList, validPeriodes, groupAccessRights, effectiveAccessRights))
                    {
                        m_PrintWriter.HasMorePages = true;
                        return true;
                    }

                    m_PrintPersonLongFormControllerCounter++;
                    // Must run after the counter increment and before the next person, or that
                    // person's sections would be skipped as already done.
                    ClearFlagsForPrintAllPersonsLongForm();

                    if (m_OnePersonPrPage)
                    {
                        // All requested persons are printed: no further page is asked for, and the
                        // counter is reset to zero.
                        if (m_PrintPersonLongFormControllerCounter >= numberOfPersons)
                        {
                            m_PrintPersonLongFormControllerCounter = 0;
                            m_PrintWriter.HasMorePages = false;
                            return true;
                        }

                        m_PrintWriter.HasMorePages = true;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Each section returns true when it is done or not selected, so a false stops the chain
        /// and the later sections wait for the next page. On resume the earlier sections return at
        /// once through their done flags.
        /// </summary>
        protected bool PrintLongFormData(dbPerson person, List<dbPersonDirectAccessRight> accessRights, LDPersonMasterData masterData, List<dbNoegle> keyList, List<dbGyldighedsPeriode> validPeriodes, List<PersonGroupMembership> groupAccessRights, List<dbEffektivAdgangsRettighed> effectiveAccessRights)
        {
            if (!PrintMasterData(person, masterData))
                return false;

            if (!PrintKeyData(person, keyList))
                return false;

            if (!PrintPeriodOfValidity(person, validPeriodes))
                return false;

            if (!PrintGroupAccessRights(groupAccessRights))
                return false;

            if (!PrintDoorAccessRights(accessRights))
                return false;

            if (!PrintEffectiveAccessRights(effectiveAccessRights))
                return false;

            return true;
        }

        protected void PrintPageNumber()
        {
            m_PrintWriter.PrintPageNumber();
        }
        #endregion

        #region Private  Methods
        /// <summary>
        /// Resets every counter and done flag so the next person starts again at the master data.
        /// </summary>
        private void ClearFlagsForPrintAllPersonsLongForm()
        {
            m_EffectiveAccessRightsCounter = m_DoorAccessRightsCounter = m_GroupAccessRightsCounter = m_PeriodOfValidityCounter = 0;
            m_PrintEffectiveAccessRightsDone = m_PrintDoorAccessRightsDone = m_PrintGroupAccessRightsDone = m_PrintPeriodOfValiditDone = m_PrintKeyDataDone = m_PrintColumnsPersonLongFormDone = false;
        }
        private bool PrintMasterData(dbPerson person, LDPersonMasterData masterData)
        {
            // Master data is printed all at once: if it does not fit, nothing is written and the
            // whole block moves to the next page.
            if (m_PrintColumnsPersonLongFormDone)
                return true;

            // The number of lines asked for is the selected column count minus five.
            if (!m_PrintCalculator.HasRoomForLines(m_SelectedColumns.Count - 5, false))
                return false;

            m_PrintWriter.DrawCenterText(person.ObjectName);
            m_PrintWriter.NewLine();

            foreach (var item in m_SelectedColumns)
            {
                var ignoreColumn = false;
                var selectedColumn = (EnumForUploadTilOnguard)item.Value.Data;

                // Columns in the enumeration range from Noegle to Effektiv_K_Punkt are skipped
                // here; the later sections test for those values themselves.
                if (selectedColumn >= EnumForUploadTilOnguard.Noegle && selectedColumn <= EnumForUploadTilOnguard.Effektiv_K_Punkt)
                    ignoreColumn = true;

                if (ignoreColumn)
                    continue;

                m_PrintWriter.AddField(item.Value.Text, (int)PrFileOffset.Hovedkolonne_0);
                // The column's Data and MasterDataFieldNumber.No_01 go to
                // MasterDataFieldNumberUtils.Get to pick the master data field whose text follows
                // the colon.
                m_PrintWriter.AddField(": " + masterData.TryGetText(MasterDataFieldNumberUtils.Get(item.Value.Data, MasterDataFieldNumber.No_01)), (int)PrFileOffset.Hovedkolonne_1);
                m_PrintWriter.NewLine();
            }

            // Marks the block done and reports success in one step.
            return m_PrintColumnsPersonLongFormDone = true;
        }

        private bool PrintKeyData(dbPerson person, List<dbNoegle> keyList)
        {
            if (m_PrintKeyDataDone)
                return true;

            // This room check runs before the column test, so five free lines are needed even when
            // keys are not selected, and in that case the done flag stays false.
            if (!m_PrintCalculator.HasRoomForLines(5, false))
                return false;

            var finished = true;

            if (m_SelectedColumns.Values.Any(n => n.Data == (int)EnumForUploadTilOnguard.Noegle))
            {
                m_PrintWriter.NewLine();
                m_PrintWriter.DrawLineWithCenterText("Nøgledata");
                m_PrintWriter.NewLine();

                // Checked when no key is active; an empty key list also checks it, since All is
                // true on an empty sequence.
                m_PrintWriter.DrawCheckBox((int)EnumKolonner.Hovedkolonne_0, keyList.All(k => !k.Aktiv));
                m_PrintWriter.AddField("ingen aktiv nøgle eller PIN-kode", (int)PrFileOffset.Hovedkolonne_0, false, 20);
                m_PrintWriter.NewLine();

                m_PrintWriter.AddField("PIN-kode: " + GetPinCode(person), (int)PrFileOffset.Hovedkolonne_0, false, 20);
                m_PrintWriter.NewLine();

                foreach (var key in keyList)
                {
                    // Keys with neither text nor data are left out.
                    if (string.IsNullOrEmpty(key.NoegleTekst) && string.IsNullOrEmpty(key.NoegleData))
                        continue;

                    m_PrintWriter.DrawCheckBox((int)EnumKolonner.Hovedkolonne_0, key.Aktiv);

                    m_PrintWriter.AddField("Nøgletekst for " + PrintKeyUtil.GetKeyName(key) + ": " + key.NoegleTekst, (int)PrFileOffset.Hovedkolonne_0, false, 20);
                    m_PrintWriter.NewLine();

                    m_PrintWriter.AddField("Nøglekode: " + GetKeyCode(key), (int)PrFileOffset.Hovedkolonne_0, false, 20);
                    m_PrintWriter.AddField("Nøgledata: " + key.NoegleData, (int)PrFileOffset.Hovedkolonne_2);
                    m_PrintWriter.NewLine();
                }

                m_PrintWriter.DrawLine();
                m_PrintWriter.NewLine();
                m_PrintWriter.NewLine();

                // Marked done before the trailing room check, so a false result below does not
                // repeat the keys on the next page.
                m_PrintKeyDataDone = true;

                // With fewer than four lines left, the page ends here rather than starting the
                // next section at its bottom.
                if (!m_PrintCalculator.HasRoomForLines(4, false))
                    finished = false;
            }

            return finished;
        }

        private bool PrintPeriodOfValidity(dbPerson person, List<dbGyldighedsPeriode> validPeriodes)
        {
            if (m_PrintPeriodOfValiditDone)
                return true;

            // Ten lines are required on every call, including a resumed one.
            if (!m_PrintCalculator.HasRoomForLines(10, false))
                return false;

            if (m_SelectedColumns.Values.Any(n => n.Data == (int)EnumForUploadTilOnguard.Gyldighedsperiode))
            {
                // A zero counter means the section has not started, so the title and column
                // headings appear only on the section's first page.
                if (m_PeriodOfValidityCounter == 0)
                {
                    m_PrintWriter.NewLine();
                    m_PrintWriter.DrawLineWithCenterText("Gyldighedsperioder");
                    m_PrintWriter.NewLine();

                    // Without periods, only the title and the closing line are printed.
                    if (validPeriodes.Count > 0)
                    {
                        // Checked when the person's validity control is period based.
                        m_PrintWriter.DrawCheckBox((int)EnumKolonner.Hovedkolonne_0, person.GyldighedsStyring == ValidityValues.Period_based);
                        m_PrintWriter.AddField("Gyldighedsperioder aktiv", (int)PrFileOffset.Hovedkolonne_0, false, 15);

                        m_PrintWriter.NewLine();
                        m_PrintWriter.NewLine();

                        m_PrintWriter.AddField("Fra", (int)PrFileOffset.Hovedkolonne_0);
                        m_PrintWriter.AddField("Til", (int)PrFileOffset.Hovedkolonne_1);
                        m_PrintWriter.AddField("Beskrivelse", (int)PrFileOffset.Hovedkolonne_2);
                        m_PrintWriter.NewLine(true);
                    }
                }

                while (m_PeriodOfValidityCounter < validPeriodes.Count)
                {
                    // Room is checked before the row is written, as in the other sections. A row
                    // that does not fit is printed first on the next page.
                    if (!m_PrintCalculator.HasRoomForLines(1, false) && m_PeriodOfValidityCounter < validPeriodes.Count) //Sikrer at man kan se om der er flere records tilbage, og ikke kun printer de ting i bunden
                        return false;

                    string text;
                    var validPeriod = validPeriodes[m_PeriodOfValidityCounter];

                    // A start year up to 1800 prints as <<<. A start at midnight prints the date
                    // only; any other time adds hours and minutes, for example 08:30.
                    if (validPeriod.FromDateTime.Year <= 1800)
                        text = "<<<";
                    else if (validPeriod.FromDateTime.Hour == 0 && validPeriod.FromDateTime.Minute == 0)
                        text = FormatUtils.FormatTime_YMD(validPeriod.FromDateTime);
                    else
                        text = FormatUtils.FormatTime_YMD_HM(validPeriod.FromDateTime);

                    m_PrintWriter.AddField(text, (int)PrFileOffset.Hovedkolonne_0);

                    // Likewise an end year above 9000 prints as >>>, and the same midnight rule
                    // picks the format.
                    if (validPeriod.ToDateTime.Year > 9000)
                        text = ">>>";
                    else if (validPeriod.ToDateTime.Hour == 0 && validPeriod.ToDateTime.Minute == 0)
                        text = FormatUtils.FormatTime_YMD(validPeriod.ToDateTime);
                    else
                        text = FormatUtils.FormatTime_YMD_HM(validPeriod.ToDateTime);

                    m_PrintWriter.AddField(text, (int)PrFileOffset.Hovedkolonne_1);

                    m_PrintWriter.AddField(validPeriod.Description, (int)PrFileOffset.Hovedkolonne_2, false, 0, true);
                    m_PrintWriter.NewLine();

                    // Advanced only after the row is written, so a page break leaves it pointing
                    // at the first unprinted row.
                    m_PeriodOfValidityCounter++;
                }

                // Set only when the loop ran to the end; an early return leaves it false for the
                // resume.
                m_PrintPeriodOfValiditDone = true;
                m_PrintWriter.DrawLine();

                m_PrintWriter.NewLine();
                m_PrintWriter.NewLine();
            }

            return true;
        }
        private bool PrintGroupAccessRights(List<PersonGroupMembership> groupAccessRights)
        {
            if (m_PrintGroupAccessRightsDone)
                return true;

            // Same room check before the column test as in the key section.
            if (!m_PrintCalculator.HasRoomForLines(5, false))
                return false;

            if (m_SelectedColumns.Values.Any(n => n.Data == (int)EnumForUploadTilOnguard.Gruppe_adgangsrettigheder))
            {
                // The title is written only when the section starts, not when it resumes on a new
                // page.
                if (m_GroupAccessRightsCounter == 0)
                {
                    m_PrintWriter.NewLine();
                    m_PrintWriter.DrawLineWithCenterText("Gruppe adgangsrettigheder");
                    m_PrintWriter.NewLine();
                }

                //Sorter de grupper der er sendt med alfabetisk
                var list = groupAccessRights
                    .Select(ar => ar.GroupName)
                    .OrderBy(ar => ar)
                    .ToList();

                // The list is rebuilt and sorted on every call and the counter indexes into it, so
                // the same input must sort the same way for a resumed page to continue at the
                // right name.
                while (m_GroupAccessRightsCounter < list.Count)
                {
                    if (!m_PrintCalculator.HasRoomForLines(1, false) && m_GroupAccessRightsCounter < list.Count) //Sikrer at man kan se om der er flere records tilbage, og ikke kun printer de ting i bunden
                        return false;

                    m_PrintWriter.AddField(list[m_GroupAccessRightsCounter], (int)PrFileOffset.Hovedkolonne_0);
                    m_PrintWriter.NewLine();

                    m_GroupAccessRightsCounter++;
                }

                m_PrintGroupAccessRightsDone = true;
                m_PrintWriter.DrawLine();
                m_PrintWriter.NewLine();
                m_PrintWriter.NewLine();
            }

            return true;
        }

        private bool PrintDoorAccessRights(List<dbPersonDirectAccessRight> accessRights)
        {
            if (m_PrintDoorAccessRightsDone)
                return true;

            if (!m_PrintCalculator.HasRoomForLines(5, false))
                return false;

            // The section is printed only when the K_Punkt_adgangsrettigheder column is selected.
            if (m_SelectedColumns.Values.Any(n => n.Data == (int)EnumForUploadTilOnguard.K_Punkt_adgangsrettigheder))
            {
                if (m_DoorAccessRightsCounter == 0)
                {
                    m_PrintWriter.NewLine();
                    m_PrintWriter.DrawLineWithCenterText("K-punkt adgangsrettigheder");
                    m_PrintWriter.NewLine();

                    // Column headings appear only when there are rights to list.
                    if (accessRights.Count > 0)
                    {
                        m_PrintWriter.AddField("K-punkt", (int)PrFileOffset.Hovedkolonne_0, true);
                        m_PrintWriter.AddField("Tidstabel", (int)PrFileOffset.Hovedkolonne_2, true);
                        m_PrintWriter.NewLine(true);
                    }
                }

                // Oids are turned into names before sorting by door name; unknown control points
                // get the not-found text, so such rows sort together.
                var list = accessRights
                    .Select(access => (GetDoorNameFromOid(access.ControlPointOid), GetTimetableNameFromOid(access.TimeTableOid)))
                    .OrderBy(ar => ar.Item1)
                    .ToList();

                while (m_DoorAccessRightsCounter < list.Count)
                {
                    if (!m_PrintCalculator.HasRoomForLines(1, false) && m_DoorAccessRightsCounter < list.Count) //Sikrer at man kan se om der er flere records tilbage, og ikke kun printer de ting i bunden
                        return false;

                    m_PrintWriter.AddField(list[m_DoorAccessRightsCounter].Item1, (int)PrFileOffset.Hovedkolonne_0);
                    m_PrintWriter.AddField(list[m_DoorAccessRightsCounter].Item2, (int)PrFileOffset.Hovedkolonne_2);
                    m_PrintWriter.NewLine();

                    m_DoorAccessRightsCounter++;
                }

                m_PrintDoorAccessRightsDone = true;
                m_PrintWriter.DrawLine();

                m_PrintWriter.NewLine();
                m_PrintWriter.NewLine();
            }

            return true;
        }

        private bool PrintEffectiveAccessRights(List<dbEffektivAdgangsRettighed> effectiveAccessRights)
        {
            if (m_PrintEffectiveAccessRightsDone)
                return true;

            if (!m_PrintCalculator.HasRoomForLines(5, false))
                return false;

            // The section is printed only when the Effektiv_K_Punkt column is selected.
            if (m_SelectedColumns.Values.Any(n => n.Data == (int)EnumForUploadTilOnguard.Effektiv_K_Punkt))
            {
                if (m_EffectiveAccessRightsCounter == 0)
                {
                    m_PrintWriter.NewLine();
                    m_PrintWriter.DrawLineWithCenterText("Effektive adgangsrettigheder");
                    m_PrintWriter.NewLine();

                    if (effectiveAccessRights.Count > 0)
                    {
                        m_PrintWriter.AddField("K-punkt", (int)PrFileOffset.Hovedkolonne_0, true);
                        m_PrintWriter.AddField("Tidstabel", (int)PrFileOffset.Hovedkolonne_2, true);
                        m_PrintWriter.NewLine(true);
                    }
                }

                // A missing timetable oid is replaced by 1, which GetTimetableNameFromOid turns
                // into the always text.
                var list = effectiveAccessRights
                    .Select(ar => (GetDoorNameFromOid(ar.ControlPointOid), GetTimetableNameFromOid(ar.TidstabelOid.HasValue ? ar.TidstabelOid.GetValueOrDefault() : 1))) //Evt NULL
                    .OrderBy(ar => ar.Item1)
                    .ToList();

                while (m_EffectiveAccessRightsCounter < list.Count)
                {
                    if (!m_PrintCalculator.HasRoomForLines(1, false) && m_EffectiveAccessRightsCounter < list.Count) //Sikrer at man kan se om der er flere records tilbage, og ikke kun printer de ting i bunden
                        return false;

                    m_PrintWriter.AddField(list[m_EffectiveAccessRightsCounter].Item1, (int)PrFileOffset.Hovedkolonne_0);
                    m_PrintWriter.AddField(list[m_EffectiveAccessRightsCounter].Item2, (int)PrFileOffset.Hovedkolonne_2);
                    m_PrintWriter.NewLine();

                    m_EffectiveAccessRightsCounter++;
                }


                // Closing line and spacing follow only once all rows are printed.
                m_PrintEffectiveAccessRightsDone = true;
                m_PrintWriter.DrawLine();
                m_PrintWriter.NewLine();
                m_PrintWriter.NewLine();
            }

            return true;
        }

        /// <summary>
        /// Returns the control point name for the oid, or the not-found resource text when the
        /// dictionary has no entry.
        /// </summary>
        private string GetDoorNameFromOid(long oid)
        {
            var returnValue = UnilockResources.DEFAULT_TEXT_NOT_FOUND;

            if (m_Controlpoints.Elements.TryGetValue(oid, out var name))
                returnValue = name;

            return returnValue;
        }

        private string GetTimetableNameFromOid(long oid)
        {
            var returnValue = UnilockResources.DEFAULT_TEXT_NOT_FOUND;

            // Oids 1, 2 and 4 map to the always, never and none texts without a lookup. Any other
            // oid, for example 3, is looked up in the timetables and falls back to the not-found
            // text.
            switch (oid)
            {
                case 1:
                    returnValue = UnilockResources.DEFAULT_TEXT_ALWAYS;
                    break;
                case 2:
                    returnValue = UnilockResources.DEFAULT_TEXT_NEVER;
                    break;
                case 4:
                    returnValue = UnilockResources.DEFAULT_TEXT_NONE;
                    break;
                default:
                    if (m_Timetables.Elements.TryGetValue(oid, out var name))
                        returnValue = name;
                    break;
            }

            return returnValue;
        }
        #endregion
    }
}
