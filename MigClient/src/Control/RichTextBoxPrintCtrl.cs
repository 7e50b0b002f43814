/*
 * Prints a Windows Forms rich text box page by page by sending it EM_FORMATRANGE with the
 * printer's device context. Print converts the page and margin bounds from hundredths of an inch
 * to twips, lets the control render as much of the given character range as fits, and returns
 * where the next page should start.
 */
using System;
using System.Drawing.Printing;
using System.Runtime.InteropServices;

namespace Valdeto.Mig.Control
{
    /// <summary>
    /// RichTextBox, который печатает свое содержимое постранично (для PrintDocument_PrintPage)
    /// </summary>
    public class RichTextBoxPrintCtrl : System.Windows.Forms.RichTextBox
    {
        #region WinApi
        // 1 дюйм = 1440 twips; поля PrintPageEventArgs - в сотых долях дюйма
        private const double anInch = 14.4;

        private const int WM_USER = 0x0400;
        private const int EM_FORMATRANGE = WM_USER + 57;

        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct CHARRANGE
        {
            public int cpMin;
            public int cpMax;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct FORMATRANGE
        {
            public IntPtr hdc;
            public IntPtr hdcTarget;
            public RECT rc;
            public RECT rcPage;
            public CHARRANGE chrg;
        }

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);
        #endregion

        /// <summary>
        /// Печатает символы с charFrom по charTo на странице e, сколько поместится.
        /// Возвращает номер первого не поместившегося символа (печать следующей страницы
        /// продолжается с него).
        /// </summary>
        public int Print(int charFrom, int charTo, PrintPageEventArgs e)
        {
            RECT _rectToPrint;
            // The margins become the drawing area: a left margin of 100 (one inch) gives 100 ×
            // 14.4 = 1440 twips.
            _rectToPrint.Top = (int)(e.MarginBounds.Top * anInch);
            _rectToPrint.Bottom = (int)(e.MarginBounds.Bottom * anInch);
            _rectToPrint.Left = (int)(e.MarginBounds.Left * anInch);
            _rectToPrint.Right = (int)(e.MarginBounds.Right * anInch);

            RECT _rectPage;
            // The whole page size is passed separately from the margin area as the page rectangle
            // of the format range.
            _rectPage.Top = (int)(e.PageBounds.Top * anInch);
            _rectPage.Bottom = (int)(e.PageBounds.Bottom * anInch);
            _rectPage.Left = (int)(e.PageBounds.Left * anInch);
            _rectPage.Right = (int)(e.PageBounds.Right * anInch);

            // The handle locks the Graphics object until ReleaseHdc, so the release sits in the
            // finally block and runs even if the message fails.
            IntPtr _hdc = e.Graphics.GetHdc();

            FORMATRANGE _fmtRange;
            _fmtRange.chrg.cpMax = charTo;
            _fmtRange.chrg.cpMin = charFrom;
            _fmtRange.hdc = _hdc;
            // The same printer context is used to draw and to measure, so line breaks match the
            // printed output.
            _fmtRange.hdcTarget = _hdc;
            _fmtRange.rc = _rectToPrint;
            _fmtRange.rcPage = _rectPage;

            // SendMessage takes a pointer, so the structure is copied into unmanaged memory sized
            // to match it.
            IntPtr _lParam = Marshal.AllocCoTaskMem(Marshal.SizeOf(_fmtRange));
            IntPtr _res;
            try
            {
                // false: the buffer is freshly allocated, so there is no old structure content to
                // free first.
                Marshal.StructureToPtr(_fmtRange, _lParam, false);
                // wParam = 1: отрисовать, а не только измерить
                _res = SendMessage(Handle, EM_FORMATRANGE, new IntPtr(1), _lParam);
            }
            finally
            {
                Marshal.FreeCoTaskMem(_lParam);
                e.Graphics.ReleaseHdc(_hdc);
            }

            // Освобождение кэша форматирования
            SendMessage(Handle, EM_FORMATRANGE, IntPtr.Zero, IntPtr.Zero);

            return _res.ToInt32();
        }
    }
}
