using System.Windows;
using System.Windows.Input;
using Valdeto.Mig.Enums;
using Valdeto.Mig.Utilites;

namespace Valdeto.Mig
{
    /// <summary>
    /// Выбор тематики отправки сотруднику ПАРТАД (DocOutSend) из тематик, доступных ему
    /// (VarsHelper._partnerThemes): результат передается в VarsHelper._themaValdeto, None - окно
    /// закрыто без выбора.
    /// </summary>
    public partial class ThemeValdeto : Window
    {
        public ThemeValdeto()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //закрытие окна без выбора - тематика не выбрана
            VarsHelper._themaValdeto = codeThemeValdeto.None;

            txtPartner.Text = "Получатель: " + VarsHelper._partnerName;
            lstTheme.ItemsSource = VarsHelper._partnerThemes;
        }

        private void Select_Click(object sender, RoutedEventArgs e)
        {
            if (lstTheme.SelectedItem is codeThemeValdeto) VarsHelper._themaValdeto = (codeThemeValdeto)lstTheme.SelectedItem;
            Close();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            VarsHelper._themaValdeto = codeThemeValdeto.None;
            Close();
        }

        private void lstTheme_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Select_Click(null, null);
        }
    }
}
