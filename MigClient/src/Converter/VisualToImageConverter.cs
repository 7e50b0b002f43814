/*
 * Two one-way converters read the bound value as a file path and act on its extension:
 * VisualToImageConverter chooses an icon, and VisualToVisibilityConverter decides whether
 * something is shown. Each keeps its own extension lists, so adding a file type to one leaves the
 * other unchanged. Null, empty, unknown and failing input fall back to the folder icon or to
 * Hidden.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using Valdeto.Mig.Utilites;
using System.IO;

namespace Valdeto.Mig.Converter
{
	class VisualToImageConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			try
			{
				if (value == null) { return new BitmapImage(new Uri("/Images/folder.png", UriKind.Relative)); }

				string _value = CommonHelper.ToString(value);

				if (_value.Length == 0) { return new BitmapImage(new Uri("/Images/folder.png", UriKind.Relative)); }

				// Path.GetExtension keeps the dot and the case, so "Q3.Report.XLSX" gives ".XLSX"
				// and then "xlsx"; a name without an extension gives empty text and falls through
				// to the folder icon.
				string extension = Path.GetExtension(_value).Replace(".", "").ToLower();

				if (extension == "doc" || extension == "docx" || extension == "rtf")
				{
					return new BitmapImage(new Uri("/Images/word.png", UriKind.Relative));
				}
				else if (extension == "xls" || extension == "xlsx")
				{
					return new BitmapImage(new Uri("/Images/excel.png", UriKind.Relative));
				}
				else if (extension == "ppt" || extension == "pptx")
				{
					return new BitmapImage(new Uri("/Images/ppt.png", UriKind.Relative));
				}
				else if (extension == "pdf")
				{
					return new BitmapImage(new Uri("/Images/pdf.png", UriKind.Relative));
				}
				else if (extension == "xml")
				{
					return new BitmapImage(new Uri("/Images/xml.png", UriKind.Relative));
				}
				else if (extension == "txt")
				{
					return new BitmapImage(new Uri("/Images/txt.png", UriKind.Relative));
				}
				else if (extension == "png" || extension == "jpg" || extension == "jpeg" || extension == "jpe" || extension == "jfif" || extension == "bmp" || extension == "dib" || extension == "tif" || extension == "tiff" || extension == "gif")
				{
					return new BitmapImage(new Uri("/Images/jpeg.png", UriKind.Relative));
				}
				else if (extension == "rar")
				{
					return new BitmapImage(new Uri("/Images/rar.png", UriKind.Relative));
				}
				else if (extension == "zip")
				{
					return new BitmapImage(new Uri("/Images/zip.png", UriKind.Relative));
				}
				else
				{
					return new BitmapImage(new Uri("/Images/folder.png", UriKind.Relative));
				}
			}
			catch
			{
				// Any exception during conversion, such as from the string conversion or path
				// parsing, yields the folder icon rather than breaking the binding.
				return new BitmapImage(new Uri("/Images/folder.png", UriKind.Relative));
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Shows content only for doc, docx, rtf, xls, xlsx, ppt, pptx, pdf and raster image
	/// extensions; xml, txt, rar and zip get their own icon from VisualToImageConverter but stay
	/// Hidden here.
	/// </summary>
	class VisualToVisibilityConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			try
			{
				if (value == null) { return Visibility.Hidden; }

				string _value = CommonHelper.ToString(value);

				// Empty text counts as no file, so nothing is shown, and Hidden still keeps the
				// element's layout space.
				if (_value.Length == 0) { return Visibility.Hidden; }

				string extension = Path.GetExtension(_value).Replace(".", "").ToLower();

				if (extension == "doc" || extension == "docx" || extension == "rtf")
				{
					return Visibility.Visible;
				}
				else if (extension == "xls" || extension == "xlsx")
				{
					return Visibility.Visible;
				}
				else if (extension == "ppt" || extension == "pptx")
				{
					return Visibility.Visible;
				}
				else if (extension == "pdf")
				{
					return Visibility.Visible;
				}
				else if (extension == "png" || extension == "jpg" || extension == "jpeg" || extension == "jpe" || extension == "jfif" || extension == "bmp" || extension == "dib" || extension == "tif" || extension == "tiff" || extension == "gif")
				{
					return Visibility.Visible;
				}
				else
				{
					return Visibility.Hidden;
				}
			}
			catch
			{
				return Visibility.Hidden;
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
