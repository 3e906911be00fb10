/*
 * Pulls the control point timestamp out of a Log by searching its DateTimes collection. A null
 * value gives null, and any other type throws InvalidOperationException. ConvertBack passes null
 * through and throws for anything else.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using WebAPITestClient.Models;

namespace WebAPITestClient.HelperClasses.ValueConverters
{
    public class LogControlPointTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) { return null; }

            Log l = value as Log;
            if(l != null)
            {
                // If several entries have the ControlPoint type, the first one in sequence is
                // used, and the null-conditional operator yields null when none exists.
                return l.DateTimes.FirstOrDefault(x => x.Type == WebAPILogDateTimeType.ControlPoint)?.Value;
            }

            var type = value?.GetType();
            throw new InvalidOperationException("Unsupported type [" + type.Name + "]");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null can be passed back unchanged, but there is no way to turn a real timestamp back
            // into a Log.
            if (value == null) { return null; }
            throw new NotImplementedException();
        }
    }
}
