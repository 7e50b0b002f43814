/*
 * Signs a list of user-chosen files one at a time. Files are collected into lstFiles and an
 * optional target folder into txtFolder. Sign_Click passes each path, that folder and the
 * certificate in VarsHelper._clientX509 to FileHelper.SignFile. A null result or an exception
 * marks the file as unsigned and is logged, and a summary of successes and failures is shown at
 * the end.
 */
using System;
using System.Reflection;
using System.Windows;
using Valdeto.Mig.Utilites;

namespace Valdeto.Mig
{
    /// <summary>
    /// Подписание документов (menuSign_Click): каждый выбранный файл подписывается сертификатом
    /// пользователя (FileHelper.SignFile), подписанный файл сохраняется рядом с исходным или в
    /// указанную папку.
    /// </summary>
    public partial class Sign : Window
    {
        public Sign()
        {
            InitializeComponent();
        }

        private void Add_Click(object sender, RoutedEventArgs e)
        {
            using (System.Windows.Forms.OpenFileDialog _dialog = new System.Windows.Forms.OpenFileDialog())
            {
                _dialog.Multiselect = true;
                _dialog.Filter = "Все файлы (*.*)|*.*";
                _dialog.RestoreDirectory = true;
                if (_dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    foreach (string _file in _dialog.FileNames)
                    {
                        // Skips paths already listed using case-sensitive string comparison, so
                        // the same file picked twice is signed only once.
                        if (!lstFiles.Items.Contains(_file)) lstFiles.Items.Add(_file);
                    }
                }
            }
        }

        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            lstFiles.Items.Clear();
        }

        private void Folder_Click(object sender, RoutedEventArgs e)
        {
            using (System.Windows.Forms.FolderBrowserDialog _dialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                // Opens the browser at the folder already typed, so typing a path and browsing
                // start from the same place.
                _dialog.SelectedPath = txtFolder.Text;
                if (_dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) txtFolder.Text = _dialog.SelectedPath;
            }
        }

        private void Sign_Click(object sender, RoutedEventArgs e)
        {
            if (lstFiles.Items.Count == 0)
            {
                MessageBox.Show("Не выбраны файлы ...");
                return;
            }

            // Trimmed, so a value of only spaces reaches SignFile as an empty string.
            string _folder = txtFolder.Text.Trim();

            int _count = 0;
            string _result = string.Empty;
            foreach (string _file in lstFiles.Items)
            {
                string _error = string.Empty;
                // Null means failure. It stays null when SignFile throws, so both failure paths
                // end in the else branch below.
                string _signFile = null;
                try
                {
                    _signFile = FileHelper.SignFile(_file, _folder, VarsHelper._clientX509, out _error);
                }
                catch (Exception ex)
                {
                    _error = ex.Message;
                }

                if (_signFile != null)
                {
                    _count++;
                    _result += Environment.NewLine + _signFile;
                }
                else
                {
                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Файл не подписан [" + _file + "]: " + _error);
                    _result += Environment.NewLine + "Не подписан: " + _file;
                }
            }

            // For example, 3 files with one failure show "Подписано файлов: 2 из 3", followed by
            // two signed paths and one "Не подписан" line.
            MessageBox.Show("Подписано файлов: " + _count + " из " + lstFiles.Items.Count + Environment.NewLine + _result);
            // The list is emptied only when every file succeeded. After a partial failure all
            // files stay listed, including those already signed.
            if (_count == lstFiles.Items.Count) lstFiles.Items.Clear();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
