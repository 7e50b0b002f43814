/*
 * Dialog for picking a ready report file (.xtdd or .zip) and handing its path to the owning
 * MainClient window through _fcsmReport: the chosen path on Select, an empty string on Cancel.
 */
using System.IO;
using System.Windows;
using Microsoft.Win32;

namespace Valdeto.Mig
{
    /// <summary>
    /// Подготовка отчета ФЦСМ (toolDocFcsmFile_Click): путь к готовому отчету передается в MainClient._fcsmReport.
    /// </summary>
    public partial class FcsmFile2018 : Window
    {
        public FcsmFile2018()
        {
            InitializeComponent();
        }

        private void Browse_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog _dlg = new OpenFileDialog();
            _dlg.Filter = "Отчет (*.xtdd, *.zip)|*.xtdd;*.zip";
            _dlg.RestoreDirectory = true;
            if (_dlg.ShowDialog(this) == true)
            {
                txtFile.Text = _dlg.FileName;
            }
        }

        private void Select_Click(object sender, RoutedEventArgs e)
        {
            // Select refuses an empty or non-existent path and keeps the dialog open.
            if (txtFile.Text.Length == 0 || !File.Exists(txtFile.Text))
            {
                MessageBox.Show("Не выбран файл отчета ...");
                return;
            }
            // Вызывающий читает путь после закрытия окна
            if (Owner is MainClient _owner) { _owner._fcsmReport = txtFile.Text; }
            Close();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // An empty string tells the caller no report was chosen; nothing is written if the
            // owner is not a MainClient.
            if (Owner is MainClient _owner) { _owner._fcsmReport = string.Empty; }
            Close();
        }
    }
}
