using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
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
    /// Отправка документа (MIG, STAR, SSP, INFO).
    /// </summary>
    public partial class MainClient
    {
        #region Отправка документа

        //выбор файла документа
        private void toolDocOutFile_Click(object sender, RoutedEventArgs e)
        {
            //останавливаем таймер
            SetTimerManual(false);
            //статус очистить
            SetStatusText("");
            //сворачиваем представление проверок
            SetVerifyAllCollapse();

            //полный путь - в подсказке поля (его читает DocOutSend), в поле - имя файла
            Microsoft.Win32.OpenFileDialog _dialog = new Microsoft.Win32.OpenFileDialog();
            _dialog.Filter = "Все файлы (*.*)|*.*";
            _dialog.RestoreDirectory = true;
            if (_dialog.ShowDialog(this) == true && _dialog.FileName.Length > 0)
            {
                toolTextDocOutFile.Text = Path.GetFileName(_dialog.FileName);
                toolTextDocOutFile.ToolTip = _dialog.FileName;
            }

            //запускаем таймер
            SetTimerManual(true);
        }

        //отправка документа
        private void toolDocOutSend_Click(object sender, RoutedEventArgs e)
        {
            //останавливаем таймер
            SetTimerManual(false);
            //статус очистить
            SetStatusText("");
            //способ отправки группе выбирается заново (GroupAction)
            senderGroup = codeSenderGroup.None;
            //меняем доступность элементов
            toolMain.IsEnabled = false;
            gridHeader.IsEnabled = false;
            //панель загрузки
            SetDocVisible(false);

            //проверки и запуск потока отправки; окно снова доступно в WorkerDoc_RunWorkerCompleted
            DocOutSend();

            //отправка не началась (причина уже показана): часть выходов DocOutSend панель
            //инструментов и заголовок не возвращает
            if (_workerDoc == null || !_workerDoc.IsBusy)
            {
                toolMain.IsEnabled = true;
                gridHeader.IsEnabled = true;
            }

            //запускаем таймер
            SetTimerManual(true);
        }

        /// <summary>
        /// Новый поток отправки/приема документа на каждый запуск (как InitWorkerNotary); _form -
        /// прием или отправка, по нему завершение выбирает журнал.
        /// </summary>
        private void InitWorkerDoc(codeForm _form)
        {
            _workerDoc = new BackgroundWorker();
            _workerDoc.WorkerReportsProgress = true;
            _workerDoc.WorkerSupportsCancellation = true;
            _workerDoc.DoWork += new DoWorkEventHandler(WorkerDoc_DoWork);
            _workerDoc.ProgressChanged += new ProgressChangedEventHandler(WorkerDoc_ProgressChanged);
            _workerDoc.RunWorkerCompleted += (s, e) => WorkerDoc_RunWorkerCompleted(_form, e);
        }

        /// <summary>
        /// SetVerify передает шаг проверки через ReportProgress; здесь он показывается в окне.
        /// </summary>
        private void WorkerDoc_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState is SetVerifyInfo)
            {
                SetVerifyInfo(e.UserState as SetVerifyInfo);
            }
        }

        /// <summary>
        /// Показывает результат шага проверки: строку шага (Visible) и ее значок (Good - зеленый,
        /// Bad - красный). Вызывается и из фонового потока (SetVerify без BackgroundWorker),
        /// поэтому через Dispatcher.
        /// </summary>
        private void SetVerifyInfo(SetVerifyInfo _info)
        {
            StackPanel _panel = null;
            Image _image = null;

            switch (_info.Mode)
            {
                case codeSendReceive.OutboxPretest: _panel = toolStackDocOutPretest; _image = toolImageDocOutPretest; break;
                case codeSendReceive.OutboxFormat: _panel = toolStackDocOutFormat; _image = toolImageDocOutFormat; break;
                case codeSendReceive.OutboxSign: _panel = toolStackDocOutSign; _image = toolImageDocOutSign; break;
                case codeSendReceive.OutboxEncrypt: _panel = toolStackDocOutEncrypt; _image = toolImageDocOutEncrypt; break;
                case codeSendReceive.OutboxSend: _panel = toolStackDocOutSend; _image = toolImageDocOutSend; break;
                case codeSendReceive.OutboxDb: _panel = toolStackDocOutDb; _image = toolImageDocOutDb; break;
                case codeSendReceive.OutboxTech: _panel = toolStackDocOutTech; _image = toolImageDocOutTech; break;
                case codeSendReceive.InboxReceive: _panel = toolStackDocInReceive; _image = toolImageDocInReceive; break;
                case codeSendReceive.InboxDecrypt: _panel = toolStackDocInDecrypt; _image = toolImageDocInDecrypt; break;
                case codeSendReceive.InboxFormat: _panel = toolStackDocInFormat; _image = toolImageDocInFormat; break;
                case codeSendReceive.InboxSign: _panel = toolStackDocInSign; _image = toolImageDocInSign; break;
                case codeSendReceive.InboxTech: _panel = toolStackDocInTech; _image = toolImageDocInTech; break;
                case codeSendReceive.FcsmFormat: _panel = toolStackDocFcsmFormat; _image = toolImageDocFcsmFormat; break;
                case codeSendReceive.FcsmSign: _panel = toolStackDocFcsmSign; _image = toolImageDocFcsmSign; break;
                case codeSendReceive.FcsmSend: _panel = toolStackDocFcsmSend; _image = toolImageDocFcsmSend; break;
                case codeSendReceive.FcsmDb: _panel = toolStackDocFcsmDb; _image = toolImageDocFcsmDb; break;
                case codeSendReceive.FcsmTechReceive: _panel = toolStackDocFcsmTechReceive; _image = toolImageDocFcsmTechReceive; break;
                case codeSendReceive.FcsmTechFormat: _panel = toolStackDocFcsmTechFormat; _image = toolImageDocFcsmTechFormat; break;
                case codeSendReceive.FcsmTechSign: _panel = toolStackDocFcsmTechSign; _image = toolImageDocFcsmTechSign; break;
                case codeSendReceive.FcsmTechStamp: _panel = toolStackDocFcsmTechStamp; _image = toolImageDocFcsmTechStamp; break;
                case codeSendReceive.FcsmTechDb: _panel = toolStackDocFcsmTechDb; _image = toolImageDocFcsmTechDb; break;
            }

            if (_panel == null) { return; }

            _panel.Dispatcher.Invoke(new Action(() =>
            {
                if (_info.Verify == codeVerify.Good)
                {
                    _image.Source = new BitmapImage(new Uri("/MigClient;component/Images/ball_green.gif", UriKind.Relative));
                }
                else
                {
                    _image.Source = new BitmapImage(new Uri("/MigClient;component/Images/ball_red.gif", UriKind.Relative));
                }

                _panel.Visibility = _info.Visible ? Visibility.Visible : Visibility.Collapsed;
            }));
        }

        /// <summary>
        /// Сертификат получателя годен, если он есть и текущая дата в сроке его действия.
        /// </summary>
        private bool TestValidCert(X509Certificate2 _x509)
        {
            if (_x509 == null) { return false; }

            return (DateTime.Now >= _x509.NotBefore) && (DateTime.Now <= _x509.NotAfter);
        }

        private List<ExpiredCert> ExpiredCertAdd(List<ExpiredCert> _list, string _user, string _company, string _group)
        {
            ExpiredCert _cert = new ExpiredCert();
            _cert.user = _user;
            _cert.company = _company;
            _cert.group = _group;

            _list.Add(_cert);

            return _list;
        }

        /// <summary>
        /// Сообщает о получателях с истекшим сертификатом; пустой список - без сообщения.
        /// </summary>
        private void MessageExpireCertificate(List<ExpiredCert> _list)
        {
            if (_list.Count == 0) { return; }

            string _text = "Истек срок действия сертификата получателя (документ ему не отправляется):";
            foreach (ExpiredCert _cert in _list)
            {
                _text += Environment.NewLine + _cert.user + " (" + _cert.company + ")";
                if (!string.IsNullOrEmpty(_cert.group)) { _text += ", группа " + _cert.group; }
            }

            MessageBox.Show(_text);
        }

        /// <summary>
        /// Участники группы с сертификатами (ключ "GroupCertMIG" / "GroupCertSTAR"): SN_Users,
        /// SN_Company, SN_Certs, szCert, szFio, szCompany, szNoticeEmail. Таблица набора называется
        /// по ключу. Без ключа (группы есть только в МИГ и СТАР) и при ошибке - null.
        /// </summary>
        private DataSet GetGroupCert(string _groupTableName, int _groupID)
        {
            if (string.IsNullOrEmpty(_groupTableName)) { return null; }

            Dictionary<string, object> _parameter = new Dictionary<string, object>();
            _parameter.Add("UserID", VarsHelper._clientID);
            _parameter.Add("GroupID", _groupID);

            SqlAnswer _answer = SqlOne(_groupTableName, _parameter, codeSql.Select);
            if (_answer == null) { return null; }

            DataTable _table = GetTable(_answer.DataSet, _groupTableName);
            if (_table == null) { return null; }

            _table.TableName = _groupTableName;
            return _answer.DataSet;
        }

        /// <summary>
        /// Тематики отправки, доступные выбранному сотруднику ПАРТАД (IService.GetThemes по ФИО), -
        /// в VarsHelper._partnerThemes для окна выбора тематики (DocOutSend). Без контрагента, для
        /// контрагента не из ПАРТАД и без ответа сервера список пуст.
        /// </summary>
        private void GetPartnerThemes(UserInfo _user)
        {
            VarsHelper._partnerThemes = new List<codeThemeValdeto>();

            if (_user == null || _user.Company != "ПАРТАД" || string.IsNullOrEmpty(_user.Name) || VarsHelper._client == null) { return; }

            //ошибку вызова показывает и пишет в лог сам клиент (Take), ответ тогда null
            byte[] _result = VarsHelper._client.Take(this, () =>
            {
                return VarsHelper._client.GetThemes(VarsHelper._clientGuid, _user.Name);
            }, "GetThemes");

            if (_result == null || _result.Length == 0) { return; }

            string _error = string.Empty;
            List<codeThemeValdeto> _themes = CommonHelper.DecompressAndDeserialize(_result, out _error) as List<codeThemeValdeto>;
            if (_error.Length > 0) { LogHelper.addLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Ошибка данных: " + _error); }

            if (_themes != null) { VarsHelper._partnerThemes = _themes; }
        }

        /// <summary>
        /// Имя файла или название документа без символов, недопустимых в имени файла (они
        /// заменяются пробелом), без повторных пробелов и пробелов по краям.
        /// </summary>
        private string GetNorm(string _text)
        {
            if (string.IsNullOrEmpty(_text)) { return string.Empty; }

            foreach (char _char in Path.GetInvalidFileNameChars())
            {
                _text = _text.Replace(_char, ' ');
            }

            return Regex.Replace(_text, @"\s+", " ").Trim();
        }

        /// <summary>
        /// Полное расширение файла в нижнем регистре: последнее расширение и перед ним те, с
        /// которыми оно составное - подписанный файл (".pdf.sign", ".sign.xml", ".docx.sig") и
        /// архив ".xtdd.zip", ".xml.zip". Например, "a.xtdd.zip.sign" - ".xtdd.zip.sign", а
        /// "Отчет 01.02.2024.xml" - ".xml". Без точки - пустая строка.
        /// </summary>
        private string GetFullExtension(string _fileName)
        {
            if (string.IsNullOrEmpty(_fileName)) { return string.Empty; }

            string[] _parts = _fileName.ToLowerInvariant().Split('.');
            if (_parts.Length < 2) { return string.Empty; }

            int i = _parts.Length - 1;
            string _extension = "." + _parts[i];

            //часть 0 - имя файла; в расширение входит только часть, похожая на расширение
            while ((i > 1) && Regex.IsMatch(_parts[i - 1], "^[a-z][a-z0-9]{0,4}$"))
            {
                string _part = _parts[i];
                string _previous = _parts[i - 1];

                if (!(_part == "sign" || _part == "sig" || _previous == "sign" || _previous == "sig" ||
                    (_part == "zip" && (_previous == "xtdd" || _previous == "xml"))))
                {
                    break;
                }

                i--;
                _extension = "." + _previous + _extension;
            }

            return _extension;
        }

        /// <summary>
        /// Имя файла без полного расширения (GetFullExtension).
        /// </summary>
        private string GetFileNameWithoutFullExtension(string _fileName)
        {
            if (string.IsNullOrEmpty(_fileName)) { return string.Empty; }

            return _fileName.Substring(0, _fileName.Length - GetFullExtension(_fileName).Length);
        }

        /// <summary>
        /// Конец отправки или приема документа (поток _workerDoc): итог - в строке состояния (ход
        /// проверок остается на панели), журнал перечитывается, окно снова доступно. Принятый
        /// документ, если его просили напечатать, печатается (DocInPrint). Прием или отправка -
        /// по _form запуска, не по результату: после ошибки результата нет.
        /// </summary>
        private void WorkerDoc_RunWorkerCompleted(codeForm _form, RunWorkerCompletedEventArgs e)
        {
            DoWorkResultInfo _result = null;

            if (e.Error != null)
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, e.Error);
            }
            else
            {
                _result = e.Result as DoWorkResultInfo;
            }

            MemoryManagement.FlushMemory();

            if (_form == codeForm.Inbox)
            {
                //прием: статус документа изменился
                ShowPageDocIn(_pageDocIn);

                if (_result != null && _result.PrintInfo != null) { DocInPrint(_result.PrintInfo); }
            }
            else
            {
                //отправка: файл документа уже разнесен по папкам этапов
                toolTextDocOutFile.Text = "";
                toolTextDocOutFile.ToolTip = "";

                ShowPageDocOut(_pageDocOut);
            }

            SetDocVisible(true);
            toolMain.IsEnabled = true;
            gridHeader.IsEnabled = true;

            if (e.Error != null)
            {
                SetStatusText("Ошибка: " + e.Error.Message);
                MessageBox.Show(e.Error.Message);
            }
            else
            {
                SetStatusText("Завершено ...");
            }
        }

        /// <summary>
        /// Папка этапа _type по пути _path, собранному из настроек пользователя _clientID: без
        /// повторных и конечного "\", символы, недопустимые в имени папки (ФИО, название группы),
        /// заменены на "_"; при _create папка создается. Пустая строка - путь не начинается с диска
        /// или сетевой папки (не указана корневая папка) или папку создать не удалось; причина - в
        /// протоколе вместе с режимом, форматом и контрагентом.
        /// </summary>
        private string GetCorrectPath(codeMode _mode, codeFormat _format, string _path, string _formatFull, int _partnerID, int _clientID, codeTypeFiles _type, bool _create)
        {
            string _info = _mode + "|" + _format + "|" + _formatFull + "|" + _partnerID + "|" + _clientID + "|" + _type + "|" + _path;

            string[] _parts = CommonHelper.OneSlash(_path, true).TrimEnd('\\').Split('\\');
            for (int i = 0; i < _parts.Length; i++)
            {
                //диск ("D:") остается как есть
                if (i == 0 && Regex.IsMatch(_parts[i], "^[A-Za-z]:$")) { continue; }

                foreach (char _char in Path.GetInvalidFileNameChars())
                {
                    _parts[i] = _parts[i].Replace(_char, '_');
                }
            }
            string _correct = string.Join(@"\", _parts);

            if (!Regex.IsMatch(_correct, @"^([A-Za-z]:|\\\\)"))
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Не указана корневая папка [" + _info + "] ...");
                return string.Empty;
            }

            if (_create)
            {
                try
                {
                    if (!Directory.Exists(_correct)) { Directory.CreateDirectory(_correct); }
                }
                catch (Exception ex)
                {
                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, ex);
                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Не удалось создать папку [" + _info + "] ...");
                    return string.Empty;
                }
            }

            return _correct;
        }

        /// <summary>
        /// Zip-архив (имена в cp866, ZipHelper): файл _readmeName с текстом _readme и файлы
        /// _file1Name, _file2Name. Пустой текст и отсутствующие файлы в архив не входят. Ошибка -
        /// null (причина в протоколе).
        /// </summary>
        private byte[] GetZipWithReadme(string _readme, string _readmeName, byte[] _file1, string _file1Name, byte[] _file2, string _file2Name)
        {
            List<ZipInfo> _files = new List<ZipInfo>();

            if (!string.IsNullOrEmpty(_readme))
            {
                _files.Add(new ZipInfo() { FileName = _readmeName, Data = Encoding.UTF8.GetBytes(_readme) });
            }
            if (_file1 != null)
            {
                _files.Add(new ZipInfo() { FileName = _file1Name, Data = _file1 });
            }
            if (_file2 != null)
            {
                _files.Add(new ZipInfo() { FileName = _file2Name, Data = _file2 });
            }

            string _error = string.Empty;
            byte[] _zip = ZipHelper.GetZip(_files, out _error);

            if (_zip == null)
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Архив не создан [" + _file1Name + "|" + _file2Name + "]: " + _error);
            }

            return _zip;
        }

        /// <summary>
        /// Файл документа в папку этапа _type (_path, уточняется и создается GetCorrectPath).
        /// Есть _content - он записывается под именем файла _fileFullPath с расширением этапа
        /// (подписанный - ".sign", у XML ".sign.xml"; зашифрованный - ".enc"), при _delete на
        /// последнем этапе (OutboxSend) исходный файл затем удаляется (до него исходный нужен
        /// следующим этапам, а при ошибке переносится в их папку необработанных). Нет _content - в папку переносится сам файл _fileFullPath (при
        /// _isContent - копируется), если он еще есть. Имя - по правилу пользователя (CreateFileName),
        /// переписка (НФД) сохраняет свое имя. Без папки файл остается на месте; ошибка - в
        /// протокол и, вне режима робота, в сообщение.
        /// </summary>
        private void FileAction(bool _robot, codeMode _mode, codeFormat _format, string _formatFull, int _groupID, int _partnerID, bool _isCorrespondence, bool _isContent, byte[] _content, string _path, string _fileFullPath, codeTypeFiles _type, bool _delete)
        {
            try
            {
                string _folder = GetCorrectPath(_mode, _format, _path, _formatFull, _partnerID, VarsHelper._clientID, _type, true);
                if (_folder.Length == 0) { return; }

                string _file = Path.GetFileName(_fileFullPath);
                string _extension = GetFullExtension(_file);

                if (_content != null)
                {
                    if ((_type == codeTypeFiles.OutboxSign || _type == codeTypeFiles.InboxSign) && !_extension.Contains(".sign"))
                    {
                        _extension = (_extension == ".xml") ? ".sign.xml" : _extension + ".sign";
                    }
                    else if (_type == codeTypeFiles.OutboxEncrypt || _type == codeTypeFiles.InboxEncrypt)
                    {
                        _extension = _extension + ".enc";
                    }
                }

                string _name = GetFileNameWithoutFullExtension(_file) + _extension;
                if (!_isCorrespondence)
                {
                    string _serialNumber = (VarsHelper._clientX509 != null) ? VarsHelper._clientX509.SerialNumber : string.Empty;
                    _name = CreateFileName(GetFileNameWithoutFullExtension(_file), _extension, DateTime.Now, _partnerID.ToString(), _serialNumber);
                }

                string _target = Path.Combine(_folder, _name);

                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, _type + "|" + _groupID + "|" + _partnerID + "|" + CommonHelper.GetLength(_content) + "|" + _fileFullPath + "|" + _target);

                if (_content != null)
                {
                    FileHelper.WriteAllBytes(_target, _content);

                    if (_delete && _type == codeTypeFiles.OutboxSend && File.Exists(_fileFullPath)) { File.Delete(_fileFullPath); }
                }
                else if (File.Exists(_fileFullPath))
                {
                    if (_isContent)
                    {
                        File.Copy(_fileFullPath, _target, true);
                    }
                    else
                    {
                        if (File.Exists(_target)) { File.Delete(_target); }
                        File.Move(_fileFullPath, _target);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, ex);

                if (!_robot)
                {
                    MessageBox.Show("Ошибка при работе с файлом [" + _fileFullPath + "] ..." + Environment.NewLine + ex.Message);
                }
            }
        }

        /// <summary>
        /// Передача файла на сервер (IService.Upload): содержимое упаковывается (CompressAndSerialize)
        /// и уходит с именем, датой, серийным номером сертификата отправителя, форматом и видом
        /// (документ или техническое сообщение). Возвращает путь, под которым сервер сохранил файл
        /// (пусто - не сохранен), _fileZip - второй путь из ответа, _error - ошибка. Сообщение об
        /// ошибке показывает вызывающий (в режиме робота - нет).
        /// </summary>
        private string SendDataToServer(byte[] _data, string _file, DateTime _date, string _serialNumber, codeFormat _format, codeDocType _docType, out string _error, out string _fileZip)
        {
            _error = string.Empty;
            _fileZip = string.Empty;

            if (VarsHelper._client == null)
            {
                _error = "Нет соединения с сервером ...";
                return string.Empty;
            }

            byte[] _packed = CommonHelper.CompressAndSerialize(_data, out _error);
            if (_packed == null) { return string.Empty; }

            MigService.UploadRequest _request = new MigService.UploadRequest(VarsHelper._clientGuid, _file, _date, _serialNumber, _format, _docType, _packed);

            //ошибку вызова пишет в лог сам клиент (Take), ответ тогда null
            MigService.UploadResponse _response = VarsHelper._client.Take(null, () =>
            {
                return VarsHelper._client.Upload(_request);
            }, "Upload");

            if (_response == null)
            {
                _error = "Ошибка обращения к серверу (Upload) ...";
                return string.Empty;
            }

            _error = _response._error ?? string.Empty;
            _fileZip = _response._fileServerZip ?? string.Empty;

            return _response._fileServer ?? string.Empty;
        }

        /// <summary>
        /// Один запрос _name к БД сервера. Ответ на него (сервер не вернул данных - пустой ответ)
        /// или null при ошибке (она уже в протоколе).
        /// </summary>
        private SqlAnswer SqlOne(string _name, Dictionary<string, object> _parameter, codeSql _type)
        {
            SqlRequest _request = new SqlRequest();
            _request.Request.Add(_name, GetSqlParam(_parameter, _type));

            SqlResponse _response = SqlSelect(_request);
            if (_response == null) { return null; }

            SqlAnswer _answer = _response.Response[_name] ?? new SqlAnswer();
            return string.IsNullOrEmpty(_answer.Error) ? _answer : null;
        }

        /// <summary>
        /// Первое значение столбца SN ответа на запрос _name; нет ответа или строки - _default.
        /// </summary>
        private int SqlId(string _name, Dictionary<string, object> _parameter, int _default)
        {
            SqlAnswer _answer = SqlOne(_name, _parameter, codeSql.Select);
            if (_answer == null) { return _default; }

            DataTable _table = GetTable(_answer.DataSet, _name);
            if (_table == null || _table.Rows.Count == 0 || GetValue(_table.Rows[0], "SN") == null) { return _default; }

            return CommonHelper.ToInt32(GetValue(_table.Rows[0], "SN"));
        }

        /// <summary>
        /// Наибольший ID документа канала до вставки ("MaxIdMIG", "MaxIdSTAR", ...): номер нового
        /// документа - разность его ID и этого значения. Нет документов - 0.
        /// </summary>
        private int MaxId(string _name)
        {
            Dictionary<string, object> _parameter = new Dictionary<string, object>();
            _parameter.Add("UserID", VarsHelper._clientID);

            return SqlId(_name, _parameter, 0);
        }

        /// <summary>
        /// Блокировка группы на время записи документа от ее имени ("BlockGroupMIG", "BlockGroupSTAR").
        /// </summary>
        private void BlockGroup(string _name, int _groupID)
        {
            Dictionary<string, object> _parameter = new Dictionary<string, object>();
            _parameter.Add("UserID", VarsHelper._clientID);
            _parameter.Add("GroupID", _groupID);

            SqlOne(_name, _parameter, codeSql.Update);
        }

        /// <summary>
        /// Параметры записи об исходящем документе (общие для всех каналов).
        /// </summary>
        private Dictionary<string, object> GetDocumentParameter(int _partnerID, string _x509, int _senderGroupID, int _formID, string _docName, DateTime _date, long _length1, long _length2, long _length3, string _file, string _fileContent, string _fileSignContent, int _form, int _sign, DateTime _fileDate, string _sha256)
        {
            Dictionary<string, object> _parameter = new Dictionary<string, object>();
            _parameter.Add("UserID", VarsHelper._clientID);
            _parameter.Add("PartnerID", _partnerID);
            _parameter.Add("SerialNumber", _x509);
            _parameter.Add("GroupID", _senderGroupID);
            _parameter.Add("FormID", _formID);
            _parameter.Add("Name", _docName);
            _parameter.Add("DateTime", _date);
            _parameter.Add("FileSize", _length1);
            _parameter.Add("FileSizeSign", _length2);
            _parameter.Add("FileSizeEncrypt", _length3);
            _parameter.Add("File", _file);
            _parameter.Add("FileServer", _fileContent);
            _parameter.Add("FileCades", _fileSignContent);
            _parameter.Add("Form", _form);
            _parameter.Add("Sign", _sign);
            _parameter.Add("FileDate", _fileDate);
            _parameter.Add("Sha256", _sha256);
            return _parameter;
        }

        /// <summary>
        /// Запись об исходящем документе МИГ, судебных приставов, информационном ("InsertDocumentMIG",
        /// "InsertDocumentSSP", "InsertDocumentINFO"); тематика - для сотрудника ПАРТАД.
        /// </summary>
        private void InsertDocument(string _name, int _partnerID, string _x509, int _senderGroupID, int _formID, string _docName, DateTime _date, long _length1, long _length2, long _length3, string _file, string _fileContent, string _fileSignContent, int _form, int _sign, codeThemeValdeto _themeValdeto, DateTime _fileDate, string _sha256)
        {
            Dictionary<string, object> _parameter = GetDocumentParameter(_partnerID, _x509, _senderGroupID, _formID, _docName, _date, _length1, _length2, _length3, _file, _fileContent, _fileSignContent, _form, _sign, _fileDate, _sha256);
            _parameter.Add("Theme", (int)_themeValdeto);

            SqlOne(_name, _parameter, codeSql.Insert);
        }

        /// <summary>
        /// Запись об исходящем документе СТАР ("InsertDocumentSTAR"). Для сообщения СТАР (форма 2,
        /// FREE_FORMAT_MESSAGE_V02) к ней добавляются номер, дата и тип сообщения из его заголовка;
        /// у Зенита (форма 3) корень другой, и они пусты.
        /// </summary>
        private void InsertDocumentSTAR(bool _robot, string _name, int _partnerID, string _x509, int _senderGroupID, int _formID, string _docName, DateTime _date, long _length1, long _length2, long _length3, string _file, string _fileContent, string _fileSignContent, int _form, int _sign, byte[] _contentFormat, DateTime _fileDate, string _sha256)
        {
            Dictionary<string, object> _parameter = GetDocumentParameter(_partnerID, _x509, _senderGroupID, _formID, _docName, _date, _length1, _length2, _length3, _file, _fileContent, _fileSignContent, _form, _sign, _fileDate, _sha256);

            string _docNumber = string.Empty;
            string _docDate = string.Empty;
            string _messageType = string.Empty;

            if (_formID == 2 && _contentFormat != null)
            {
                string _error = string.Empty;
                System.Xml.XmlDocument _message = TrustHelper.Byte2Xml(_contentFormat, out _error);

                if (_message != null)
                {
                    _docNumber = GetXMLValue(_message, "/header/doc_num");
                    _docDate = GetXMLValue(_message, "/header/doc_date/datetime");
                    if (_docDate.Length == 0) { _docDate = GetXMLValue(_message, "/header/doc_date/date"); }
                    _messageType = GetXMLValue(_message, "/message_type");
                }
                else
                {
                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Заголовок сообщения СТАР не прочитан [" + _robot + "|" + _file + "]: " + _error);
                }
            }

            _parameter.Add("DocNumber", _docNumber);
            _parameter.Add("DocDate", _docDate);
            _parameter.Add("MessageType", _messageType);

            SqlOne(_name, _parameter, codeSql.Insert);
        }

        /// <summary>
        /// ID только что записанного документа ("DocIdMIG", ...) по контрагенту, группе, форме,
        /// названию и имени файла на сервере. Не найден - -1.
        /// </summary>
        private int DocId(string _name, int _partnerID, int _senderGroupID, int _formID, string _docName, string _fileContent)
        {
            Dictionary<string, object> _parameter = new Dictionary<string, object>();
            _parameter.Add("UserID", VarsHelper._clientID);
            _parameter.Add("PartnerID", _partnerID);
            _parameter.Add("GroupID", _senderGroupID);
            _parameter.Add("FormID", _formID);
            _parameter.Add("Name", _docName);
            _parameter.Add("FileServer", _fileContent);

            return SqlId(_name, _parameter, -1);
        }

        /// <summary>
        /// Номер документа в его записи ("UpdateDocumentMIG", ...).
        /// </summary>
        private void UpdateDocument(string _name, string _numberDoc, int _docID)
        {
            Dictionary<string, object> _parameter = new Dictionary<string, object>();
            _parameter.Add("UserID", VarsHelper._clientID);
            _parameter.Add("DocID", _docID);
            _parameter.Add("Number", _numberDoc);

            SqlOne(_name, _parameter, codeSql.Update);
        }

        /// <summary>
        /// Техническое сообщение (квитанция) о документе _docID: отчет CreateTechnicalReport
        /// (отправитель - пользователь, если _sender = User, иначе контрагент), подпись сервера
        /// (IService.GetTechSign), архив отчета с подписью - на сервер (SendDataToServer) и копией в
        /// папку служебных файлов, запись о нем ("InsertTechMIG", "InsertTechSTAR", "InsertTechSSP",
        /// "InsertTechINFO"). _timeUpload - время сервера. false - сообщение не подписано, не
        /// передано или не записано (причина в протоколе).
        /// </summary>
        private bool SendTechReport(bool _robot, codeMode _mode, codeFormatMIG _formatMig, codeFormatSTAR _formatStar, codeFormatSSP _formatSsp, codeFormatINFO _formatInfo, string _pathServices, string _pathFio, int _senderGroupID, string _fileFullPath, long _length, DateTime _fileDate, string _sha256, int _docID, out DateTime _timeUpload, string _numberDoc, int _status, codeSender _sender, string _reason, int _partnerID, int _partnerCompanyID, List<Partner> _listPartner, codeSenderGroup _senderGroup)
        {
            string _error = string.Empty;
            object _owner = _robot ? null : this;

            LogHelper.addLog(MethodBase.GetCurrentMethod().Name, _mode + "|" + _formatMig + "|" + _formatStar + "|" + _formatSsp + "|" + _formatInfo + "|" +
                _docID + "|" + _numberDoc + "|" + _status + "|" + _sender + "|" + _partnerID + "|" + _senderGroupID + "|" + _senderGroup);

            _timeUpload = DateTime.Now;
            if (VarsHelper._client == null)
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Нет соединения с сервером ...");
                return false;
            }

            //время сервера; без ответа остается время компьютера
            DateTime _serverTime = VarsHelper._client.Take(_owner, () => VarsHelper._client.GetServerDateTime(VarsHelper._clientGuid), "GetServerDateTime");
            if (_serverTime != DateTime.MinValue) { _timeUpload = _serverTime; }
            DateTime _date = _timeUpload;

            //канал - окончание ключа записи ("InsertTechMIG", ...), формат - для сервера
            codeFormat _format = codeFormat.None;
            string _key = string.Empty;
            if (_mode == codeMode.MIG)
            {
                _key = "MIG";
                if (_formatMig == codeFormatMIG.RKI) { _format = codeFormat.RKI; }
                else if (_formatMig == codeFormatMIG.RND) { _format = codeFormat.RND; }
                else if (_formatMig == codeFormatMIG.TRF) { _format = codeFormat.TRF; }
                else if (_formatMig == codeFormatMIG.NFD) { _format = codeFormat.NFD; }
            }
            else if (_mode == codeMode.STAR)
            {
                _key = "STAR";
                _format = (_formatStar == codeFormatSTAR.STARZenith) ? codeFormat.STARZenith : codeFormat.STAR;
            }
            else if (_mode == codeMode.SSP)
            {
                _key = "SSP";
                _format = codeFormat.SSP;
            }
            else if (_mode == codeMode.INFO)
            {
                _key = "INFO";
                _format = codeFormat.INFO;
            }

            int _userCompanyID = (VarsHelper._init != null) ? VarsHelper._init.CompanyID : 0;
            bool _isUser = (_sender == codeSender.User);

            byte[] _report = CreateTechnicalReport(
                _isUser ? VarsHelper._clientID : _partnerID, _isUser ? _userCompanyID : _partnerCompanyID,
                _isUser ? _partnerID : VarsHelper._clientID, _isUser ? _partnerCompanyID : _userCompanyID,
                _senderGroupID, _senderGroup, _listPartner, _fileFullPath, _length, _fileDate, _sha256,
                _numberDoc, _date, _reason, _status);

            //подпись сервера: ответ - упакованный ByteInfo, в Result - отделенная подпись отчета
            byte[] _data = CommonHelper.CompressAndSerialize(_report, out _error);
            byte[] _answer = (_data == null) ? null : VarsHelper._client.Take(_owner, () => VarsHelper._client.GetTechSign(VarsHelper._clientGuid, _data), "GetTechSign");

            ByteInfo _byteInfo = null;
            if (_answer != null && _answer.Length > 0)
            {
                _byteInfo = CommonHelper.DecompressAndDeserialize(_answer, out _error) as ByteInfo;
            }

            if (_byteInfo == null || _byteInfo.Result == null || _byteInfo.Result.Length == 0)
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Техническое сообщение не подписано [" + _numberDoc + "]: " + _error + ((_byteInfo != null) ? _byteInfo.Error : string.Empty));
                return false;
            }

            //"3/2024/РКИ" - "3_2024_РКИ_2024.05.06_10.15.00_1"
            string _name = _numberDoc.Replace(@"\", "_").Replace("/", "_") + "_" + _date.ToString("yyyy.MM.dd_HH.mm.ss") + "_" + _status;
            byte[] _zip = GetZipWithReadme(string.Empty, string.Empty, _report, _name + ".xml", _byteInfo.Result, _name + ".xml.sig");

            string _fileZip = string.Empty;
            string _serialNumber = (VarsHelper._clientX509 != null) ? VarsHelper._clientX509.SerialNumber : string.Empty;
            string _fileServer = SendDataToServer(_zip, _name + ".zip", _date, _serialNumber, _format, codeDocType.TechMessage, out _error, out _fileZip);

            if (_fileServer.Length == 0)
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Техническое сообщение не передано [" + _numberDoc + "]: " + _error);
                return false;
            }

            //копия в папку служебных файлов (у робота она может быть общей - имя с контрагентом)
            string _folder = GetCorrectPath(_mode, _format, _pathServices, string.Empty, _partnerID, VarsHelper._clientID, codeTypeFiles.Service, true);
            if (_folder.Length > 0)
            {
                try
                {
                    FileHelper.WriteAllBytes(Path.Combine(_folder, GetNorm(_pathFio + "_" + _name) + ".zip"), _zip);
                }
                catch (Exception ex)
                {
                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, ex);
                }
            }

            Dictionary<string, object> _parameter = new Dictionary<string, object>();
            _parameter.Add("UserID", VarsHelper._clientID);
            _parameter.Add("DocID", _docID);
            _parameter.Add("PartnerID", _partnerID);
            _parameter.Add("GroupID", _senderGroupID);
            _parameter.Add("Sender", (int)_sender);
            _parameter.Add("Status", _status);
            _parameter.Add("Number", _numberDoc);
            _parameter.Add("Name", _name + ".zip");
            _parameter.Add("DateTime", _date);
            _parameter.Add("File", _fileServer);
            _parameter.Add("FileZip", _fileZip);
            _parameter.Add("Reason", _reason);

            if (SqlOne("InsertTech" + _key, _parameter, codeSql.Insert) == null)
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Техническое сообщение не записано [" + _numberDoc + "] ...");
                return false;
            }

            return true;
        }

        #endregion
    }
}
