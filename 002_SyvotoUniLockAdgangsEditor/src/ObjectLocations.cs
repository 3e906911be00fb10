using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;

using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Tracing;

using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.AccessRestrictable;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;

using Xceed.Grid;
using PersistenceInfo = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;


namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// GuiEditMethods interface implementation for Adgangskontrolpunkter
    /// </summary>
    public partial class ObjectLocations: ObjectBase
    {
        #region --  Class ObjectLocations
        #region --  Members

        /// <summary>
        /// Contains properties and values for the object being edited
        /// </summary>
        private Gateway m_EditLocality;

        /// <summary>
        /// When a gateway does not have a connection, we want to be able to tell the user about it
        /// </summary>
        private bool m_ErrorLoadingConnection = false;

        /// <summary>
        /// Contains properties and values for the object being edited
        /// </summary>
        private GatewayConnector m_EditLocalityConnection;

        /// <summary>
        /// Contains properties and values for the object being edited
        /// </summary>
        private ModemSetup m_EditModemSettings = new ModemSetup();

        /// <summary>
        /// ObjectBasecontains a list of common ControlPoint properties
        /// </summary>
        private List<dbListCustomData> m_EditControlPoints = new List<dbListCustomData>();

        private DomainEncryptionAccessCode m_Security;

        /// <summary>
        /// Dictionary with objectName - OID for the existing control points
        /// </summary>
        private dbOIDDictionary m_ControlPointDictionary;

        private long m_EditModemSettingsOID;


        private const int DefaultIPPort = 7211;

        #endregion --  Members

        #region --  Controls

        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.TabControl tabControl_Lokaliteter1;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockTabPage tabPage_Lokaliteter1;
        protected System.Windows.Forms.GroupBox gb_LocalDevice;
        protected System.Windows.Forms.RadioButton rb_ConnectionTypeLocal;
        protected System.Windows.Forms.Label l_LocalDeviceCV10Portnumber;
        protected System.Windows.Forms.Label l_LocalDeviceCV10PortnumberDefault;
        protected System.Windows.Forms.NumericUpDown nud_LocalDeviceCV10Portnumber;
        protected System.Windows.Forms.GroupBox gb_IPDevice;
        protected System.Windows.Forms.RadioButton rb_ConnectionTypeIP;
        protected System.Windows.Forms.Label l_IPDeviceCV72Iphostname;
        protected System.Windows.Forms.Label l_IPDeviceCV72Ipport;
        protected System.Windows.Forms.Label l_IPDeviceCV72v1Encryptionkey;
        protected System.Windows.Forms.Label l_IPDeviceCV72v1EncryptionkeyNote;
        protected System.Windows.Forms.TextBox tb_IPDeviceCV72v1Encryptionkey;
        protected System.Windows.Forms.GroupBox gb_ModemDevice;
        protected System.Windows.Forms.RadioButton rb_ConnectionTypeModem;
        protected System.Windows.Forms.Label l_ModemDeviceRemoteDialnumber;
        protected System.Windows.Forms.Label l_ModemDeviceCV61Portnumber;
        protected System.Windows.Forms.Label l_ModemDeviceCV61PortnumberDefault;
        protected System.Windows.Forms.Label l_ModemDeviceRemoteDialnumberNote;
        protected System.Windows.Forms.TextBox tb_ModemDeviceRemoteDialnumber;
        protected System.Windows.Forms.NumericUpDown nud_ModemDeviceCV61Portnumber;
        protected System.Windows.Forms.GroupBox gb_IPPolling;
        protected System.Windows.Forms.CheckBox cb_LocalityPolled;
        protected System.Windows.Forms.Label l_IPPollingTimeLimited;
        protected System.Windows.Forms.Label l_IPPollingTimeLimitedFrom;
        protected System.Windows.Forms.Label l_IPPollingTimeLimitedTo;
        protected System.Windows.Forms.Label l_IPPollingTimeLimitedInterval;
        protected System.Windows.Forms.Label l_IPPollingNote;
        protected System.Windows.Forms.RadioButton rb_IPPollingContinuous;
        protected System.Windows.Forms.RadioButton rb_IPPollingTimeLimited;
        protected System.Windows.Forms.DateTimePicker dtp_IPPollingTimeLimitedFrom;
        protected System.Windows.Forms.DateTimePicker dtp_IPPollingTimeLimitedTo;
        protected System.Windows.Forms.DateTimePicker dtp_IPPollingTimeLimitedInterval;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockTabPage tabPage_Lokaliteter2;
        protected System.Windows.Forms.Label label_Lokaliteter_KPunkter1;
        protected System.Windows.Forms.Button b_ControlPoints;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockTabPage tabPage_Lokaliteter3;
        protected System.Windows.Forms.TextBox tb_Note;
        private System.Windows.Forms.TextBox tb_IPDeviceCV72Ipport;
        private System.Windows.Forms.GroupBox gb_LocalityTypeSelection;
        protected System.Windows.Forms.Label l_IPDeviceCV72IphostnameNote;
        private System.Windows.Forms.Label l_LocalDeviceCV10PortnumberNote;
        private System.Windows.Forms.CheckBox cb_IPPolling247;
        private System.Windows.Forms.Label l_IPPollingTimeLimitedIntervalNote;
        private System.Windows.Forms.GroupBox gb_ModemDeviceRemote;
        private System.Windows.Forms.Label l_ModemDeviceCV61PortnumberNote;
        protected System.Windows.Forms.GroupBox gb_ModemPolling;
        private System.Windows.Forms.CheckBox cb_ModemPolling247;
        private System.Windows.Forms.Label l_ModemPollingTimeLimitedIntervalNote;
        protected System.Windows.Forms.Label l_ModemPollingNote;
        protected System.Windows.Forms.Label l_ModemPollingTimeLimitedInterval;
        protected System.Windows.Forms.DateTimePicker dtp_ModemPollingTimeLimitedInterval;
        protected System.Windows.Forms.Label l_ModemPollingTimeLimitedTo;
        protected System.Windows.Forms.DateTimePicker dtp_ModemPollingTimeLimitedTo;
        protected System.Windows.Forms.Label l_ModemPollingTimeLimitedFrom;
        protected System.Windows.Forms.Label l_ModemPollingTimeLimited;
        protected System.Windows.Forms.DateTimePicker dtp_ModemPollingTimeLimitedFrom;
        protected System.Windows.Forms.RadioButton rb_LocalDeviceCV12;
        protected System.Windows.Forms.RadioButton rb_LocalDeviceCV10;
        private System.Windows.Forms.Label l_LocalDeviceCV12IdnumberNote;
        protected System.Windows.Forms.Label l_LocalDeviceCV12Idnumber;
        protected System.Windows.Forms.NumericUpDown nud_LocalDeviceCV12Idnumber;
        protected System.Windows.Forms.Label l_LocalDeviceCV12IdnumberDefault;
        private Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid xg_ControlPointList;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        protected System.Windows.Forms.Label l_IPDeviceCV72IpportDefault;
        private System.Windows.Forms.TextBox tb_IPDeviceCV72Iphostname;
        private System.Windows.Forms.TableLayoutPanel tlp_Locality;
        private System.Windows.Forms.TableLayoutPanel tlp_Modem;
        private System.Windows.Forms.TableLayoutPanel tlp_IP;
        private System.Windows.Forms.TableLayoutPanel tlp_Local;
        protected System.Windows.Forms.RadioButton rb_IPDeviceCV72v2;
        protected System.Windows.Forms.RadioButton rb_IPDeviceCV72v1;
        protected System.Windows.Forms.Label l_IPDeviceCV72v2Accesscode;
        protected System.Windows.Forms.TextBox tb_IPDeviceCV72v2Accesscode;
        protected System.Windows.Forms.Label l_IPDeviceCV72v2AccesscodeNote;
        private System.Windows.Forms.TableLayoutPanel tlp_LocalDevice;
        private System.Windows.Forms.TableLayoutPanel tlp_IPDevice;
        private System.Windows.Forms.TableLayoutPanel tlp_ModemDevice;
        private System.Windows.Forms.Label l_ModemDeviceCV17IdnumberNote;
        private System.Windows.Forms.RadioButton rb_ModemDeviceCV17;
        private System.Windows.Forms.RadioButton rb_ModemDeviceCV61;
        protected System.Windows.Forms.NumericUpDown nud_ModemDeviceCV17Idnumber;
        protected System.Windows.Forms.Label l_ModemDeviceCV17Idnumber;
        protected System.Windows.Forms.Label l_ModemDeviceCV17Iphostname;
        protected System.Windows.Forms.Label l_ModemDeviceCV17IpportDefault;
        protected System.Windows.Forms.Label l_ModemDeviceCV17IphostnameNote;
        private System.Windows.Forms.TextBox tb_ModemDeviceCV17Iphostname;
        protected System.Windows.Forms.Label l_ModemDeviceCV17Ipport;
        private System.Windows.Forms.TextBox tb_ModemDeviceCV17Ipport;
        protected System.Windows.Forms.Label l_ModemDeviceCV17IdnumberDefault;
        protected System.Windows.Forms.Label l_ModemDeviceCV17Accesscode;
        protected System.Windows.Forms.TextBox tb_ModemDeviceCV17Accesscode;
        protected System.Windows.Forms.Label l_ModemDeviceCV17AccesscodeNote;
        protected System.Windows.Forms.Label l_ModemDeviceRemoteAccesscode;
        protected System.Windows.Forms.TextBox tb_ModemDeviceRemoteAccesscode;
        protected System.Windows.Forms.Label l_ModemDeviceRemoteAccesscodeNote;
        private System.Windows.Forms.TableLayoutPanel tlp_LocalDeviceSelection;
        private System.Windows.Forms.TableLayoutPanel tlp_ModemDeviceSelection;
        private System.Windows.Forms.TableLayoutPanel tlp_IPDeviceSelection;
        private System.Windows.Forms.TableLayoutPanel tlp_LocalDeviceCV12Idnumber;
        private System.Windows.Forms.TableLayoutPanel tlp_LocalDeviceCV10Portnumber;
        private System.Windows.Forms.TableLayoutPanel tlp_ModemDeviceCV17Accesscode;
        private System.Windows.Forms.TableLayoutPanel tlp_ModemDeviceCV17Ipaddress;
        private System.Windows.Forms.TableLayoutPanel tlp_ModemDeviceCV17Idnumber;
        private System.Windows.Forms.TableLayoutPanel tlp_ModemDeviceCV61Portnumber;
        private System.Windows.Forms.TableLayoutPanel tlp_ModemDeviceRemote;
        private System.Windows.Forms.TableLayoutPanel tlp_IPDeviceCV72v2Accesscode;
        private System.Windows.Forms.TableLayoutPanel tlp_IPDeviceCV72v1Encryptionkey;
        private System.Windows.Forms.TableLayoutPanel tlp_IPDeviceCV72Ipaddress;
        private System.Windows.Forms.TableLayoutPanel tlp_IPPolling;
        private System.Windows.Forms.TableLayoutPanel tlp_IPPollingSetting;
        private System.Windows.Forms.TableLayoutPanel tlp_IPPollingSelection;
        private System.Windows.Forms.TableLayoutPanel tlp_ModemPolling;
        private Syvoto.UniLock.Common.UnilockControls.AccessRestrictable.AccessRestrictablePanel accessPanelControlPoints;
        private System.Windows.Forms.Panel p_Controlpoints;
        private System.Windows.Forms.SplitContainer sc_Controlpoints;
        private System.Windows.Forms.TableLayoutPanel tlp_Controlpoints;

        #endregion --  Controls

        #region --  Constructors



        /// <summary>
        /// Constructor for ObjectLocations. ObjectBaseis called upon directly from the EditorLauncher.
        /// The parameters are forwarded to ScreenArea
        /// </summary>
        public ObjectLocations()
        {
            InitializeComponent();

            InitBaseControlGridView(p_Controlpoints);
            
            // Populates properties
            SetupGrid();

            // Handlers
            //Intercept changes made to the media lists
            nud_ModemDeviceCV17Idnumber.TextChanged += OnModemDeviceCV17IdnumberChanged;
            nud_ModemDeviceCV61Portnumber.TextChanged += OnModemDeviceComPortChanged;
            nud_LocalDeviceCV10Portnumber.TextChanged += OnLocalDeviceComportChanged;
            nud_LocalDeviceCV12Idnumber.TextChanged += OnLocalDeviceCV12IDChanged;

            // Exit constructor
            m_Populating		= false;

            SubObjectType = UniLockObjectType.UL_Locality;
            accessPanelControlPoints.DisplayRight = PageRight.ReadWriteAuth;
        }

        protected override void OnLoad(EventArgs e)
        {
            LoadWindowSettings(UniLockObjectType.UL_Locality);

            base.OnLoad(e);

            // Get all the Super global button handlers setup
            SetupButtonHandlers();

            // Get the dictionaries for populating the combo boxes
            var dbRes = GetOidDictionary();
            var dbRes2 = LoadAdditionalOidDictionaries();
            if(dbRes != UniLockDBResult.OK || dbRes2 != UniLockDBResult.OK)
            {
                ShowMessageBox(AdgangsEditorResources.ObjectPerson_Trace6 + " Lokaliteter:Form_Load", Syvoto.UniLock.Common.UnilockCommonResources.UnilockResources.ERROR_DURING_OPERATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            
            // Get the Object Navigationcontrols all set up
            if(PopulateObjectNavigationCtrls() != UniLockDBResult.OK)
            {
                ShowMessageBox(AdgangsEditorResources.ObjectPerson_Trace12 + " Lokaliteter:Form_Load", Syvoto.UniLock.Common.UnilockCommonResources.UnilockResources.ERROR_DURING_OPERATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Called from constructor, setup the data rows
        /// </summary>
        [SuppressMessage("ReSharper", "RedundantLambdaSignatureParentheses")]
        private void SetupGrid()
        {
            var listGridSetup = new ULXceedGridSetupFactory().GetSingleUniLockTypeGrid(UniLockFormatUtils.ObjectNameFromType(UniLockObjectType.UL_ControlPoint), "ID-nummer", true, true, SortDirection.Ascending, c => GridControl_CellDoubleclicked(c));
            listGridSetup.UniLockColumns[2].DataComparer = StringComparer.InvariantCulture;
            listGridSetup.AllowSort = true;
            ULXceedGridUtils.SetupGrid(xg_ControlPointList, listGridSetup, c => GridControl_CellDoubleclicked(c));
            xg_ControlPointList.SelectionMode = SelectionMode.One;
        }
        #endregion
        #region --  ObjectBase overrides

        public override void GetOperatorSettings(OperatorSettings settings)
        {
            if (settings == null)
            {
                return;
            }
            base.GetOperatorSettings(settings);
            settings.SaveSplitContainerState(sc_Controlpoints);
            settings.SaveGridState(xg_ControlPointList);
        }

        public override void SetOperatorSettings(OperatorSettings settings)
        {
            if (settings == null)
            {
                return;
            }
            base.SetOperatorSettings(settings);

            settings.LoadSplitContainerState(sc_Controlpoints);
            //see if the width of the xg must be updated before the grid is set.
            settings.LoadGridState(xg_ControlPointList);
            ResizeBaseControlGridView(p_Controlpoints, GetSplitContainerWidthGridView(sc_Controlpoints), true);            
        }

        

        protected override void CustomiseBaseControls()
        {
            // Only one BaseControl for this editor (Enheder)
            tabControl_Base1.TabPages.RemoveAt(1);
        }

        protected override bool CreateNewObjectsSet(bool copyStateFromCurrentSet)
        {
            // Can't copy from existing unsaved object
            if (copyStateFromCurrentSet && !m_ObjectPersisted)
            {
                return false;
            }

            if (copyStateFromCurrentSet)
            {
                // Control points are not carried over to the copy, because they belong to the
                // source gateway.
                m_EditLocality.OID = 0;
                m_EditControlPoints.Clear();

                // Copying keeps the connection, modem and access-code values but clears their
                // OIDs, so the save creates new records instead of overwriting the source
                // gateway's records.
                LocalityConnection.OID = 0;
                m_EditLocality.ConnectionOid = 0;
                m_Security.OID = 0;
            }
            else
            {
                // Polling times hold only a time of day, so the date part is the fixed 1900-01-01
                // and all three start at midnight.
                m_EditLocality = new Gateway
                                  {
                                      PollingStartTime = new DateTime(1900, 1, 1, 0, 0, 0),
                                      PollingEndTime = new DateTime(1900, 1, 1, 0, 0, 0),
                                      PollingIntervalTime = new DateTime(1900, 1, 1, 0, 0, 0),
                                      ObjectName = string.Empty
                                  };
                m_EditControlPoints.Clear();

                LocalityConnection = new GatewayConnector();
                // Some initial default values
                m_EditLocality.PollingActive = true;
                LocalityConnection.PollingActive = true;
                LocalityConnection.PollingMethod = PollingMethod.ControlPointList;
                LocalityConnection.ConnectionMethod = LocalityConnectionType.LocalDevice;
                m_EditModemSettings = new ModemSetup();
                m_Security = new DomainEncryptionAccessCode();
            }

            // Must have a GUID for the PC side.
            m_EditLocality.Guid = Guid.NewGuid();

            return true;
        }

        
        protected override void OnAdd(object sender, EventArgs e)
        {
            if (CheckForLicenseViolation(CallingMethod.OnAdd))
                return;

            // Call ObjectBaseimplementation for normal controls
            base.OnAdd(sender, e);

            SetTabControlStatus(tabControl_Lokaliteter1, true);
        }

        protected override void OnAddEqual(object sender, EventArgs e)
        {
            // At this point there should be no license violation as the add call and all previous attempts to add equal should've been stopped.
            // If a previous attempt had reached a license violation stop, then the save would've been locked so no need to check it again.
            if (CheckForLicenseViolation(CallingMethod.OnAddEqual))
                return;

            // OID to 0 and so on, but keep RefonLocality values
            m_EditLocality.OID = 0;
            m_EditLocality.ConnectionOid = 0;
            LocalityConnection.ModemSetupOid = 0;
            LocalityConnection.OID = 0;
            LocalityConnection.Guid = Guid.Empty;
            m_EditModemSettings.OID = 0;
            // Call ObjectBaseimplementation for normal controls
            base.OnAddEqual(sender, e);
        }


        internal override UniLockDBResult OnAccept(object sender, EventArgs eventArgs)
        {
            var dbRes = UniLockDBResult.OK;

            // Are there actually any dirty controls?
            if (m_ObjectPersisted && !IsDirty)
            {
                return dbRes;
            }
            // Shadow object is collected in collect values on child windows
            if(!CollectLocality())
                return dbRes;

            if (CheckForLicenseViolation(CallingMethod.OnAccept))
                return dbRes;
            // Property values and forms dirty flags all checked out, ready to accept
            var bRes = true;
            bRes &= CollectLocalityConnection();
            bRes &= CollectModemSettings();
            bRes &= CollectLocalityCV72Info();

            bRes &= CollectNote();

            // Something did not collect
            if (!bRes)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Collect  OID={2}", GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, m_EditLocality.OID);
                ShowMessageBox(AdgangsEditorResources.Global_ValueNotValid, AdgangsEditorResources.Global_ErrorWhenStoringObject, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return dbRes;
            }

            // 1st commit to database, the object base saves the object with optimusticconsurancy set to true for the main object and control points. The connection and accesscode is
            // saved with OptimisticConcurrancy set to false. This is to allow for users on legacy versions to be able to see changes made on v2.0.106 or newer versions even though
            // the changes is not supported or fully available in the legacy versions
            var dbResLocal = ULServiceClient.UniqueInstance.Data.SaveResultFromEdit_Locality(SessionInfo,
                                                                                             m_EditLocality,
                                                                                             LocalityConnection,
                                                                                             m_EditModemSettings,
                                                                                             m_Security,
                                                                                             out long oid,
                                                                                             optimisticConcurrency: true, delayedNotification: true);
            if (dbResLocal.IsOk)
            {
                // The returned OID is stored before the change is posted, so listeners receive the
                // OID of a newly created gateway and never 0.
                m_EditLocality.OID = oid;
                m_ObjectPersisted = true;
                lbNewObjectNotSaved.Visible = false;
                // Post object change so it is possible to see that a change has happened from another editor.
                // ..Tell everyone who is listening about this object change
                m_SelectedObject.Change(m_EditLocality.OID, m_EditLocality.ObjectName);
                
                // The dirty flag is cleared only after a successful save; on failure the edits
                // stay dirty so the operator can retry.
                IsDirty = false;
                dbRes = dbResLocal;
            }
            else
            {
                // Check if we hit an optimistic concurrency error
                if (dbResLocal.SeverityIsErrorOrWorse)
                {
                    SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("UniLockDBRes  {0}", dbResLocal));
                }
                // Capture concurrency violation
                ShowPersistenceError(PersistenceInfo.PersistenceAction.Save, dbResLocal, m_EditLocality);
                dbRes = dbResLocal;
            }

            return dbRes;
        }

        /// <summary>
        /// Called when the delete button is pressed.
        /// </summary>
        protected override void OnDelete(object sender, EventArgs e)
        {
            if (!CheckOperatorCanCreateOrDelete)
                return;

            if (!ConfirmDeleteObject())
                return;

            // A locality may only be deleted if persisted. Delete (related objects under Locality)
            if (m_ObjectPersisted)
            {
                var dbRes = ULServiceClient.UniqueInstance.Data.DeleteGateway(m_EditLocality, SessionInfo, true, true);
                if (!dbRes.IsOk)
                {
                    SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("UniLockDBRes  {0}", dbRes));
                    //Great opportunity to inform operator about db error
                    ShowPersistenceError(PersistenceInfo.PersistenceAction.Delete, dbRes, m_EditLocality);
                    return;
                }

                // This post must be before last CheckOperatorCanCreateOrDelete and last ShowNoPageRightError or the refresh of the dropdown will be missing as the control points state changes
                PostDeleteObject(m_SelectedObject.OID, true);
            }
        }


        #endregion
        #region --  ObjectBase relevant overrides

        internal override void ObjectHasChanged(ObjectChangedEvent changeType, UniLockObjectType objectType, long oid, string objectName)
        {
            base.ObjectHasChanged(changeType, objectType, oid, objectName);

            bool isLocality;
            switch (objectType)
            {
                // A changed control point can alter this gateway's list, so the control point
                // dictionary is reloaded; the edit object is reloaded only if it has no unsaved
                // edits.
                case UniLockObjectType.UL_ControlPoint:          // ObjectCollections, A control point can have changed
                    LoadAdditionalOidDictionaries();
                    isLocality = IsEditObjectAvailableAndUnchanged;
                    break;

                case UniLockObjectType.UL_Locality:          // ObjectCollections, A Locality can have changed
                    // A locality change triggers a reload only when it concerns the gateway being
                    // edited and that gateway has no unsaved edits.
                    isLocality = IsEditObjectAvailableAndUnchanged && oid == m_EditLocality.OID;
                    break;

                default:
                    isLocality = false;
                    break;
            }

            // See if the object is available for edit and that it hasn't been changed, since that means the operator hasn't seen the changes and may mess up changes being done from another editor
            if (isLocality)
            {
                // Update with latest version as no changes has been made
                PopulateForEdit(m_EditLocality.OID, true, out UniLockDBResult dbRes);
            }
        }

        /// <summary>
        /// Returns true if the edit object exist and is not dirty
        /// </summary>
        private bool IsEditObjectAvailableAndUnchanged
        {
            get { return m_EditLocality != null && !IsDirty; }
        }

        protected override UniLockDBResult GetOidDictionary()
        {
            return ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_OidDictionary, UniLockObjectType.UL_Locality);
        }

        protected override UniLockDBResult LoadAdditionalOidDictionaries()
        {
            UniLockDBResult result;
            // A failure in the base dictionaries stops the load, but an empty base result is
            // accepted; for the control point dictionary only OK is accepted.
            if (!(result = base.LoadAdditionalOidDictionaries()).IsOkOrEmptyResult)
            {
                return result;
            }

            if (!(result = ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_ControlPointDictionary, UniLockObjectType.UL_ControlPoint)).IsOk)
            {
                return result;
            }
            return UniLockDBResult.OK;
        }

        protected override bool PopulateForEdit(long oid, bool fetchFromServer, out UniLockDBResult dbRes)
        {
            bool bRes;
            // Set default values first
            dbRes = UniLockDBResult.None;

            try
            {
                // Signal populate mode
                m_Populating = true;

                // With fetchFromServer false or oid 0, the controls are filled from the shadow
                // objects already in memory, such as a new or copied set.
                if (fetchFromServer && oid != 0)
                {
                    // Populate the rest of the form from database, null is not allowed for getting out parameters but are allowed for setting them
                    dbRes = ULServiceClient.UniqueInstance.Data.LoadForEdit_Locality(oid,
                                                                                     out m_EditLocality,
                                                                                     out m_EditControlPoints,
                                                                                     out m_EditLocalityConnection,
                                                                                     out m_EditModemSettings,
                                                                                     out m_Security);
                    if (!dbRes.IsOk)
                    {
                        SyvotoTrace.Tracer.TraceWarning("{0}::{1}  OID={2}  UniLockDBRes  {3}", GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, oid, dbRes);
                        return false;
                    }
                    m_ObjectPersisted = true;
                    // A gateway without a connection still loads, and the flag is set so the user
                    // can be told about the missing connection.
                    m_ErrorLoadingConnection = m_EditLocalityConnection == null;
                }

                bRes = PopulateTimeStamps();

                bRes &= PopulateConnectionType(LocalityConnection.ConnectionMethod, true);

                bRes &= PopulateLocality();
                bRes &= PopulateControlPoints();

                bRes &= PopulateNote();

                // The dirty-check baseline must be taken after all the controls are filled, or the
                // filled values would count as edits.
                PopulateDirtyCheckValues();                     // Get values to compare against when dirty check runs

                PositionControls();                             // positions according to what is visible
                // dbRes is still None when nothing was fetched, so a populate failure leaves it
                // None as well.
                if (!bRes)
                    dbRes = UniLockDBResult.None;

                IsDirty = false;
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Exception  {0}", ex));
                bRes = false;
            }
            finally
            {
                // Reset populate mode
                m_Populating = false;
                // Trigger element status, funtion resets sender parameter
                OnDirtyCheck(null, EventArgs.Empty);
            }
            return bRes;
        }
        #endregion
        #endregion --  Class ObjectLocations
    }

}
