/*
 * Chooses a black or white foreground brush for a log entry, given as a Log or as an
 * AlarmContainer holding one. Alarms get white, and otherwise Info and ControlPoint get black
 * while System and Operator get white. Null gives null, other categories or input types throw, and
 * ConvertBack is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using WebAPITestClient.Models;
using static WebAPITestClient.ViewModels.AlarmView;

namespace WebAPITestClient.HelperClasses.ValueConverters
{
    class TextLogColorBrushValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            Log log = value as Log;
            if (log != null)
            {
                // The alarm check comes first, so an alarm-flagged Info entry gets white text
                // rather than black.
                if (log.IsAlarm == true)
                {
                    return new SolidColorBrush(Colors.White);
                }

                switch (log.Category)
                {
                    case WebAPILogCategory.Info:
                        return new SolidColorBrush(Colors.Black);
                    case WebAPILogCategory.ControlPoint:
                        return new SolidColorBrush(Colors.Black);
                    case WebAPILogCategory.System:
                        return new SolidColorBrush(Colors.White);
                    case WebAPILogCategory.Operator:
                        return new SolidColorBrush(Colors.White);
                    default:
                        // An unhandled category throws rather than defaulting to either colour.
                        throw new ArgumentOutOfRangeException();
                }
            }

            AlarmContainer alarm = value as AlarmContainer;
            if (alarm != null)
            {
                // The wrapped Log follows exactly the same mapping as a bare Log.
                log = alarm.Log;
                if (log.IsAlarm == true)
                {
                    return new SolidColorBrush(Colors.White);
                }

                switch (log.Category)
                {
                    case WebAPILogCategory.Info:
                        return new SolidColorBrush(Colors.Black);
                    case WebAPILogCategory.ControlPoint:
                        return new SolidColorBrush(Colors.Black);
                    case WebAPILogCategory.System:
                        return new SolidColorBrush(Colors.White);
                    case WebAPILogCategory.Operator:
                        return new SolidColorBrush(Colors.White);
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            // Only non-null values of any other type reach here, and the message names that type.
            Type t = value?.GetType();
            throw new InvalidOperationException($"Unsupported type [{t.Name}]");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
