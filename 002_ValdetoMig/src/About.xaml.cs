using System.Windows;

namespace Valdeto.Mig
{
    /// <summary>
    /// Окно «О программе» (menuAbout_Click).
    /// </summary>
    public partial class About : Window
    {
        public About()
        {
            InitializeComponent();
        }
    }
}
