/*
 * A user control whose certificate button shows, in a message box, the serial number of the X509
 * certificate held in VarsHelper._clientX509.
 */
using System.Windows;
using System.Windows.Controls;
using Valdeto.Mig.Utilites;

namespace Valdeto.Mig
{
    /// <summary>
    /// Interaction logic for InfoDoc.xaml
    /// </summary>
    public partial class InfoDoc : UserControl
    {
        public InfoDoc()
        {
            InitializeComponent();
        }

        private void btnCertificate_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show(VarsHelper._clientX509.SerialNumber);
        }
    }
}
