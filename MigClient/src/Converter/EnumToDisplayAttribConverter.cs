/*
 * Builds display text for an enum value in a one-way binding. Each member name in the value's
 * string form is resolved by GetOneEnum to its DisplayAttribute text, localized when a resource
 * type is given. If that yields nothing, the member name is split into words instead.
 */
using System;
using System.Windows.Data;
using System.Reflection;
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;
using Valdeto.Mig.Utilites;
using System.Resources;
using System.Threading;
using System.Collections;
using System.Linq;

namespace Valdeto.Mig.Converter
{
	public class EnumToDisplayAttribConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (!value.GetType().IsEnum) { return string.Empty; }

			string _result = string.Empty;
			string[] enumFields;

			// Flags values stringify as "Read, Write", so the comma split yields one name per set
			// flag; a single name falls through to the pipe split and stays whole.
			if (value.ToString().Contains(","))
			{
				enumFields = value.ToString().Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
			}
			else if (value.ToString().Contains(";"))
			{
				enumFields = value.ToString().Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
			}
			else
			{
				enumFields = value.ToString().Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
			}

            if(enumFields.Length == 0) { return string.Empty; }

			foreach (string _enumItem in enumFields)
			{
				_result = _result.AddNewWord() + GetOneEnum(value.GetType(), _enumItem.Trim());
			}

			if (_result != string.Empty) { return _result; }

			// Inserts a space after a lowercase letter followed by a capital or digit, and before
			// an acronym's last capital, so "HtmlPage2" gives "Html Page 2" and "HTMLPage" gives
			// "HTML Page"; "None" in any case gives empty text.
			string res = Regex.Replace(value.GetType().GetEnumName(value), "([a-z](?=[A-Z0-9])|[A-Z](?=[A-Z][a-z]))", "$1 ");
			if (res.ToLower() == "none") { res = string.Empty; }
			return res;
		}

		private string GetOneEnum(Type _type, string _field)
		{
			object[] _attribs = _type.GetField(_field)?.GetCustomAttributes(false);

			if (_attribs != null)
			{
				foreach (object item in _attribs)
				{
					if (item is DisplayAttribute)
					{
						DisplayAttribute displayAttrib = item as DisplayAttribute;

						if (displayAttrib.ResourceType == null) { return displayAttrib.Name; }

						// The Display Name is the key into the resource set for the current UI
						// culture, falling back to parent cultures.
						return new ResourceManager(displayAttrib.ResourceType.FullName,
							displayAttrib.ResourceType.Assembly)
							.GetResourceSet(Thread.CurrentThread.CurrentUICulture, true, true)
							.OfType<DictionaryEntry>()
							.FirstOrDefault(p => p.Key.ToString() == displayAttrib.Name).Value.ToString();
					}
				}
			}

			return _field;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
