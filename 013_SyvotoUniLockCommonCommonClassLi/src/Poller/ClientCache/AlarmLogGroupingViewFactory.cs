/*
 * Builds column layouts for an alarm log viewer that shows a master table of grouped alarms and a
 * detail table of single log entries. FindGroupingViewType maps a polling log category to one of
 * five grouping view types. That type then selects the column list in GetMasterTableSetup and
 * GetDetailTableSetup. Both getters handle every type FindGroupingViewType can return, so passing
 * its result straight in never reaches their throwing default branch. Column names and widths come
 * from one shared ActivityLogViewSetup instance, and each result is wrapped in a DataTableSetup
 * named Master or Detail.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Syvoto.UniLock.Common.CommonClassLib.ActivityLog;
using Syvoto.UniLock.Common.CommonClassLib.BindingSources;
using Syvoto.UniLock.Common.Types.ActivityLog;
using Syvoto.UniLock.Common.UnilockCommonResources;

#endregion

namespace Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache
{
    /// <summary>
    ///     Alarm log bindingsource view factory.
    /// </summary>
    public class AlarmLogGroupingViewFactory
    {
        #region Class constants

        /// <summary>
        ///     Table name for the master alarm log.
        /// </summary>
        public const string TableNameMaster = "Master";

        //------------------------------------------------------------------

        /// <summary>
        ///     Table name for the detail alarm logs.
        /// </summary>
        public const string TableNameDetail = "Detail";

        //------------------------------------------------------------------

        #endregion

        #region Class fields

        /// <summary>
        ///     View setup.
        /// </summary>
        private readonly ActivityLogViewSetup m_ViewSetup;

        #endregion

        #region Initialization

        /// <summary>
        ///     Constructor.
        /// </summary>
        public AlarmLogGroupingViewFactory() {
            // Every getter call reads this one ActivityLogViewSetup for column names and widths.
            // Master and detail layouts built by the same factory therefore share names, such as
            // the LogId and ObjectOid columns that appear in both.
            m_ViewSetup = new ActivityLogViewSetup();
        }

        #endregion

        #region Public methods

        /// <summary>
        ///     Get master table setup.
        /// </summary>
        /// <param name="groupingViewType">Grouping view type.</param>
        /// <returns>Master table setup.</returns>
        public DataTableSetup GetMasterTableSetup(AlarmLogGroupingViewType groupingViewType) {
            // Under C# definite assignment rules, every case below must either assign this list or
            // throw before it is used after the switch, so a new case has to do the same.
            List<DataColumnSetup> dataColumnSetups;

            // The master layout does not depend on the grouping type: all five defined values,
            // Undefined included, fall through to the same column list. The list is returned as
            // the Master table with the integers 2 and 2 and a SortingSetup of 1, ascending. These
            // are passed by position, not by column name, so any reordering of the list below has
            // to be checked against them.
            switch (groupingViewType) {
                case AlarmLogGroupingViewType.Undefined:
                case AlarmLogGroupingViewType.SystemLog:
                case AlarmLogGroupingViewType.SystemLogWho:
                case AlarmLogGroupingViewType.ControlPointLog:
                case AlarmLogGroupingViewType.ControlPointLogWho:
                    // Column order is three id columns (LogId, MaxLogId, ObjectOid), then log
                    // text, where and alarm count, then the editable, centered reset check column,
                    // and last a column with an empty caption and no width.
                    dataColumnSetups = new List<DataColumnSetup> {
                        new DataColumnSetup(m_ViewSetup.ColumnNameLogId, typeof(uint)) {
                            // The id columns get only Visible = false and no caption or width;
                            // captions and widths are set only on the columns meant to be shown.
                            Visible = false
                        },
                        new DataColumnSetup(m_ViewSetup.ColumnNameMaxLogId, typeof(uint)) {
                            Visible = false
                        },
                        new DataColumnSetup(m_ViewSetup.ColumnNameObjectOid, typeof(uint)) {
                            Visible = false
                        },
                        new DataColumnSetup(m_ViewSetup.ColumnNameLogText, typeof(string)) {
                            Caption = UnilockResources.LOG_VIEWER_COLUMN_LOG_TEXT,
                            Width = m_ViewSetup.ColumnWidthLogText
                        },
                        new DataColumnSetup(m_ViewSetup.ColumnNameWhere, typeof(string)) {
                            Caption = UnilockResources.LOG_VIEWER_COLUMN_WHERE,
                            Width = m_ViewSetup.ColumnWidthWhereAlarm
                        },
                        new DataColumnSetup(m_ViewSetup.ColumnNameAlarmCount, typeof(int)) {
                            Caption = UnilockResources.LOG_VIEWER_COLUMN_ALARM_COUNT,
                            Width = m_ViewSetup.ColumnWidthAlarmCount
                        },
                        new DataColumnSetup(m_ViewSetup.ColumnNameReset, typeof(bool)) {
                            UserEditable = true,
                            Caption = UnilockResources.LOG_VIEWER_COLUMN_RESET,
                            Width = m_ViewSetup.ColumnWidthReset,
                            HorizontalAlignment = HorizontalAlignment.Center
                        },
                        new DataColumnSetup(m_ViewSetup.ColumnNameEmpty, typeof(string)) {
                            Caption = string.Empty
                        }
                    };
                    break;

                //------------------------------------------------------

                default:
                    // Reached only by values outside the five listed members, such as an undefined
                    // integer cast to the enum; FindGroupingViewType never returns such a value.
                    throw new ArgumentOutOfRangeException(string.Format("AlarmLogGroupingViewFactory::GetMasterTableSetup  Type = {0}", groupingViewType));
            }

            //----------------------------------------------------------

            return new DataTableSetup(TableNameMaster, dataColumnSetups, 2, 2, new SortingSetup(1, ListSortDirection.Ascending));
        }

        //---------------------------------------------------------------------

        /// <summary>
        ///     Get detail table setup.
        /// </summary>
        /// <param name="groupingViewType">Grouping view type.</param>
        /// <returns>Detail cells setup.</returns>
        public DataTableSetup GetDetailTableSetup(AlarmLogGroupingViewType groupingViewType) {
            List<DataColumnSetup> dataColumnSetups;

            // Unlike the master layout, the detail columns vary by grouping type. The chosen list
            // is returned as the Detail table with the integers 1 and 0 and a SortingSetup of 0,
            // ascending, again passed by position.
            switch (groupingViewType) {
                case AlarmLogGroupingViewType.Undefined:
                    // Undefined, the fallback for unmapped categories, gets the smallest layout:
                    // the hidden LogId and ObjectOid columns plus log text, with no IsAlarm flag
                    // and no date column.
                    dataColumnSetups = new List<DataColumnSetup> {
                        new DataColumnSetup(m_ViewSetup.ColumnNameLogId, typeof(uint)) {
                            Visible = false
                        },
                        new DataColumnSetup(m_ViewSetup.ColumnNameObjectOid, typeof(uint)) {
                            Visible = false
                        },
                        new DataColumnSetup(m_ViewSetup.ColumnNameLogText, typeof(string)) {
                            Caption = UnilockResources.LOG_VIEWER_COLUMN_LOG_TEXT,
                            Width = m_ViewSetup.ColumnWidthLogText
                        }
                    };
                    break;

                //------------------------------------------------------

                case AlarmLogGroupingViewType.SystemLog:
                    // SystemLog has hidden LogId, ObjectOid and IsAlarm columns, then PC date
                    // time, log text and info. The date column is typed string, so the date is
                    // held as text rather than as a DateTime.
                    dataColumnSetups = new List<DataColumnSetup> {
                        new DataColumnSetup(m_ViewSetup.ColumnNameLogId, typeof(uint)) {
                            Visible = false
                        },
                        new DataColumnSetup(m_ViewSetup.ColumnNameObjectOid, typeof(uint)) {
                            Visible = false
                        },
                        new DataColumnSetup(m_ViewSetup.ColumnNameIsAlarm, typeof(bool)) {
                            Visible = false
                        },
                        new DataColumnSetup(m_ViewSetup.ColumnNamePcDateTime, typeof(string)) {
                            Caption = UnilockResources.LOG_VIEWER_COLUMN_PC_DATETIME,
                            Width = m_ViewSetup.ColumnWidthPcDateTime
                        },
                        new DataColumnSetup(m_ViewSetup.ColumnNameLogText, typeof(string)) {
                            Caption = UnilockResources.LOG_VIEWER_COLUMN_LOG_TEXT,
                            Width = m_ViewSetup.ColumnWidthLogText
                        },
                        new DataColumnSetup(m_ViewSetup.ColumnNameInfo, typeof(string)) {
                            Caption = UnilockResources.LOG_VIEWER_COLUMN_INFO,
                            Width = m_ViewSetup.ColumnWidthInfo
                        }
                    };
                    break;

                //------------------------------------------------------

                case AlarmLogGroupingViewType.SystemLogWho:
                    // SystemLogWho is the SystemLog layout with a who column between log text and
                    // info, sized with the alarm variant of the who width.
                    dataColumnSetups = new List<DataColumnSetup> {
                        new DataColumnSetup(m_ViewSetup.ColumnNameLogId, typeof(uint)) {
                            Visible = false
                        },
                        new DataColumnSetup(m_ViewSetup.ColumnNameObjectOid, typeof(uint)) {
                            Visible = false
                        },
                        new DataColumnSetup(m_ViewSetup.ColumnNameIsAlarm, typeof(bool)) {
                            Visible = false
                        },
                        new DataColumnSetup(m_ViewSetup.ColumnNamePcDateTime, typeof(string)) {
                            Caption = UnilockResources.LOG_VIEWER_COLUMN_PC_DATETIME,
                            Width = m_ViewSetup.ColumnWidthPcDateTime
                        },
                        new DataColumnSetup(m_ViewSetup.ColumnNameLogText, typeof(string)) {
                            Caption = UnilockResources.LOG_VIEWER_COLUMN_LOG_TEXT,
                            Width = m_ViewSetup.ColumnWidthLogText
                        },
                        new DataColumnSetup(m_ViewSetup.ColumnNameWho, typeof(string)) {
                            Caption = UnilockResources.LOG_VIEWER_COLUMN_WHO,
                            Width = m_ViewSetup.ColumnWidthWhoAlarm
                        },
                        new DataColumnSetup(m_ViewSetup.ColumnNameInfo, typeof(string)) {
                            Caption = UnilockResources.LOG_VIEWER_COLUMN_INFO,
                            Width = m_ViewSetup.ColumnWidthInfo
                        }
                    };
                    break;

                //------------------------------------------------------

                case AlarmLogGroupingViewType.ControlPointLog:
                    // ControlPointLog extends the SystemLog layout with a control point date time
                    // column placed right after the PC date time column.
                    dataColumnSetups = new List<DataColumnSetup> {
                        new DataColumnSetup(m_ViewSetup.ColumnNameLogId, typeof(uint)) {
                            Visible = false
                        },
                        new DataColumnSetup(m_ViewSetup.ColumnNameObjectOid, typeof(uint)) {
                            Visible = false
                        },
                        new DataColumnSetup(m_ViewSetup.ColumnNameIsAlarm, typeof(bool)) {
                            Visible = false
                        },
                        new DataColumnSetup(m_ViewSetup.ColumnNamePcDateTime, typeof(string)) {
                            Caption = UnilockResources.LOG_VIEWER_COLUMN_PC_DATETIME,
                            Width = m_ViewSetup.ColumnWidthPcDateTime
                        },
                        new DataColumnSetup(m_ViewSetup.ColumnNameControlPointDateTime, typeof(string)) {
                            Caption = UnilockResources.LOG_VIEWER_COLUMN_CONTROLPOINT_DATETIME,
                            Width = m_ViewSetup.ColumnWidthControlPointDateTime
                        },
                        new DataColumnSetup(m_ViewSetup.ColumnNameLogText, typeof(string)) {
                            Caption = UnilockResources.LOG_VIEWER_COLUMN_LOG_TEXT,
                            Width = m_ViewSetup.ColumnWidthLogText
                        },
                        new DataColumnSetup(m_ViewSetup.ColumnNameInfo, typeof(string)) {
                            Caption = UnilockResources.LOG_VIEWER_COLUMN_INFO,
                            Width = m_ViewSetup.ColumnWidthInfo
                        }
                    };
                    break;

                //------------------------------------------------------

                case AlarmLogGroupingViewType.ControlPointLogWho:
                    // After the three hidden columns, ControlPointLogWho lists PC date time,
                    // control point date time, who and info.
                    dataColumnSetups = new List<DataColumnSetup> {
                        new DataColumnSetup(m_ViewSetup.ColumnNameLogId, typeof(uint)) {
                            Visible = false
                        },
                        new DataColumnSetup(m_ViewSetup.ColumnNameObjectOid, typeof(uint)) {
                            Visible = false
                        },
                        new DataColumnSetup(m_ViewSetup.ColumnNameIsAlarm, typeof(bool)) {
                            Visible = false
                        },
                        new DataColumnSetup(m_ViewSetup.ColumnNamePcDateTime, typeof(string)) {
                            Caption = UnilockResources.LOG_VIEWER_COLUMN_PC_DATETIME,
                            Width = m_ViewSetup.ColumnWidthPcDateTime
                        },
                        new DataColumnSetup(m_ViewSetup.ColumnNameControlPointDateTime, typeof(string)) {
                            Caption = UnilockResources.LOG_VIEWER_COLUMN_CONTROLPOINT_DATETIME,
                            Width = m_ViewSetup.ColumnWidthControlPointDateTime
                        },
                        new DataColumnSetup(m_ViewSetup.ColumnNameWho, typeof(string)) {
                            Caption = UnilockResources.LOG_VIEWER_COLUMN_WHO,
                            Width = m_ViewSetup.ColumnWidthWhoAlarm
                        },
                        new DataColumnSetup(m_ViewSetup.ColumnNameInfo, typeof(string)) {
                            Caption = UnilockResources.LOG_VIEWER_COLUMN_INFO,
                            Width = m_ViewSetup.ColumnWidthInfo                            
                        }
                    };
                    break;

                //------------------------------------------------------

                default:
                    // Reached only by values outside the five enum members handled above. Each
                    // switch names its own method in the message, which tells the two throw sites
                    // apart in a trace.
                    throw new ArgumentOutOfRangeException(string.Format("AlarmLogGroupingViewFactory::GetDetailTableSetup  Type = {0}", groupingViewType));
            }

            //----------------------------------------------------------

            return new DataTableSetup(TableNameDetail, dataColumnSetups, 1, 0, new SortingSetup(0, ListSortDirection.Ascending));
        }

        //---------------------------------------------------------------------

        /// <summary>
        ///     Find grouping view type.
        /// </summary>
        /// <param name="logCategory">Log category.</param>
        /// <returns>Grouping view type.</returns>
        public AlarmLogGroupingViewType FindGroupingViewType(PollingLogCategory logCategory) {
            // The cases fall into four groups by detail layout. The ControlPointLog groups get a
            // control point date time column and the SystemLog groups do not, while the Who
            // variants add a who column.
            switch (logCategory) {
                // Alarm reports to the server, with either outcome, and NTP entries get the
                // control point layout without a who column.
                case PollingLogCategory.ReportAlarmToServerOK:
                case PollingLogCategory.ReportAlarmToServerWarning:
                case PollingLogCategory.Ntp:
                    return AlarmLogGroupingViewType.ControlPointLog;

                // Internal errors, communication errors while reporting, and both tamper states
                // get the control point layout with a who column.
                case PollingLogCategory.InternalError:
                case PollingLogCategory.ReportToServerComError:
                case PollingLogCategory.TamperOpen:
                case PollingLogCategory.TamperClose:
                    return AlarmLogGroupingViewType.ControlPointLogWho;

                // Controller information, the server reports with their warning variants, and the
                // serial port, COM interface and COM hardware resets use the system layout, which
                // has no control point date.
                case PollingLogCategory.ControllerInformation:
                case PollingLogCategory.ReportRegistrationToServerOK:
                case PollingLogCategory.ReportRegistrationToServerWarning:
                case PollingLogCategory.ReportLatchReleaseTimeToServer:
                case PollingLogCategory.ReportLatchReleaseTimeToServerWarning:
                case PollingLogCategory.ReportTamperToServerOK:
                case PollingLogCategory.ReportTamperToServerWarning:
                case PollingLogCategory.ReportBoardInfo:
                case PollingLogCategory.ReportBoardInfoWarning:
                case PollingLogCategory.ReportEventToServerOK:
                case PollingLogCategory.ReportEventToServerWarning:
                case PollingLogCategory.SerialPortReset:
                case PollingLogCategory.ComInterfaceRestart:
                case PollingLogCategory.ComHardwareReset:
                    return AlarmLogGroupingViewType.SystemLog;

                // Hardware reboots and the board firmware availability entries use the system
                // layout with a who column.
                case PollingLogCategory.HardwareReboot:
                case PollingLogCategory.NewBoardFirmwareAvailable:
                case PollingLogCategory.BoardFirmwareAvailableCheckError:
                    return AlarmLogGroupingViewType.SystemLogWho;

                // Unlisted categories, NotSpecified included, get Undefined. Both table getters
                // accept it, so a category added to the enum shows the minimal detail layout until
                // it is mapped here.
                default:
                    return AlarmLogGroupingViewType.Undefined;
            }
         }

        #endregion
    }
}
