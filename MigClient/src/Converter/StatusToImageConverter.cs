/*
 * Picks a status ball image for an integer code in a one-way binding: 1 yellow, 2 green, 3 red,
 * and null an empty image.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using Valdeto.Mig.Utilites;

namespace Valdeto.Mig.Converter
{
	class StatusToImageConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			try
			{
                if (value == null) { return new BitmapImage(); }
                else if ((Int32)value == 1)
                {
                    return new BitmapImage(new Uri("/Images/ball_yellow.gif", UriKind.Relative));
                }
                else if ((Int32)value == 2)
                {
                    return new BitmapImage(new Uri("/Images/ball_green.gif", UriKind.Relative));
                }
                else if ((Int32)value == 3)
                {
                    return new BitmapImage(new Uri("/Images/ball_red.gif", UriKind.Relative));
                }
                else
                {
                    // Unlike StatusFcsmToImageConverter, codes outside 1 to 3 show an empty image
                    // instead of red.
                    return new BitmapImage();
                }
			}
			catch
			{
				// Non-integer values fail the cast and land here, so they also show no image.
				return new BitmapImage();
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
