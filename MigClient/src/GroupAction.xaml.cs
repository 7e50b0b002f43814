using System.Windows;
using Valdeto.Mig.Enums;

namespace Valdeto.Mig
{
    /// <summary>
    /// Выбор способа отправки группе (DocOutSend): результат передается в MainClient.senderGroup -
    /// One (один документ группе), Many (документ каждому участнику), None (окно закрыто без выбора).
    /// </summary>
    public partial class GroupAction : Window
    {
        private MainClient owner;

        public GroupAction()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            owner = Owner as MainClient;
            //закрытие окна без выбора - получатели не указаны
            if (owner != null) owner.senderGroup = codeSenderGroup.None;
        }

        private void Select_Click(object sender, RoutedEventArgs e)
        {
            if (owner != null) owner.senderGroup = (radioMany.IsChecked == true) ? codeSenderGroup.Many : codeSenderGroup.One;
            Close();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            if (owner != null) owner.senderGroup = codeSenderGroup.None;
            Close();
        }
    }
}
