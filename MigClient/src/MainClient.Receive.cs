/*
 * Receives incoming documents and provides the related receipt and time-stamp tools of the main
 * window. ReceiveFileFromServer runs the receive pipeline in order: download, decryption,
 * signature check, format check, optional saving, then a status change with a technical message.
 * Each step runs only if the ones before it succeeded, and each reports through SetVerify or
 * ReceiveError. The pipeline can run on a background worker, so it reads the save checkboxes only
 * through the three flag fields. Printing turns the received bytes into RTF and pages them with
 * the shared checkPrint position. Saving receipts and viewing stamps download archives through
 * DownloadFromServer and look up document rows with GetDocRow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Valdeto.Mig.Control;
using Valdeto.Mig.Enums;
using Valdeto.Mig.MigService;
using Valdeto.Mig.Model;
using Valdeto.Mig.Utilites;

namespace Valdeto.Mig
{
    /// <summary>
    /// Прием, сохранение и печать документа; квитанции и штампы.
    /// </summary>
    public partial class MainClient
    {
        #region Прием, сохранение и печать документа; квитанции и штампы

        /// <summary>
        /// Какие файлы сохранять при приеме документа (флажки панели входящих). Прием идет в
        /// фоновом потоке, поэтому он читает эти поля, а не флажки.
        /// </summary>
        private bool _saveDocInEncrypt;
        /// <summary>
        /// These flags change only in the checkbox handlers at the end of this file.
        /// </summary>
        private bool _saveDocInSign;
        private bool _saveDocInInit;

        private void toolDocInSave_Click(object sender, RoutedEventArgs e)
        {
            // Save mode: _print false lets ReceiveFileFromServer write the checked files.
            DocInStart(false);
        }

        private void toolDocInPrint_Click(object sender, RoutedEventArgs e)
        {
            // Print mode: with _print true ReceiveFileFromServer skips the saving step and returns
            // the content for printing.
            DocInStart(true);
        }

        /// <summary>
        /// Запуск приема: окно недоступно, пока идет прием (DocInReceive само возвращает
        /// доступность, если прием не начат).
        /// </summary>
        private void DocInStart(bool _print)
        {
            //останавливаем таймер
            SetTimerManual(false);
            //статус очистить
            SetStatusText("");
            //меняем доступность элементов
            toolMain.IsEnabled = false;
            // The toolbar and header stay disabled for the receive; re-enabling them is left to
            // the receive path.
            gridHeader.IsEnabled = false;
            //панель загрузки
            SetDocVisible(false);

            // The timer is restarted as soon as DocInReceive returns.
            DocInReceive(_print);

            //запускаем таймер
            SetTimerManual(true);
        }

        /// <summary>
        /// Прием документа: получение с сервера, расшифровка, проверка ЭП и формата, сохранение
        /// файлов (кроме печати), смена статуса с техническим сообщением о приеме. Форма документа
        /// - по окончанию его номера ("3/2024/РКИ"). Возвращает исходный документ (для печати),
        /// null - документ не принят.
        /// </summary>
        private byte[] ReceiveFileFromServer(BackgroundWorker _worker, bool _robot, long _docID, string _number, int _techID, bool _statusMustBeChanged, bool _print)
        {
            // _action records whether every step so far succeeded. Each later step runs only while
            // it is true, and at the end it decides both the robot counters and the return value.
            bool _action = true;
            string _error = string.Empty;

            byte[] _contentEncrypt = null;
            byte[] _contentSigned = null;
            byte[] _content = null;

            InitConfig();

            // The log line records the assembly version and every call argument, separated by "|".
            LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Версия: " + Assembly.GetExecutingAssembly().GetName().Version +
                "|" + _docID + "|" + _number + "|" + _techID + "|" + _statusMustBeChanged + "|" + _print);

            // The format comes from the suffix of the number and the mode from the format. For
            // example, "12/СТАР" gives STAR in STAR mode, and "12/ЗЕНИТ" gives STARZenith, also in
            // STAR mode, with the full name "ZENITH".
            codeFormat _formatDoc = GetFormatOnNumber(_number);
            codeMode _mode = GetModeOnFormat(_formatDoc);
            string _formatFull = (_formatDoc == codeFormat.STARZenith) ? "ZENITH" : _formatDoc.ToString();
            codeFormatMIG _formatMig;
            codeFormatSTAR _formatStar;
            codeFormatSSP _formatSsp;
            codeFormatINFO _formatInfo;
            // Each per-channel enum receives the member with the same name as the document format
            // if it has one; otherwise Enum.TryParse leaves its default value. The return values
            // are not checked.
            Enum.TryParse(_formatDoc.ToString(), out _formatMig);
            Enum.TryParse(_formatDoc.ToString(), out _formatStar);
            Enum.TryParse(_formatDoc.ToString(), out _formatSsp);
            Enum.TryParse(_formatDoc.ToString(), out _formatInfo);

            // An unrecognised suffix stops the receive before any database or server call.
            if (_mode == codeMode.None)
            {
                ReceiveError(_robot, _worker, codeSendReceive.InboxFormat, "Не определена форма документа [" + _number + "] ...");
                return null;
            }

            //отправитель документа, имя, дата и хэш исходного файла (их повторяет техническое
            //сообщение о приеме)
            DataRow _row = GetDocRow(_robot, "Doc" + _mode, _docID);
            // The row is read under "Doc" plus the mode, for example "DocMIG"; a missing row stops
            // the receive before the download.
            if (_row == null)
            {
                ReceiveError(_robot, _worker, codeSendReceive.InboxReceive, "Документ не найден в БД [" + _number + "] ...");
                return null;
            }
            int _partnerID = CommonHelper.ToInt32(GetValue(_row, "SN_Users"));
            int _partnerCompanyID = CommonHelper.ToInt32(GetValue(_row, "SN_Company"));
            string _fio = CommonHelper.ToString(GetValue(_row, "szFio"));
            string _company = CommonHelper.ToString(GetValue(_row, "szCompany"));
            string _fileInit = CommonHelper.ToString(GetValue(_row, "szFile"));
            // A missing file date falls back to the current time, so the technical message always
            // has a date to send.
            DateTime _fileDate = CommonHelper.ToDateTime(GetValue(_row, "dFileDate")) ?? DateTime.Now;
            string _sha256 = CommonHelper.ToString(GetValue(_row, "szSha256"));
            if (_fileInit.Length == 0)
            {
                // When the row has no file name, one is built from the number with slashes
                // replaced: "12/РКИ" becomes "12_РКИ", plus ".xml" when IsFormat reports an XML
                // format for this mode.
                _fileInit = _number.Replace("/", "_") + (FormatHelper.IsFormat(_mode, _formatMig, _formatStar, _formatSsp, _formatInfo) ? ".xml" : string.Empty);
            }

            // 1. Получение с сервера
            SetStatusText("Получение документа с сервера ...");
            // The document arrives as encrypted bytes. A null result covers a missing client, a
            // failed call and an empty reply alike.
            _contentEncrypt = DownloadFromServer(_robot, _docID, codeDocType.Document, string.Empty, out _error);
            if (_contentEncrypt == null)
            {
                ReceiveError(_robot, _worker, codeSendReceive.InboxReceive, "Документ не получен с сервера ..." + Environment.NewLine + _error);
                _action = false;
            }
            else
            {
                SetVerify(_robot, _worker, codeSendReceive.InboxReceive, codeVerify.Good, true);
            }

            // 2. Расшифровка сертификатом пользователя
            if (_action)
            {
                SetStatusText("Расшифровка ...");
                // The client's certificate decrypts the download; the result is still the signed
                // document, not the plain content.
                _contentSigned = TrustHelper.PkcsDecrypt(_contentEncrypt, VarsHelper._clientX509, false, out _error);

                // Для ПАРТАД подписанный документ перед шифрованием упакован в zip ("<имя>.sig")
                if (_contentSigned != null && _contentSigned.Length > 1 && _contentSigned[0] == 'P' && _contentSigned[1] == 'K')
                {
                    // Content starting with "PK" is a ZIP archive, and the check needs at least
                    // two bytes. The entry matched by ".sig" replaces the archive; a failed unpack
                    // leaves null, which the test below reports as a decryption failure.
                    _contentSigned = ZipHelper.GetUnZip(_contentSigned, ".sig", out _error);
                }

                if (_contentSigned == null || _contentSigned.Length == 0)
                {
                    ReceiveError(_robot, _worker, codeSendReceive.InboxDecrypt, "Документ не расшифрован ..." + Environment.NewLine + _error);
                    _action = false;
                }
                else
                {
                    SetVerify(_robot, _worker, codeSendReceive.InboxDecrypt, codeVerify.Good, true);
                }
            }

            MemoryManagement.FlushMemory();

            // 3. Проверка ЭП
            if (_action)
            {
                SetStatusText("Проверка ЭП ...");
                //XML-форматы подписаны ЭП внутри документа, остальные - PKCS#7 (как при отправке)
                if (FormatHelper.IsFormat(_mode, _formatMig, _formatStar, _formatSsp, _formatInfo))
                {
                    // For XML formats the signature is verified first and removed only if
                    // verification passes. A failed verification gives null without calling
                    // XmlDeSign, and the _error from whichever call ran last is reported.
                    _content = TrustHelper.XmlVerify(_contentSigned, out _error) ? TrustHelper.XmlDeSign(_contentSigned, out _error) : null;
                }
                else
                {
                    // Other formats take the content from the PKCS#7 envelope; a null or empty
                    // result counts as a failed signature.
                    _content = TrustHelper.PkcsDeSign(_contentSigned, out _error);
                }
                if (_content == null || _content.Length == 0)
                {
                    ReceiveError(_robot, _worker, codeSendReceive.InboxSign, "ЭП документа не верифицирована ..." + Environment.NewLine + _error);
                    _action = false;
                }
                else
                {
                    SetVerify(_robot, _worker, codeSendReceive.InboxSign, codeVerify.Good, true);
                }
            }

            // 4. Проверка формата (форматы без схемы XML не проверяются)
            if (_action)
            {
                SetStatusText("Проверка формата документа ...");
                string _xsd = string.Empty;
                // The format check runs only for XML formats; for all others this step is marked
                // passed without any check.
                if (FormatHelper.IsFormat(_mode, _formatMig, _formatStar, _formatSsp, _formatInfo) &&
                    !FormatHelper.VerifyFormat(_content, codeDocTech.Document, _mode, _formatMig, _formatStar, _formatSsp, _formatInfo, out _error, out _xsd))
                {
                    ReceiveError(_robot, _worker, codeSendReceive.InboxFormat, "Документ не соответствует формату ..." + Environment.NewLine + _error);
                    _action = false;
                }
                else
                {
                    SetVerify(_robot, _worker, codeSendReceive.InboxFormat, codeVerify.Good, true);
                }
            }

            // The partner folder is built as Root + Docs + the form's folder + "\" + partner
            // folder. It is computed before the branches because both saving and the technical
            // message need it.
            string _pathFio = GetPathFioCompany(_partnerID.ToString(), _fio, _company);
            string _pathDocuments = UserSettings.Default.ConfigList[VarsHelper._clientID].Root + UserSettings.Default.ConfigList[VarsHelper._clientID].Docs +
                GetMasterForm(_formatDoc) + @"\" + _pathFio;
            // Only NFD documents are passed to FileAction as correspondence.
            bool _isCorrespondence = (_formatDoc == codeFormat.NFD);

            // 5. Сохранение файлов, отмеченных флажками: исходный - в папку контрагента,
            // зашифрованный и подписанный - в ее папку принятых подписанных файлов (имя и
            // расширение этапа дает FileAction)
            if (_action && !_print)
            {
                SetStatusText("Сохранение документа ...");

                // The encrypted and signed copies go into the InboxSign subfolder of the partner
                // folder; the plain document goes into the partner folder itself.
                string _pathSign = _pathDocuments + UserSettings.Default.ConfigList[VarsHelper._clientID].InboxSign;

                // Each checked copy is saved independently. FileAction's result is not checked
                // here, so saving never changes _action.
                if (_saveDocInEncrypt)
                {
                    FileAction(_robot, _mode, _formatDoc, _formatFull, 0, _partnerID, _isCorrespondence, false, _contentEncrypt,
                        _pathSign, _fileInit, codeTypeFiles.InboxEncrypt, false);
                }
                if (_saveDocInSign)
                {
                    FileAction(_robot, _mode, _formatDoc, _formatFull, 0, _partnerID, _isCorrespondence, false, _contentSigned,
                        _pathSign, _fileInit, codeTypeFiles.InboxSign, false);
                }
                if (_saveDocInInit)
                {
                    FileAction(_robot, _mode, _formatDoc, _formatFull, 0, _partnerID, _isCorrespondence, false, _content,
                        _pathDocuments, _fileInit, codeTypeFiles.InboxInit, false);
                }
            }

            // 6. Статус "принят" и техническое сообщение о приеме отправителю; _techID -
            // квитанция документа, которую сервер отмечает принятой
            if (_action && _statusMustBeChanged)
            {
                SetStatusText("Добавление в БД записи о ТС ...");

                // The document's sender becomes the single recipient of the technical message.
                Partner _partner = new Partner();
                _partner.ID = _partnerID;
                _partner.CompanyID = _partnerCompanyID;
                _partner.Fio = _fio;
                _partner.Company = _company;
                List<Partner> _listPartner = new List<Partner>();
                _listPartner.Add(_partner);

                // This initial value is replaced through the out parameter of SendTechReport.
                DateTime _timeUpload = DateTime.Now;
                // Because of &&, the status update runs only after the technical message succeeds.
                // If either fails, the step is marked bad and the document counts as not received,
                // although files saved in step 5 stay on disk.
                if (SendTechReport(_robot, _mode, _formatMig, _formatStar, _formatSsp, _formatInfo,
                        GetPathService(_robot, GetMasterForm(_formatDoc), _pathFio, UserSettings.Default.ConfigList[VarsHelper._clientID].Service) + @"\", _pathFio, 0,
                        _fileInit, _content.Length, _fileDate, _sha256,
                        (int)_docID, out _timeUpload, _number, (int)Enums.codeStatus.Recieve, codeSender.Recipient, string.Empty,
                        _partnerID, _partnerCompanyID, _listPartner, codeSenderGroup.None) &&
                    UpdateStatus(_robot, "UpdateStatus" + _mode, _docID, _techID, (int)Enums.codeStatus.Recieve))
                {
                    SetVerify(_robot, _worker, codeSendReceive.InboxTech, codeVerify.Good, true);
                }
                else
                {
                    ReceiveError(_robot, _worker, codeSendReceive.InboxTech, "Проблемы с техническим сообщением ...");
                    _action = false;
                }
            }

            // Only robot runs are counted. The INFO channel has no counter labels, so
            // AddRobotCount does nothing for it.
            if (_robot)
            {
                AddRobotCount(_mode, _action ? AutoInGoodMIG : AutoInBadMIG, _action ? AutoInGoodSTAR : AutoInBadSTAR, _action ? AutoInGoodSSP : AutoInBadSSP);
            }

            SetStatusText(_action ? "Документ принят ..." : "Документ не принят ...");
            MemoryManagement.FlushMemory();

            // The plain content is returned only on full success; null tells the caller there is
            // nothing to print.
            return _action ? _content : null;
        }

        /// <summary>
        /// Шаг приема не пройден: отметка шага, сообщение (кроме робота) и лог.
        /// </summary>
        private void ReceiveError(bool _robot, BackgroundWorker _worker, codeSendReceive _step, string _text)
        {
            // The step is marked failed first, so the indicator shows the failure even when the
            // message box is suppressed for the robot.
            SetVerify(_robot, _worker, _step, codeVerify.Bad, true);

            if (!_robot)
            {
                MessageBox.Show(_text);
            }

            // The text is logged in both modes, so for robot runs the log entry is the only record
            // of the failure.
            LogHelper.addLog(MethodBase.GetCurrentMethod().Name, _text);
        }

        /// <summary>
        /// Форма документа по окончанию номера: "3/2024/РКИ" - РКИ (так номер составляет отправка).
        /// </summary>
        private codeFormat GetFormatOnNumber(string _number)
        {
            // A null number becomes empty, and the text after the last slash is kept: "12/ССП"
            // gives "ССП". A number with no slash is taken whole, because LastIndexOf returns -1
            // and Substring then starts at 0. Unknown suffixes map to None.
            string _short = (_number ?? string.Empty);
            _short = _short.Substring(_short.LastIndexOf('/') + 1);

            switch (_short)
            {
                case "РКИ": return codeFormat.RKI;
                case "РНД": return codeFormat.RND;
                case "ППР": return codeFormat.TRF;
                case "НФД": return codeFormat.NFD;
                case "СТАР": return codeFormat.STAR;
                case "ЗЕНИТ": return codeFormat.STARZenith;
                case "ССП": return codeFormat.SSP;
                case "ИНФО": return codeFormat.INFO;
                default: return codeFormat.None;
            }
        }

        /// <summary>
        /// Groups the formats into channels: four MIG forms, two STAR forms, SSP and INFO. None, or
        /// any other value, gives codeMode.None, which ReceiveFileFromServer treats as an unknown
        /// document.
        /// </summary>
        private codeMode GetModeOnFormat(codeFormat _format)
        {
            switch (_format)
            {
                case codeFormat.RKI:
                case codeFormat.RND:
                case codeFormat.TRF:
                case codeFormat.NFD: return codeMode.MIG;
                case codeFormat.STAR:
                case codeFormat.STARZenith: return codeMode.STAR;
                case codeFormat.SSP: return codeMode.SSP;
                case codeFormat.INFO: return codeMode.INFO;
                default: return codeMode.None;
            }
        }

        /// <summary>
        /// Папка формы документа из настроек пользователя.
        /// </summary>
        private string GetMasterForm(codeFormat _format)
        {
            // The folder settings are indexed by the current client ID; None, or any unlisted
            // format, gives an empty folder name.
            ConfigInfo _config = UserSettings.Default.ConfigList[VarsHelper._clientID];

            switch (_format)
            {
                case codeFormat.RKI: return _config.RKI;
                case codeFormat.RND: return _config.RND;
                case codeFormat.TRF: return _config.TRF;
                case codeFormat.NFD: return _config.NFD;
                case codeFormat.STAR: return _config.STAR;
                case codeFormat.STARZenith: return _config.STARZenith;
                case codeFormat.SSP: return _config.SSP;
                case codeFormat.INFO: return _config.INFO;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Счетчик робота канала _mode (+1).
        /// </summary>
        private void AddRobotCount(codeMode _mode, Label _mig, Label _star, Label _ssp)
        {
            // Picks the label for the channel; INFO and None have no label, so nothing changes for
            // them.
            Label _label = (_mode == codeMode.MIG) ? _mig : (_mode == codeMode.STAR) ? _star : (_mode == codeMode.SSP) ? _ssp : null;
            if (_label == null) { return; }

            // Dispatcher.Invoke is used because robot runs call this from a worker thread. The
            // label text is parsed, incremented and stored back as a string, so "4" becomes "5".
            _label.Dispatcher.Invoke(new Action(() => _label.Content = (CommonHelper.ToInt32(_label.Content) + 1).ToString()));
        }

        /// <summary>
        /// Файл с сервера (IService.Download): документ или квитанция по ID, _fileName - имя файла
        /// на сервере (пусто - основной файл). Ошибку вызова показывает клиент (роботу - нет),
        /// ошибку сервера возвращает _error; null - файла нет.
        /// </summary>
        private byte[] DownloadFromServer(bool _robot, long _id, codeDocType _docType, string _fileName, out string _error)
        {
            // _error starts empty so callers can test its length on every return path.
            _error = string.Empty;

            if (VarsHelper._client == null) { return null; }

            // For robot runs the owner passed to Take is null; otherwise it is this window.
            DownloadResponse _response = VarsHelper._client.Take(_robot ? null : this, () =>
            {
                // A null file name is sent as an empty string, which selects the main file.
                return VarsHelper._client.Download(new DownloadRequest(VarsHelper._clientGuid, _id, _docType, _fileName ?? string.Empty));
            }, "Download");

            if (_response == null) { return null; }

            // A server error is logged and copied to _error, but any data in the same reply is
            // still processed below.
            if (!string.IsNullOrEmpty(_response._error))
            {
                _error = _response._error;
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Ошибка сервера: " + _error);
            }

            // An empty payload gives null whatever error text came with it.
            if (_response._data == null || _response._data.Length == 0) { return null; }

            // The payload is decompressed and deserialized, and the as cast turns a result that is
            // not a byte array into null.
            byte[] _data = CommonHelper.DecompressAndDeserialize(_response._data, out _error) as byte[];
            if (_error.Length > 0)
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, _error);
            }

            return _data;
        }

        /// <summary>
        /// Строка документа по ID (ключ _name, например "DocMIG"): отправитель (SN_Users,
        /// SN_Company, szFio, szCompany), исходный файл (szFile, dFileDate, szSha256), архив
        /// штампа на сервере (szFileCades) - как их записывает отправка. null - строки нет.
        /// </summary>
        private DataRow GetDocRow(bool _robot, string _name, long _docID)
        {
            // The query is keyed by _name, so the same method serves the document table of each
            // channel and the "DocFraud" list.
            Dictionary<string, object> _parameter = new Dictionary<string, object>();
            _parameter.Add("UserID", VarsHelper._clientID);
            _parameter.Add("DocID", _docID);

            SqlAnswer _answer = SqlOne(_name, _parameter, codeSql.Select);
            DataTable _table = (_answer == null) ? null : GetTable(_answer.DataSet, _name);

            // Only the first row is used; a missing answer, table or row gives null.
            return (_table != null && _table.Rows.Count > 0) ? _table.Rows[0] : null;
        }

        /// <summary>
        /// Новый статус документа (ключ _name, например "UpdateStatusMIG"); _techID - квитанция,
        /// которую сервер отмечает принятой (0 - нет). false - ошибка запроса.
        /// </summary>
        private bool UpdateStatus(bool _robot, string _name, long _docID, int _techID, int _status)
        {
            Dictionary<string, object> _parameter = new Dictionary<string, object>();
            _parameter.Add("UserID", VarsHelper._clientID);
            _parameter.Add("DocID", _docID);
            _parameter.Add("TechID", _techID);
            _parameter.Add("Status", _status);

            // true only means the request returned an answer.
            return SqlOne(_name, _parameter, codeSql.Update) != null;
        }

        #region Печать

        /// <summary>
        /// Печать принятого документа (PrintInfo из WorkerDoc_DoWork): выбор принтера, затем
        /// предварительный просмотр, из которого документ печатается.
        /// </summary>
        private void DocInPrint(PrintInfo _printInfo)
        {
            // Nothing happens unless printing was requested and content is present.
            if (_printInfo == null || !_printInfo.Print || _printInfo.Doc == null || _printInfo.Doc.Length == 0) { return; }

            // The helpers are created once and reused. The RTF is rebuilt for every document, with
            // a "Документ № <number>" title.
            if (rtf == null) { rtf = new RtfHelper(); }
            if (rtfPrint == null) { rtfPrint = new RichTextBoxPrintCtrl(); }
            rtfPrint.Rtf = rtf.GetRtf("Документ № " + _printInfo.Number, _printInfo.Doc);

            // The PrintDocument is taken from the window resources and named after the document
            // number.
            _printDocument = Resources["printDocument"] as PrintDocument;
            _printDocument.DocumentName = _printInfo.Number;

            if (_printDialog == null) { _printDialog = new System.Windows.Forms.PrintDialog(); }
            _printDialog.UseEXDialog = true;
            _printDialog.Document = _printDocument;
            // Cancelling the printer choice ends here with no preview. The preview dialog then
            // drives the actual printing.
            if (_printDialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK) { return; }

            if (_printPreviewDialog == null) { _printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog(); }
            _printPreviewDialog.Document = _printDocument;
            _printPreviewDialog.ShowDialog(this);
        }

        /// <summary>
        /// The reset matters because the preview renders the pages once and printing from it
        /// renders them again. Without it, the second pass would start past the last character.
        /// </summary>
        private void PrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            //печать (и каждый просмотр) начинается с первого символа
            checkPrint = 0;
        }

        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            //страница печатает, сколько поместится, следующая - с первого не поместившегося символа
            checkPrint = rtfPrint.Print(checkPrint, rtfPrint.TextLength, e);

            // Print returns the index of the first character that did not fit. With 5000
            // characters and 2100 per page, pages start at 0, 2100 and 4200, and the third returns
            // 5000, which ends the job.
            e.HasMorePages = (checkPrint < rtfPrint.TextLength);
        }

        #endregion

        #region Технические сообщения

        private void toolTechInSave_Click(object sender, RoutedEventArgs e)
        {
            TechSaveSelected(lstDocIn, lstTechIn);
        }

        private void toolTechOutSave_Click(object sender, RoutedEventArgs e)
        {
            TechSaveSelected(lstDocOut, lstTechOut);
        }

        private void TechSaveSelected(ListView _lstDoc, ListView _lstTech)
        {
            SetTimerManual(false);
            SetStatusText("");
            // Step indicators are collapsed first, so only this receipt's outcome is visible.
            SetVerifyAllCollapse();

            if (!(_lstDoc.SelectedItem is DocInfo))
            {
                MessageBox.Show("Не указан документ ...");
            }
            else if (!(_lstTech.SelectedItem is TechInfo))
            {
                MessageBox.Show("Не указано техническое сообщение ...");
            }
            else
            {
                // The interactive path passes _robot false, so TechSave shows its messages.
                TechSave(_lstDoc.SelectedItem as DocInfo, _lstTech.SelectedItem as TechInfo, false);
            }

            SetTimerManual(true);
        }

        /// <summary>
        /// Квитанция документа (архив: отчет "*.xml" и отделенная ЭП сервера "*.xml.sig"):
        /// получение с сервера, проверка ЭП, сохранение архива в служебную папку
        /// контрагента (у робота - в его служебную папку, если она задана), отметка о получении.
        /// Сообщения - только не роботу.
        /// </summary>
        private void TechSave(DocInfo _doc, TechInfo _tech, bool _robot)
        {
            InitConfig();

            string _error = string.Empty;
            codeFormat _format = GetFormatOnNumber(_doc.Number);
            codeMode _mode = GetModeOnFormat(_format);
            // If the current client sent the document, the partner is its recipient; otherwise the
            // partner is the document's sender. For example, with UserID 7 and client 7 the sender
            // is User and the partner is RecipientID.
            codeSender _sender = (_doc.UserID == VarsHelper._clientID) ? codeSender.User : codeSender.Recipient;
            int _partnerID = (_sender == codeSender.User) ? _doc.RecipientID : _doc.UserID;

            LogHelper.addLog(MethodBase.GetCurrentMethod().Name, _doc.ID + "|" + _doc.Number + "|" + _tech.ID + "|" + _tech.Number + "|" + _robot);

            SetStatusText("Получение технического сообщения ...");
            // tech.File names the archive on the server; an empty name selects the main file.
            byte[] _zip = DownloadFromServer(_robot, _tech.ID, codeDocType.TechMessage, _tech.File, out _error);
            // Both entries are extracted from the same archive, and the second extraction
            // overwrites _error.
            byte[] _xml = (_zip == null) ? null : ZipHelper.GetUnZip(_zip, ".xml", out _error);
            byte[] _sig = (_zip == null) ? null : ZipHelper.GetUnZip(_zip, ".sig", out _error);
            string _text = string.Empty;

            // Failures are collected in _text; an empty _text at the end means success and drives
            // the message, the counters and the final status.
            if (_zip == null)
            {
                _text = "Техническое сообщение не получено с сервера ..." + Environment.NewLine + _error;
            }
            else if (_xml == null || _sig == null || !TrustHelper.PkcsVerify(_xml, _sig, true, out _error))
            {
                _text = "ЭП технического сообщения не верифицирована ..." + Environment.NewLine + _error;
            }
            else
            {
                // The service folder is built from the form folder, the partner folder and the
                // Service setting; _robot is passed so robot runs can use their own folder.
                string _path = GetPathService(_robot, GetMasterForm(_format), GetPathFioCompany(_partnerID.ToString(), _doc.Fio ?? string.Empty, _doc.Company ?? string.Empty),
                    UserSettings.Default.ConfigList[VarsHelper._clientID].Service);

                if (_path.Length == 0)
                {
                    _text = "Техническое сообщение не сохранено ...";
                }
                else
                {
                    // The file name combines the document and receipt numbers with slashes
                    // replaced, the receipt date (or the current time), the client ID and the
                    // certificate serial number.
                    string _file = CreateFileName((_doc.Number + "_" + _tech.Number).Replace("/", "_"), ".zip",
                        _tech.Date ?? DateTime.Now, VarsHelper._clientID.ToString(), VarsHelper._clientX509.SerialNumber);

                    try
                    {
                        // The whole downloaded archive is saved, not the extracted parts.
                        FileHelper.WriteAllBytes(Path.Combine(_path, _file), _zip);

                        // The receipt is marked received under "UpdateTech" plus the mode, and
                        // only after the file has been written.
                        if (!UpdateTechReceive(_robot, "UpdateTech" + _mode, _tech.ID, _sender))
                        {
                            _text = "Ошибка базы данных ...";
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.addLog(MethodBase.GetCurrentMethod().Name, ex);
                        _text = "Техническое сообщение не сохранено ..." + Environment.NewLine + ex.Message;
                    }
                }
            }

            if (_text.Length > 0)
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, _text);
                if (!_robot) { MessageBox.Show(_text); }
            }

            if (_robot)
            {
                // As with documents, the INFO channel has no counters, and success means an empty
                // _text.
                AddRobotCount(_mode, _text.Length == 0 ? AutoTechGoodMIG : AutoTechBadMIG, _text.Length == 0 ? AutoTechGoodSTAR : AutoTechBadSTAR, _text.Length == 0 ? AutoTechGoodSSP : AutoTechBadSSP);
            }

            SetStatusText(_text.Length == 0 ? "Техническое сообщение сохранено ..." : "Техническое сообщение не сохранено ...");
        }

        /// <summary>
        /// Отметка о получении квитанции (ключ _name, например "UpdateTechMIG"): отправителем
        /// документа (Sender = User) или получателем (Recipient). false - ошибка запроса.
        /// </summary>
        private bool UpdateTechReceive(bool _robot, string _name, int _techID, codeSender _sender)
        {
            Dictionary<string, object> _parameter = new Dictionary<string, object>();
            _parameter.Add("UserID", VarsHelper._clientID);
            _parameter.Add("TechID", _techID);
            // The side is sent as the integer value of codeSender.
            _parameter.Add("Sender", (int)_sender);

            return SqlOne(_name, _parameter, codeSql.Update) != null;
        }

        #endregion

        #region Штампы времени

        private void toolDocInStamp_Click(object sender, RoutedEventArgs e)
        {
            // The incoming and outgoing lists use the current channel's document table ("Doc" +
            // _mainMode); the fraud list uses "DocFraud".
            StampView(GetDocStamp(lstDocIn, "Doc" + _mainMode));
        }

        private void toolDocInStampSave_Click(object sender, RoutedEventArgs e)
        {
            // StampSave also receives the selected item, because it names the file after its
            // number.
            StampSave(GetDocStamp(lstDocIn, "Doc" + _mainMode), lstDocIn.SelectedItem as DocInfo);
        }

        private void toolDocOutStamp_Click(object sender, RoutedEventArgs e)
        {
            StampView(GetDocStamp(lstDocOut, "Doc" + _mainMode));
        }

        private void toolDocOutStampSave_Click(object sender, RoutedEventArgs e)
        {
            StampSave(GetDocStamp(lstDocOut, "Doc" + _mainMode), lstDocOut.SelectedItem as DocInfo);
        }

        private void toolDocFraudStamp_Click(object sender, RoutedEventArgs e)
        {
            StampView(GetDocStamp(lstDocFraud, "DocFraud"));
        }

        private void toolDocFraudStampSave_Click(object sender, RoutedEventArgs e)
        {
            StampSave(GetDocStamp(lstDocFraud, "DocFraud"), lstDocFraud.SelectedItem as DocInfo);
        }

        private void toolTechInStamp_Click(object sender, RoutedEventArgs e)
        {
            StampView(GetTechStamp(lstTechIn));
        }

        private void toolTechInStampSave_Click(object sender, RoutedEventArgs e)
        {
            StampSave(GetTechStamp(lstTechIn), lstTechIn.SelectedItem as TechInfo);
        }

        private void toolTechOutStamp_Click(object sender, RoutedEventArgs e)
        {
            StampView(GetTechStamp(lstTechOut));
        }

        private void toolTechOutStampSave_Click(object sender, RoutedEventArgs e)
        {
            StampSave(GetTechStamp(lstTechOut), lstTechOut.SelectedItem as TechInfo);
        }

        private void toolTechFraudStamp_Click(object sender, RoutedEventArgs e)
        {
            StampView(GetTechStamp(lstTechFraud));
        }

        private void toolTechFraudStampSave_Click(object sender, RoutedEventArgs e)
        {
            StampSave(GetTechStamp(lstTechFraud), lstTechFraud.SelectedItem as TechInfo);
        }

        /// <summary>
        /// Архив штампа выбранного документа (readme, "*.cades" - штамп, "*.sig" - отделенная ЭП):
        /// имя архива на сервере - из строки документа (ключ _name). null - архива нет
        /// (сообщение показано).
        /// </summary>
        private byte[] GetDocStamp(ListView _lstDoc, string _name)
        {
            SetStatusText("");
            SetVerifyAllCollapse();

            DocInfo _doc = _lstDoc.SelectedItem as DocInfo;
            if (_doc == null)
            {
                MessageBox.Show("Не указан документ ...");
                return null;
            }

            // The row is read with _robot false, as these are user actions.
            DataRow _row = GetDocRow(false, _name, _doc.ID);
            // The stamp archive's name on the server comes from szFileCades; a missing row or an
            // empty name shows a message and returns null.
            string _cades = (_row == null) ? string.Empty : CommonHelper.ToString(GetValue(_row, "szFileCades"));
            if (_cades.Length == 0)
            {
                MessageBox.Show("Штамп времени не найден ...");
                return null;
            }

            return GetStamp(_doc.ID, codeDocType.Document, _cades);
        }

        /// <summary>
        /// Архив выбранной квитанции: отчет "*.xml" и ее ЭП CAdES "*.xml.sig" (имя на сервере -
        /// TechInfo.File, пусто - основной файл квитанции).
        /// </summary>
        private byte[] GetTechStamp(ListView _lstTech)
        {
            SetStatusText("");
            SetVerifyAllCollapse();

            TechInfo _tech = _lstTech.SelectedItem as TechInfo;
            if (_tech == null)
            {
                MessageBox.Show("Не указано техническое сообщение ...");
                return null;
            }

            return GetStamp(_tech.ID, codeDocType.TechMessage, _tech.File);
        }

        private byte[] GetStamp(long _id, codeDocType _docType, string _fileName)
        {
            string _error = string.Empty;

            SetStatusText("Получение штампа времени ...");
            // The download runs as a user action, so call errors are shown by the client.
            byte[] _stamp = DownloadFromServer(false, _id, _docType, _fileName, out _error);

            if (_stamp == null)
            {
                MessageBox.Show("Штамп времени не найден ..." + Environment.NewLine + _error);
            }

            // The status is cleared on both outcomes.
            SetStatusText("");
            return _stamp;
        }

        /// <summary>
        /// Сведения о штампе (IService.GetCadesInfo): у документа - штамп "*.cades" на отделенную
        /// ЭП "*.sig", у квитанции - ЭП CAdES "*.sig" на отчет "*.xml". Время и служба штампов.
        /// </summary>
        private void StampView(byte[] _archive)
        {
            if (_archive == null) { return; }

            string _error = string.Empty;
            // Document archives carry a ".cades" entry. Receipt archives have none, so their
            // ".sig" entry becomes the stamp and the ".xml" entry the signed data.
            byte[] _cades = ZipHelper.GetUnZip(_archive, ".cades", out _error);
            byte[] _sig = ZipHelper.GetUnZip(_archive, ".sig", out _error);
            if (_cades == null)
            {
                _cades = _sig;
                _sig = ZipHelper.GetUnZip(_archive, ".xml", out _error);
            }
            if (_cades == null || _sig == null)
            {
                MessageBox.Show("Архив штампа времени имеет некорректную структуру ...");
                return;
            }

            // GetCadesInfo receives the signed data first and the stamp second; for a document,
            // the signed data is its detached signature.
            byte[] _result = VarsHelper._client.Take(this, () =>
            {
                return VarsHelper._client.GetCadesInfo(VarsHelper._clientGuid, _sig, _cades);
            }, "GetCadesInfo");

            // A null reply, or one that is not a StampInfo, ends with the message and any
            // deserialization error.
            StampInfo _info = (_result == null) ? null : CommonHelper.DecompressAndDeserialize(_result, out _error) as StampInfo;
            if (_info == null)
            {
                MessageBox.Show("Сведения о штампе времени не получены ..." + Environment.NewLine + _error);
                return;
            }

            MessageBox.Show("Время штампа: " + _info.DateTime + Environment.NewLine +
                "Служба штампов времени: " + ((_info.X509 == null) ? string.Empty : _info.X509.Subject), "Штамп времени");
        }

        /// <summary>
        /// Сохранение архива штампа в выбранный пользователем файл ("<номер>.zip").
        /// </summary>
        private void StampSave(byte[] _archive, object _item)
        {
            if (_archive == null) { return; }

            // The number comes from whichever of DocInfo or TechInfo the item is.
            string _number = (_item is DocInfo) ? (_item as DocInfo).Number : (_item as TechInfo).Number;

            Microsoft.Win32.SaveFileDialog _dlg = new Microsoft.Win32.SaveFileDialog();
            _dlg.Filter = "Архив штампа времени (*.zip)|*.zip";
            // Slashes and backslashes are replaced so the number forms one file name: "12/РКИ"
            // gives "12_РКИ.zip".
            _dlg.FileName = (_number ?? string.Empty).Replace("/", "_").Replace(@"\", "_") + ".zip";
            // ShowDialog returns bool?, so anything other than true, including a cancel, stops
            // here.
            if (_dlg.ShowDialog(this) != true) { return; }

            try
            {
                // A write failure is logged and reported; the archive is not kept anywhere else.
                FileHelper.WriteAllBytes(_dlg.FileName, _archive);
                SetStatusText("Штамп времени сохранен ...");
            }
            catch (Exception ex)
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, ex);
                MessageBox.Show("Штамп времени не сохранен ..." + Environment.NewLine + ex.Message);
            }
        }

        #endregion

        #region Флажки сохранения

        private void toolCheckDocInEncrypt_Checked(object sender, RoutedEventArgs e)
        {
            // These handlers keep the fields in step with the checkboxes, so the receive worker
            // never has to touch the controls.
            _saveDocInEncrypt = true;
        }

        private void toolCheckDocInEncrypt_Unchecked(object sender, RoutedEventArgs e)
        {
            _saveDocInEncrypt = false;
        }

        private void toolCheckDocInInit_Checked(object sender, RoutedEventArgs e)
        {
            _saveDocInInit = true;
        }

        private void toolCheckDocInInit_Unchecked(object sender, RoutedEventArgs e)
        {
            _saveDocInInit = false;
        }

        private void toolCheckDocInSign_Checked(object sender, RoutedEventArgs e)
        {
            _saveDocInSign = true;
        }

        private void toolCheckDocInSign_Unchecked(object sender, RoutedEventArgs e)
        {
            _saveDocInSign = false;
        }

        #endregion

        #endregion
    }
}
