/*
 * Maps a log entry to a pale solid background brush for WPF bindings; the entry may be a Log or an
 * AlarmContainer wrapping one. Alarm-flagged entries get the alarm colour regardless of category,
 * and all others are coloured by category. Null gives null, and an unknown category or unsupported
 * input type throws. ConvertBack is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using WebAPITestClient.Models;
using static WebAPITestClient.ViewModels.AlarmView;

namespace WebAPITestClient.HelperClasses.ValueConverters
{
    class LogColorBrushValueConverter : IValueConverter
    {
        /// <summary>
        /// These are opaque pale tints (alpha 255, then red, green and blue channels), one per
        /// category and one for alarms.
        /// </summary>
        private readonly Color COLOR_BACK_INFO = Color.FromArgb(255, 253, 247, 204);
        private readonly Color COLOR_BACK_SYSTEM = Color.FromArgb(255, 204, 235, 253);
        private readonly Color COLOR_BACK_OPERATOR = Color.FromArgb(255, 222, 204, 253);
        private readonly Color COLOR_BACK_CONTROLPOINT = Color.FromArgb(255, 204, 253, 204);
        private readonly Color COLOR_BACK_ALARM = Color.FromArgb(255, 253, 204, 204);

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            Log log = value as Log;
            if (log != null)
            {
                // The alarm flag takes precedence, so a System entry with IsAlarm true returns
                // COLOR_BACK_ALARM, not COLOR_BACK_SYSTEM.
                if (log.IsAlarm == true)
                {
                    return new SolidColorBrush(COLOR_BACK_ALARM);
                }

                switch (log.Category)
                {
                    case WebAPILogCategory.Info:
                        return new SolidColorBrush(COLOR_BACK_INFO);
                    case WebAPILogCategory.ControlPoint:
                        return new SolidColorBrush(COLOR_BACK_CONTROLPOINT);
                    case WebAPILogCategory.System:
                        return new SolidColorBrush(COLOR_BACK_SYSTEM);
                    case WebAPILogCategory.Operator:
                        return new SolidColorBrush(COLOR_BACK_OPERATOR);
                    default:
                        // Categories other than the four listed throw instead of getting a
                        // fallback colour.
                        throw new ArgumentOutOfRangeException();
                }
            }

            // The Log held by an AlarmContainer goes through the same alarm-then-category rules.
            AlarmContainer alarm = value as AlarmContainer;
            if (alarm != null)
            {
                log = alarm.Log;
                if (log.IsAlarm == true)
                {
                    return new SolidColorBrush(COLOR_BACK_ALARM);
                }

                switch (log.Category)
                {
                    case WebAPILogCategory.Info:
                        return new SolidColorBrush(COLOR_BACK_INFO);
                    case WebAPILogCategory.ControlPoint:
                        return new SolidColorBrush(COLOR_BACK_CONTROLPOINT);
                    case WebAPILogCategory.System:
                        return new SolidColorBrush(COLOR_BACK_SYSTEM);
                    case WebAPILogCategory.Operator:
                        return new SolidColorBrush(COLOR_BACK_OPERATOR);
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            // Only a non-null value of some other type gets here, and its type name goes into the
            // message.
            Type t = value?.GetType();
            throw new InvalidOperationException($"Unsupported type [{t.Name}]");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
