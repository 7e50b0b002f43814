/*
 * Runs a full garbage collection, waits for finalizers, then on Windows NT asks the OS to trim the
 * process working set.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Valdeto.Mig.Utilites
{
    /// <summary>
    /// Освобождение памяти после больших операций с файлами
    /// </summary>
    public static class MemoryManagement
    {
        [DllImport("kernel32.dll")]
        static extern bool SetProcessWorkingSetSize(IntPtr process, IntPtr minimumWorkingSetSize, IntPtr maximumWorkingSetSize);

        public static void FlushMemory()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();

            // Setting both sizes to -1 asks Windows to trim the working set as far as it can.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, new IntPtr(-1), new IntPtr(-1));
        }
    }
}
