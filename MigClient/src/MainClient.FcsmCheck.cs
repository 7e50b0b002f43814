/*
 * Fetches a status notification for a sent package from a SOAP reporting service, checks it and
 * records it, and also holds the window's list, toolbar, menu and notary-check handlers.
 * CheckTechFCSM runs in fixed stages: receive the archive with decrypted credentials, stop early
 * if the status code is unchanged, save a local copy, split out the signature and content, verify
 * the signature, unpack and parse the nested notification, then send the archive to the server,
 * insert a record and update the package. One boolean, _flag, is carried through every stage and
 * skips the later ones once a stage fails. Each stage reports its outcome through SetVerify. Most
 * UI handlers bracket their work with SetTimerManual calls.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using Valdeto.Mig.Model;
using Valdeto.Mig.Enums;
using Valdeto.Mig.Utilites;
using System.Reflection;
using System.Windows.Media.Animation;
using System.Security.Cryptography.X509Certificates;
using System.Data.SqlClient;
using Ionic.Zip;

namespace Valdeto.Mig {
    public partial class MainClient : System.Windows.Window, System.Windows.Forms.IWin32Window {
        /// <summary>
        /// Returns false right away when the arguments are invalid. It returns true early when the
        /// received status equals _statusCurrent. Otherwise it returns the final _flag. Only the
        /// final path updates the robot-mode good/bad counters, so the two early exits leave them
        /// untouched. When _robot is false, errors open message boxes. When it is true, errors go
        /// to the status text. In both modes errors are logged.
        /// </summary>
        private bool CheckTechFCSM(bool _robot, BackgroundWorker _worker, int _docID, string _idReport, string _statusCurrent, string _file) {
            InitConfig();

            // Условия
            if (_docID <= 0) { return false; }
            // Both argument checks return before any network call, so no verify marks, files or
            // counters change.
            if (_idReport == string.Empty) { return false; }

            // Переменные
            bool _flag = true;
            string _note = string.Empty;
            byte[] _xml = null;
            byte[] _sig = null;
            // At first this is the current time, used to make the local copy's file name unique.
            // Stage 2 replaces it with the notification's change date when one is available.
            DateTime _date_create = DateTime.Now;
            string _file_workName = string.Empty;
            // The base name of the incoming file, after CommonHelper.ClearDateTime. It becomes the
            // stem of the local archive copy's name.
            string _file_item = CommonHelper.ClearDateTime(Path.GetFileName(_file));
            byte[] _file_archzip_data = null;
            Уведомление _UVD = null;
            string _statusNew = string.Empty;
            // Both archive reads share this cp866 encoding through _readOptions, which decides how
            // zip entry names are decoded.
            System.Text.Encoding _enc = System.Text.Encoding.GetEncoding("cp866");
           
            ReadOptions _readOptions = new ReadOptions();
            _readOptions.Encoding = _enc;

            string _id = string.Empty;
            string _contentEntryName = string.Empty;
            string _date_sign = string.Empty;
            string _file_server = string.Empty;
            FcsmService.NotificationResult _results = null;
            // UTF-8 turns the base64-decoded stored credentials into text before
            // CryptHelper.Decrypt gets them.
            System.Text.Encoding _encb = System.Text.Encoding.UTF8;


            // 0. Прием уведомления по ID пакета
            SetStatusText("Прием уведомления по ID пакета ...");

            // The client is built from the endpoint configuration named "ReportServiceSoap". The
            // finally block below either closes or aborts it, whatever the outcome.
            FcsmService.ReportServiceSoapClient _client = new FcsmService.ReportServiceSoapClient("ReportServiceSoap");
            try {
                _client.Open();
                // The report id goes through CommonHelper.ToInt32. Login and password are read
                // from the current client's configuration, base64-decoded, turned into UTF-8 text
                // and decrypted before the call.
                _results = _client.NotificationAuth(CommonHelper.ToInt32(_idReport), CryptHelper.Decrypt(_encb.GetString(Convert.FromBase64String(UserSettings.Default.ConfigList[VarsHelper._clientID].FcsmLogin)), "<crypt-key>"), CryptHelper.Decrypt(_encb.GetString(Convert.FromBase64String(UserSettings.Default.ConfigList[VarsHelper._clientID].FcsmPassword)), "<crypt-key>"));

                // Receive is marked Good as soon as the call returns, before the content is
                // checked. The branches below overwrite the mark with Bad if the payload is empty
                // or carries no return code.
                SetVerify(_robot, _worker, codeSendReceive.FcsmTechReceive, codeVerify.Good, true);


                if (_results != null) {
                    // A null result leaves _xml null, which leads to the "#2" error branch.
                    _xml = _results.Notification;
                }
                // Despite its name, _xml holds the notification as a zip archive. It is later
                // saved with a .zip extension and opened with ZipFile.
                if (_xml != null && _xml.Length > 0) {
                    // XtddHelper.GetXtdd supplies the return code. If it yields null, _statusNew
                    // stays empty and the "#1" error branch is taken.
                    Уведомление _xt = XtddHelper.GetXtdd(_robot, _xml);
                    if (_xt != null) {
                        _statusNew = _xt.КодВозврата;
                    }
                    if (_statusNew != string.Empty) {
                        SetStatusText("[ID пакета = " + _idReport + "] Уведомление успешно принято ...");
                        SetVerify(_robot, _worker, codeSendReceive.FcsmTechReceive, codeVerify.Good, true);
                    }
                    else {
                        SetStatusText("[ID пакета = " + _idReport + "] Ошибка при приеме уведомления #1 ...");
                        SetVerify(_robot, _worker, codeSendReceive.FcsmTechReceive, codeVerify.Bad, true);
                        _flag = false;
                    }

                }
                else {
                    SetStatusText("[ID пакета = " + _idReport + "] Ошибка при приеме уведомления #2 ...");
                    SetVerify(_robot, _worker, codeSendReceive.FcsmTechReceive, codeVerify.Bad, true);

                    _flag = false;
                }
            }
            catch (Exception e) {
                // Both branches show and log the same report. The first one adds the inner
                // exception's message.
                if (e.InnerException != null) {

                    if (!_robot) {
                        MessageBox.Show("[ID пакета = " + _idReport + "] Прием уведомления ..." + Environment.NewLine + e.Message + Environment.NewLine + "Внутренняя ошибка: " + e.InnerException.Message + Environment.NewLine + e.StackTrace);
                    }
                    else {
                        SetStatusText("[ID пакета = " + _idReport + "] Ошибка при приеме уведомления ...");
                        
                    }

                    // The log entry is written in robot and interactive mode alike, prefixed with
                    // the source file path.
                    LogHelper.addLog(MethodInfo.GetCurrentMethod().Name, _file + ": " + "[ID пакета = " + _idReport + "] Прием уведомления ..." + Environment.NewLine + e.Message + Environment.NewLine + "Внутренняя ошибка: " + e.InnerException.Message + Environment.NewLine + e.StackTrace);
                }
                else {

                    if (!_robot) {
                        MessageBox.Show("[ID пакета = " + _idReport + "] Прием уведомления ..." + Environment.NewLine + e.Message + Environment.NewLine + e.StackTrace);
                    }
                    else {
                        SetStatusText("[ID пакета = " + _idReport + "] Ошибка при приеме уведомления ...");
                    }

                    LogHelper.addLog(MethodInfo.GetCurrentMethod().Name, _file + ": " + "[ID пакета = " + _idReport + "] Прием уведомления ..." + Environment.NewLine + e.Message + Environment.NewLine + e.StackTrace);
                }

                SetVerify(_robot, _worker, codeSendReceive.FcsmTechReceive, codeVerify.Bad, true);
                _flag = false;
            }
            finally {
                // A faulted WCF channel throws if Close is called, so it must be aborted instead.
                // A channel that is not yet closed is closed gracefully.
                if (_client.State == System.ServiceModel.CommunicationState.Faulted) {
                    _client.Abort();
                }
                else if (_client.State != System.ServiceModel.CommunicationState.Closed) {
                    _client.Close();
                }
            }


            // Уведомления нет действия отменяются
            if (_flag && _statusNew == _statusCurrent) {
                SetVerify(_robot, _worker, codeSendReceive.FcsmTechReceive, codeVerify.Good, true);
                return true;
            }



            // 1. Проверка уведомления
            if (_flag && _xml != null) {

                SetStatusText("Проверка уведомления ...");

                // Сохранение файла в базу
                string _work = (UserSettings.Default.ConfigList[VarsHelper._clientID].Root + UserSettings.Default.ConfigList[VarsHelper._clientID].Docs + UserSettings.Default.ConfigList[VarsHelper._clientID].FCSM);
                // Replace removes these fragments anywhere in the name, not only at its end. For
                // example "a.zip.sig" becomes "a".
                _file_item = _file_item.Replace(".zip", "").Replace(".sign", "").Replace(".sig", "").Replace(".xtdd", "");
                if (_file_item.Length > 150) { _file_item = _file_item.Substring(0, 150); }
                // The name is the stem, then a millisecond timestamp in yyyy.MM.dd_HH.mm.ss.fff
                // form, then the new status, then ".zip". For example, stem "rep" with status "5"
                // gives "rep_<timestamp>_5.zip".
                _file_workName = Path.Combine(_work + UserSettings.Default.ConfigList[VarsHelper._clientID].InboxSign, _file_item + "_" + _date_create.ToString("yyyy.MM.dd_HH.mm.ss.fff") + "_" + _statusNew + ".zip");
                // Creates the whole inbox folder chain if it is missing and does nothing if it
                // already exists.
                Directory.CreateDirectory(Path.GetDirectoryName(_file_workName));
                // The raw archive is saved before any verification, so a copy stays on disk even
                // when later checks fail.
                FileHelper.WriteAllBytes(_file_workName, _xml);

                _sig = null;
                byte[] _fileSign = null;
                try {
                    using (MemoryStream _ms = new MemoryStream(_xml)) {
                        using (ZipFile _zip = ZipFile.Read(_ms, _readOptions)) {
                            // Entries ending in .sig become the detached signature. Any other
                            // entry becomes the signed content and sets _contentEntryName. If
                            // several entries fall into one group, the last one read wins.
                            foreach (ZipEntry _entry in _zip) {
                                using (MemoryStream _fileMemory = new MemoryStream()) {
                                    _entry.Extract(_fileMemory);
                                    // The extension is lower-cased, so ".SIG" also counts as a
                                    // signature. The later ".zip" check on the content name does
                                    // not lower-case it.
                                    if (Path.GetExtension(_entry.FileName).ToLower() == ".sig") {

                                        // The signing date comes from the zip entry's timestamp
                                        // only when its year is past the threshold. Otherwise
                                        // _date_sign stays empty and is passed to InsertTechFCSM
                                        // empty.
                                        if (_entry.LastModified.Year > 2010) {
                                            _date_sign = _entry.LastModified.ToString("yyyy-MM-ddTHH:mm:ss");
                                        }
                                        else {
                                            _date_sign = string.Empty;
                                        }

                                        _sig = _fileMemory.ToArray();
                                    }
                                    else {
                                        _fileSign = _fileMemory.ToArray();
                                        _contentEntryName = _entry.FileName;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception eUnZip) { LogHelper.addLog(MethodInfo.GetCurrentMethod().Name, eUnZip); }

                // A usable notification needs both a signature entry and a content entry. Either
                // one missing marks the format Bad.
                if (_sig == null || _fileSign == null) {

                    if (!_robot) {
                        MessageBox.Show("Файл уведомления [ID пакета = " + _idReport + "] имеет некорректную структуру ...");
                    }
                    else {
                        SetStatusText("Файл уведомления [ID пакета = " + _idReport + "] имеет некорректную структуру ...");
                    }

                    LogHelper.addLog(MethodInfo.GetCurrentMethod().Name, _file_workName + ": Файл уведомления [ID пакета = " + _idReport + "] имеет некорректную структуру ...");
                    SetVerify(_robot, _worker, codeSendReceive.FcsmTechFormat, codeVerify.Bad, true);
                    _flag = false;
                }
                else {

                    _note = "";
                    // The content bytes are checked against the detached signature. When the check
                    // fails, _note may carry a reason, which is then shown and logged.
                    if (!TrustHelper.PkcsVerify(_fileSign, _sig, true, out _note)) {

                        if (_note.Length > 0) {

                            if (!_robot) {
                                MessageBox.Show("ЭП уведомления [ID пакета = " + _idReport + "] не верифицирована ..." + Environment.NewLine + _note);
                            }
                            else {
                                SetStatusText("ЭП уведомления [ID пакета = " + _idReport + "] не верифицирована ...");
                            }

                            LogHelper.addLog(MethodInfo.GetCurrentMethod().Name, _file_workName + ": ЭП уведомления [ID пакета = " + _idReport + "] не верифицирована ..." + Environment.NewLine + _note);
                        }
                        else {

                            if (!_robot) {
                                MessageBox.Show("ЭП уведомления [ID пакета = " + _idReport + "] не верифицирована ...");
                            }
                            else {
                                SetStatusText("ЭП уведомления [ID пакета = " + _idReport + "] не верифицирована ...");
                            }

                            LogHelper.addLog(MethodInfo.GetCurrentMethod().Name, _file_workName + ": ЭП уведомления [ID пакета = " + _idReport + "] не верифицирована ...");
                        }

                        SetVerify(_robot, _worker, codeSendReceive.FcsmTechSign, codeVerify.Bad, true);
                        _flag = false;
                    }



                    // Необходимо разархивировать
                    if (_flag && _contentEntryName != string.Empty && Path.GetExtension(_contentEntryName) == ".zip") {

                        // Разархивация
                        try {
                            using (MemoryStream _ms = new MemoryStream(_fileSign)) {
                                using (ZipFile _zip = ZipFile.Read(_ms, _readOptions)) {
                                    // The inner archive must hold exactly one entry. An empty
                                    // archive or one with several files is a format error.
                                    if (_zip.Count != 1) {

                                        if (!_robot) {
                                            MessageBox.Show("Файл уведомления [ID пакета = " + _idReport + "] имеет некорректную структуру ...");
                                        }
                                        else {
                                            SetStatusText("Файл уведомления [ID пакета = " + _idReport + "] имеет некорректную структуру ...");
                                        }

                                        LogHelper.addLog(MethodInfo.GetCurrentMethod().Name, _file_workName + ": Файл уведомления [ID пакета = " + _idReport + "] имеет некорректную структуру ...");
                                        SetVerify(_robot, _worker, codeSendReceive.FcsmTechFormat, codeVerify.Bad, true);
                                        _flag = false;
                                    }
                                    else {
                                        ZipEntry _item = _zip[0];
                                        using (MemoryStream _fileMemory = new MemoryStream()) {
                                            _item.Extract(_fileMemory);
                                            _file_archzip_data = _fileMemory.ToArray();
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception eUnZip) {
                            // Any failure while unpacking the inner archive is treated as a format
                            // error and stops the later stages.
                            LogHelper.addLog(MethodInfo.GetCurrentMethod().Name, eUnZip);
                            SetVerify(_robot, _worker, codeSendReceive.FcsmTechFormat, codeVerify.Bad, true);
                            _flag = false;
                        }



                        // Разбор ФК-ТД.1.РТ
                        if (_file_archzip_data != null) {
                            _note = string.Empty;
                            // XmlHelper.ReadXML deserializes the bytes using a fresh Уведомление
                            // as the target type. Messages in _note are logged, but they do not
                            // fail the stage by themselves.
                            object _zipUVD = XmlHelper.ReadXML(_robot, _file_archzip_data, new Уведомление(), out _note);
                            if (_note != string.Empty) {
                                LogHelper.addLog(MethodInfo.GetCurrentMethod().Name, _note);
                            }

                            // Format and signature are only marked Good once the content parses. A
                            // verified signature on unparseable content still ends with format
                            // Bad.
                            if (_zipUVD != null && _zipUVD is Уведомление) {
                                _UVD = _zipUVD as Уведомление;

                                SetVerify(_robot, _worker, codeSendReceive.FcsmTechFormat, codeVerify.Good, true);
                                SetVerify(_robot, _worker, codeSendReceive.FcsmTechSign, codeVerify.Good, true);
                            }
                            else {
                                SetVerify(_robot, _worker, codeSendReceive.FcsmTechFormat, codeVerify.Bad, true);
                                _flag = false;
                            }
                        }
                    }
                }
            }

            // 2. Сохранение файла в базу
            string _file_server_zip = string.Empty;

            // Runs whenever earlier stages passed, even when no notification object was parsed.
            if (_flag && _xml != null) {

                SetStatusText("Отправка уведомления на сервер МИГа ...");

                // Определение даты из уведомления
                if (_UVD != null && _UVD.ДатаИзменения != string.Empty) {
                    _date_create = CommonHelper.GetDateFromString(_UVD.ДатаИзменения);
                }
                else {
                    _date_create = DateTime.Now;
                }

                // The server file id is a second-precision yyyy.MM.dd_HH.mm.ss timestamp, then the
                // report id, then the status. For example, report "123" with status "5" gives
                // "<timestamp>_123_5.zip".
                _id = _date_create.ToString("yyyy.MM.dd_HH.mm.ss") + "_" + _idReport + "_" + _statusNew + ".zip";

                _note = string.Empty;
                // Returns the stored file's server path, and through _file_server_zip a second
                // path. Both are written to the database in stage 3.
                _file_server = SendDataToServer(_xml, _id, _date_create, VarsHelper._clientX509.SerialNumber, codeFormat.FCSM, codeDocType.TechMessage, out _note, out _file_server_zip);

                LogHelper.addLog(MethodInfo.GetCurrentMethod().Name, "Файл [FcsmTM] = " + _file_server);
            }


            // 3. Запись в БД сервера
            if (_flag && _UVD != null) {

                SetStatusText("Запись в БД информации об уведомлении ...");
                try {
                    string _fileServerName = Path.GetFileName(_file_server);
                    if (_fileServerName.Length > 100) { _fileServerName = Path.GetFileNameWithoutExtension(_fileServerName).Substring(0, 100 - Path.GetExtension(_fileServerName).Length) + Path.GetExtension(_fileServerName); }

                    // The status is mapped through GetFcsmStatusAlternativeIDOnID before storage,
                    // and text fields pass through GetNormOneQuotes. Any exception is caught
                    // below, marks the database stage Bad and blocks stage 4.
                    InsertTechFCSM(_docID,
                                    CommonClientHelper.GetFcsmStatusAlternativeIDOnID(_statusNew),
                                    _UVD.ДатаИзменения,
                                    CommonHelper.GetNormOneQuotes(_UVD.ВходящийНомерПрисвоенныйПакету),
                                    _UVD.ДатаПрисвоенияВходящегоНомера,
                                    CommonHelper.GetNormOneQuotes(_UVD.ИсходящийНомерПакетаАдресанта),
                                    _UVD.ДатаПрисвоенияИсходящегоНомера,
                                    CommonHelper.GetNormOneQuotes(_file_server),
                                    CommonHelper.GetNormOneQuotes(_file_server_zip),
                                    VarsHelper._clientX509.SerialNumber,
                                    _date_sign,
                                    CommonHelper.GetNormOneQuotes(_UVD.ПодробныйКомментарий));

                    SetVerify(_robot, _worker, codeSendReceive.FcsmTechDb, codeVerify.Good, true);
                    SetStatusText("Успешная запись в БД информации об уведомлении ...");
                }
                catch (Exception e) {

                    if (!_robot) {
                        MessageBox.Show("Ошибка записи в БД информации об уведомлении [ID пакета = " + _idReport + ", статус = " + _statusNew + "]. " + Environment.NewLine + e.Message);
                    }
                    else {
                        SetStatusText("Ошибка записи в БД информации об уведомлении [ID пакета = " + _idReport + ", статус = " + _statusNew + "] ...");
                    }

                    LogHelper.addLog(MethodInfo.GetCurrentMethod().Name, "Ошибка записи в БД информации об уведомлении [ID пакета = " + _idReport + ", статус = " + _statusNew + "] ...");
                    SetVerify(_robot, _worker, codeSendReceive.FcsmTechDb, codeVerify.Bad, true);
                    _flag = false;
                }
            }


            // 4. Изменение статуса пакета
            if (_flag && _UVD != null && _UVD != null) {
                SetStatusText("Изменение статуса пакета в БД на основе статуса из уведомления ...");

                UpdateFCSM(_docID, 
                    CommonClientHelper.GetFcsmStatusAlternativeIDOnID(_statusNew), 
                    CommonHelper.GetNormOneQuotes(_UVD.НаименованиеПакета),
                    _UVD.ДатаИзменения,
                    CommonHelper.GetNormOneQuotes(_UVD.ВходящийНомерПрисвоенныйПакету),
                    _UVD.ДатаПрисвоенияВходящегоНомера,
                    CommonHelper.GetNormOneQuotes(_UVD.ИсходящийНомерПакетаАдресанта),
                    _UVD.ДатаПрисвоенияИсходящегоНомера);

                SetStatusText("Изменение статуса пакета завершено ...");
            }

            // Уведомления по ФСМ
            if (_robot) {
                if (_flag) {
                    // Dispatcher.Invoke runs the label update on the label's own thread, so the
                    // counter can be bumped from the worker. The label text is parsed as an
                    // integer and increased by one.
                    AutoInGoodFCSM.Dispatcher.Invoke(new System.Action(() => { AutoInGoodFCSM.Content = (CommonHelper.ToInt32(AutoInGoodFCSM.Content) + 1).ToString(); }));
                }
                else {
                    AutoInBadFCSM.Dispatcher.Invoke(new System.Action(() => { AutoInBadFCSM.Content = (CommonHelper.ToInt32(AutoInBadFCSM.Content) + 1).ToString(); }));
                }
            }
            return _flag;
        }
        /// <summary>
        /// Builds a group box headed with the package id. It holds a grid with one read-only,
        /// borderless, stretched text box. The text box is handed back through the ref parameter so
        /// the caller can fill it.
        /// </summary>
        private GroupBox CreateGroupFcsmTech(string _idReport, ref TextBox _text) {
            // Групповой блок Tech - ФСМ
            GroupBox _group = new GroupBox() { Margin = new System.Windows.Thickness(3d), Header = "ID пакета = " + _idReport };

            _text = new TextBox();
            _text.Margin = new System.Windows.Thickness(3d);
            _text.Padding = new System.Windows.Thickness(2d);
            _text.BorderThickness = new Thickness(0d);
            _text.IsReadOnly = true;
            _text.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            _text.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;

            // Внутренняя сетка
            Grid _grid = new Grid();
            _grid.Children.Add(_text);

            _group.Content = _grid;

            return _group;
        }
        private void lstTechFcsm_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            // Only resumes the manual timer. Unlike the click handlers below, it does not clear
            // the status text or the verify marks.
            SetTimerManual(true);
        }
        private void lstDocFcsm_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            // The same reset is repeated for each list: clear the status line, collapse all verify
            // marks, then resume the manual timer.
            SetStatusText("");
            SetVerifyAllCollapse();
            SetTimerManual(true);
        }
        private void lstTechFcsm_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            SetStatusText("");
            SetVerifyAllCollapse();
            SetTimerManual(true);
        }
        private void lstTechIn_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            SetStatusText("");
            SetVerifyAllCollapse();
            SetTimerManual(true);
        }
        private void lstTechOut_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            SetStatusText("");
            SetVerifyAllCollapse();
            SetTimerManual(true);
        }
        private void toolTechFcsmSave_Click(object sender, RoutedEventArgs e) {
            // The timer is paused while saving. Every validation exit below resumes it, so a
            // rejected click never leaves it paused.
            SetTimerManual(false);

            SetStatusText("");
            SetVerifyAllCollapse();

            // 1. Валидация
            if (lstDocFcsm.Items.Count == 0) { SetTimerManual(true); return; }
            if (lstDocFcsm.SelectedItem == null) { SetTimerManual(true); return; }
            if (lstDocFcsm.SelectedIndex == -1) { SetTimerManual(true); return; }
            // Saving needs a selected package of type DocFcsmInfo in the first list and a selected
            // notification of type TechFcsmInfo in the second. Otherwise the method returns
            // without doing anything.
            if (!(lstDocFcsm.SelectedItem is DocFcsmInfo)) { SetTimerManual(true); return; }

            if (lstTechFcsm.Items.Count == 0) { SetTimerManual(true); return; }
            if (lstTechFcsm.SelectedItem == null) { SetTimerManual(true); return; }
            if (lstTechFcsm.SelectedIndex == -1) { SetTimerManual(true); return; }
            if (!(lstTechFcsm.SelectedItem is TechFcsmInfo)) { SetTimerManual(true); return; }



            // The selected package and notification are passed as typed objects, with the flag set
            // to false.
            TechSaveFCSM(lstDocFcsm.SelectedItem as DocFcsmInfo, lstTechFcsm.SelectedItem as TechFcsmInfo, false);

            SetTimerManual(true);
        }
        private void menuNotariat_Click(object sender, RoutedEventArgs e) {
            // The timer stays paused while the notary tab is set up: types filled, values cleared,
            // result hidden, and the tab selected. It is resumed afterwards.
            SetTimerManual(false);
            SetStatusText("");

            toolMain.Visibility = Visibility.Collapsed;
            txtPath.Text = "Проверка нотариальных доверенностей";

            FillNotaryType();
            ClearNotaryValue();
            SetNotaryResultUnvisible();

            this.tabControlMain.SelectedItem = this.tabNotary;
            SetTimerManual(true);
        }
        private void menuHistory_Click(object sender, RoutedEventArgs e) {
            SetStatusText("");
            SetVerifyAllCollapse();

            // The history window is modal and owned by this window. FlushMemory only runs after
            // the user closes it.
            History _dlg = new History();
            _dlg.Owner = this;
            _dlg.ShowDialog();

            MemoryManagement.FlushMemory();
        }
        private void InitWorkerNotary() {
            // A new worker is created on each call, with progress reporting and cancellation
            // enabled. Because the instance is fresh, its three handlers are attached only once.
            _workerNotary = new BackgroundWorker();
            _workerNotary.WorkerReportsProgress = true;
            _workerNotary.WorkerSupportsCancellation = true;
            _workerNotary.DoWork += new DoWorkEventHandler(WorkerNotary_DoWork);
            _workerNotary.ProgressChanged += new ProgressChangedEventHandler(WorkerNotary_ProgressChanged);
            _workerNotary.RunWorkerCompleted += new RunWorkerCompletedEventHandler(WorkerNotary_RunWorkerCompleted);
        }
        /// <summary>
        /// Input groups are disabled while TestNotary checks the form. On failure they are enabled
        /// again, but toolNotaryReport stays disabled.
        /// </summary>
        private void NotaryView_Click(object sender, RoutedEventArgs e) {
            // заводим блок формирования 
            toolNotaryReport.IsEnabled = false;

            // скрываем
            Signature.Tag = null;
            // Both Tag values are cleared before validation, so values from an earlier check do
            // not carry over.
            this.Stamp.Tag = null;
            spStamp.IsEnabled = false;
            gbSample.IsEnabled = false;
            gbBlank.IsEnabled = false;
            gbVrio.IsEnabled = false;
            gbNotarius.IsEnabled = false;
            gbDoc.IsEnabled = false;

            // 1. Проверка заполнения элементов
            if (!TestNotary()) {
                spStamp.IsEnabled = true;
                gbSample.IsEnabled = true;
                gbBlank.IsEnabled = true;
                gbVrio.IsEnabled = true;
                gbNotarius.IsEnabled = true;
                gbDoc.IsEnabled = true;
                return;
           }
            
            // 2. Подготовка к запуску
            this.menuMain.IsEnabled = false;
            this.toolMain.IsEnabled = false;
            this.gridHeader.IsEnabled = false;
            this.toolNotary.IsEnabled = false;

            this._progressAuto.Visibility = Visibility.Visible;
            this._progressBar.IsIndeterminate = true;

            // 3. Выполнение проверок
            InitWorkerNotary();
            this._workerNotary.RunWorkerAsync();
        }
    }
}
