/*
 * Radio-button selector for the export output format, one of XML, WebService or ConPro, stored on
 * driver setups that implement IExportOutputFormatSelector. Each button sits in its own panel, so
 * WinForms does not make them exclusive on its own, and rbCheckedChanged enforces the single
 * choice by hand. Setting ValidFormats shows only the panels of the allowed formats and resets the
 * choice to XML. Every user selection raises the base data-changed notification and then
 * NewOutputFormatSelected.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls
{
    public partial class SPExportOutputFormatSelector : ChildSetupPanel, ISetupPanelUserControl, ISPExchangeViewPopulate<ExchangeDriverSetup>
    {
        #region Constructors

        public SPExportOutputFormatSelector()
        {
            InitializeComponent();
        }
        #endregion
        #region public Events

        public event Action NewOutputFormatSelected;
        #endregion
        #region public Properties

        public ExportOutputFormats OutputFormat => GetSelectedOutputFormat();

        /// <summary>
        /// The setter calls Init, so assigning {XML, ConPro} shows paXml and paConPro, hides
        /// paWebservice and checks XML. Assigning null stores null but leaves the panels and the
        /// selection unchanged.
        /// </summary>
        public List<ExportOutputFormats> ValidFormats
        {
            get
            {
                return m_ValidFormats;
            }
            set
            {
                m_ValidFormats = value;
                Init(m_ValidFormats);
            }
        }
        #endregion
        #region interface ISPExchangeViewPopulate
        /// <summary>
        /// Sets each button from the stored format. A setup without IExportOutputFormatSelector
        /// gets an XML-only layout with XML checked.
        /// </summary>
        public void Populate(ExchangeDriverSetup driverSetup)
        {
            try
            {
                IsPopulating = true;
                if (driverSetup is IExportOutputFormatSelector selector)
                {
                    rbXml.Populate(selector.OutputFormat == ExportOutputFormats.XML);
                    rbWebService.Populate(selector.OutputFormat == ExportOutputFormats.WebService);
                    rbConPro.Populate(selector.OutputFormat == ExportOutputFormats.ConPro);
                }
                else
                {
                    Init(new List<ExportOutputFormats>{ExportOutputFormats.XML});
                }
            }
            finally
            {
                IsPopulating = false;
            }
            DirtyCheck();
        }

        /// <summary>
        /// The checks run in the order XML, WebService, ConPro, and the last checked button decides
        /// the format. If none is checked, the stored format is left as it was, and the result is
        /// still OK. A setup without the selector interface returns None.
        /// </summary>
        public UniLockDBResult Persist(ExchangeDriverSetup driverSetup)
        {
            UniLockDBResult result = UniLockDBResult.None;
            if (driverSetup is IExportOutputFormatSelector selector)
            {
                if (rbXml.Checked)
                {
                    selector.OutputFormat = ExportOutputFormats.XML;
                }
                if (rbWebService.Checked)
                {
                    selector.OutputFormat = ExportOutputFormats.WebService;
                }
                if (rbConPro.Checked)
                {
                    selector.OutputFormat = ExportOutputFormats.ConPro;
                }
                result = UniLockDBResult.OK;
            }
            return result;
        }

        public void ControlsEnabling(bool enabled)
        {
            rbXml.Enabled = enabled;
            rbWebService.Enabled = enabled;
            rbConPro.Enabled = enabled;
        }

        /// <summary>
        /// Returns the control to its designer default of XML selected.
        /// </summary>
        public void Clear()
        {
            rbXml.Populate(true);
            rbWebService.Populate(false);
            rbConPro.Populate(false);
        }

        #endregion

        #region protected Methods

        protected override void DirtyCheck()
        {
            if (!IsPopulating)
            {
                // Reset first so the result is the plain OR of the three buttons. The control is
                // dirty only if some button differs from what was last populated.
                IsDirty = false;
                IsDirty |= rbXml.IsDirty();
                IsDirty |= rbWebService.IsDirty();
                IsDirty |= rbConPro.IsDirty();
                base.DirtyCheck();
            }
        }
        #endregion
        #region private Member variables
        private bool m_UpdatingRadioButtons;
        private List<ExportOutputFormats> m_ValidFormats;
        #endregion

        #region private Methods

        /// <summary>
        /// Clear runs first so the selection is XML even when XML's panel ends up hidden. Every
        /// panel is then hidden and only the listed formats are shown again, inside SuspendLayout
        /// and ResumeLayout so the layout is redone once.
        /// </summary>
        private void Init(IEnumerable<ExportOutputFormats> validFormats)
        {
            if (validFormats == null)
            {
                return;
            }
            Clear();
            SuspendLayout();
            HidePanels();
            foreach (var format in validFormats)
            {
                switch (format)
                {
                    case ExportOutputFormats.XML:
                        ShowPanel(paXml);
                        break;
                    case ExportOutputFormats.WebService:
                        ShowPanel(paWebservice);
                        break;
                    case ExportOutputFormats.ConPro:
                        ShowPanel(paConPro);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException($"SPExportOutputFormatSelector::Init  Format = {format}");
                }
            }
            ResumeLayout();
        }

        /// <summary>
        /// Returns the y just below the panel plus a 3-pixel gap. For example, Top 29 and Height 21
        /// give 53.
        /// </summary>
        private int ShowPanel(Panel actualPanel)
        {
            actualPanel.Visible = true;
            actualPanel.BringToFront();
            return actualPanel.Top + actualPanel.Size.Height + 3;
        }

        private void HidePanels()
        {
            paXml.Visible = false;
            paWebservice.Visible = false;
            paConPro.Visible = false;
        }

        /// <summary>
        /// Checks the buttons in priority order ConPro, WebService, XML. If none is checked, the
        /// result falls back to XML, and the assertion reports this only in debug builds.
        /// </summary>
        private ExportOutputFormats GetSelectedOutputFormat()
        {
            ExportOutputFormats format;
            if (rbConPro.Checked)
            {
                format = ExportOutputFormats.ConPro;
            }
            else if (rbWebService.Checked)
            {
                format = ExportOutputFormats.WebService;
            }
            else if (rbXml.Checked)
            {
                format = ExportOutputFormats.XML;
            }
            else
            {
                format = ExportOutputFormats.XML;
                Debug.Assert(false, $"SPExportOutputFormatSelector::GetSelectedOutputFormat, Unhandled format: {format}");
            }

            return format;
        }

        private void UpdateChangeEvents(object sender, EventArgs e)
        {
            OnDataChanged(sender, e);
            NewOutputFormatSelected?.Invoke();
        }
        #endregion
        #region Events
        /// <summary>
        /// Only reacts when a button becomes checked. Setting Checked inside the try raises this
        /// handler again, and m_UpdatingRadioButtons makes those nested calls do nothing. Every
        /// button is cleared and the sender is checked again, which leaves exactly one selected.
        /// The change events are raised in the finally block once the flag is cleared.
        /// </summary>
        private void rbCheckedChanged(object sender, EventArgs e)
        {
            if (sender is RadioButton rb)
            {
                if (rb.Checked && !m_UpdatingRadioButtons)
                {
                    try
                    {
                        m_UpdatingRadioButtons = true;
                        rbXml.Checked = false;
                        rbWebService.Checked = false;
                        rbConPro.Checked = false;
                        rb.Checked = true;
                    }
                    finally
                    {
                        m_UpdatingRadioButtons = false;
                        UpdateChangeEvents(sender, e);
                    }
                }
            }
        }
        #endregion
    }
}
