/*
 * Picks a SolidColorBrush for a bound value, so that one converter colours SignalR connection
 * states, booleans, log entries and alarm containers. Log and AlarmContainer values follow the
 * same rules: the alarm flag wins, and otherwise the log category selects a pastel background.
 * Null gives null, and any other type throws InvalidOperationException. Each call creates a new
 * brush, and the conversion only works one way.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using Microsoft.AspNet.SignalR.Client;
using WebAPITestClient.Models;
using static WebAPITestClient.ViewModels.AlarmView;

namespace WebAPITestClient.HelperClasses.ValueConverters
{
    public class ColorToSolidColorBrushValueConverter : IValueConverter
    {
        /// <summary>
        /// Fully opaque colours (alpha 255), in pairs for each log category: a light background and
        /// a stronger highlight of the same hue.
        /// </summary>
        private readonly Color COLOR_BACK_INFO = Color.FromArgb(255, 253, 247, 204);
        private readonly Color COLOR_BACK_INFO_HIGHLIGHT = Color.FromArgb(255, 224, 198, 10);

        private readonly Color COLOR_BACK_SYSTEM = Color.FromArgb(255, 204, 235, 253);
        private readonly Color COLOR_BACK_SYSTEM_HIGHLIGHT = Color.FromArgb(255, 10, 143, 224);

        private readonly Color COLOR_BACK_OPERATOR = Color.FromArgb(255, 222, 204, 253);
        private readonly Color COLOR_BACK_OPERATOR_HIGHLIGHT = Color.FromArgb(255, 90, 10, 224);
        
        private readonly Color COLOR_BACK_CONTROLPOINT = Color.FromArgb(255, 204, 253, 204);
        private readonly Color COLOR_BACK_CONTROLPOINT_HIGHLIGHT = Color.FromArgb(255, 10, 224, 10);
        
        private readonly Color COLOR_BACK_ALARM = Color.FromArgb(255, 253, 204, 204);
        private readonly Color COLOR_BACK_ALARM_HIGHLIGHT = Color.FromArgb(255, 224, 10, 10);

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if(value == null) { return null; }

            // Connecting and Reconnecting both show yellow, Connected shows lawn green, and
            // Disconnected or any other state value shows red.
            if(value is ConnectionState)
            {
                switch((ConnectionState)value)
                {
                    case ConnectionState.Connecting: { return new SolidColorBrush(Colors.Yellow); }
                    case ConnectionState.Connected: { return new SolidColorBrush(Colors.LawnGreen); }
                    case ConnectionState.Reconnecting: { return new SolidColorBrush(Colors.Yellow); }
                    case ConnectionState.Disconnected: { return new SolidColorBrush(Colors.Red); }
                    default: return new SolidColorBrush(Colors.Red);
                }
            }
            else if(value is bool)
            {
                // A false value shows red and a true value shows lawn green.
                if((bool)value == false)
                {
                    return new SolidColorBrush(Colors.Red);
                }
                return new SolidColorBrush(Colors.LawnGreen);
            }
            
            Log l = value as Log;
            if(l != null)
            {
                // The alarm flag is checked before the category, so a log with IsAlarm true and
                // Category Info still gets the alarm red background.
                if (l.IsAlarm == true) { return new SolidColorBrush(COLOR_BACK_ALARM); }
                else if (l.Category != null)
                {
                    switch (l.Category)
                    {
                        case WebAPILogCategory.Info:
                            return new SolidColorBrush(COLOR_BACK_INFO);
                        case WebAPILogCategory.ControlPoint:
                            return new SolidColorBrush(COLOR_BACK_CONTROLPOINT);
                        case WebAPILogCategory.System:
                            return new SolidColorBrush(COLOR_BACK_SYSTEM);
                        case WebAPILogCategory.Operator:
                            return new SolidColorBrush(COLOR_BACK_OPERATOR);
                    }
                }
                // Reached when the log is not an alarm and its Category is either null or a value
                // outside the four handled categories.
                throw new ArgumentOutOfRangeException();
            }

            AlarmContainer a = value as AlarmContainer;
            if (a != null)
            {
                // The container is coloured by its wrapped Log, using the same rules as a bare Log
                // above.
                l = a.Log;
                if (l.IsAlarm == true) { return new SolidColorBrush(COLOR_BACK_ALARM); }
                else if (l.Category != null)
                {
                    switch (l.Category)
                    {
                        case WebAPILogCategory.Info:
                            return new SolidColorBrush(COLOR_BACK_INFO);
                        case WebAPILogCategory.ControlPoint:
                            return new SolidColorBrush(COLOR_BACK_CONTROLPOINT);
                        case WebAPILogCategory.System:
                            return new SolidColorBrush(COLOR_BACK_SYSTEM);
                        case WebAPILogCategory.Operator:
                            return new SolidColorBrush(COLOR_BACK_OPERATOR);
                    }
                }
                // As for a bare Log, a non-alarm entry with a null or unhandled category throws
                // here.
                throw new ArgumentOutOfRangeException();
            }

            // Reached for any non-null value that matched none of the four cases, for example a
            // string gives "Unsupported type [String]".
            var type = value.GetType();
            throw new InvalidOperationException("Unsupported type [" + type.Name + "]");
        }

        /// <summary>
        /// Brushes are never converted back into values.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
