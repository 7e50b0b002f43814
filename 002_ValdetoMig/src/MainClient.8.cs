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
    /// Запуск окна и члены MainClient, которые вызывает код остальных частей окна.
    /// </summary>
    public partial class MainClient
    {
        #region Запуск окна

        /// <summary>
        /// Окно строится кодом: разметки XAML у него нет.
        /// </summary>
        public MainClient()
        {
            InitializeComponent();
        }

        private bool _contentLoaded;

        /// <summary>
        /// Создает элементы окна и подписывает обработчики (ConnectLayout), затем размещает их в
        /// окне (PlaceControls). Выполняется один раз: ConnectLayout добавляет ресурсы окна по ключу.
        /// </summary>
        public void InitializeComponent()
        {
            if (_contentLoaded) { return; }
            _contentLoaded = true;

            ConnectLayout();
            PlaceControls();
        }

        /// <summary>
        /// Разметки нет, подключать нечего: элементы создает и подписывает ConnectLayout.
        /// </summary>
        void IComponentConnector.Connect(int connectionId, object target)
        {
        }

        void IStyleConnector.Connect(int connectionId, object target)
        {
        }

        /// <summary>
        /// Дескриптор окна: диалоги Windows Forms принимают окно владельцем.
        /// </summary>
        IntPtr System.Windows.Forms.IWin32Window.Handle
        {
            get { return new WindowInteropHelper(this).Handle; }
        }

        #endregion

        #region Журналы документов

        private void lstDocIn_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SetStatusText("");
            SetVerifyAllCollapse();
            SetTimerManual(true);
        }

        private void lstDocOut_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SetStatusText("");
            SetVerifyAllCollapse();
            SetTimerManual(true);
        }

        /// <summary>
        /// Текст строки состояния. Вызывается и из фоновых потоков (отправка, прием, робот),
        /// поэтому запись идет через Dispatcher.
        /// </summary>
        private void SetStatusText(string _text)
        {
            labStatus.Dispatcher.Invoke(new Action(() =>
            {
                labStatus.Content = _text;
            }));
        }

        /// <summary>
        /// На время ручной операции (false) меню, списки и панели документов недоступны и
        /// показана общая полоса ожидания; true все возвращает. Главную панель инструментов и
        /// заголовок вызывающий код включает сам.
        /// </summary>
        private void SetDocVisible(bool _enabled)
        {
            menuMain.IsEnabled = _enabled;
            menuJournal.IsEnabled = _enabled;
            menuService.IsEnabled = _enabled;
            menuAbout.IsEnabled = _enabled;
            menuHelp.IsEnabled = _enabled;
            menuExit.IsEnabled = _enabled;

            toolVisual.IsEnabled = _enabled;

            gridLeft.IsEnabled = _enabled;

            tabControlDoc.IsEnabled = _enabled;

            toolDocIn.IsEnabled = _enabled;
            toolDocInShow.IsEnabled = _enabled;
            toolTechIn.IsEnabled = _enabled;
            toolDocOut.IsEnabled = _enabled;
            toolDocOutShow.IsEnabled = _enabled;
            toolTechOut.IsEnabled = _enabled;
            toolDocFcsm.IsEnabled = _enabled;
            toolFcsmEncrypt.IsEnabled = _enabled;
            toolDocFcsmShow.IsEnabled = _enabled;
            toolTechFcsm.IsEnabled = _enabled;

            _progressAuto.Visibility = _enabled ? Visibility.Collapsed : Visibility.Visible;
            _progressBar.IsIndeterminate = !_enabled;
        }

        /// <summary>
        /// Размер страницы журнала по выбранному значению списка (строка или ComboBoxItem с
        /// числом). Без выбора или при значении не больше нуля - размер по умолчанию.
        /// </summary>
        private int GetPageSize(ComboBox _combo)
        {
            int _pageSize = 0;

            object _item = _combo.SelectedItem;
            if (_item is ComboBoxItem) { _item = (_item as ComboBoxItem).Content; }

            if (_item == null || !int.TryParse(_item.ToString(), out _pageSize) || _pageSize <= 0)
            {
                _pageSize = _pageSizeDefault;
            }

            return _pageSize;
        }

        private const int _pageSizeDefault = 50;

        private DataSet GetDocIn(int _ssp, string _name, int _modeID, int _partnerID, int _page, int _pageSize, int _filter, DateTime? _dateStart, DateTime? _dateEnd, int _status)
        {
            throw new NotImplementedException();
        }

        private DataSet GetDocInSTAR(string _name, int _modeID, int _partnerID, int _page, int _pageSize, int _filter, DateTime? _dateStart, DateTime? _dateEnd, int _status)
        {
            throw new NotImplementedException();
        }

        private List<TechInfo> GetTechIn(string _name, long _docID)
        {
            throw new NotImplementedException();
        }

        #endregion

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

        #region Прием, сохранение и печать документа; квитанции и штампы

        private void toolDocInSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolDocInPrint_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private byte[] ReceiveFileFromServer(BackgroundWorker _worker, bool _robot, long _docID, string _number, int _techID, bool _statusMustBeChanged, bool _print)
        {
            throw new NotImplementedException();
        }

        private void PrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolTechInSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolTechOutSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void TechSave(DocInfo _doc, TechInfo _tech, bool _robot)
        {
            throw new NotImplementedException();
        }

        private void toolDocFraudStampSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolDocFraudStamp_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolDocInStampSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolDocInStamp_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolDocOutStampSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolDocOutStamp_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolTechFraudStampSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolTechFraudStamp_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolTechInStampSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolTechInStamp_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolTechOutStampSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolTechOutStamp_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolCheckDocInEncrypt_Checked(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolCheckDocInEncrypt_Unchecked(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolCheckDocInInit_Checked(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolCheckDocInInit_Unchecked(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolCheckDocInSign_Checked(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolCheckDocInSign_Unchecked(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Робот

        private void toolRobotStart_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolRobotStop_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Таймер ручного режима: false - остановить (на время операции), true - начать отсчет
        /// заново (любое действие пользователя). По истечении интервала без действий журнал
        /// перечитывается (TimerManual_Tick). Пока работает робот, таймер не запускается.
        /// </summary>
        private void SetTimerManual(bool _start)
        {
            //таймеры создаются при загрузке окна
            if (_timerManual == null) { return; }

            _timerManual.Stop();

            if (!_start) { return; }

            //работает робот: выбран хотя бы один канал или ждет следующий запуск
            if (_autoMode != codeMode.None || _timerAuto.IsEnabled) { return; }

            _timerManual.Start();
        }

        /// <summary>
        /// Пользователь не работал с окном интервал таймера: журнал выбранного режима
        /// перечитывается, как кнопкой "Обновить" (она же запускает таймер снова). Без сеанса, во
        /// время операции, работы робота канала и не на вкладке документов таймер остается
        /// остановленным до следующего действия пользователя.
        /// </summary>
        private void TimerManual_Tick(object sender, EventArgs e)
        {
            _timerManual.Stop();

            if (!toolRefresh.IsEnabled || !tabControlDoc.IsEnabled || tabControlMain.SelectedItem != tabDocs) { return; }

            toolRefresh_Click(toolRefresh, new RoutedEventArgs());
        }

        private void SetTimerAuto()
        {
            throw new NotImplementedException();
        }

        private bool RobotTest()
        {
            throw new NotImplementedException();
        }

        private void AutoZero(codeMode _mode)
        {
            throw new NotImplementedException();
        }

        private void RobotStart(bool _all)
        {
            throw new NotImplementedException();
        }

        private void RobotStop(codeMode _mode)
        {
            throw new NotImplementedException();
        }

        private int RobotCount()
        {
            throw new NotImplementedException();
        }

        private void RequestListPartner(codeMode _mode)
        {
            throw new NotImplementedException();
        }

        private List<DocInfo> NewDocIn(string _name)
        {
            throw new NotImplementedException();
        }

        private List<UserFileInfo> NewDocOut(codeMode _mode)
        {
            throw new NotImplementedException();
        }

        private DataSet GetTechRequireUpdate(string _name)
        {
            throw new NotImplementedException();
        }

        private DataSet GetRefreshFcsm(string _name)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Банк России (ФЦСМ)

        /// <summary>
        /// Новый поток отправки отчета в Банк России на каждый запуск (как InitWorkerNotary).
        /// </summary>
        private void InitWorkerDocFcsm()
        {
            _workerDocFcsm = new BackgroundWorker();
            _workerDocFcsm.WorkerReportsProgress = true;
            _workerDocFcsm.WorkerSupportsCancellation = true;
            _workerDocFcsm.DoWork += new DoWorkEventHandler(WorkerDocFcsm_DoWork);
            _workerDocFcsm.ProgressChanged += new ProgressChangedEventHandler(WorkerDocFcsm_ProgressChanged);
            _workerDocFcsm.RunWorkerCompleted += new RunWorkerCompletedEventHandler(WorkerDocFcsm_RunWorkerCompleted);
        }

        private bool SendToFcsm(bool _robot, BackgroundWorker _worker, string _fileFullPath)
        {
            throw new NotImplementedException();
        }

        private void TechSaveFCSM(DocFcsmInfo _doc, TechFcsmInfo _tech, bool _robot)
        {
            throw new NotImplementedException();
        }

        private void InsertTechFCSM(int _docID, string _status, string _dateChange, string _numberIn, string _dateIn, string _numberOut, string _dateOut, string _file, string _fileZip, string _serialNumber, string _dateSign, string _comment)
        {
            throw new NotImplementedException();
        }

        private void UpdateFCSM(int _docID, string _status, string _name, string _dateChange, string _numberIn, string _dateIn, string _numberOut, string _dateOut)
        {
            throw new NotImplementedException();
        }

        private void toolTechFcsmNote_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolTechFcsmStampSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolTechFcsmStamp_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Нотариат

        private void WorkerNotary_DoWork(object sender, DoWorkEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void WorkerNotary_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void WorkerNotary_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void NotaryReport_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuNotariatBalance_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        public string NotaryBalance(string _dateStart, string _dateEnd, bool _company)
        {
            throw new NotImplementedException();
        }

        private void InsertNotary()
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Подпись и шифрование

        private void menuEncode_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuDecode_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuStamp_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuStampView_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuValidation_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Настройки, контрагенты, журналы, протокол, справка

        private void lstModeConfigFCSM_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void lstModeConfigMIG_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void lstModeConfigSSP_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void lstModeConfigSTAR_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void lstConfigMIGGroupAll_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void lstConfigMIGGroup_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void lstConfigMIGPartner_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void lstConfigSSPPartner_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void lstConfigSTARGroupAll_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void lstConfigSTARGroup_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void lstConfigSTARPartner_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigMIGFolderClear_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigMIGFolderSampleExport_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigMIGFolderSampleImport_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigMIGFolderSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigMIGGroupAllAdd_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigMIGGroupAllDelete_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigMIGGroupAllPartnerSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigMIGGroupAllPartnerSelectAll_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigMIGGroupAllPartnerSelectCompany_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigMIGGroupAllPartnerUnselect_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigMIGPartnerAllSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigMIGPartnerAllSelectAll_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigMIGPartnerAllSelectCompany_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigMIGPartnerAllUnselect_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSSPFolderClear_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSSPFolderSampleExport_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSSPFolderSampleImport_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSSPFolderSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSSPPartnerAllSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSSPPartnerAllSelectAll_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSSPPartnerAllSelectCompany_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSSPPartnerAllUnselect_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSTARFolderClear_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSTARFolderSampleExport_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSTARFolderSampleImport_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSTARFolderSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSTARGroupAllAdd_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSTARGroupAllDelete_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSTARGroupAllPartnerSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSTARGroupAllPartnerSelectAll_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSTARGroupAllPartnerSelectCompany_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSTARGroupAllPartnerUnselect_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSTARPartnerAllSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSTARPartnerAllSelectAll_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSTARPartnerAllSelectCompany_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSTARPartnerAllUnselect_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void FillConfigMIGPartnerAll()
        {
            throw new NotImplementedException();
        }

        private void FillConfigSTARPartnerAll()
        {
            throw new NotImplementedException();
        }

        private void FillConfigSSPPartnerAll()
        {
            throw new NotImplementedException();
        }

        private void FillConfigMIGGroupAll()
        {
            throw new NotImplementedException();
        }

        private void FillConfigSTARGroupAll()
        {
            throw new NotImplementedException();
        }

        private void FillConfigMIGGroupAllPartner(int _groupID)
        {
            throw new NotImplementedException();
        }

        private void FillConfigSTARGroupAllPartner(int _groupID)
        {
            throw new NotImplementedException();
        }

        private void Path_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuSetupFCSM_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuSetupProgramm_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuSetupReset_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuSetupRestore_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuSetupSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuSetupUserMIG_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuSetupUserSSP_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuSetupUserSTAR_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuListPartnerMIG_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuListPartnerSSP_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuListPartnerSTAR_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuJournalDocInMIG_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuJournalDocInSSP_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuJournalDocInSTAR_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuJournalDocOutMIG_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuJournalDocOutSSP_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuJournalDocOutSTAR_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuJournalFcsm_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Заголовок подменю: щелчок приходит сюда от каждого пункта журналов после его
        /// обработчика; это действие пользователя - таймер ручного режима начинает отсчет заново.
        /// </summary>
        private void menuJournal_Click(object sender, RoutedEventArgs e)
        {
            SetTimerManual(true);
        }

        private void menuLogClear_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuLogSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuLogShow_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Заголовок подменю: щелчок приходит сюда от каждого пункта сервиса (и от пунктов без
        /// своего обработчика) после его обработчика; таймер ручного режима начинает отсчет заново.
        /// </summary>
        private void menuService_Click(object sender, RoutedEventArgs e)
        {
            SetTimerManual(true);
        }

        private void statusInfo_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolVisual_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolVisualClose_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuExit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        #endregion
    }
}
