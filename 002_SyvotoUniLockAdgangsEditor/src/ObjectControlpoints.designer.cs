namespace Syvoto.UniLock.AdgangsEditor
{
    public partial class ObjectControlpoints : ObjectBase
    {
        private const string OBJECT_GRID_FIELD_ID_NUMBER = "IdNumber";
        private readonly Syvoto.UniLock.Common.CommonClassLib.DataContracts.Factories.DataContractsFactory m_DataContractsFactory;
        private Syvoto.UniLock.Common.Types.DataContracts.DAO.dbIndstillingsOmgivelse m_EditIndstillingsOmgivelse;
        private Syvoto.UniLock.Common.Types.DataContracts.DAO.dbKPunkt m_EditKPunkt;
        private System.Collections.Generic.List<Syvoto.UniLock.Common.Types.DataContracts.DAO.dbInputOpsaetning> m_InputOpsaetninger;
        private System.Collections.Generic.List<Syvoto.UniLock.Common.Types.DataContracts.DAO.dbOutputOpsaetning> m_OutputOpsaetninger;
        private System.Collections.Generic.List<Syvoto.UniLock.Common.Types.DataContracts.DAO.PersonAccess> m_PersonAccesses;
        private int m_NumberOfValidKeys;
        private int m_NumberOfInvalidKeys;
        private Syvoto.UniLock.Common.Types.DataContracts.DAO.dbLogOpsaetning m_LogOpsaetning;
        private System.Collections.Generic.Dictionary<ushort, long> m_LogOpsaetningTidstabeller;
        private System.Collections.Generic.Dictionary<ushort, long> m_LogOpsaetningForholdsordrer;
        private Syvoto.UniLock.Common.Types.DataContracts.DAO.dbAlarmSetup m_AlarmSetupDAS;
        private System.Collections.Generic.List<Syvoto.UniLock.Common.Types.DataContracts.DAO.dbForcedSecurityLevelSetup> m_ForcedSecurityLevelSettings;
        private Syvoto.UniLock.Common.Types.DataContracts.DAO.dbAlarmSetup m_GruppeDAS;
        private System.Collections.Generic.List<Syvoto.UniLock.Common.Types.DataContracts.DAO.dbGroupControlPointAccessRight> m_UsedByGroups;
        private Syvoto.UniLock.Common.Types.DataContracts.DAO.dbOIDDictionary m_LokaliteterOIDDictionary;
        private Syvoto.UniLock.Common.Types.DataContracts.DAO.dbOIDDictionary m_DASGroupDictionary;
        private Syvoto.UniLock.Common.Types.DataContracts.DAO.dbOIDDictionary m_PersonGroups;
        private Syvoto.UniLock.Common.Types.DataContracts.DAO.dbOIDDictionary m_AreaOidDictionary;
        private System.Collections.Generic.Dictionary<long, int> m_ControlPointIdDictionary;
        private int m_PersonsAccessCount;
        private const string TimetablesDefaultText = "Tidstabeller der bruges i k-punkt          Antal: - af 50";
        private bool m_UsedByShown;
        private bool m_UsedByDirty;
        private bool m_PersonsShown;
        private bool m_PersonsDirty;

        private System.Windows.Forms.TabPage m_TpObjectIdList;
        protected Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid ObjectIdList;
        private System.ComponentModel.IContainer components;

        protected System.Windows.Forms.TabControl tabControl_KPunkter1;

        #region Identifikation

        protected Syvoto.UniLock.Common.UnilockControls.UniLockTabPage tabPage_KPunkter1;

        protected System.Windows.Forms.GroupBox groupBox_KPunkter_Identifikation1;
        protected System.Windows.Forms.Label label_KPunkter_Identifikation11;
        protected System.Windows.Forms.Label label_KPunkter_Identifikation12;
        protected System.Windows.Forms.Label label_KPunkter_Identifikation13;
        protected System.Windows.Forms.CheckBox cbPolles;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cbLocation;
        protected System.Windows.Forms.Button button_KPunkter_Identifikation11;
        protected Syvoto.UniLock.Common.UnilockControls.MaskedEditTextBox tbIDNummer;

        protected System.Windows.Forms.GroupBox groupBox_KPunkter_Identifikation2;
        protected System.Windows.Forms.Label label_KPunkter_Identifikation21;
        protected System.Windows.Forms.Label label_KPunkter_Identifikation22;
        protected System.Windows.Forms.Label label_KPunkter_Identifikation23;
        protected System.Windows.Forms.Label label_KPunkter_Identifikation24;
        protected System.Windows.Forms.Label label_KPunkter_Identifikation25;
        protected System.Windows.Forms.CheckBox cbPinCodeInUse;
        protected System.Windows.Forms.CheckBox cbRamModuleInstalled;
        protected System.Windows.Forms.TextBox tbMaxNumberOfLogs;

        protected System.Windows.Forms.GroupBox groupBox_KPunkter_Identifikation3;
        protected System.Windows.Forms.Label label_KPunkter_Identifikation31;
        protected System.Windows.Forms.Label label_KPunkter_Identifikation32;
        protected System.Windows.Forms.TextBox tbSoftwareVersion;
        protected System.Windows.Forms.Button btClearSWRevision;

        #endregion

        #region Overvågning

        protected Syvoto.UniLock.Common.UnilockControls.UniLockTabPage tabPage_KPunkter2;

        protected System.Windows.Forms.GroupBox groupBox_KPunkter_Overvaagning1;
        protected System.Windows.Forms.CheckBox checkBox_KPunkter_Overvaagning11;
        protected System.Windows.Forms.Label label_KPunkter_Overvaagning11;
        protected System.Windows.Forms.Label label_KPunkter_Overvaagning12;
        protected System.Windows.Forms.Label label_KPunkter_Overvaagning13;
        protected System.Windows.Forms.Label label_KPunkter_Overvaagning14;
        protected System.Windows.Forms.Label label_KPunkter_Overvaagning15;
        protected System.Windows.Forms.Label label_KPunkter_Overvaagning16;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cbOvervaagningTidstabel;
        protected System.Windows.Forms.Button btnSupervisionTimetable_Jump;
        protected System.Windows.Forms.NumericUpDown udTimeBeforeAlarm;

        protected System.Windows.Forms.GroupBox groupBox_KPunkter_Overvaagning2;
        protected System.Windows.Forms.CheckBox cbAssaultCodeActive;
        protected System.Windows.Forms.Label label_KPunkter_Overvaagning21;
        protected System.Windows.Forms.Label label_KPunkter_Overvaagning22;
        protected System.Windows.Forms.Label label_KPunkter_Overvaagning23;
        protected System.Windows.Forms.CheckBox cbAssaultOutputActive;
        protected System.Windows.Forms.NumericUpDown udAssaultOutput;

        #endregion

        #region Sikkerhedsniveau

        protected Syvoto.UniLock.Common.UnilockControls.UniLockTabPage tabPage_KPunkter3;

        protected System.Windows.Forms.GroupBox groupBox_KPunkter_SikkerhedsNiveau1;
        protected System.Windows.Forms.Label label_KPunkter_Sikkerhedsniveau11;
        protected System.Windows.Forms.Label label_KPunkter_Sikkerhedsniveau12;
        protected System.Windows.Forms.NumericUpDown numericUpDown_KPunkter_Sikkerhedsniveau11;

        protected System.Windows.Forms.GroupBox groupBox_KPunkter_SikkerhedsNiveau2;
        protected System.Windows.Forms.CheckBox checkBox_KPunkter_Sikkerhedsniveau21;
        protected System.Windows.Forms.Label label_KPunkter_Sikkerhedsniveau21;
        protected System.Windows.Forms.Label label_KPunkter_Sikkerhedsniveau22;
        protected System.Windows.Forms.MaskedTextBox maskedTextBox_KPunkter_Sikkerhedsniveau21;

        protected System.Windows.Forms.GroupBox groupBox_KPunkter_SikkerhedsNiveau3;
        protected System.Windows.Forms.Label label_KPunkter_Sikkerhedsniveau31;
        protected System.Windows.Forms.Label label_KPunkter_Sikkerhedsniveau32;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Sikkerhedsniveau31;
        
        protected System.Windows.Forms.GroupBox groupBox_KPunkter_SikkerhedsNiveau4;
        protected System.Windows.Forms.CheckBox checkBox_KPunkter_Sikkerhedsniveau41;
        protected System.Windows.Forms.Label label_KPunkter_Sikkerhedsniveau41;
        protected System.Windows.Forms.Label label_KPunkter_Sikkerhedsniveau42;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cbSecurityLevelTimeTable;
        protected System.Windows.Forms.Button button_KPunkter_Sikkerhedsniveau41;
        
        #endregion

        #region DAS

        protected Syvoto.UniLock.Common.UnilockControls.UniLockTabPage tabPage_KPunkter4;

        protected System.Windows.Forms.GroupBox groupBox_KPunkter_DAS1;
        protected System.Windows.Forms.Label label_KPunkter_DAS11;
        protected System.Windows.Forms.Label label_KPunkter_DAS12;
        protected System.Windows.Forms.Label label_KPunkter_DAS13;
        protected System.Windows.Forms.RadioButton rbDASTypeNone;
        protected System.Windows.Forms.RadioButton rbDASTypeLocal;
        protected System.Windows.Forms.RadioButton rbDASTypeGroup;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cbxDasGroupList;
        protected System.Windows.Forms.Button btnShowEditDASGroups;
        
        protected System.Windows.Forms.GroupBox groupBox_KPunkter_DAS2;
        protected System.Windows.Forms.Label label_KPunkter_DAS21;
        protected System.Windows.Forms.Label label_KPunkter_DAS22;
        protected System.Windows.Forms.Label label_KPunkter_DAS23;
        protected System.Windows.Forms.TextBox tbCouplingFromOverDAS;
        protected System.Windows.Forms.TextBox tbDecouplingAndBuyTimeFromUnderDAS;
        
        protected System.Windows.Forms.GroupBox groupBox_KPunkter_DAS3;
        protected System.Windows.Forms.NumericUpDown upDownBuytime;
        protected System.Windows.Forms.Label label_KPunkter_DAS34;
        protected System.Windows.Forms.CheckBox cbDecoupleAtWorktimeStart;
        protected System.Windows.Forms.Button button_KPunkter_DAS31;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cbxWorktimetable;
        protected System.Windows.Forms.Label label_KPunkter_DAS33;
        protected System.Windows.Forms.Label label_KPunkter_DAS32;
        protected System.Windows.Forms.Label label_KPunkter_DAS31;
        protected System.Windows.Forms.Button button_KPunkter_DAS32;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cbxStopperTimetable;
        protected System.Windows.Forms.Label label_KPunkter_DAS35;
        
        protected System.Windows.Forms.GroupBox groupBox_KPunkter_DAS4;
        protected System.Windows.Forms.RadioButton rbReadoutBuytimeAndUnlocking;
        protected System.Windows.Forms.RadioButton tbReadoutNoBuytime;
        protected System.Windows.Forms.RadioButton tbReadoutWillNotUnlock;

        protected System.Windows.Forms.GroupBox groupBox_KPunkter_DAS5;
        protected System.Windows.Forms.Label label_KPunkter_DAS51;
        protected System.Windows.Forms.Label label_KPunkter_DAS52;
        protected System.Windows.Forms.Label label_KPunkter_DAS53;
        protected System.Windows.Forms.Label label_KPunkter_DAS54;
        protected System.Windows.Forms.Label label_KPunkter_DAS55;
        protected System.Windows.Forms.CheckBox cbReplyFromAlarm;
        protected System.Windows.Forms.CheckBox cbAlarmInputPort;
        protected System.Windows.Forms.CheckBox cbAlarmOutputPort;
        protected System.Windows.Forms.CheckBox cbDelayedUnlock;
        protected System.Windows.Forms.NumericUpDown upDownInputPort;
        protected System.Windows.Forms.NumericUpDown upDownOutputPort;
        protected System.Windows.Forms.NumericUpDown upDownDelayedUnlock;
        
        protected System.Windows.Forms.GroupBox groupBox_KPunkter_DAS6;
        protected System.Windows.Forms.Label label_KPunkter_DAS61;
        protected System.Windows.Forms.Label label_KPunkter_DAS62;
        protected System.Windows.Forms.Label label_KPunkter_DAS63;
        protected System.Windows.Forms.Label label_KPunkter_DAS64;
        protected System.Windows.Forms.Label label_KPunkter_DAS65;
        protected System.Windows.Forms.Label label_KPunkter_DAS66;
        protected System.Windows.Forms.Label label_KPunkter_DAS67;
        protected System.Windows.Forms.CheckBox cbPrealarmByManualCoupling;
        protected System.Windows.Forms.CheckBox cbPrealarmOutputPort;
        protected System.Windows.Forms.NumericUpDown updownPrealarmOutputPort;
        protected System.Windows.Forms.NumericUpDown upDownPrealarmTime;
        protected System.Windows.Forms.NumericUpDown updownPrealarmSignalOn;
        protected System.Windows.Forms.NumericUpDown updownPrealarmSignalOff;
        
        protected System.Windows.Forms.GroupBox groupBox_KPunkter_DAS7;
        protected System.Windows.Forms.Label label_KPunkter_DAS71;
        protected System.Windows.Forms.Label label_KPunkter_DAS72;
        protected System.Windows.Forms.Label label_KPunkter_DAS73;
        protected System.Windows.Forms.Label label_KPunkter_DAS74;
        protected System.Windows.Forms.Label label_KPunkter_DAS75;
        protected System.Windows.Forms.CheckBox cbAllowDelayedCoupling;
        protected System.Windows.Forms.CheckBox cbDelayedCouplingNumber;
        protected System.Windows.Forms.NumericUpDown updownDelayedManualCouplingNumber;
        protected System.Windows.Forms.NumericUpDown updownDelayedCouplingNumber;
        protected System.Windows.Forms.NumericUpDown updownDelayedCouplingSeconds;
        
        protected System.Windows.Forms.GroupBox groupBox_KPunkter_DAS8;
        protected System.Windows.Forms.Label label_KPunkter_DAS81;
        protected System.Windows.Forms.Label label_KPunkter_DAS82;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cbx_AutomaticCouplingArea;
        
        protected System.Windows.Forms.GroupBox groupBox_KPunkter_DAS9;
        protected System.Windows.Forms.RadioButton rbYellowShowAlways;
        protected System.Windows.Forms.RadioButton rbYellowShowInEightSeconds;

        #endregion

        #region Personer

        protected Syvoto.UniLock.Common.UnilockControls.UniLockTabPage tabPage_PersonsAccess;
        protected System.Windows.Forms.Label label_KPunkter_Personer11;

        #endregion

        #region Logopsætning

        protected Syvoto.UniLock.Common.UnilockControls.UniLockTabPage tabPage_KPunkter6;

        protected System.Windows.Forms.GroupBox groupBox_KPunkter_Logopsaetning1;
        protected System.Windows.Forms.Label label_KPunkter_Logopsaetning11;
        protected System.Windows.Forms.Label label_KPunkter_Logopsaetning12;
        protected System.Windows.Forms.Label label_KPunkter_Logopsaetning13;
        protected System.Windows.Forms.Label label_KPunkter_Logopsaetning021;
        protected System.Windows.Forms.Label label_KPunkter_Logopsaetning022;
        protected System.Windows.Forms.Label label_KPunkter_Logopsaetning023;
        protected System.Windows.Forms.Label label_KPunkter_Logopsaetning024;
        protected System.Windows.Forms.Label label_KPunkter_Logopsaetning025;
        protected System.Windows.Forms.Label label_KPunkter_Logopsaetning026;
        protected System.Windows.Forms.Label label_KPunkter_Logopsaetning027;
        protected System.Windows.Forms.Label label_KPunkter_Logopsaetning028;
        protected System.Windows.Forms.Label label_KPunkter_Logopsaetning029;
        protected System.Windows.Forms.Label label_KPunkter_Logopsaetning030;
        protected System.Windows.Forms.Label label_KPunkter_Logopsaetning031;
        protected System.Windows.Forms.Label label_KPunkter_Logopsaetning032;
        protected System.Windows.Forms.CheckBox cbLogDoorOpenRegress;
        protected System.Windows.Forms.CheckBox cbLogSecLevelChanged;
        protected System.Windows.Forms.CheckBox cbLogDoorChanged00_12;
        protected System.Windows.Forms.CheckBox cbLogDoorChanged20_22;
        protected System.Windows.Forms.CheckBox cbLogDoorChanged30_41;
        protected System.Windows.Forms.CheckBox cbLogDas;
        protected System.Windows.Forms.CheckBox cbLogWrongPin;
        protected System.Windows.Forms.CheckBox cbLogWrongPinMultiple;
        protected System.Windows.Forms.CheckBox cbLogKeyRejected;
        protected System.Windows.Forms.CheckBox cbLogDoorNotClosed;
        protected System.Windows.Forms.CheckBox cbLogDoorForcedOpen;
        protected System.Windows.Forms.CheckBox cbLogChangeAcDc;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Logopsaetning021;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Logopsaetning022;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Logopsaetning023;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Logopsaetning024;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Logopsaetning025;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Logopsaetning026;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Logopsaetning027;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Logopsaetning028;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Logopsaetning029;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Logopsaetning030;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Logopsaetning031;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Logopsaetning032;
        protected System.Windows.Forms.Button button_KPunkter_Logopsaetning021;
        protected System.Windows.Forms.Button button_KPunkter_Logopsaetning022;
        protected System.Windows.Forms.Button button_KPunkter_Logopsaetning023;
        protected System.Windows.Forms.Button button_KPunkter_Logopsaetning024;
        protected System.Windows.Forms.Button button_KPunkter_Logopsaetning025;
        protected System.Windows.Forms.Button button_KPunkter_Logopsaetning026;
        protected System.Windows.Forms.Button button_KPunkter_Logopsaetning027;
        protected System.Windows.Forms.Button button_KPunkter_Logopsaetning028;
        protected System.Windows.Forms.Button button_KPunkter_Logopsaetning029;
        protected System.Windows.Forms.Button button_KPunkter_Logopsaetning030;
        protected System.Windows.Forms.Button button_KPunkter_Logopsaetning031;
        protected System.Windows.Forms.Button button_KPunkter_Logopsaetning032;
        
        #endregion

        #region Indgange

        protected Syvoto.UniLock.Common.UnilockControls.UniLockTabPage tabPage_KPunkter7;

        protected System.Windows.Forms.GroupBox groupBox_KPunkter_Indgange1;
        protected System.Windows.Forms.Label label_KPunkter_Indgange001;
        protected System.Windows.Forms.Label label_KPunkter_Indgange002;
        protected System.Windows.Forms.Label label_KPunkter_Indgange003;
        protected System.Windows.Forms.Label label_KPunkter_Indgange004;
        protected System.Windows.Forms.Label label_KPunkter_Indgange005;
        protected System.Windows.Forms.Label label_KPunkter_Indgange011;
        protected System.Windows.Forms.Label label_KPunkter_Indgange012;
        protected System.Windows.Forms.Label label_KPunkter_Indgange013;
        protected System.Windows.Forms.Label label_KPunkter_Indgange014;
        protected System.Windows.Forms.Label label_KPunkter_Indgange015;
        protected System.Windows.Forms.Label label_KPunkter_Indgange016;
        protected System.Windows.Forms.Label label_KPunkter_Indgange017;
        protected System.Windows.Forms.Label label_KPunkter_Indgange018;
        protected System.Windows.Forms.Label label_KPunkter_Indgange101;
        protected System.Windows.Forms.Label label_KPunkter_Indgange102;
        protected System.Windows.Forms.Label label_KPunkter_Indgange201;
        protected System.Windows.Forms.Label label_KPunkter_Indgange202;
        protected System.Windows.Forms.Label label_KPunkter_Indgange301;
        protected System.Windows.Forms.Label label_KPunkter_Indgange302;
        protected System.Windows.Forms.Label label_KPunkter_Indgange401;
        protected System.Windows.Forms.Label label_KPunkter_Indgange402;
        protected System.Windows.Forms.Label label_KPunkter_Indgange501;
        protected System.Windows.Forms.Label label_KPunkter_Indgange502;
        protected System.Windows.Forms.Label label_KPunkter_Indgange601;
        protected System.Windows.Forms.Label label_KPunkter_Indgange602;
        protected System.Windows.Forms.Label label_KPunkter_Indgange701;
        protected System.Windows.Forms.Label label_KPunkter_Indgange702;
        protected System.Windows.Forms.Label label_KPunkter_Indgange801;
        protected System.Windows.Forms.Label label_KPunkter_Indgange802;
        protected System.Windows.Forms.TextBox textBox_KPunkter_Indgange101;
        protected System.Windows.Forms.TextBox textBox_KPunkter_Indgange102;
        protected System.Windows.Forms.TextBox textBox_KPunkter_Indgange201;
        protected System.Windows.Forms.TextBox textBox_KPunkter_Indgange202;
        protected System.Windows.Forms.TextBox textBox_KPunkter_Indgange301;
        protected System.Windows.Forms.TextBox textBox_KPunkter_Indgange302;
        protected System.Windows.Forms.TextBox textBox_KPunkter_Indgange401;
        protected System.Windows.Forms.TextBox textBox_KPunkter_Indgange402;
        protected System.Windows.Forms.TextBox textBox_KPunkter_Indgange501;
        protected System.Windows.Forms.TextBox textBox_KPunkter_Indgange502;
        protected System.Windows.Forms.TextBox textBox_KPunkter_Indgange601;
        protected System.Windows.Forms.TextBox textBox_KPunkter_Indgange602;
        protected System.Windows.Forms.TextBox textBox_KPunkter_Indgange701;
        protected System.Windows.Forms.TextBox textBox_KPunkter_Indgange702;
        protected System.Windows.Forms.TextBox textBox_KPunkter_Indgange801;
        protected System.Windows.Forms.TextBox textBox_KPunkter_Indgange802;
        protected System.Windows.Forms.CheckBox checkBox_KPunkter_Indgange101;
        protected System.Windows.Forms.CheckBox checkBox_KPunkter_Indgange102;
        protected System.Windows.Forms.CheckBox checkBox_KPunkter_Indgange201;
        protected System.Windows.Forms.CheckBox checkBox_KPunkter_Indgange202;
        protected System.Windows.Forms.CheckBox checkBox_KPunkter_Indgange301;
        protected System.Windows.Forms.CheckBox checkBox_KPunkter_Indgange302;
        protected System.Windows.Forms.CheckBox checkBox_KPunkter_Indgange401;
        protected System.Windows.Forms.CheckBox checkBox_KPunkter_Indgange402;
        protected System.Windows.Forms.CheckBox checkBox_KPunkter_Indgange501;
        protected System.Windows.Forms.CheckBox checkBox_KPunkter_Indgange502;
        protected System.Windows.Forms.CheckBox checkBox_KPunkter_Indgange601;
        protected System.Windows.Forms.CheckBox checkBox_KPunkter_Indgange602;
        protected System.Windows.Forms.CheckBox checkBox_KPunkter_Indgange701;
        protected System.Windows.Forms.CheckBox checkBox_KPunkter_Indgange702;
        protected System.Windows.Forms.CheckBox checkBox_KPunkter_Indgange801;
        protected System.Windows.Forms.CheckBox checkBox_KPunkter_Indgange802;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Indgange101;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Indgange201;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Indgange301;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Indgange401;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Indgange501;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Indgange601;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Indgange701;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Indgange801;
        protected System.Windows.Forms.Button button_KPunkter_Indgange101;
        protected System.Windows.Forms.Button button_KPunkter_Indgange201;
        protected System.Windows.Forms.Button button_KPunkter_Indgange301;
        protected System.Windows.Forms.Button button_KPunkter_Indgange401;
        protected System.Windows.Forms.Button button_KPunkter_Indgange501;
        protected System.Windows.Forms.Button button_KPunkter_Indgange601;
        protected System.Windows.Forms.Button button_KPunkter_Indgange701;
        protected System.Windows.Forms.Button button_KPunkter_Indgange801;

        #endregion

        #region Udgange

        protected Syvoto.UniLock.Common.UnilockControls.UniLockTabPage tabPage_KPunkter8;

        protected System.Windows.Forms.GroupBox groupBox_KPunkter_Udgange1;
        protected System.Windows.Forms.Label label_KPunkter_Udgange001;
        protected System.Windows.Forms.Label label_KPunkter_Udgange002;
        protected System.Windows.Forms.Label label_KPunkter_Udgange003;
        protected System.Windows.Forms.Label label_KPunkter_Udgange004;
        protected System.Windows.Forms.Label label_KPunkter_Udgange011;
        protected System.Windows.Forms.Label label_KPunkter_Udgange012;
        protected System.Windows.Forms.Label label_KPunkter_Udgange013;
        protected System.Windows.Forms.Label label_KPunkter_Udgange014;
        protected System.Windows.Forms.Label label_KPunkter_Udgange015;
        protected System.Windows.Forms.Label label_KPunkter_Udgange016;
        protected System.Windows.Forms.Label label_KPunkter_Udgange017;
        protected System.Windows.Forms.Label label_KPunkter_Udgange018;
        protected System.Windows.Forms.Label label_KPunkter_Udgange019;
        protected System.Windows.Forms.Label label_KPunkter_Udgange020;
        protected System.Windows.Forms.Label label_KPunkter_Udgange021;
        protected System.Windows.Forms.TextBox TextBox_Udgange01_High;
        protected System.Windows.Forms.TextBox TextBox_Udgange02_High;
        protected System.Windows.Forms.TextBox TextBox_Udgange03_High;
        protected System.Windows.Forms.TextBox TextBox_Udgange04_High;
        protected System.Windows.Forms.TextBox TextBox_Udgange05_High;
        protected System.Windows.Forms.TextBox TextBox_Udgange06_High;
        protected System.Windows.Forms.TextBox TextBox_Udgange07_High;
        protected System.Windows.Forms.TextBox TextBox_Udgange08_High;
        protected System.Windows.Forms.TextBox textBox_KPunkter_Udgange019;
        protected System.Windows.Forms.TextBox textBox_KPunkter_Udgange020;
        protected System.Windows.Forms.TextBox textBox_KPunkter_Udgange021;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Udgange011;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Udgange012;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Udgange013;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Udgange014;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Udgange015;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Udgange016;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Udgange017;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Udgange018;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Udgange019;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Udgange020;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Udgange021;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Udgange111;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Udgange112;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Udgange113;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Udgange114;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Udgange115;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Udgange116;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Udgange117;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Udgange118;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Udgange119;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Udgange120;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox comboBox_KPunkter_Udgange121;
        protected System.Windows.Forms.Button button_KPunkter_Udgange011;
        protected System.Windows.Forms.Button button_KPunkter_Udgange012;
        protected System.Windows.Forms.Button button_KPunkter_Udgange013;
        protected System.Windows.Forms.Button button_KPunkter_Udgange014;
        protected System.Windows.Forms.Button button_KPunkter_Udgange015;
        protected System.Windows.Forms.Button button_KPunkter_Udgange016;
        protected System.Windows.Forms.Button button_KPunkter_Udgange017;
        protected System.Windows.Forms.Button button_KPunkter_Udgange018;
        protected System.Windows.Forms.Button button_KPunkter_Udgange019;
        protected System.Windows.Forms.Button button_KPunkter_Udgange020;
        protected System.Windows.Forms.Button button_KPunkter_Udgange021;
        
        #endregion

        #region Notat

        protected Syvoto.UniLock.Common.UnilockControls.UniLockTabPage tabPage_KPunkter9;
        protected System.Windows.Forms.TextBox textBox_KPunkter_Notat1;

        private System.Windows.Forms.Label lbMaxNumberOfKeys;
        private System.Windows.Forms.TextBox tbMaxNumberOfKeys;
        #endregion
        protected System.Windows.Forms.Button btnPersonJump;
        private System.Windows.Forms.Label PersonAccessCount;
        private System.Windows.Forms.TextBox TextBox_Udgange01_Low;
        private System.Windows.Forms.TextBox TextBox_Udgange08_Low;
        private System.Windows.Forms.TextBox TextBox_Udgange07_Low;
        private System.Windows.Forms.TextBox TextBox_Udgange06_Low;
        private System.Windows.Forms.TextBox TextBox_Udgange05_Low;
        private System.Windows.Forms.TextBox TextBox_Udgange04_Low;
        private System.Windows.Forms.TextBox TextBox_Udgange03_Low;
        private System.Windows.Forms.TextBox TextBox_Udgange02_Low;
        protected System.Windows.Forms.Label label8;
        protected System.Windows.Forms.Label label7;
        protected System.Windows.Forms.Label label6;
        protected System.Windows.Forms.Label label5;
        protected System.Windows.Forms.Label label4;
        protected System.Windows.Forms.Label label3;
        protected System.Windows.Forms.Label label2;
        protected System.Windows.Forms.Label label1;
        protected System.Windows.Forms.Label label16;
        protected System.Windows.Forms.Label label15;
        protected System.Windows.Forms.Label label14;
        protected System.Windows.Forms.Label label13;
        protected System.Windows.Forms.Label label12;
        protected System.Windows.Forms.Label label11;
        protected System.Windows.Forms.Label label10;
        protected System.Windows.Forms.Label label9;
        protected System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label LabelDASActive;
        protected System.Windows.Forms.Button ButtonJumpLicense;
        private Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid PersonsAccessList;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        protected Syvoto.UniLock.Common.UnilockControls.UniLockTabPage tabPage_UsedBy;
        private System.Windows.Forms.Button buttonUsedByJump;
        private Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid UsedByGroupsList;
        private Xceed.Grid.DataRow dataRowTemplate2;
        private Xceed.Grid.GroupByRow groupByRow2;
        private Xceed.Grid.ColumnManagerRow columnManagerRow2;
        private System.Windows.Forms.TabPage tabPage_TimeTables;
        private System.Windows.Forms.TreeView twTimetablesUsedInControlpoint;
        protected System.Windows.Forms.Label lbTimetableNOfMHeader;
        protected System.Windows.Forms.Label label19;
        protected System.Windows.Forms.Button btUpdateTimetableTabPage;
        protected System.Windows.Forms.Button btnReloadPersonsTabPage;
        protected System.Windows.Forms.NumericUpDown udTimeBeforeAlert;
        private System.Windows.Forms.Label label18;
        private Syvoto.UniLock.Common.UnilockControls.ULTextBox tbTimetableChecksum;
        protected System.Windows.Forms.CheckBox cbAlarmKeyRejected;
        protected System.Windows.Forms.CheckBox cbAlarmDoorForcedOpen;
        protected System.Windows.Forms.CheckBox cbAlarmDoorNotClosed;
        protected System.Windows.Forms.Label label20;
        protected System.Windows.Forms.CheckBox cbAlarmWrongPin;
        protected System.Windows.Forms.CheckBox cbAlarmChangeAcDc;
        protected System.Windows.Forms.CheckBox cbAlarmWrongPinMultiple;
        private Syvoto.UniLock.Common.UnilockControls.ULDasDisarming ul_DasDisarming;
        private Syvoto.UniLock.Common.UnilockControls.ForcedSecurityLevel.ULForcedSecurityLevel ul_ForcedSecurityLevel;
        private Syvoto.UniLock.Common.UnilockControls.AccessRestrictable.AccessRestrictablePanel AccessPanelPersons;
        private Syvoto.UniLock.Common.UnilockControls.AccessRestrictable.AccessRestrictablePanel AccessPanelUsedBy;
        private Syvoto.UniLock.Common.UnilockControls.AccessRestrictable.AccessRestrictablePanel AccessPanelTimeTables;
        private System.Windows.Forms.Panel p_UsedBy;
        private System.Windows.Forms.SplitContainer sc_UsedBy;
        private System.Windows.Forms.TableLayoutPanel tlp_UsedBy;
        private System.Windows.Forms.Panel p_PersonsAccess;
        private System.Windows.Forms.SplitContainer sc_PersonsAccess;
        private System.Windows.Forms.TableLayoutPanel tlp_Persons;
        private System.Windows.Forms.Panel p_Timetables;
        private System.Windows.Forms.SplitContainer sc_Timetables;
        private System.Windows.Forms.TableLayoutPanel tlp_Timetables;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Button btnReloadUsedBy;
        protected System.Windows.Forms.Button btn_AutomaticCouplingArea;
        protected System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label lblKeyAccess;
    }
}
