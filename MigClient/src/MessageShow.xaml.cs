/*
 * A WPF window that closes from its button and also implements the Windows Forms IWin32Window
 * interface, so it can act as a WinForms owner.
 */
using System.Windows;
using System.Windows.Forms;

namespace Valdeto.Mig
{
    /// <summary>
    /// Interaction logic for MessageShow.xaml
    /// </summary>
    public partial class MessageShow : Window, IWin32Window
    {
        /// <summary>
        /// Reads the native handle through HwndSource, which exists only after the window has been
        /// shown.
        /// </summary>
        nint IWin32Window.Handle => ((System.Windows.Interop.HwndSource)PresentationSource.FromVisual(this)).Handle;

        public MessageShow()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
