/*
 * Turns a bool into Visible or Collapsed for WPF bindings and back again, with Reverse flipping
 * the meaning in both directions.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;

namespace Kingdee.K3.Setup.UI
{
	[ValueConversion(typeof(Boolean), typeof(Visibility))]
	public class VisibleConverter : IValueConverter
	{
        public VisibleConverter()
        {
            Reverse = false;
        }

		public bool Reverse { get; set; }

		public object Convert(object value, Type targetType, object parameter,
		System.Globalization.CultureInfo culture)
		{
			// The bound value must be a bool; with Reverse set, true gives Collapsed and false
			// gives Visible.
			bool visibility = (bool)value;

            if (Reverse)
                visibility = !visibility;

			if (visibility)
			{
				return Visibility.Visible;
			}
			else
			{
				return Visibility.Collapsed;
			}
		}


		public object ConvertBack(object value, Type targetType,
			object parameter, System.Globalization.CultureInfo culture)
		{
			Visibility visibility = (Visibility)value;
			bool isVisibility = false;
			// Only Visible counts as true; Hidden and Collapsed both map to false before Reverse
			// is applied.
			if (visibility == Visibility.Visible)
				isVisibility = true;
			else
				isVisibility = false;

            if (Reverse)
                isVisibility = !isVisibility;
            
            return isVisibility;
		}
	}
}
