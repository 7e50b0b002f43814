using System.Windows;

namespace Valdeto.Mig
{
    /// <summary>
    /// Подписание документов (menuSign_Click).
    /// </summary>
    public partial class Sign : Window
    {
        public Sign()
        {
            InitializeComponent();
        }
    }
}
