using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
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
    /// Отправка документа (MIG, STAR, SSP, INFO).
    /// </summary>
    public partial class MainClient
    {
        #region Отправка документа

        private void toolDocOutFile_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolDocOutSend_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Новый поток отправки/приема документа на каждый запуск (как InitWorkerNotary).
        /// </summary>
        private void InitWorkerDoc()
        {
            _workerDoc = new BackgroundWorker();
            _workerDoc.WorkerReportsProgress = true;
            _workerDoc.WorkerSupportsCancellation = true;
            _workerDoc.DoWork += new DoWorkEventHandler(WorkerDoc_DoWork);
            _workerDoc.ProgressChanged += new ProgressChangedEventHandler(WorkerDoc_ProgressChanged);
            _workerDoc.RunWorkerCompleted += new RunWorkerCompletedEventHandler(WorkerDoc_RunWorkerCompleted);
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

        private DataSet GetGroupCert(string _groupTableName, int _groupID)
        {
            throw new NotImplementedException();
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

        private string GetNorm(string _text)
        {
            throw new NotImplementedException();
        }

        private string GetFullExtension(string _fileName)
        {
            throw new NotImplementedException();
        }

        private string GetFileNameWithoutFullExtension(string _fileName)
        {
            throw new NotImplementedException();
        }

        private void WorkerDoc_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private string GetCorrectPath(codeMode _mode, codeFormat _format, string _path, string _formatFull, int _partnerID, int _clientID, codeTypeFiles _type, bool _create)
        {
            throw new NotImplementedException();
        }

        private byte[] GetZipWithReadme(string _readme, string _readmeName, byte[] _file1, string _file1Name, byte[] _file2, string _file2Name)
        {
            throw new NotImplementedException();
        }

        private void FileAction(bool _robot, codeMode _mode, codeFormat _format, string _formatFull, int _groupID, int _partnerID, bool _isCorrespondence, bool _isContent, byte[] _content, string _path, string _fileFullPath, codeTypeFiles _type, bool _delete)
        {
            throw new NotImplementedException();
        }

        private string SendDataToServer(byte[] _data, string _file, DateTime _date, string _serialNumber, codeFormat _format, codeDocType _docType, out string _error, out string _fileZip)
        {
            throw new NotImplementedException();
        }

        private int MaxId(string _name)
        {
            throw new NotImplementedException();
        }

        private void BlockGroup(string _name, int _groupID)
        {
            throw new NotImplementedException();
        }

        private void InsertDocument(string _name, int _partnerID, string _x509, int _senderGroupID, int _formID, string _docName, DateTime _date, long _length1, long _length2, long _length3, string _file, string _fileContent, string _fileSignContent, int _form, int _sign, codeThemeValdeto _themeValdeto, DateTime _fileDate, string _sha256)
        {
            throw new NotImplementedException();
        }

        private void InsertDocumentSTAR(bool _robot, string _name, int _partnerID, string _x509, int _senderGroupID, int _formID, string _docName, DateTime _date, long _length1, long _length2, long _length3, string _file, string _fileContent, string _fileSignContent, int _form, int _sign, byte[] _contentFormat, DateTime _fileDate, string _sha256)
        {
            throw new NotImplementedException();
        }

        private int DocId(string _name, int _partnerID, int _senderGroupID, int _formID, string _docName, string _fileContent)
        {
            throw new NotImplementedException();
        }

        private void UpdateDocument(string _name, string _numberDoc, int _docID)
        {
            throw new NotImplementedException();
        }

        private bool SendTechReport(bool _robot, codeMode _mode, codeFormatMIG _formatMig, codeFormatSTAR _formatStar, codeFormatSSP _formatSsp, codeFormatINFO _formatInfo, string _pathServices, string _pathFio, int _senderGroupID, string _fileFullPath, long _length, DateTime _fileDate, string _sha256, int _docID, out DateTime _timeUpload, string _numberDoc, int _status, codeSender _sender, string _reason, int _partnerID, int _partnerCompanyID, List<Partner> _listPartner, codeSenderGroup _senderGroup)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
