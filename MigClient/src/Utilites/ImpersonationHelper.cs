using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace Valdeto.Mig.Utilites
{
    /// <summary>
    /// Работа от имени другой учетной записи Windows на время блока using
    /// (вход LogonUser с новыми учетными данными для сетевого доступа)
    /// </summary>
    public class ImpersonationHelper : IDisposable
    {
        private const int LOGON32_LOGON_NEW_CREDENTIALS = 9;
        private const int LOGON32_PROVIDER_WINNT50 = 3;

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword,
            int dwLogonType, int dwLogonProvider, out IntPtr phToken);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr hObject);

        private IntPtr _token = IntPtr.Zero;
        private WindowsImpersonationContext _context;

        /// <summary>
        /// Вход под учетной записью; неудачный вход дает Win32Exception
        /// </summary>
        /// <param name="_domain">Домен</param>
        /// <param name="_user">Пользователь</param>
        /// <param name="_password">Пароль</param>
        public ImpersonationHelper(string _domain, string _user, string _password)
        {
            if (!LogonUser(_user, _domain, _password, LOGON32_LOGON_NEW_CREDENTIALS, LOGON32_PROVIDER_WINNT50, out _token))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            try
            {
                _context = WindowsIdentity.Impersonate(_token);
            }
            catch
            {
                CloseHandle(_token);
                _token = IntPtr.Zero;
                throw;
            }
        }

        /// <summary>
        /// Возврат к своей учетной записи
        /// </summary>
        public void Dispose()
        {
            if (_context != null)
            {
                _context.Undo();
                _context.Dispose();
                _context = null;
            }

            if (_token != IntPtr.Zero)
            {
                CloseHandle(_token);
                _token = IntPtr.Zero;
            }
        }
    }
}
