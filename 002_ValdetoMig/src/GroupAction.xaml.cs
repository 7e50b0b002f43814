using System.Windows;

namespace Valdeto.Mig
{
    /// <summary>
    /// Выбор способа отправки группе (DocOutSend): результат передается в MainClient.senderGroup.
    /// </summary>
    public partial class GroupAction : Window
    {
        public GroupAction()
        {
            InitializeComponent();
        }
    }
}
