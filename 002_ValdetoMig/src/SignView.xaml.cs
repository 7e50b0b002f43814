using System.Windows;

namespace Valdeto.Mig
{
    /// <summary>
    /// Проверка подписанных документов (menuDecodeVerify_Click).
    /// </summary>
    public partial class SignView : Window
    {
        public SignView()
        {
            InitializeComponent();
        }
    }
}
