/*
 * Picks display colors for activity log grids. Thirteen colors are held in properties that only
 * Init writes. Each constructor hands Init either built-in defaults, one background pair repeated
 * for every log type, or a separate pair per type. The lookup methods then map a plain log entry,
 * a grouping or alarm statistics to a normal background, a highlight background or a highlight
 * text color. They check flags in a fixed order, so the first matching case wins.
 */
using System.Drawing;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.ActivityLog
{
    /// <summary>
    /// Can be used to format the log entry grids.
    /// </summary>
    public class ActivityLogColorPalette
    {
        /// <summary>
        /// These defaults are used only by the parameterless constructor. Field initializers run
        /// before its body, so they are already set when it passes them to Init.
        /// </summary>
        private readonly Color m_ColorGrid = Color.FromArgb(174,181,198);

        private readonly Color m_ColorBackInfo = Color.FromArgb(253,247,204);
        private readonly Color m_ColorBackInfoHighlight = Color.FromArgb(224,198,10);

        private readonly Color m_ColorBackSystem = Color.FromArgb(204,235,253);
        private readonly Color m_ColorBackSystemHighlight = Color.FromArgb(10, 143, 224);

        private readonly Color m_ColorBackOperator = Color.FromArgb(222,204,253);
        private readonly Color m_ColorBackOperatorHighlight = Color.FromArgb(90, 10, 224);

        private readonly Color m_ColorBackControlPoint = Color.FromArgb(204,253,204);
        private readonly Color m_ColorBackControlPointHighlight = Color.FromArgb(10, 224, 10);

        private readonly Color m_ColorBackAlarm = Color.FromArgb(253,204,204);
        private readonly Color m_ColorBackAlarmHighlight = Color.FromArgb(224,10,10);

        /// <summary>
        /// The cleared pair is used only by the grouping and statistics lookups, never for a single
        /// log entry.
        /// </summary>
        private readonly Color m_ColorBackCleared = Color.FromArgb(253,228,204);
        private readonly Color m_ColorBackClearedHighlight = Color.FromArgb(224,117,10);

        #region Constructors

        /// <summary>
        /// Constructor using default colors.
        /// </summary>
        public ActivityLogColorPalette()
        {
            this.Init( 
                    m_ColorGrid,
                    m_ColorBackInfo, m_ColorBackInfoHighlight,
                    m_ColorBackSystem, m_ColorBackSystemHighlight, 
                    m_ColorBackOperator, m_ColorBackOperatorHighlight,  
                    m_ColorBackControlPoint, m_ColorBackControlPointHighlight,  
                    m_ColorBackAlarm, m_ColorBackAlarmHighlight,
                    m_ColorBackCleared,m_ColorBackClearedHighlight);
        }

        /// <summary>
        /// Constructor using one background color for all log types.
        /// </summary>
        public ActivityLogColorPalette(Color gridColor, Color backColor, Color backColorHighlight)
        {
            // Every log type and the cleared state share the same pair here. The lookups still
            // choose between normal and highlight, but the result no longer depends on type.
            this.Init( 
                    gridColor,
                    backColor, backColorHighlight,
                    backColor, backColorHighlight, 
                    backColor, backColorHighlight, 
                    backColor, backColorHighlight, 
                    backColor, backColorHighlight, 
                    backColor, backColorHighlight);
        }

        /// <summary>
        /// Constructor using the colors passed for each log type.
        /// </summary>
        public ActivityLogColorPalette( 
                                Color gridColor, 
                                System.Drawing.Color infoBackColor, 
                                System.Drawing.Color systemBackColor, 
                                System.Drawing.Color operatorBackColor, 
                                System.Drawing.Color controlPointBackColor, 
                                System.Drawing.Color alarmBackColor,
                                System.Drawing.Color infoBackColorHighlight,
                                System.Drawing.Color systemBackColorHighlight,
                                System.Drawing.Color operatorBackColorHighlight,
                                System.Drawing.Color controlPointBackColorHighlight,
                                System.Drawing.Color alarmBackColorHighlight,
                                Color clearedBackColor,
                                Color clearedBackColorHighlight)
        {
            // The parameters list all normal backgrounds first and then the highlights, while Init
            // takes each normal color next to its highlight, so the arguments are reordered here.
            // The cleared pair comes last in both.
            this.Init(gridColor, 
                    infoBackColor, infoBackColorHighlight, 
                    systemBackColor, systemBackColorHighlight, 
                    operatorBackColor, operatorBackColorHighlight, 
                    controlPointBackColor, controlPointBackColorHighlight, 
                    alarmBackColor, alarmBackColorHighlight, 
                    clearedBackColor, clearedBackColorHighlight);
        }

        #endregion


        #region Properties

        /// <summary>
        /// Setters are private, so after construction the colors can change only through Init.
        /// </summary>
        public System.Drawing.Color GridColor { get; private set; }
        public System.Drawing.Color InfoBackColor { get; private set; }
        public System.Drawing.Color InfoBackColorHighlight { get; private set; }
        public System.Drawing.Color SystemBackColor { get; private set; }
        public System.Drawing.Color SystemBackColorHighlight { get; private set; }
        public System.Drawing.Color OperatorBackColor { get; private set; }
        public System.Drawing.Color OperatorBackColorHighlight { get; private set; }
        public System.Drawing.Color ControlPointBackColor { get; private set; }
        public System.Drawing.Color ControlPointBackColorHighlight { get; private set; }
        public System.Drawing.Color AlarmBackColor { get; private set; }
        public System.Drawing.Color AlarmBackColorHighlight { get; private set; }
        public System.Drawing.Color ClearedBackColor { get; private set; }
        public System.Drawing.Color ClearedBackColorHighlight { get; private set; }

        #endregion

        /// <summary>
        /// Public, so a caller can replace all thirteen colors of an existing palette in one call;
        /// no member changes just one of them.
        /// </summary>
        public void Init( System.Drawing.Color gridColor, 
                        System.Drawing.Color infoBackColor, 
                        System.Drawing.Color infoBackColorHighlight, 
                        System.Drawing.Color systemBackColor, 
                        System.Drawing.Color systemBackColorHighlight,
                        System.Drawing.Color operatorBackColor, 
                        System.Drawing.Color operatorBackColorHighlight,
                        System.Drawing.Color controlPointBackColor, 
                        System.Drawing.Color controlPointBackColorHighlight,
                        System.Drawing.Color alarmBackColor, 
                        System.Drawing.Color alarmBackColorHighlight,
                        System.Drawing.Color clearedBackColor,
                        System.Drawing.Color clearedBackColorHighlight )
        {
            this.GridColor = gridColor;

            this.InfoBackColor = infoBackColor;
            this.SystemBackColor = systemBackColor;
            this.OperatorBackColor = operatorBackColor;
            this.ControlPointBackColor = controlPointBackColor;
            this.AlarmBackColor = alarmBackColor;

            this.InfoBackColorHighlight = infoBackColorHighlight;
            this.SystemBackColorHighlight = systemBackColorHighlight;
            this.OperatorBackColorHighlight = operatorBackColorHighlight;
            this.ControlPointBackColorHighlight = controlPointBackColorHighlight;
            this.AlarmBackColorHighlight = alarmBackColorHighlight;

            this.ClearedBackColor = clearedBackColor;
            this.ClearedBackColorHighlight = clearedBackColorHighlight;
        }

        /// <summary>
        /// Returns the default color for all log types.
        /// </summary>
        public Color GetForeColor()
        {
            // Normal text is black whatever the entry.
            return Color.Black;
        }

        /// <summary>
        /// Returns the label colors for a log entry depending on the log type.
        /// </summary>
        public System.Drawing.Color GetBackColor(LDLogEntry log )
        {
            // A null entry falls back to the info color.
            if(log == null)
                return this.InfoBackColor;

            // Alarm is tested before the save flag, so an alarm entry gets the alarm color even
            // when it is not saved. An unsaved non-alarm entry gets the info color before its type
            // is looked at. For example, an unsaved System entry gives InfoBackColor, while a
            // saved one gives SystemBackColor.
            if(log.IsAlarm)
                return this.AlarmBackColor;
            if(log.SaveToLog == false)
                    return this.InfoBackColor;

            if(log.Logtype == LogType.System )
                return this.SystemBackColor;

            if(log.Logtype == LogType.Operator )
                return this.OperatorBackColor;

            if(log.Logtype == LogType.ControlPoint )
                return this.ControlPointBackColor;

            // Any other log type also gets the info color.
            return this.InfoBackColor;
        }

        /// <summary>
        /// Follows the same order of checks as the background lookups. It gives black text for
        /// unsaved non-alarm entries and ControlPoint entries, and white for null, alarms, System,
        /// Operator and any other type.
        /// </summary>
        public System.Drawing.Color GetForeColorHighlight( LDLogEntry log )
        {
            if (log == null)
            {
                return Color.White;
            }
            if (log.IsAlarm)
            {
                return Color.White;
            }
            if (log.SaveToLog == false)
            {
                return Color.Black;
            }
            if (log.Logtype == LogType.System)
            {
                return Color.White;
            }
            if (log.Logtype == LogType.Operator)
            {
                return Color.White;
            }
            if (log.Logtype == LogType.ControlPoint)
            {
                return Color.Black;
            }
            return Color.White;
        }

        /// <summary>
        /// Mirrors GetBackColor case for case but returns the highlight variant, so a change to the
        /// order of checks in one should be made in the other as well.
        /// </summary>
        public System.Drawing.Color GetBackColorHighlight(LDLogEntry log)
        {
            if (log == null)
            {
                return this.InfoBackColorHighlight;
            }
            if (log.IsAlarm)
            {
                return this.AlarmBackColorHighlight;
            }
            if (log.SaveToLog == false)
            {
                return this.InfoBackColorHighlight;
            }
            if (log.Logtype == LogType.System)
            {
                return this.SystemBackColorHighlight;
            }
            if (log.Logtype == LogType.Operator)
            {
                return this.OperatorBackColorHighlight;
            }
            if (log.Logtype == LogType.ControlPoint)
            {
                return this.ControlPointBackColorHighlight;
            }
            return this.InfoBackColorHighlight;
        }

        /// <summary>
        /// A null grouping is treated like a cleared one; only an uncleared grouping gets the alarm
        /// color.
        /// </summary>
        public System.Drawing.Color GetBackColor(LDLogEntryGrouping log)
        {
            if (log == null)
                return this.ClearedBackColor;

            if (log.IsCleared )
                return this.ClearedBackColor;

            return this.AlarmBackColor;
        }

        /// <summary>
        /// Returns white in every case.
        /// </summary>
        public System.Drawing.Color GetForeColorHighlight(LDLogEntryGrouping log)
        {
            if (log == null)
            {
                return Color.White;
            }
            if (log.IsCleared)
            {
                return Color.White;
            }
            return Color.White;
        }

        /// <summary>
        /// Highlight counterpart of the grouping background: cleared or null gives the cleared
        /// highlight, and anything else gives the alarm highlight.
        /// </summary>
        public System.Drawing.Color GetBackColorHighlight(LDLogEntryGrouping log)
        {
            if (log == null)
            {
                return this.ClearedBackColorHighlight;
            }
            if (log.IsCleared)
            {
                return this.ClearedBackColorHighlight;
            }
            return this.AlarmBackColorHighlight;
        }


        /// <summary>
        /// Applies the same rule as for a grouping to alarm statistics: null or cleared gives the
        /// cleared color, and anything else gives the alarm color.
        /// </summary>
        public System.Drawing.Color GetBackColor(LDAlarmLogStatistics logStatistics)
        {
            if (logStatistics == null)
                return this.ClearedBackColor;

            if (logStatistics.IsCleared)
                return this.ClearedBackColor;

            return this.AlarmBackColor;
        }

        /// <summary>
        /// Returns white in every case, like the grouping overload.
        /// </summary>
        public System.Drawing.Color GetForeColorHighlight(LDAlarmLogStatistics logStatistics)
        {
            if (logStatistics == null)
            {
                return Color.White;
            }
            if (logStatistics.IsCleared)
            {
                return Color.White;
            }
            return Color.White;
        }

        /// <summary>
        /// Null or cleared gives the cleared highlight, and anything else gives the alarm
        /// highlight.
        /// </summary>
        public System.Drawing.Color GetBackColorHighlight(LDAlarmLogStatistics logStatistics)
        {
            if (logStatistics == null)
            {
                return this.ClearedBackColorHighlight;
            }
            if (logStatistics.IsCleared)
            {
                return this.ClearedBackColorHighlight;
            }
            return this.AlarmBackColorHighlight;
        }
    }
}
