/*
 * Turns a bool into a WPF Visibility and back. Reverse flips which bool is visible, and Collapse
 * picks Collapsed over Hidden for the other case.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace Valdeto.Mig.Converter
{
	class BooleanToVisibleOrHidden : IValueConverter
	{
		public Boolean Collapse { get; set; }
		public Boolean Reverse { get; set; }

		public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
		{
			return (Boolean)value != Reverse ? Visibility.Visible : Collapse ? Visibility.Collapsed : Visibility.Hidden;
		}

		public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
		{
			// Hidden and Collapsed both map back to Reverse.
			return (Visibility)value == Visibility.Visible ? !Reverse : Reverse;
		}
	}
}
