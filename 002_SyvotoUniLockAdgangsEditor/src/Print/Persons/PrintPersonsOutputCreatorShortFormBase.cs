/*
 * Shared layout for the short-form person listings: a page with one header row of selected column
 * titles, then one data row per person. Subclasses call PrintStartElements, then emit rows with
 * PrintColumnsWithData while space lasts, then call PrintPageNumber. Each row puts the person's
 * name in column 0 and fills the other columns from the selected column settings. A column's value
 * is a key code, all key codes, a pin code or a master data field. m_LoopCounter and m_LineCounter
 * carry row state between these calls and across pages.
 */
namespace Syvoto.UniLock.AdgangsEditor.Print.Persons
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using SharedLibrary.Diagnostics;
    using SharedLibrary.Collections;
    using Common;
    using UniLock.Common.Types.DataContracts.DAO;
    using UniLock.Common.Types.LiveDataTypes;
    using UniLock.Common.Types;
    using UniLock.Common.Types.DataContracts.Enums;
    using UniLock.Common.UnilockControls.Forms.ComboBoxUtil;
    using SharedLibrary.Tracing;

    public abstract class PrintPersonsOutputCreatorShortFormBase : PrintPersonsOutputCreatorBase
    {
        /// <summary>
        /// Rows printed since the last separator line; reset to 0 after every fifth row.
        /// </summary>
        protected int m_LineCounter;
        /// <summary>
        /// Index of the next person to print. Subclasses advance it, and it persists across pages,
        /// so printing resumes where the last page stopped.
        /// </summary>
        protected int m_LoopCounter;


        protected PrintPersonsOutputCreatorShortFormBase(IPrintWriterFormatted printWriter, IPrintCalculator printCalculator, dbIndstillingsOmgivelse environmentSetup, dbOIDDictionary persons, System.Collections.Generic.Dictionary<int, ComboBoxItemOid> selectedColumns)
            : base(printWriter, printCalculator, environmentSetup, persons, selectedColumns)
        {
        }

        protected void PrintStartElements()
        {
            // The column count is passed so the writer can lay out that many columns before any
            // field is added.
            this.m_PrintWriter.SetupPrintPage(this.m_SelectedColumns.Count);
            this.PrintPageHeader();
            this.PrintColumnHeaders();
        }

        protected void PrintPageNumber()
        {
            this.m_PrintWriter.DrawLine();
            this.m_PrintWriter.PrintPageNumber();
        }

        protected void PrintColumnsWithData(dbPerson person, LDPersonMasterData masterData, List<dbNoegle> keyList)
        {
            // Navn
            var column = 0;
            m_PrintWriter.AddField(person.ObjectName, column++);

            // Columns 1 up to the highest key are read from m_SelectedColumns, so its keys must
            // run without gaps: with keys {0,1,3} the indexer throws for 2. An empty
            // m_SelectedColumns makes Max throw. Entry 0 only supplies a header, since the name
            // always fills column 0.
            for (; column <= this.m_SelectedColumns.Keys.Max(); column++)
            {
                this.PrintElement(person, masterData, keyList, this.m_SelectedColumns[column].Data, column);
                
            }
            this.m_LineCounter++;
            this.m_PrintWriter.NewLine();
            // A separator line follows every fifth row: rows 1 to 5, then a line, then rows 6 to
            // 10 and another line.
            if (this.m_LineCounter == 5)
            {
                this.m_PrintWriter.DrawLine();
                this.m_LineCounter = 0;
            }
        }

        private void PrintColumnHeaders()
        {
            const bool bold = true;
            // With no selected columns, the header row is just a blank line followed by a rule.
            if (this.m_SelectedColumns.Any())
            {
                foreach (var kvp in this.m_SelectedColumns)
                {
                    // Headers go in bold at the column number given by their key, matching the
                    // positions used for data rows.
                    m_PrintWriter.AddField(kvp.Value.ToString(), kvp.Key, bold);
                }
            }
            m_PrintWriter.NewLine();
            this.m_PrintWriter.DrawLine();
        }

        private void PrintElement(dbPerson person, LDPersonMasterData masterData, List<dbNoegle> keyList, long elementOid, int column)
        {
            try
            {
                PrintItemEnumeration? elementType;
                // Data is cast to int and checked against PrintItemEnumeration. A value naming a
                // defined member is a special item; any other value is read as a master data field
                // reference.
                if (this.GetElementType(out elementType, (int)elementOid))
                {
                    if (elementType != null)
                    {
                        switch (elementType)
                        {
                            case PrintItemEnumeration.NormalKeyCode:
                                // The normal key is the one with NoegleNummer 0. If there is none,
                                // FirstOrDefault gives null, and the null key is still passed on
                                // with a false active flag.
                                var key = keyList.FirstOrDefault(k => k.NoegleNummer == 0);
                                this.PrintKeyCode(key, column);
                                break;

                            case PrintItemEnumeration.AllKeyCodes:
                                this.PrintKeyCodes(keyList, column);
                                break;

                            case PrintItemEnumeration.PinCode:
                                this.PrintPinCode(person, column);
                                break;
                        }
                    }
                }
                else
                {
                    m_PrintWriter.AddField(masterData.TryGetText(MasterDataFieldNumberUtils.Get(elementOid, MasterDataFieldNumber.First)), column);
                }
            }
            catch (Exception ex)
            {
                // An error in one cell is only traced, and the remaining columns of the row are
                // still printed.
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(ex.Message));
            }
        }

        private bool GetElementType(out PrintItemEnumeration? elementType, int elementOid)
        {
            elementType = null;
            // Only a value that names a defined member sets elementType and returns true;
            // otherwise elementType stays null.
            if (Enum.IsDefined(typeof(PrintItemEnumeration), elementOid))
            {
                elementType = (PrintItemEnumeration)elementOid;
                return true;
            }
            return false;
        }

        private void PrintKeyCode(dbNoegle key, int column)
        {
            this.m_PrintWriter.DrawCheckBoxAndText(column, GetKeyCodeValue(key));
        }

        private void PrintKeyCodes(IEnumerable<dbNoegle> keys, int column)
        {
            this.m_PrintWriter.DrawCheckBoxAndTexts(column, keys.Select(GetKeyCodeValue));
        }

        private Tuple<Boolean, String> GetKeyCodeValue(dbNoegle key)
        {
            // Each key becomes a pair of its active flag and its code text; a null key yields
            // false for the flag.
            return Tuple.Create(key != null && key.Aktiv, GetKeyCode(key));
        }

        private void PrintPinCode(dbPerson person, int column)
        {
            m_PrintWriter.AddField(GetPinCode(person), column);
        }
    }
}
