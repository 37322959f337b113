/*
 * Converts between bool and Visibility for bindings. false becomes Collapsed and true becomes
 * Visible. Going back, Visible becomes true and Hidden or Collapsed becomes false.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace Kingdee.K3.Setup.UI.Controls
{
    public class VisibeConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Visibility visble = Visibility.Visible;
            // If the target isn't Visibility or the value isn't a bool, the result stays Visible.
            if (targetType == typeof(Visibility) && value.GetType() == typeof(bool))
            {
                bool showVisible = (bool)value;
                if (!showVisible)
                    visble = Visibility.Collapsed;
            }
            return visble;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool visble = true;
            // Any other pairing of types returns true.
            if (value.GetType() == typeof(Visibility) && targetType == typeof(bool))
            {
                Visibility showvisble = (Visibility)value;
                if (showvisble != Visibility.Visible)
                    visble = false;
            }
            return visble;
        }

        #endregion
    }
}
