using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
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
    /// Робот: автоматический обмен по каналам.
    /// </summary>
    public partial class MainClient
    {
        #region Робот

        /// <summary>
        /// Разделы робота в порядке обработки (WorkerAuto_DoWork).
        /// </summary>
        private static readonly codeMode[] _robotModes = { codeMode.MIG, codeMode.STAR, codeMode.SSP, codeMode.FCSM };

        /// <summary>
        /// Файл старта робота в корневой папке пользователя: открыт, пока робот включен, так что
        /// вторая копия программы с теми же папками робота не запустит.
        /// </summary>
        private FileStream _robotFile;

        //запуск робота по всем разделам
        private void toolRobotStart_Click(object sender, RoutedEventArgs e)
        {
            //признак обработки - все по отдельности
            VarsHelper._uniformDoc = false;
            //останавливаем таймер
            SetTimerManual(false);
            //статус очистить
            SetStatusText("");
            //сворачиваем представление проверок
            SetVerifyAllCollapse();
            //Начало работы робота (блокировки и файл старта)
            if (!RobotTest())
            {
                SetTimerManual(true);
                return;
            }
            //все разделы, доступные пользователю
            _autoMode |= codeMode.MIG;
            if (VarsHelper._init.EnableSTAR) _autoMode |= codeMode.STAR;
            if (VarsHelper._init.EnableSSP) _autoMode |= codeMode.SSP;
            if (VarsHelper._init.EnableFcsm) _autoMode |= codeMode.FCSM;
            //обнуляем переменные
            foreach (codeMode _mode in _robotModes)
            {
                if (_autoMode.HasFlag(_mode)) AutoZero(_mode);
            }
            //СТАРТ робота
            RobotStart(true);
            //обновляем доступность
            RefreshEnabled();
        }

        //остановка робота по всем разделам
        private void toolRobotStop_Click(object sender, RoutedEventArgs e)
        {
            //статус очистить
            SetStatusText("");
            //останавливаем роботов всех разделов
            foreach (codeMode _mode in _robotModes)
            {
                if (_autoMode.HasFlag(_mode)) RobotStop(_mode);
            }
            //обновляем доступность
            RefreshEnabled();
            //запускаем таймер
            SetTimerManual(true);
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

        /// <summary>
        /// Следующий запуск робота: через интервал таймер запускает обработку снова
        /// (TimerAuto_Tick).
        /// </summary>
        private void SetTimerAuto()
        {
            if (_timerAuto == null) { return; }

            _timerAuto.Stop();
            _timerAuto.Interval = TimeSpan.FromMinutes(5);
            //обработчик подписан один раз
            _timerAuto.Tick -= TimerAuto_Tick;
            _timerAuto.Tick += TimerAuto_Tick;
            _timerAuto.Start();
        }

        private void TimerAuto_Tick(object sender, EventArgs e)
        {
            _timerAuto.Stop();

            //робот остановлен или обработка еще идет
            if (RobotCount() == 0 || _workerAuto != null) { return; }

            RobotStart(false);
        }

        /// <summary>
        /// Проверки перед запуском робота: пользователь, обработка не идет, папки указаны; затем
        /// файл старта. false - запуск отменен (сообщение показано).
        /// </summary>
        private bool RobotTest()
        {
            if (VarsHelper._clientID == 0)
            {
                MessageBox.Show("Пользователь не определен ...");
                return false;
            }

            //обработка уже идет: новый запуск - после ее завершения
            if (_workerAuto != null)
            {
                MessageBox.Show("Робот уже выполняет обработку. Повторите запуск после ее завершения ...");
                return false;
            }

            InitConfig();
            ConfigInfo _configInfo = UserSettings.Default.ConfigList[VarsHelper._clientID];

            if (_configInfo.Root.Length == 0 || _configInfo.Docs.Length == 0 || _configInfo.OutboxInit.Length == 0)
            {
                MessageBox.Show("Не указаны папки документов. Укажите их в настройках ...");
                return false;
            }

            //робот уже включен (ждет следующего запуска): файл старта открыт
            if (_robotFile != null) { return true; }

            string _file = CommonHelper.OneSlash(_configInfo.Root + @"\robot.start", true);
            try
            {
                Directory.CreateDirectory(_configInfo.Root);
                //файл остается открытым до остановки робота (RobotStop)
                _robotFile = new FileStream(_file, FileMode.Create, FileAccess.Write, FileShare.Read);
                byte[] _text = System.Text.Encoding.UTF8.GetBytes(VarsHelper._clientID + " " + Environment.MachineName + " " + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));
                _robotFile.Write(_text, 0, _text.Length);
                _robotFile.Flush();
            }
            catch (Exception err)
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, err);
                if (_robotFile != null) { _robotFile.Close(); _robotFile = null; }
                MessageBox.Show("Не удалось создать файл старта робота [" + _file + "]. Возможно, робот уже запущен в другой копии программы ..." + Environment.NewLine + err.Message);
                return false;
            }

            LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Файл старта: " + _file);
            return true;
        }

        /// <summary>
        /// Счетчики панели робота раздела обнуляются.
        /// </summary>
        private void AutoZero(codeMode _mode)
        {
            foreach (object _child in ((Panel)GetRobotPanel(_mode).Content).Children)
            {
                Label _label = _child as Label;
                if (_label != null) { _label.Content = "0"; }
            }
        }

        /// <summary>
        /// Запуск обработки по разделам _autoMode: панели роботов в строке состояния, кнопки
        /// остановки (_all - и общая кнопка), новый поток WorkerAuto.
        /// </summary>
        private void RobotStart(bool _all)
        {
            //ожидание следующего запуска прерывается: обработка начинается сейчас
            if (_timerAuto.IsEnabled) _timerAuto.Stop();

            foreach (codeMode _mode in _robotModes)
            {
                GetRobotPanel(_mode).Visibility = _autoMode.HasFlag(_mode) ? Visibility.Visible : Visibility.Collapsed;
            }

            if (_all)
            {
                toolRobotStart.Visibility = Visibility.Collapsed;
                toolRobotStop.Visibility = Visibility.Visible;
            }
            SetRobotButtons();

            //на время обработки доступны только кнопки робота
            SetDocVisibleRobot(false);
            SetStatusText("Обработка документов роботом ...");
            LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Разделы: " + _autoMode);

            _workerAuto = new BackgroundWorker();
            _workerAuto.WorkerReportsProgress = true;
            _workerAuto.WorkerSupportsCancellation = true;
            _workerAuto.DoWork += new DoWorkEventHandler(WorkerAuto_DoWork);
            _workerAuto.ProgressChanged += new ProgressChangedEventHandler(WorkerAuto_ProgressChanged);
            _workerAuto.RunWorkerCompleted += new RunWorkerCompletedEventHandler(WorkerAuto_RunWorkerCompleted);
            _workerAuto.RunWorkerAsync();
        }

        /// <summary>
        /// Остановка робота раздела. Обработка раздела прерывается перед следующим документом
        /// (WorkerAuto_DoWork читает _autoMode). Без разделов робот останавливается: идущая
        /// обработка отменяется (окно возвращает WorkerAuto_RunWorkerCompleted), ожидание
        /// следующего запуска снимается сразу.
        /// </summary>
        private void RobotStop(codeMode _mode)
        {
            _autoMode &= ~_mode;
            GetRobotPanel(_mode).Visibility = Visibility.Collapsed;
            SetRobotButtons();
            LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Остановлен: " + _mode);

            if (RobotCount() > 0) { return; }

            if (_timerAuto.IsEnabled) _timerAuto.Stop();

            //файл старта закрывается и удаляется
            if (_robotFile != null)
            {
                string _file = _robotFile.Name;
                try
                {
                    _robotFile.Close();
                    File.Delete(_file);
                }
                catch (Exception err)
                {
                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, err);
                }
                _robotFile = null;
            }

            if (_workerAuto != null)
            {
                _workerAuto.CancelAsync();
                SetStatusText("Остановка робота ...");
                return;
            }

            toolRobotStop.Visibility = Visibility.Collapsed;
            toolRobotStart.Visibility = Visibility.Visible;
            SetDocVisible(true);
            gridHeader.IsEnabled = true;
            SetStatusText("Обработка завершена ...");
        }

        /// <summary>
        /// Число разделов, в которых работает робот.
        /// </summary>
        private int RobotCount()
        {
            int _count = 0;
            foreach (codeMode _mode in _robotModes)
            {
                if (_autoMode.HasFlag(_mode)) _count++;
            }
            return _count;
        }

        /// <summary>
        /// Панель робота раздела в строке состояния.
        /// </summary>
        private StatusBarItem GetRobotPanel(codeMode _mode)
        {
            if (_mode == codeMode.MIG) return AutoMIG;
            if (_mode == codeMode.STAR) return AutoSTAR;
            if (_mode == codeMode.SSP) return AutoSSP;
            return AutoFCSM;
        }

        /// <summary>
        /// Кнопки робота раздела, открытого в меню: запуск, пока робот раздела не работает, иначе
        /// остановка (как в lstModeFill*).
        /// </summary>
        private void SetRobotButtons()
        {
            Button _start = toolRobotFCSMStart;
            Button _stop = toolRobotFCSMStop;
            if (_mainMode == codeMode.MIG) { _start = toolRobotMIGStart; _stop = toolRobotMIGStop; }
            else if (_mainMode == codeMode.STAR) { _start = toolRobotSTARStart; _stop = toolRobotSTARStop; }
            else if (_mainMode == codeMode.SSP) { _start = toolRobotSSPStart; _stop = toolRobotSSPStop; }
            else if (_mainMode != codeMode.FCSM) { return; }

            _start.Visibility = _autoMode.HasFlag(_mainMode) ? Visibility.Hidden : Visibility.Visible;
            _stop.Visibility = _autoMode.HasFlag(_mainMode) ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// Список контрагентов раздела с сервера (IService.GetListPartner, упакованный DataSet с
        /// таблицей PartnerMIG, PartnerSTAR или PartnerSSP, как в данных входа) заменяет список
        /// входа; затем списки контрагентов и групп раздела для NewDocOut. Ошибка - только в лог,
        /// остается прежний список.
        /// </summary>
        private void RequestListPartner(codeMode _mode)
        {
            if (VarsHelper._client == null) { return; }

            byte[] _result = VarsHelper._client.Take(null, () =>
            {
                return VarsHelper._client.GetListPartner(VarsHelper._clientGuid, _mode);
            }, "GetListPartner");

            string _error = string.Empty;
            DataSet _ds = null;
            if (_result != null && _result.Length > 0)
            {
                _ds = CommonHelper.DecompressAndDeserialize(_result, out _error) as DataSet;
                if (_error.Length > 0) { LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Ошибка данных: " + _error); }
            }

            try
            {
                if (_mode == codeMode.MIG)
                {
                    if (_ds != null && _ds.Tables["PartnerMIG"] != null) { VarsHelper._init.DataSetPartnerMIG = _ds; }
                    FillListPartnerMIG();
                    _lstFullPartnerMIG = CopyPartners(_lstPartnerMIG);
                    FillListGroupMIG();
                }
                else if (_mode == codeMode.STAR)
                {
                    if (_ds != null && _ds.Tables["PartnerSTAR"] != null) { VarsHelper._init.DataSetPartnerSTAR = _ds; }
                    FillListPartnerSTAR();
                    _lstFullPartnerSTAR = CopyPartners(_lstPartnerSTAR);
                    FillListGroupSTAR();
                }
                else if (_mode == codeMode.SSP)
                {
                    if (_ds != null && _ds.Tables["PartnerSSP"] != null) { VarsHelper._init.DataSetPartnerSSP = _ds; }
                    FillListPartnerSSP();
                    _lstFullPartnerSSP = CopyPartners(_lstPartnerSSP);
                    FillListGroupSSP();
                }
            }
            catch (Exception err)
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, err);
            }
        }

        /// <summary>
        /// Новые входящие документы раздела (ключ _name: "NewDocInMIG", "NewDocInSTAR",
        /// "NewDocInSSP").
        /// </summary>
        private List<DocInfo> NewDocIn(string _name)
        {
            DataTable _table = GetTable(GetRobotDataSet(_name), _name);
            if (_table == null) { return new List<DocInfo>(); }

            return
                (from row in _table.AsEnumerable()
                 select new DocInfo()
                 {
                     ID = CommonHelper.ToInt64(GetValue(row, "SN")),
                     StatusID = CommonHelper.ToInt32(GetValue(row, "SN_Status")),
                     Number = CommonHelper.ToString(GetValue(row, "szNumber"))
                 }).ToList();
        }

        /// <summary>
        /// Новые файлы для отправки: папки исходных файлов (OutboxInit) каждого контрагента и
        /// каждой группы раздела в папке каждого формата, как их строит отправка
        /// (SendFileToServer): Root + Docs + формат + "\" + контрагент (группа) + OutboxInit.
        /// Файл, лежащий в папках нескольких форматов, берется один раз, с первым форматом.
        /// </summary>
        private List<UserFileInfo> NewDocOut(codeMode _mode)
        {
            List<UserFileInfo> _list = new List<UserFileInfo>();
            if (!InitConfig()) { return _list; }
            ConfigInfo _configInfo = UserSettings.Default.ConfigList[VarsHelper._clientID];

            Dictionary<codeFormat, string> _formats = new Dictionary<codeFormat, string>();
            List<UserInfo> _partners = null;
            List<UserInfo> _groups = null;
            if (_mode == codeMode.MIG)
            {
                _formats.Add(codeFormat.RKI, _configInfo.RKI);
                _formats.Add(codeFormat.RND, _configInfo.RND);
                _formats.Add(codeFormat.TRF, _configInfo.TRF);
                _formats.Add(codeFormat.NFD, _configInfo.NFD);
                _partners = _lstFullPartnerMIG;
                _groups = _lstGroupMIG;
            }
            else if (_mode == codeMode.STAR)
            {
                _formats.Add(codeFormat.STAR, _configInfo.STAR);
                _formats.Add(codeFormat.STARZenith, _configInfo.STARZenith);
                _partners = _lstFullPartnerSTAR;
                _groups = _lstGroupSTAR;
            }
            else if (_mode == codeMode.SSP)
            {
                _formats.Add(codeFormat.SSP, _configInfo.SSP);
                _partners = _lstFullPartnerSSP;
                _groups = _lstGroupSSP;
            }

            foreach (KeyValuePair<codeFormat, string> _format in _formats)
            {
                foreach (UserInfo _partner in _partners ?? new List<UserInfo>())
                {
                    AddDocOut(_list, _configInfo, _format.Key, _format.Value, GetPathFioCompany(_partner.ID.ToString(), _partner.Name, _partner.Company), _partner, null);
                }
                foreach (UserInfo _group in _groups ?? new List<UserInfo>())
                {
                    AddDocOut(_list, _configInfo, _format.Key, _format.Value, _group.Name + " (группа)_" + _group.ID.ToString(), null, _group);
                }
            }

            return _list;
        }

        /// <summary>
        /// Файлы папки исходных файлов контрагента (_partner) или группы (_group) в _list.
        /// </summary>
        private void AddDocOut(List<UserFileInfo> _list, ConfigInfo _configInfo, codeFormat _format, string _formFolder, string _member, UserInfo _partner, UserInfo _group)
        {
            string _path = CommonHelper.OneSlash(_configInfo.Root + _configInfo.Docs + _formFolder + @"\" + _member + _configInfo.OutboxInit + @"\", true);
            if (!Directory.Exists(_path)) { return; }

            foreach (string _file in Directory.GetFiles(_path))
            {
                if (_list.Exists(f => f.File == _file)) { continue; }
                _list.Add(new UserFileInfo() { File = _file, Partner = _partner, Group = _group, Format = _format });
            }
        }

        /// <summary>
        /// Квитанции, которые нужно обновить (ключ _name: "TechRequireUpdateMIG", ...).
        /// </summary>
        private DataSet GetTechRequireUpdate(string _name)
        {
            return GetRobotDataSet(_name);
        }

        /// <summary>
        /// Пакеты Банка России, по которым ждут уведомлений (ключ _name: "RefreshFCSM").
        /// </summary>
        private DataSet GetRefreshFcsm(string _name)
        {
            return GetRobotDataSet(_name);
        }

        /// <summary>
        /// Выборка робота по ключу _name для пользователя; null - нет ответа.
        /// </summary>
        private DataSet GetRobotDataSet(string _name)
        {
            Dictionary<string, object> _parameter = new Dictionary<string, object>();
            _parameter.Add("UserID", VarsHelper._clientID);
            SqlRequest _request = new SqlRequest();
            _request.Request.Add(_name, GetSqlParam(_parameter));

            SqlResponse resp = SqlSelect(_request);
            if (resp == null || resp.Response[_name] == null) { return null; }
            return resp.Response[_name].DataSet;
        }

        /// <summary>
        /// Квитанции одного документа (ключ _name: "TechMIG", "TechSTAR", "TechSSP").
        /// </summary>
        private List<TechInfo> GetTechIn(string _name, long _docID)
        {
            return FillTech(_name, _docID, null);
        }
        #endregion
    }
}
