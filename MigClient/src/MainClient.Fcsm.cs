/*
 * Sends a report file to the Bank of Russia service and handles the notifications that come back
 * for it. SendToFcsm runs the send as a chain of steps: read and zip the report, sign it,
 * optionally encrypt it, build the package, store a copy on the exchange server, submit it, and
 * record it in the database. One flag stops the chain at the first failure. The notification
 * methods download files from the exchange server into folders built by GetFcsmPath, and they
 * write notification data through SqlSelect requests. Every folder and credential is read from the
 * settings entry selected by VarsHelper._clientID. The toolbar handlers pause the manual timer
 * while they run and resume it when they finish.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Reflection;
using System.Drawing.Printing;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media.Imaging;
using Valdeto.Mig.Enums;
using Valdeto.Mig.Model;
using Valdeto.Mig.Utilites;

namespace Valdeto.Mig
{
    /// <summary>
    /// Банк России (ФЦСМ): отправка отчета, уведомления.
    /// </summary>
    public partial class MainClient
    {
        #region Банк России (ФЦСМ)

        /// <summary>
        /// Новый поток отправки отчета в Банк России на каждый запуск (как InitWorkerNotary).
        /// </summary>
        private void InitWorkerDocFcsm()
        {
            // A new worker is created on each call, so the handlers below are attached to this
            // fresh instance only.
            _workerDocFcsm = new BackgroundWorker();
            // ReportProgress throws InvalidOperationException unless this is enabled, so the
            // ProgressChanged handler depends on it.
            _workerDocFcsm.WorkerReportsProgress = true;
            // CancelAsync throws InvalidOperationException unless cancellation support is switched
            // on.
            _workerDocFcsm.WorkerSupportsCancellation = true;
            // DoWork runs on a thread-pool thread; ProgressChanged and RunWorkerCompleted are
            // raised through the synchronization context of the thread that started the worker.
            _workerDocFcsm.DoWork += new DoWorkEventHandler(WorkerDocFcsm_DoWork);
            _workerDocFcsm.ProgressChanged += new ProgressChangedEventHandler(WorkerDocFcsm_ProgressChanged);
            _workerDocFcsm.RunWorkerCompleted += new RunWorkerCompletedEventHandler(WorkerDocFcsm_RunWorkerCompleted);
        }

        /// <summary>
        /// Отправка отчета в Банк России: проверка файла (.xtdd упаковывается в zip), подпись ЭП
        /// пользователя (отделенная, .sig), шифрование на сертификат Банка России, если его просит
        /// переключатель, пакет zip из отчета и подписи, копия пакета на сервере обмена, передача
        /// пакета (SubmitAuth) и запись пакета в БД. Каждый шаг отражается через SetVerify; первый
        /// неудачный шаг отменяет следующие. Сообщения - только не для робота.
        /// </summary>
        private bool SendToFcsm(bool _robot, BackgroundWorker _worker, string _fileFullPath)
        {
            InitConfig();

            // The method name tags every log entry of this run, including the entries written by
            // the local Stop function.
            string _method = MethodBase.GetCurrentMethod().Name;
            // Single success flag: each stage runs only while it is true, and Stop clears it.
            // After the first failure, the remaining stages are skipped and only the file move and
            // the robot counters still run.
            bool _flag = true;
            string _error = string.Empty;
            string _fileName = Path.GetFileName(_fileFullPath);
            string _extension = Path.GetExtension(_fileFullPath).ToLower();
            // Captured once, so the package name, the server copy and the database row all carry
            // the same moment.
            DateTime _date = DateTime.Now;
            // Имя пакета - имя отчета и время отправки, например "report_2018.05.04_12.00.00.zip";
            // при приеме уведомлений CheckTechFCSM убирает время из этого имени
            string _package = Path.GetFileNameWithoutExtension(_fileName) + "_" + _date.ToString("yyyy.MM.dd_HH.mm.ss") + ".zip";
            // Name of the report entry inside the package. For a .zip file it is the file name
            // itself; for .xtdd it gets ".zip" appended.
            string _reportName = _fileName;
            // The original bytes read from disk, kept apart from _content so that a successful run
            // passes the untouched file to FileAction.
            byte[] _report = null;
            // The bytes that are signed and then possibly replaced by their encrypted form.
            byte[] _content = null;
            byte[] _sig = null;
            byte[] _packageData = null;
            string _fileServer = string.Empty;
            string _fileServerZip = string.Empty;
            // ID returned by SubmitAuth; it stays 0 when the call throws.
            int _idReport = 0;

            // The log entry records the assembly version, the file path and the encryption switch.
            LogHelper.addLog(_method, "Версия: " + Assembly.GetExecutingAssembly().GetName().Version + "|" + _fileFullPath + "|" + VarsHelper._isFcsmEncrypt);

            // Шаг не выполнен: отметка, сообщение (робот - строка состояния), лог
            void Stop(codeSendReceive _step, string _text)
            {
                // Marks the given step as bad. It shows the text in a message box for a manual run
                // or in the status line for the robot, logs it with the file path, and clears
                // _flag.
                SetVerify(_robot, _worker, _step, codeVerify.Bad, true);
                if (!_robot) { MessageBox.Show(_text); }
                else { SetStatusText(_text); }
                LogHelper.addLog(_method, _fileFullPath + ": " + _text);
                _flag = false;
            }

            // 1. Проверка файла отчета
            SetStatusText("Проверка файла отчета ...");
            // The extension is lowercased above, so ".XTDD" passes. A missing file also lands here
            // with the extension message.
            if (!File.Exists(_fileFullPath) || (_extension != ".xtdd" && _extension != ".zip"))
            {
                // Files with any other extension never reach the reading step.
                Stop(codeSendReceive.FcsmFormat, "Выбран файл с некорректным расширением [" + _extension + "] ...");
            }
            else
            {
                try
                {
                    // Exceptions from reading or zipping are caught below and their message is
                    // kept in _error. The empty-content check then reports the failure.
                    _report = FileHelper.ReadAllBytes(_fileFullPath);
                    // A .zip report is sent exactly as read from disk.
                    _content = _report;
                    // Файл .xtdd уходит в архиве "<имя>.xtdd.zip"
                    if (_extension == ".xtdd")
                    {
                        _reportName = _fileName + ".zip";
                        // Example: "report.xtdd" becomes a zip holding one entry "report.xtdd",
                        // and the report name becomes "report.xtdd.zip".
                        _content = ZipHelper.GetZip(_report, _fileName, out _error);
                    }
                }
                catch (Exception ex) { _error = ex.Message; }

                // A zero-length file fails here too, because _content is then empty.
                if (_content == null || _content.Length == 0)
                {
                    Stop(codeSendReceive.FcsmFormat, "Файл отчета не прочитан ..." + Environment.NewLine + _error);
                }
                else
                {
                    SetVerify(_robot, _worker, codeSendReceive.FcsmFormat, codeVerify.Good, true);
                }
            }

            // 2. Подпись ЭП и шифрование
            if (_flag)
            {
                SetStatusText("Подписание ЭП ...");
                // Reset so that a failure message shows only this step's error text.
                _error = string.Empty;
                // A certificate object without a valid handle is treated the same as no
                // certificate.
                if (VarsHelper._clientX509 == null || VarsHelper._clientX509.Handle == IntPtr.Zero)
                {
                    Stop(codeSendReceive.FcsmSign, "Не указан сертификат пользователя ...");
                }
                else
                {
                    // The signature is computed over the zipped report before any encryption, so
                    // it covers the plain content even when the package carries the encrypted
                    // form.
                    _sig = TrustHelper.PkcsSign(_content, VarsHelper._clientX509, true, out _error);
                    if (_sig == null || _sig.Length == 0)
                    {
                        Stop(codeSendReceive.FcsmSign, "Отчет не подписан ..." + Environment.NewLine + _error);
                    }
                }
            }

            // Entry name for the content. It changes to "<report>.enc" only when encryption runs.
            string _contentName = _reportName;
            // Encryption runs only after a successful signature and only when the encryption
            // switch is on.
            if (_flag && VarsHelper._isFcsmEncrypt)
            {
                SetStatusText("Шифрование ...");
                _error = string.Empty;
                if (VarsHelper._fcsmX509 == null || VarsHelper._fcsmX509.Handle == IntPtr.Zero)
                {
                    // Encryption failures are marked on the FcsmSign step; there is no separate
                    // step mark for encryption.
                    Stop(codeSendReceive.FcsmSign, "Не указан файл сертификата ...");
                }
                else
                {
                    // The content is encrypted for the single Bank of Russia certificate, wrapped
                    // in a one-item collection.
                    _content = TrustHelper.PkcsEncrypt(_content, new X509Certificate2Collection(VarsHelper._fcsmX509), out _error);
                    _contentName = _reportName + ".enc";
                    if (_content == null || _content.Length == 0)
                    {
                        Stop(codeSendReceive.FcsmSign, "Отчет не зашифрован ..." + Environment.NewLine + _error);
                    }
                }
            }

            // Пакет: отчет (или его шифр) и подпись на отчет "<отчет>.sig"
            if (_flag)
            {
                _error = string.Empty;
                // Two entries. With encryption: "report.xtdd.zip.enc" and "report.xtdd.zip.sig".
                // Without it: "report.xtdd.zip" and "report.xtdd.zip.sig". The signature name
                // always uses _reportName.
                _packageData = ZipHelper.GetZip(new List<ZipInfo>
                {
                    new ZipInfo { FileName = _contentName, Data = _content },
                    new ZipInfo { FileName = _reportName + ".sig", Data = _sig }
                }, out _error);

                if (_packageData == null || _packageData.Length == 0)
                {
                    Stop(codeSendReceive.FcsmSign, "Пакет отчета не сформирован ..." + Environment.NewLine + _error);
                }
                else
                {
                    // FcsmSign is marked good only here, so the mark covers signing, encryption
                    // and packaging together.
                    SetVerify(_robot, _worker, codeSendReceive.FcsmSign, codeVerify.Good, true);
                }
            }

            // 3. Копия пакета на сервере обмена (до передачи: без копии пакет не уходит)
            if (_flag)
            {
                SetStatusText("Отправка пакета на сервер МИГа ...");
                _error = string.Empty;
                // The package is stored under the timestamped package name together with the
                // user's certificate serial. An empty returned path means failure. The second out
                // value is kept for the database row.
                _fileServer = SendDataToServer(_packageData, _package, _date, VarsHelper._clientX509.SerialNumber, codeFormat.FCSM, codeDocType.Document, out _error, out _fileServerZip);
                LogHelper.addLog(_method, "Файл [Fcsm] = " + _fileServer);
                if (string.IsNullOrEmpty(_fileServer))
                {
                    Stop(codeSendReceive.FcsmSend, "Пакет не сохранен на сервере МИГа ..." + Environment.NewLine + _error);
                }
            }

            // 4. Передача пакета в Банк России
            if (_flag)
            {
                SetStatusText("Отправка в Банк России ...");
                _error = string.Empty;
                // Declared outside the try so that the finally block can close or abort it.
                FcsmService.ReportServiceSoapClient _client = null;
                System.Text.Encoding _encb = System.Text.Encoding.UTF8;
                try
                {
                    // The WCF client reads the endpoint configured under the name
                    // "ReportServiceSoap".
                    _client = new FcsmService.ReportServiceSoapClient("ReportServiceSoap");
                    // Each credential is decoded from Base64, read as UTF-8 text and then passed
                    // to CryptHelper.Decrypt. Invalid Base64 throws FormatException, which is
                    // caught below and reported as a failed send.
                    _client.Open();
                    // Логин и пароль хранятся как Base64 зашифрованного текста (как в CheckTechFCSM)
                    _idReport = _client.SubmitAuth(_package, _packageData,
                        CryptHelper.Decrypt(_encb.GetString(Convert.FromBase64String(UserSettings.Default.ConfigList[VarsHelper._clientID].FcsmLogin)), "<crypt-key>"),
                        CryptHelper.Decrypt(_encb.GetString(Convert.FromBase64String(UserSettings.Default.ConfigList[VarsHelper._clientID].FcsmPassword)), "<crypt-key>"));
                }
                catch (Exception e)
                {
                    // The error text adds one level of inner exception message.
                    _error = e.Message + (e.InnerException != null ? Environment.NewLine + "Внутренняя ошибка: " + e.InnerException.Message : string.Empty);
                    LogHelper.addLog(_method, e);
                }
                finally
                {
                    // A faulted channel must be aborted, because Close on a faulted channel
                    // throws. Any other state except Closed is closed normally.
                    if (_client != null && _client.State == System.ServiceModel.CommunicationState.Faulted) { _client.Abort(); }
                    else if (_client != null && _client.State != System.ServiceModel.CommunicationState.Closed) { _client.Close(); }
                }

                // ID пакета, присвоенный сервисом Банка России; 0 и меньше - пакет не принят
                if (_idReport <= 0)
                {
                    // The server copy made in step 3 stays in place; this method does not remove
                    // it.
                    Stop(codeSendReceive.FcsmSend, "Отчет не отправлен в Банк России ..." + Environment.NewLine + _error);
                }
                else
                {
                    SetStatusText("[ID пакета = " + _idReport + "] Отчет отправлен в Банк России ...");
                    SetVerify(_robot, _worker, codeSendReceive.FcsmSend, codeVerify.Good, true);
                }
            }

            // 5. Запись пакета в БД сервера (по ID пакета робот запрашивает уведомления)
            if (_flag)
            {
                SetStatusText("Запись в БД информации о пакете ...");
                // The request carries one named entry, and the response is looked up by the same
                // key.
                SqlRequest _request = new SqlRequest();
                Dictionary<string, object> _parameter = new Dictionary<string, object>();
                _parameter.Add("UserID", VarsHelper._clientID);
                // The Bank of Russia package ID is stored as text in the GUID column.
                _parameter.Add("GUID", _idReport.ToString());
                // Name keeps the original file name, while FileName holds the timestamped package
                // name.
                _parameter.Add("Name", _fileName);
                _parameter.Add("FileName", _package);
                _parameter.Add("File", _fileServer);
                _parameter.Add("FileZip", _fileServerZip);
                _parameter.Add("SerialNumber", VarsHelper._clientX509.SerialNumber);
                _parameter.Add("DateTime", _date);
                _request.Request.Add("InsertFCSM", GetSqlParam(_parameter, codeSql.Insert));

                SqlResponse resp = SqlSelect(_request);
                if (resp == null || resp.Response["InsertFCSM"] == null || !string.IsNullOrEmpty(resp.Response["InsertFCSM"].Error))
                {
                    // The package is already accepted by the Bank of Russia at this point, yet the
                    // run still counts as failed and the report goes to the unprocessed folder.
                    Stop(codeSendReceive.FcsmDb, "Ошибка записи в БД информации о пакете [ID пакета = " + _idReport + "] ...");
                }
                else
                {
                    SetVerify(_robot, _worker, codeSendReceive.FcsmDb, codeVerify.Good, true);
                    SetStatusText("[ID пакета = " + _idReport + "] Отчет отправлен и записан в БД ...");
                }
            }

            // Отчет: отправленный - в папку отправленных, иначе - в папку необработанных
            if (_flag)
            {
                // On success, the original file bytes (not the zip or the package) are passed with
                // the sent folder.
                FileAction(_robot, codeMode.FCSM, codeFormat.FCSM, "FCSM", 0, 0, false, false, _report,
                    GetFcsmPath(UserSettings.Default.ConfigList[VarsHelper._clientID].OutboxSend), _fileFullPath, codeTypeFiles.OutboxSend, true);
            }
            else
            {
                // On failure, no bytes are passed and the UnworkOther folder is the target; the
                // final argument is false.
                FileAction(_robot, codeMode.FCSM, codeFormat.FCSM, "FCSM", 0, 0, false, false, null,
                    GetFcsmPath(UserSettings.Default.ConfigList[VarsHelper._clientID].UnworkOther), _fileFullPath, codeTypeFiles.OutboxSend, false);
            }

            MemoryManagement.FlushMemory();

            // Счетчики робота по отправке в Банк России
            if (_robot)
            {
                if (_flag)
                {
                    // The counters are labels holding text. The value is parsed, incremented and
                    // written back, for example "4" to "5". Dispatcher.Invoke runs the update on
                    // the label's thread, because this method may run inside a BackgroundWorker.
                    AutoOutGoodFCSM.Dispatcher.Invoke(new Action(() => { AutoOutGoodFCSM.Content = (CommonHelper.ToInt32(AutoOutGoodFCSM.Content) + 1).ToString(); }));
                }
                else
                {
                    AutoOutBadFCSM.Dispatcher.Invoke(new Action(() => { AutoOutBadFCSM.Content = (CommonHelper.ToInt32(AutoOutBadFCSM.Content) + 1).ToString(); }));
                }
            }

            return _flag;
        }

        /// <summary>
        /// Папка Банка России из настроек: Root\Docs\FCSM\_folder\ (как у NewDocOutFCSM).
        /// </summary>
        private string GetFcsmPath(string _folder)
        {
            // Joins Root, Docs, FCSM and the folder with backslashes and a trailing one, for
            // example "C:\Mig" + "Docs" + "FCSM" + "Inbox" gives "C:\Mig\Docs\FCSM\Inbox\". The
            // result goes through CommonHelper.OneSlash, and callers append a bare file name to
            // it.
            return CommonHelper.OneSlash(UserSettings.Default.ConfigList[VarsHelper._clientID].Root + "\\" +
                UserSettings.Default.ConfigList[VarsHelper._clientID].Docs + "\\" +
                UserSettings.Default.ConfigList[VarsHelper._clientID].FCSM + "\\" + _folder + "\\", true);
        }

        /// <summary>
        /// Сохранение уведомления по пакету: файл уведомления (szFile) берется с сервера обмена и
        /// записывается в папку уведомлений Банка России, куда их кладет и прием (CheckTechFCSM).
        /// </summary>
        private void TechSaveFCSM(DocFcsmInfo _doc, TechFcsmInfo _tech, bool _robot)
        {
            InitConfig();
            // Returns silently, with no status text and no step mark, when either argument is
            // null.
            if (_doc == null || _tech == null) { return; }

            SetStatusText("Сохранение уведомления ...");
            // The default message covers the download failure, so the failure tail below reports
            // it when no data arrives.
            string _text = "[ID пакета = " + _doc.ID + "] Уведомление не получено с сервера ...";
            string _error;
            // No download is attempted when the notification has no file name; the null data then
            // leads to the failure tail.
            byte[] _data = string.IsNullOrEmpty(_tech.File) ? null : DownloadFromServer(_robot, _tech.ID, codeDocType.TechMessage, _tech.File, out _error);
            if (_data != null)
            {
                // Path.GetFileName drops the server-side directories, so the file is saved under
                // its bare name.
                string _path = GetFcsmPath(UserSettings.Default.ConfigList[VarsHelper._clientID].InboxSign) + Path.GetFileName(_tech.File);
                try
                {
                    // CreateDirectory does nothing when the folder exists, and it lets the first
                    // save create the folder tree.
                    Directory.CreateDirectory(Path.GetDirectoryName(_path));
                    FileHelper.WriteAllBytes(_path, _data);
                    _text = "[ID пакета = " + _doc.ID + "] Уведомление сохранено в файл " + _path;
                    SetVerify(_robot, null, codeSendReceive.FcsmTechReceive, codeVerify.Good, true);
                    SetStatusText(_text);
                    if (!_robot) { MessageBox.Show(_text); }
                    // Returning here skips the failure tail below.
                    return;
                }
                catch (Exception ex)
                {
                    // The write error is logged, and its message replaces the download message
                    // before falling through to the bad mark.
                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, ex);
                    _text = "[ID пакета = " + _doc.ID + "] Уведомление не сохранено ..." + Environment.NewLine + ex.Message;
                }
            }

            // Reached when the download produced nothing or the write threw.
            SetVerify(_robot, null, codeSendReceive.FcsmTechReceive, codeVerify.Bad, true);
            SetStatusText(_text);
            LogHelper.addLog(MethodBase.GetCurrentMethod().Name, _text);
            if (!_robot) { MessageBox.Show(_text); }
        }

        /// <summary>
        /// Запись уведомления по пакету в БД сервера (запрос "InsertTechFCSM"). Неудача -
        /// исключение: CheckTechFCSM ловит его и отмечает запись уведомления как неудачную.
        /// </summary>
        private void InsertTechFCSM(int _docID, string _status, string _dateChange, string _numberIn, string _dateIn, string _numberOut, string _dateOut, string _file, string _fileZip, string _serialNumber, string _dateSign, string _comment)
        {
            SqlRequest _request = new SqlRequest();
            Dictionary<string, object> _parameter = new Dictionary<string, object>();
            _parameter.Add("UserID", VarsHelper._clientID);
            _parameter.Add("DocID", _docID);
            // The status text becomes an integer through CommonHelper.ToInt32, and each date goes
            // through GetFcsmDate so that empty strings are sent as null.
            _parameter.Add("Status", CommonHelper.ToInt32(_status));
            _parameter.Add("DateChange", GetFcsmDate(_dateChange));
            _parameter.Add("NumberIn", _numberIn);
            _parameter.Add("DateIn", GetFcsmDate(_dateIn));
            _parameter.Add("NumberOut", _numberOut);
            _parameter.Add("DateOut", GetFcsmDate(_dateOut));
            _parameter.Add("File", _file);
            _parameter.Add("FileZip", _fileZip);
            _parameter.Add("SerialNumber", _serialNumber);
            _parameter.Add("DateSign", GetFcsmDate(_dateSign));
            _parameter.Add("Comment", _comment);
            _request.Request.Add("InsertTechFCSM", GetSqlParam(_parameter, codeSql.Insert));

            SqlResponse resp = SqlSelect(_request);
            if (resp == null || resp.Response["InsertTechFCSM"] == null || !string.IsNullOrEmpty(resp.Response["InsertTechFCSM"].Error))
            {
                // Thrown for a missing response, a missing entry or a non-empty error text alike.
                throw new Exception("Запрос InsertTechFCSM не выполнен [DocID = " + _docID + "] ...");
            }
        }

        /// <summary>
        /// Статус, наименование, номера и даты пакета по последнему уведомлению (запрос "UpdateFCSM").
        /// </summary>
        private void UpdateFCSM(int _docID, string _status, string _name, string _dateChange, string _numberIn, string _dateIn, string _numberOut, string _dateOut)
        {
            SqlRequest _request = new SqlRequest();
            Dictionary<string, object> _parameter = new Dictionary<string, object>();
            _parameter.Add("UserID", VarsHelper._clientID);
            _parameter.Add("DocID", _docID);
            // Status and dates are converted the same way as in InsertTechFCSM.
            _parameter.Add("Status", CommonHelper.ToInt32(_status));
            _parameter.Add("Name", _name);
            _parameter.Add("DateChange", GetFcsmDate(_dateChange));
            _parameter.Add("NumberIn", _numberIn);
            _parameter.Add("DateIn", GetFcsmDate(_dateIn));
            _parameter.Add("NumberOut", _numberOut);
            _parameter.Add("DateOut", GetFcsmDate(_dateOut));
            _request.Request.Add("UpdateFCSM", GetSqlParam(_parameter, codeSql.Update));

            SqlResponse resp = SqlSelect(_request);
            // Unlike InsertTechFCSM, a failure here is only logged and not thrown, so the caller
            // continues.
            if (resp == null || resp.Response["UpdateFCSM"] == null || !string.IsNullOrEmpty(resp.Response["UpdateFCSM"].Error))
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Статус пакета не изменен [DocID = " + _docID + "] ...");
            }
        }

        /// <summary>
        /// Дата из уведомления (текст) для параметра запроса; пустая - null.
        /// </summary>
        private DateTime? GetFcsmDate(string _text)
        {
            return string.IsNullOrEmpty(_text) ? (DateTime?)null : CommonHelper.GetDateFromString(_text);
        }

        /// <summary>
        /// Примечание к выбранному уведомлению (ПодробныйКомментарий) в отдельном окне.
        /// </summary>
        private void toolTechFcsmNote_Click(object sender, RoutedEventArgs e)
        {
            // The timer is paused for the handler. There is no early return, so the resume at the
            // end runs on every normal path.
            SetTimerManual(false);
            SetStatusText("");
            SetVerifyAllCollapse();

            DocFcsmInfo _doc = lstDocFcsm.SelectedItem as DocFcsmInfo;
            TechFcsmInfo _tech = lstTechFcsm.SelectedItem as TechFcsmInfo;
            // Nothing happens unless both a package and a notification are selected.
            if (_doc != null && _tech != null)
            {
                if (string.IsNullOrEmpty(_tech.Note))
                {
                    MessageBox.Show("Примечание к уведомлению отсутствует ...");
                }
                else
                {
                    TextBox _text = null;
                    // The text box comes back through the ref argument, and its text is set
                    // afterwards.
                    GroupBox _group = CreateGroupFcsmTech(_doc.ID.ToString(), ref _text);
                    _text.Text = _tech.Note;
                    _text.TextWrapping = TextWrapping.Wrap;
                    Window _window = new Window
                    {
                        Title = "Примечание к уведомлению",
                        Owner = this,
                        Width = 500,
                        Height = 300,
                        WindowStartupLocation = WindowStartupLocation.CenterOwner,
                        Content = _group
                    };
                    // ShowDialog blocks until the window closes, so the timer stays paused while
                    // the note is open.
                    _window.ShowDialog();
                }
            }

            SetTimerManual(true);
        }

        /// <summary>
        /// Сохранение штампа времени выбранного уведомления (архив szCades с сервера обмена) в
        /// папку уведомлений Банка России.
        /// </summary>
        private void toolTechFcsmStampSave_Click(object sender, RoutedEventArgs e)
        {
            SetTimerManual(false);
            SetStatusText("");
            SetVerifyAllCollapse();

            DocFcsmInfo _doc = lstDocFcsm.SelectedItem as DocFcsmInfo;
            TechFcsmInfo _tech = lstTechFcsm.SelectedItem as TechFcsmInfo;
            if (_doc != null && _tech != null)
            {
                // GetFcsmStamp shows its own message when the stamp is missing, so this handler
                // adds none.
                byte[] _data = GetFcsmStamp(_tech);
                if (_data != null)
                {
                    // The stamp is saved under the bare name from its server path, in the same
                    // folder as the notifications.
                    string _path = GetFcsmPath(UserSettings.Default.ConfigList[VarsHelper._clientID].InboxSign) + Path.GetFileName(_tech.Cades);
                    try
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(_path));
                        FileHelper.WriteAllBytes(_path, _data);
                        SetStatusText("Штамп времени уведомления сохранен ...");
                        MessageBox.Show("[ID пакета = " + _doc.ID + "] Штамп времени уведомления сохранен в файл " + _path);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.addLog(MethodBase.GetCurrentMethod().Name, ex);
                        MessageBox.Show("Штамп времени уведомления не сохранен ..." + Environment.NewLine + ex.Message);
                    }
                }
            }

            SetTimerManual(true);
        }

        /// <summary>
        /// Просмотр штампа времени выбранного уведомления: из архива штампа (".sig" - подпись,
        /// ".cades" - подпись со штампом) сервер (IService.GetCadesInfo) возвращает время штампа
        /// и сертификат службы штампов.
        /// </summary>
        private void toolTechFcsmStamp_Click(object sender, RoutedEventArgs e)
        {
            SetTimerManual(false);
            SetStatusText("");
            SetVerifyAllCollapse();

            TechFcsmInfo _tech = lstTechFcsm.SelectedItem as TechFcsmInfo;
            // Without a selected notification, nothing is downloaded and no message is shown.
            byte[] _data = _tech != null ? GetFcsmStamp(_tech) : null;
            if (_data != null)
            {
                string _error = string.Empty;
                byte[] _sig = ZipHelper.GetUnZip(_data, ".sig", out _error);
                // Both entries are looked up by extension. _error keeps the value set by the later
                // call.
                byte[] _cades = ZipHelper.GetUnZip(_data, ".cades", out _error);
                byte[] _info = null;
                // The server is asked only when both the signature and the signed-with-stamp entry
                // were found.
                if (_sig != null && _cades != null)
                {
                    _info = VarsHelper._client.Take(this, () => VarsHelper._client.GetCadesInfo(VarsHelper._clientGuid, _sig, _cades), "GetCadesInfo");
                }

                // The reply is decompressed and deserialized. The "as" cast yields null for any
                // other type, which leads to the failure branch.
                StampInfo _stamp = (_info != null && _info.Length > 0) ? CommonHelper.DecompressAndDeserialize(_info, out _error) as StampInfo : null;
                if (_stamp != null)
                {
                    // Passes false for the robot flag because this is always a manual action.
                    SetVerify(false, null, codeSendReceive.FcsmTechStamp, codeVerify.Good, true);
                    MessageBox.Show("Штамп времени: " + _stamp.DateTime + Environment.NewLine +
                        "Служба штампов времени: " + (_stamp.X509 != null ? _stamp.X509.Subject : string.Empty));
                }
                else
                {
                    SetVerify(false, null, codeSendReceive.FcsmTechStamp, codeVerify.Bad, true);
                    // _tech is non-null here, because _data is only set when a notification is
                    // selected.
                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, _tech.Cades + ": штамп времени не прочитан ..." + _error);
                    MessageBox.Show("Штамп времени уведомления не прочитан ..." + Environment.NewLine + _error);
                }
            }

            SetTimerManual(true);
        }

        /// <summary>
        /// Архив штампа времени уведомления с сервера обмена; null и сообщение, если его нет.
        /// </summary>
        private byte[] GetFcsmStamp(TechFcsmInfo _tech)
        {
            string _error;
            // An empty stamp name skips the download. The download is made as a manual, non-robot
            // call.
            byte[] _data = string.IsNullOrEmpty(_tech.Cades) ? null : DownloadFromServer(false, _tech.ID, codeDocType.TechMessage, _tech.Cades, out _error);
            if (_data == null)
            {
                // The same message covers both a missing stamp name and a failed download.
                MessageBox.Show("Штамп времени уведомления отсутствует ...");
            }
            return _data;
        }

        #endregion
    }
}
