using System.Reflection;
using System.Windows;

namespace Valdeto.Mig
{
    /// <summary>
    /// Окно «О программе» (menuAbout_Click): название, версия и история версий.
    /// </summary>
    public partial class About : Window
    {
        public About()
        {
            InitializeComponent();

            txtName.Text = "Клиент МИГ";
            txtVersion.Text = "Версия: " + Assembly.GetExecutingAssembly().GetName().Version;
            History.LoadHistory(richHistory);
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
