using System;
using System.Runtime.InteropServices;

namespace Valdeto.Mig.Utilites
{
	/// <summary>
	///		Класс-обертка для деклараций системных ресурсов
	/// </summary>
	public static class WinApiHelper
	{
		#region Memory

		//выделяет глобальный объект заданного размера и возвращает дескриптор 
		//выделенного объекта. 
		[DllImport("kernel32.dll")]
		public static extern IntPtr GlobalAlloc(
			UInt32 uFlags,
			UIntPtr dwBytes);

		// освобождает указанный локальный объект.  
		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern IntPtr LocalFree(IntPtr hMem);

		//выделяет адресное пространство заданного размера. 
		[DllImport("ole32.dll")]
		public static extern IntPtr CoTaskMemAlloc(uint cb);

		//освобождает адресное пространство
		[DllImport("ole32.dll")]
		public static extern void CoTaskMemFree(IntPtr pv);

		#endregion


	}

	#region mpr.dll
	/// <summary>
	///		Тип ресурса
	/// </summary>
	public enum ResourceDisplaytype : int
	{
		/// <summary>
		/// These values follow the native mpr.dll display-type codes and are passed as int, so they
		/// must not be renumbered.
		/// </summary>
		Generic   = 0,
		Domain    = 0x00000001,
		Server    = 0x00000002,
		Share     = 0x00000003,
		File      = 0x00000004,
		Group     = 0x00000005,
		Network   = 0x00000006,
		Root      = 0x00000007,
		Shareadmin= 0x00000008,
		Directory = 0x00000009,
		Tree      = 0x0000000a,
		Ndscontainer= 0x0000000b,
	}

	/// <summary>
	///		Область перечисления ресурса
	/// </summary>
	public enum ResourceScope : int
	{
		/// <summary>
		/// These are plain scope codes, not flags, so only one is passed at a time.
		/// </summary>
		Connected     = 0x00000001,
		GlobalNetwork = 0x00000002,
		Remembered    = 0x00000003,
		Recent        = 0x00000004,
		Context       = 0x00000005,
	}

	/// <summary>
	///		Тип ресурса
	/// </summary>
	public enum ResourceType : int
	{
		/// <summary>
		/// These follow the native resource-type codes, which is why Reserved is 8 right after
		/// Print 2.
		/// </summary>
		Any      = 0x00000000,
		Disk     = 0x00000001,
		Print    = 0x00000002,
		Reserved = 0x00000008,
	}
	#endregion
}
