/*
 * Picks a status ball image for an integer code in a one-way binding: 1 and 13 yellow, 6
 * yellow-green, 9 green, 15 an info icon, any other integer red, and null an empty image.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using Valdeto.Mig.Utilites;

namespace Valdeto.Mig.Converter
{
	class StatusFcsmToImageConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			try
			{
                if (value == null) { return new BitmapImage(); }
                else if ((Int32)value == 1 || (Int32)value == 13)
                {
                    return new BitmapImage(new Uri("/Images/ball_yellow.gif", UriKind.Relative));
                }
                else if ((Int32)value == 6)
                {
                    return new BitmapImage(new Uri("/Images/ball_yellow_green.gif", UriKind.Relative));
                }
                else if ((Int32)value == 9)
                {
                    return new BitmapImage(new Uri("/Images/ball_green.gif", UriKind.Relative));
                }
                else if ((Int32)value == 15)
                {
                    return new BitmapImage(new Uri("/Images/info.gif", UriKind.Relative));
                }
                else
                {
                    // Unlisted codes, including 0 and negatives, show red rather than nothing.
                    return new BitmapImage(new Uri("/Images/ball_red.gif", UriKind.Relative));
                }
			}
			catch
			{
				// A bound value that is not a boxed Int32 fails the cast and ends here with an
				// empty image.
				return new BitmapImage();
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
