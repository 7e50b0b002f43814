using System.Windows;

namespace Valdeto.Mig
{
    /// <summary>
    /// Выбор тематики отправки сотруднику ПАРТАД (DocOutSend): результат передается в VarsHelper._themaValdeto.
    /// </summary>
    public partial class ThemeValdeto : Window
    {
        public ThemeValdeto()
        {
            InitializeComponent();
        }
    }
}
