/*
 * Converts a PersonAreaRelation into one display string: the area names of its area states, sorted
 * and joined with ", ". Any other value, including null, converts to null, and converting back is
 * not supported.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using WebAPITestClient.Models;

namespace WebAPITestClient.HelperClasses.ValueConverters
{
    public class AreaPersonValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            PersonAreaRelation p = value as PersonAreaRelation;
            if(p != null)
            {
                // Entries whose own Area is named "<Personoversigt>" or whose State is null are
                // skipped, and the name shown is then taken from State.Area rather than from the
                // entry's Area.
                return string.Join(", ", p.AreaStates
                    .Where(x => x.Area.Name != "<Personoversigt>" && x.State != null)
                    .Select(x => x.State.Area.Name).OrderBy(x => x));
            }
        
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
