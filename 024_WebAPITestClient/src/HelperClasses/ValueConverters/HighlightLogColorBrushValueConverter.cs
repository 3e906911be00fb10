/*
 * Maps a log entry to a solid background brush in saturated highlight colours for WPF bindings;
 * the entry may be a Log or an AlarmContainer wrapping one. An entry flagged as an alarm gets the
 * alarm colour whatever its category; otherwise the colour follows its category. Null input yields
 * null, and an unrecognised category or any other input type throws. ConvertBack is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using WebAPITestClient.Models;
using static WebAPITestClient.ViewModels.AlarmView;

namespace WebAPITestClient.HelperClasses.ValueConverters
{
    class HighlightLogColorBrushValueConverter : IValueConverter
    {
        /// <summary>
        /// Each highlight colour is fully opaque (alpha 255), followed by red, green and blue
        /// channels; there is one per category plus one for alarms.
        /// </summary>
        private readonly Color COLOR_BACK_INFO_HIGHLIGHT = Color.FromArgb(255, 220, 198, 010);
        private readonly Color COLOR_BACK_SYSTEM_HIGHLIGHT = Color.FromArgb(255, 010, 143, 220);
        private readonly Color COLOR_BACK_OPERATOR_HIGHLIGHT = Color.FromArgb(255, 090, 010, 220);
        private readonly Color COLOR_BACK_CONTROLPOINT_HIGHLIGHT = Color.FromArgb(255, 010, 220, 010);
        private readonly Color COLOR_BACK_ALARM_HIGHLIGHT = Color.FromArgb(255, 220, 010, 010);

        private const int m_Intensity = 255;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            Log log = value as Log;
            if (log != null)
            {
                // The alarm flag is checked first, so a Log with IsAlarm true and Category Info
                // gets the alarm colour, not the info colour.
                if (log.IsAlarm == true)
                {
                    return new SolidColorBrush(COLOR_BACK_ALARM_HIGHLIGHT);
                }

                switch (log.Category)
                {
                    case WebAPILogCategory.Info:
                        return new SolidColorBrush(COLOR_BACK_INFO_HIGHLIGHT);
                    case WebAPILogCategory.ControlPoint:
                        return new SolidColorBrush(COLOR_BACK_CONTROLPOINT_HIGHLIGHT);
                    case WebAPILogCategory.System:
                        return new SolidColorBrush(COLOR_BACK_SYSTEM_HIGHLIGHT);
                    case WebAPILogCategory.Operator:
                        return new SolidColorBrush(COLOR_BACK_OPERATOR_HIGHLIGHT);
                    default:
                        // Any category outside the four handled ones throws rather than falling
                        // back to a default brush.
                        throw new ArgumentOutOfRangeException();
                }
            }

            // An AlarmContainer is unwrapped to its Log, which is then coloured by the same rules
            // as a bare Log.
            AlarmContainer alarm = value as AlarmContainer;
            if (alarm != null)
            {
                log = alarm.Log;
                if (log.IsAlarm == true)
                {
                    return new SolidColorBrush(COLOR_BACK_ALARM_HIGHLIGHT);
                }

                switch (log.Category)
                {
                    case WebAPILogCategory.Info:
                        return new SolidColorBrush(COLOR_BACK_INFO_HIGHLIGHT);
                    case WebAPILogCategory.ControlPoint:
                        return new SolidColorBrush(COLOR_BACK_CONTROLPOINT_HIGHLIGHT);
                    case WebAPILogCategory.System:
                        return new SolidColorBrush(COLOR_BACK_SYSTEM_HIGHLIGHT);
                    case WebAPILogCategory.Operator:
                        return new SolidColorBrush(COLOR_BACK_OPERATOR_HIGHLIGHT);
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            // Only a non-null value that is neither a Log nor an AlarmContainer reaches here; the
            // exception message names its runtime type.
            Type t = value?.GetType();
            throw new InvalidOperationException($"Unsupported type [{t.Name}]");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
