/*
 * Lets the user pick one signed file, verifies it through FileHelper.VerifyFile and reports the
 * outcome together with each signer and co-signer. Open_Click keeps the returned content in
 * _content and enables btnSave only when that content is not null. Save_Click then writes those
 * bytes to a chosen file. Each open first clears the previous result, so a failed check never
 * leaves earlier content saveable.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows;
using Valdeto.Mig.Model;
using Valdeto.Mig.Utilites;

namespace Valdeto.Mig
{
    /// <summary>
    /// Проверка подписанных документов (menuDecodeVerify_Click): ЭП выбранного файла проверяется
    /// (FileHelper.VerifyFile), показываются подписавшие и результат; содержимое файла с верной
    /// ЭП можно сохранить.
    /// </summary>
    public partial class SignView : Window
    {
        /// <summary>
        /// Содержимое проверенного файла без ЭП; null, если файл не подписан или ЭП неверна
        /// </summary>
        private byte[] _content;

        public SignView()
        {
            InitializeComponent();
        }

        private void Open_Click(object sender, RoutedEventArgs e)
        {
            // Reset before the dialog, so cancelling it leaves an empty form and a disabled save
            // button instead of the previous file's result.
            _content = null;
            btnSave.IsEnabled = false;
            txtFile.Text = string.Empty;
            txtResult.Text = string.Empty;

            using (System.Windows.Forms.OpenFileDialog _dialog = new System.Windows.Forms.OpenFileDialog())
            {
                _dialog.Filter = "Подписанные файлы (*.sign*)|*.sign*|Все файлы (*.*)|*.*";
                _dialog.RestoreDirectory = true;
                if (_dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) txtFile.Text = _dialog.FileName;
            }

            if (txtFile.Text.Length == 0)
            {
                MessageBox.Show("Не указан файл ...");
                return;
            }

            // Stays null if VerifyFile throws; in that case no signer lines are added and only the
            // exception message is shown.
            X509CertificateList _signers = null;
            string _error = string.Empty;
            try
            {
                _content = FileHelper.VerifyFile(txtFile.Text, out _signers, out _error);
            }
            catch (Exception ex)
            {
                _error = ex.Message;
            }

            string _result = _content != null ? "Электронная подпись верна" : "Файл не подписан или электронная подпись неверна ...";
            if (_signers != null)
            {
                foreach (Model.X509Certificate _sign in _signers.ListX509)
                {
                    // One certificate entry can list several signers and co-signers, and each gets
                    // its own line whether its signature is valid or not.
                    foreach (X509CertificateAtom _x509 in _sign.SignedX509) _result += GetSigner("Подписал", _x509);
                    foreach (X509CertificateAtom _x509 in _sign.CosignedX509) _result += GetSigner("Соподписал", _x509);
                }
            }
            // The error text is appended after a blank line, and only on failure; a successful
            // check shows no error text even if one was returned.
            if (_content == null) _result += Environment.NewLine + Environment.NewLine + _error;

            txtResult.Text = _result;
            btnSave.IsEnabled = _content != null;
        }

        /// <summary>
        /// Builds one report line. A signer whose certificate was not found still gets a line, with
        /// a placeholder in place of the subject.
        /// </summary>
        private string GetSigner(string _title, X509CertificateAtom _x509)
        {
            return Environment.NewLine + _title + ": " + (_x509.X509 != null ? _x509.X509.Subject : "сертификат не найден") +
                   (_x509.Valid ? " - подпись верна" : " - подпись неверна");
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            // Returns without doing anything when no verified content is held.
            if (_content == null) return;

            using (System.Windows.Forms.SaveFileDialog _dialog = new System.Windows.Forms.SaveFileDialog())
            {
                // Имя без ".sign": "a.pdf.sign" - "a.pdf", "a.sign.xml" - "a.xml"
                _dialog.FileName = Regex.Replace(Path.GetFileName(txtFile.Text), @"\.sign", "", RegexOptions.IgnoreCase);
                _dialog.Filter = "Все файлы (*.*)|*.*";
                _dialog.RestoreDirectory = true;
                if (_dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Writes the content returned by VerifyFile, not the signed file that was
                    // opened.
                    FileHelper.WriteAllBytes(_dialog.FileName, _content);
                    MessageBox.Show("Содержимое сохранено [" + _dialog.FileName + "] ...");
                }
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
