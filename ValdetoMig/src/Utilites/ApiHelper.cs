using System;
using System.Runtime.InteropServices;

namespace Valdeto.Mig.Utilites
{
	/// <summary>
	///		Класс-обертка для деклараций системных процедур
	/// </summary>
	public static class ApiHelper
	{
		/// <summary>
		///		Структура времени
		/// </summary>
		public struct SYSTEMTIME
		{
			/// <summary>
			/// These eight 16-bit fields in this order match the native SYSTEMTIME layout.
			/// Reordering them breaks marshaling.
			/// </summary>
			public UInt16 wYear;
			public UInt16 wMonth;
			public UInt16 wDayOfWeek;
			public UInt16 wDay;
			public UInt16 wHour;
			public UInt16 wMinute;
			public UInt16 wSecond;
			public UInt16 wMilliseconds;
		}
		/// <summary>
		///		Структура времени
		/// </summary>
		public struct FILETIME
		{
			/// <summary>
			/// The 100-ns tick count is ((long)high &lt;&lt; 32) | (uint)low. Casting low to uint
			/// first stops a negative low from spreading its sign into the high part.
			/// </summary>
			public Int32 dwLowDateTime;
			public Int32 dwHighDateTime;
		}
	}
}
