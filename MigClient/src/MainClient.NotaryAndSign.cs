/*
 * Handles the power-of-attorney check screen and the standalone file tools of the main window. The
 * check runs on a background worker: DoWork calls NotaryView, string progress goes to the status
 * bar, and completion reports any error and re-enables the controls. InsertNotary reads the form
 * through the Dispatcher so it can run on that background path. NotaryReport_Click saves the
 * visible results as a text file, and NotaryBalance asks the server database for a request count.
 * The encryption, decryption, time-stamp and format-validation menu handlers all pick files
 * through ChooseToolFile and pause the timer until they finish.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Valdeto.Mig.Enums;
using Valdeto.Mig.Model;
using Valdeto.Mig.Utilites;

namespace Valdeto.Mig
{
    /// <summary>
    /// Нотариат; подпись, шифрование и штампы.
    /// </summary>
    public partial class MainClient
    {
        #region Нотариат

        /// <summary>
        /// DoWork runs on a pool thread, so an exception thrown by NotaryView ends the work and
        /// reaches RunWorkerCompleted as e.Error instead of escaping to the window.
        /// </summary>
        private void WorkerNotary_DoWork(object sender, DoWorkEventArgs e)
        {
            //проверка в фоновом потоке: NotaryView обращается к элементам окна через их Dispatcher
            NotaryView();
        }

        /// <summary>
        /// Only string user states are shown; a ReportProgress call with any other state object, or
        /// none, leaves the status bar unchanged.
        /// </summary>
        private void WorkerNotary_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            //ход проверки - в строке состояния
            if (e.UserState is string) SetStatusText((string)e.UserState);
        }

        /// <summary>
        /// Runs after DoWork ends, whether normally or by exception, so the controls are always
        /// re-enabled here and never inside the worker.
        /// </summary>
        private void WorkerNotary_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //ошибка, прервавшая проверку, - в панели результата
            if (e.Error != null)
            {
                // The exception is logged under this handler's name, and its message replaces the
                // result panel text so the user sees why the check stopped.
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, e.Error);
                gbResult.Header = "Результат проверки";
                txtInfo.Text = e.Error.Message;
                spInfo.Visibility = Visibility.Visible;
            }

            //отчет - когда есть итог проверки
            toolNotaryReport.IsEnabled = spResult.Visibility == Visibility.Visible;

            //возвращаем доступность, снятую в NotaryView_Click
            spStamp.IsEnabled = true;
            // Every input group is re-enabled unconditionally, including after a failed check.
            gbSample.IsEnabled = true;
            gbBlank.IsEnabled = true;
            gbVrio.IsEnabled = true;
            gbNotarius.IsEnabled = true;
            gbDoc.IsEnabled = true;

            this.menuMain.IsEnabled = true;
            this.toolMain.IsEnabled = true;
            this.gridHeader.IsEnabled = true;
            this.toolNotary.IsEnabled = true;

            // Hiding the automatic progress panel and clearing IsIndeterminate stops the busy
            // animation that runs during the check.
            this._progressAuto.Visibility = Visibility.Collapsed;
            this._progressBar.IsIndeterminate = false;

            MemoryManagement.FlushMemory();
        }

        //отчет о проверке доверенности: данные формы и итог каждой проверки
        private void NotaryReport_Click(object sender, RoutedEventArgs e)
        {
            // The report is built from what the form currently shows, not from stored data, so it
            // reflects the last check only while the fields are left unedited.
            StringBuilder _report = new StringBuilder();
            _report.AppendLine("Проверка нотариальной доверенности " + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));
            _report.AppendLine();
            _report.AppendLine("Вид документа: " + cbType.Text);
            // With no selected date the line gets an empty value instead of throwing on
            // SelectedDate.Value.
            _report.AppendLine("Дата: " + (pickerDate.SelectedDate.HasValue ? pickerDate.SelectedDate.Value.ToString("dd.MM.yyyy") : ""));
            _report.AppendLine("Номер в реестре: " + txtReestr.Text.Trim());
            _report.AppendLine("Нотариус: " + txtNotariusF.Text.Trim() + " " + txtNotariusN.Text.Trim() + " " + txtNotariusO.Text.Trim());
            // The acting-notary line is added only when the surname box is non-empty; the name
            // parts are trimmed and joined even if only the surname is filled.
            if (txtVrioF.Text.Length > 0) _report.AppendLine("ВрИО нотариуса: " + txtVrioF.Text.Trim() + " " + txtVrioN.Text.Trim() + " " + txtVrioO.Text.Trim());
            _report.AppendLine("Бланк: серия " + txtSeries.Text.Trim() + ", номер " + txtNumber.Text.Trim());
            _report.AppendLine();

            //итог показан зеленым или красным шаром
            Func<Image, string> _passed = (_img) =>
                _img.Source is BitmapImage && (_img.Source as BitmapImage).UriSource.OriginalString.Contains("green") ? "пройдена" : "не пройдена";

            // A result counts as passed only when its image is a BitmapImage whose source URI
            // contains "green"; any other source, including a non-bitmap image, counts as failed.
            // The overall line is always written, while the notary, acting-notary and blank lines
            // appear only when their panels are visible.
            _report.AppendLine(gbResult.Header + ": " + _passed(imgResult) + ". " + txtResultDescription.Text);
            if (spNotarius.Visibility == Visibility.Visible) _report.AppendLine("Нотариус: " + _passed(imgNotarius) + ". " + txtNotariusDescription.Text);
            if (spVRIO.Visibility == Visibility.Visible) _report.AppendLine("ВрИО нотариуса: " + _passed(imgVrio) + ". " + txtVrioDescription.Text);
            if (spBlank.Visibility == Visibility.Visible) _report.AppendLine("Бланк: " + _passed(imgBlank) + ". " + txtBlankDescription.Text);

            // The WinForms dialog is disposed by the using block. The default name is the current
            // time to milliseconds, so a report made at 14:05:09.123 gets a name ending in
            // "_14_05_09_123.txt".
            using (System.Windows.Forms.SaveFileDialog _dialog = new System.Windows.Forms.SaveFileDialog())
            {
                _dialog.FileName = DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss_fff") + ".txt";
                _dialog.Filter = "Текст|*.txt";
                if (_dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The report is written as UTF-8 bytes; if the dialog is cancelled, nothing is
                    // written and the status bar is left as it was.
                    FileHelper.WriteAllBytes(_dialog.FileName, Encoding.UTF8.GetBytes(_report.ToString()));
                    SetStatusText("Отчет сохранен ...");
                }
            }
        }

        //баланс запросов к нотариату
        private void menuNotariatBalance_Click(object sender, RoutedEventArgs e)
        {
            //останавливаем таймер
            SetTimerManual(false);
            //статус очистить
            SetStatusText("");
            //окно периода и запроса баланса (NotaryBalance)
            NotaryBalance _dlg = new NotaryBalance();
            // Owner keeps the balance window over this one; ShowDialog blocks until the window
            // closes, so the timer stays stopped while it is open.
            _dlg.Owner = this;
            _dlg.ShowDialog();
            //запускаем таймер
            SetTimerManual(true);
        }

        /// <summary>
        /// Баланс запросов к нотариату за период (окно NotaryBalance): число проверок
        /// пользователя или, при _company, всей его организации. Границы периода окно передает
        /// строкой вида '20240105 00:00:00' (конец - начало следующего дня); пустая строка -
        /// без границы.
        /// </summary>
        public string NotaryBalance(string _dateStart, string _dateEnd, bool _company)
        {
            // An empty string becomes null. Otherwise surrounding single quotes are removed, and
            // the rest must match "yyyyMMdd HH:mm:ss" exactly in the invariant culture, or
            // ParseExact throws a FormatException.
            Func<string, DateTime?> _date = (_text) =>
                _text.Length == 0 ? (DateTime?)null : DateTime.ParseExact(_text.Trim('\''), "yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture);

            // One request entry, keyed "NotaryBalance", carries the user ID, the company flag and
            // both boundaries; the response is read back under the same key.
            SqlRequest _request = new SqlRequest();
            Dictionary<string, object> _parameter = new Dictionary<string, object>();
            _parameter.Add("UserID", VarsHelper._clientID);
            _parameter.Add("Company", _company);
            _parameter.Add("DateStart", _date(_dateStart));
            _parameter.Add("DateEnd", _date(_dateEnd));
            _request.Request.Add("NotaryBalance", GetSqlParam(_parameter));

            SqlResponse resp = SqlSelect(_request);
            // A missing response, or a null entry under the key, returns an error text in place of
            // a count, so the caller still gets a string to show.
            if (resp == null || resp.Response["NotaryBalance"] == null) return "Ошибка запроса к БД сервера ...";

            DataTable _table = GetTable(resp.Response["NotaryBalance"].DataSet, "NotaryBalance");
            // The count comes from the RowsCount column of the first row; no table or no rows
            // gives 0. For example, one row with RowsCount 17 and _company true gives "Запросов к
            // нотариату по организации: 17".
            int _count = (_table != null && _table.Rows.Count > 0) ? CommonHelper.ToInt32(GetValue(_table.Rows[0], "RowsCount")) : 0;

            return "Запросов к нотариату" + (_company ? " по организации" : "") + ": " + _count;
        }

        /// <summary>
        /// Запись проверки доверенности в БД (вызывается из NotaryView в фоновом потоке, поэтому
        /// поля формы читаются через Dispatcher).
        /// </summary>
        private void InsertNotary()
        {
            // Builds an insert request keyed "Notary" from the current form values and the client
            // ID.
            SqlRequest _request = new SqlRequest();
            Dictionary<string, object> _parameter = new Dictionary<string, object>();
            _parameter.Add("UserID", VarsHelper._clientID);
            // Dispatcher.Invoke is synchronous, so every form parameter is in the dictionary
            // before GetSqlParam runs below. Reading WPF controls directly from the worker thread
            // would throw.
            gbDoc.Dispatcher.Invoke((Action)(() =>
            {
                // Convert.ToInt32 of a null SelectedValue gives 0, so an unselected type is stored
                // as kind 0.
                _parameter.Add("Kind", Convert.ToInt32(cbType.SelectedValue));
                _parameter.Add("Date", pickerDate.SelectedDate);
                _parameter.Add("RegCode", txtReestr.Text.Trim());
                // The outer Trim removes padding left by empty name parts: surname "X" with an
                // empty first name and patronymic gives "X  " before trimming and "X" after. An
                // empty acting notary is stored as an empty string.
                _parameter.Add("Notary", (txtNotariusF.Text.Trim() + " " + txtNotariusN.Text.Trim() + " " + txtNotariusO.Text.Trim()).Trim());
                _parameter.Add("Assistant", (txtVrioF.Text.Trim() + " " + txtVrioN.Text.Trim() + " " + txtVrioO.Text.Trim()).Trim());
                _parameter.Add("Series", txtSeries.Text.Trim());
                _parameter.Add("Number", txtNumber.Text.Trim());
            }));
            _request.Request.Add("Notary", GetSqlParam(_parameter, codeSql.Insert));

            SqlResponse resp = SqlSelect(_request);
            // A failed insert is only logged; the check result already shown to the user is not
            // changed.
            if (resp == null || resp.Response["Notary"] == null)
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Проверка доверенности не записана в БД ...");
            }
        }

        /// <summary>
        /// Виды документов для запроса проверки (ключ "NotaryType"): SN - код вида (значение
        /// cbType, атрибут kind запроса), szName - наименование. Список читается один раз, при
        /// первом переходе на вкладку.
        /// </summary>
        private void FillNotaryType()
        {
            // Once items are bound the method returns at once. If the vocabulary load returns null
            // the box stays empty, and the next call tries again.
            if (cbType.Items.Count > 0) return;

            List<VocabularyType> _list = GetVocabulary("NotaryType", "szName");
            if (_list == null) return;

            cbType.ItemsSource = _list;
        }

        #endregion

        #region Подпись и шифрование

        /// <summary>
        /// Выбор файла в окне открытия или сохранения; без выбора - сообщение и пустая строка.
        /// </summary>
        private string ChooseToolFile(System.Windows.Forms.FileDialog _dialog, string _title, string _fileName, string _filter)
        {
            // The using block disposes the dialog it was given, so every call needs a fresh dialog
            // instance, as each caller here creates one.
            using (_dialog)
            {
                _dialog.Title = _title;
                _dialog.FileName = _fileName;
                _dialog.Filter = _filter;
                _dialog.RestoreDirectory = true;
                // A path is returned only on OK with a non-empty name. Cancelling falls through to
                // the "Не указан файл" message, which is also shown after a deliberate cancel.
                if (_dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK && _dialog.FileName.Length > 0) return _dialog.FileName;
            }

            MessageBox.Show("Не указан файл ...");
            return string.Empty;
        }

        //шифрование файла на сертификат получателя
        private void menuEncode_Click(object sender, RoutedEventArgs e)
        {
            // The timer is paused for the whole dialog sequence; the finally block restarts it on
            // every exit, including the early returns after a cancelled dialog.
            SetTimerManual(false);
            SetStatusText("");
            try
            {
                string _file = ChooseToolFile(new System.Windows.Forms.OpenFileDialog(), "Файл для шифрования", "", "Все файлы (*.*)|*.*");
                if (_file.Length == 0) return;

                // The recipient certificate comes from a .cer file chosen by the user;
                // X509Certificate2 loads it from that path when EncryptFile is called.
                string _cer = ChooseToolFile(new System.Windows.Forms.OpenFileDialog(), "Сертификат получателя", "", "Сертификат (*.cer)|*.cer");
                if (_cer.Length == 0) return;

                // The suggested output name is the source name plus ".enc", so "report.pdf"
                // becomes "report.pdf.enc"; menuDecode_Click removes that suffix again.
                string _save = ChooseToolFile(new System.Windows.Forms.SaveFileDialog(), "Зашифрованный файл", Path.GetFileName(_file) + ".enc", "Зашифрованный файл (*.enc)|*.enc");
                if (_save.Length == 0) return;

                string _error = string.Empty;
                // EncryptFile reports its own failures through the return value and _error.
                // Exceptions, such as an unreadable certificate file, go to the catch block
                // instead.
                if (FileHelper.EncryptFile(_file, _save, new X509Certificate2(_cer), out _error))
                {
                    SetStatusText("Файл зашифрован ...");
                }
                else
                {
                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, _error);
                    MessageBox.Show("Файл не зашифрован ..." + Environment.NewLine + _error);
                }
            }
            catch (Exception ex)
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, ex);
                MessageBox.Show(ex.Message);
            }
            finally
            {
                SetTimerManual(true);
            }
        }

        //расшифрование файла сертификатом пользователя
        private void menuDecode_Click(object sender, RoutedEventArgs e)
        {
            SetTimerManual(false);
            SetStatusText("");
            try
            {
                string _file = ChooseToolFile(new System.Windows.Forms.OpenFileDialog(), "Зашифрованный файл", "", "Зашифрованный файл (*.enc)|*.enc|Все файлы (*.*)|*.*");
                if (_file.Length == 0) return;

                //имя без ".enc"
                string _name = Path.GetExtension(_file).ToLower() == ".enc" ? Path.GetFileNameWithoutExtension(_file) : Path.GetFileName(_file);
                // The extension test ignores case: "data.xml.ENC" suggests "data.xml", while
                // "data.bin" keeps its full name.
                string _save = ChooseToolFile(new System.Windows.Forms.SaveFileDialog(), "Расшифрованный файл", _name, "Все файлы (*.*)|*.*");
                if (_save.Length == 0) return;

                string _error = string.Empty;
                // Decryption uses the client's own certificate from VarsHelper._clientX509, so
                // only the input and output files are chosen here.
                if (FileHelper.DecryptFile(_file, _save, VarsHelper._clientX509, out _error))
                {
                    SetStatusText("Файл расшифрован ...");
                }
                else
                {
                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, _error);
                    MessageBox.Show("Файл не расшифрован ..." + Environment.NewLine + _error);
                }
            }
            catch (Exception ex)
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, ex);
                MessageBox.Show(ex.Message);
            }
            finally
            {
                SetTimerManual(true);
            }
        }

        //штамп времени (CAdES) на файл
        private void menuStamp_Click(object sender, RoutedEventArgs e)
        {
            SetTimerManual(false);
            SetStatusText("");
            try
            {
                string _file = ChooseToolFile(new System.Windows.Forms.OpenFileDialog(), "Файл для штампа времени", "", "Все файлы (*.*)|*.*");
                if (_file.Length == 0) return;

                string _error = string.Empty;
                // The whole file is read into memory and passed to GetCadesSign. A null result
                // counts as failure, and only the fixed message is shown, without _error.
                byte[] _stamp = GetCadesSign(false, FileHelper.ReadAllBytes(_file), out _error);
                if (_stamp == null)
                {
                    MessageBox.Show("Штамп времени не получен ...");
                    return;
                }

                // The save location is asked for only after the stamp has been obtained, so
                // cancelling here discards it; the suggested name is the source name plus
                // ".cades".
                string _save = ChooseToolFile(new System.Windows.Forms.SaveFileDialog(), "Штамп времени", Path.GetFileName(_file) + ".cades", "Штамп времени (*.cades)|*.cades");
                if (_save.Length == 0) return;

                FileHelper.WriteAllBytes(_save, _stamp);
                SetStatusText("Штамп времени сохранен ...");
            }
            catch (Exception ex)
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, ex);
                MessageBox.Show(ex.Message);
            }
            finally
            {
                SetTimerManual(true);
            }
        }

        //сведения о штампе времени файла
        private void menuStampView_Click(object sender, RoutedEventArgs e)
        {
            SetTimerManual(false);
            SetStatusText("");
            try
            {
                string _file = ChooseToolFile(new System.Windows.Forms.OpenFileDialog(), "Файл со штампом времени", "", "Все файлы (*.*)|*.*");
                if (_file.Length == 0) return;

                string _cades = ChooseToolFile(new System.Windows.Forms.OpenFileDialog(), "Штамп времени", Path.GetFileName(_file) + ".cades", "Штамп времени (*.cades)|*.cades");
                if (_cades.Length == 0) return;

                byte[] _content = FileHelper.ReadAllBytes(_file);
                byte[] _stamp = FileHelper.ReadAllBytes(_cades);
                byte[] _result = null;
                // Without a service client _result stays null, and the code falls through to the
                // "not received" message.
                if (VarsHelper._client != null)
                {
                    // Take runs the GetCadesInfo service call with this window as owner and sends
                    // both the content and the stamp; the reply is a compressed serialized object.
                    _result = VarsHelper._client.Take(this, () => { return VarsHelper._client.GetCadesInfo(VarsHelper._clientGuid, _content, _stamp); }, "GetCadesInfo");
                }

                string _error = string.Empty;
                // Deserialization runs only for a non-empty reply, and the as cast turns an object
                // of any other type into null.
                StampInfo _info = (_result != null && _result.Length > 0) ? CommonHelper.DecompressAndDeserialize(_result, out _error) as StampInfo : null;
                if (_info == null)
                {
                    // _error is logged only when deserialization set it; a missing client or an
                    // empty reply just shows the message.
                    if (_error.Length > 0) LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Ошибка данных: " + _error);
                    MessageBox.Show("Сведения о штампе времени не получены ...");
                    return;
                }

                // The certificate subject is left empty when the stamp information carries no
                // certificate.
                MessageBox.Show("Штамп времени: " + _info.DateTime + Environment.NewLine +
                                "Сертификат: " + (_info.X509 != null ? _info.X509.Subject : ""));
            }
            catch (Exception ex)
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, ex);
                MessageBox.Show(ex.Message);
            }
            finally
            {
                SetTimerManual(true);
            }
        }

        //проверка формата документа текущего канала
        private void menuValidation_Click(object sender, RoutedEventArgs e)
        {
            SetTimerManual(false);
            SetStatusText("");
            try
            {
                string _file = ChooseToolFile(new System.Windows.Forms.OpenFileDialog(), "Документ", "", "Документ (*.xml)|*.xml|Все файлы (*.*)|*.*");
                if (_file.Length == 0) return;

                //форматы XML канала: схема есть только у СТАР
                string _error = string.Empty;
                string _xsd = string.Empty;
                // The check uses the channel currently selected in the main window (_mainMode) and
                // passes one format member per channel. On success VerifyFormat returns the schema
                // it used in _xsd, which is shown only when non-empty; on failure the reason comes
                // back in _error.
                if (FormatHelper.VerifyFormat(FileHelper.ReadAllBytes(_file), codeDocTech.Document, _mainMode,
                    codeFormatMIG.RKI, codeFormatSTAR.STAR, codeFormatSSP.SSP, codeFormatINFO.INFO, out _error, out _xsd))
                {
                    MessageBox.Show("Документ соответствует формату" + (_xsd.Length > 0 ? " (схема " + _xsd + ")" : "") + " ...");
                }
                else
                {
                    MessageBox.Show(_error);
                }
            }
            catch (Exception ex)
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, ex);
                MessageBox.Show(ex.Message);
            }
            finally
            {
                SetTimerManual(true);
            }
        }

        #endregion
    }
}
