using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Threading;
using Valdeto.Mig.Enums;
using Valdeto.Mig.MigService;
using Valdeto.Mig.Model;
using Valdeto.Mig.Utilites;

namespace Valdeto.Mig
{
    /// <summary>
    /// Вход пользователя по сертификату и соединение с сервером обмена
    /// </summary>
    public partial class MainClient
    {
        #region Окно

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Версия: " + Assembly.GetExecutingAssembly().GetName().Version);

            //предельный размер отправляемого файла: файл уходит на сервер целиком, одним сообщением
            _maxSize = 50 * 1024 * 1024;
            _maxSizeMess = "50 Мб";

            //пути структуры папок (FillPath / FindPath)
            alPath = new ArrayList();

            //таймеры создаются остановленными: запускают их SetTimerManual / SetTimerAuto
            _timerManual = new DispatcherTimer();
            //ручной режим: журнал перечитывается после 5 минут без действий пользователя
            _timerManual.Interval = TimeSpan.FromMinutes(5);
            _timerManual.Tick += new EventHandler(TimerManual_Tick);
            _timerAuto = new DispatcherTimer();

            //первый вход: списки контрагентов и групп строятся из данных входа один раз
            _firstRun = true;
            UserConnect();
            _firstRun = false;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Завершение работы ...");

            //останавливаем таймеры
            if (_timerManual != null && _timerManual.IsEnabled) _timerManual.Stop();
            if (_timerAuto != null && _timerAuto.IsEnabled) _timerAuto.Stop();

            //закрываем сеанс на сервере
            UserDisconnect();

            //сохраняем настройки пользователя
            UserSettings.Default.Save();
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            //размещение элементов при новом размере выполняет WPF; размер окна код не хранит и не читает
        }

        private void Window_LocationChanged(object sender, EventArgs e)
        {
            //положение окна код не хранит и не читает
        }

        private void Window_Activated(object sender, EventArgs e)
        {
            //при возврате в окно делать нечего: вход выполняется при загрузке окна (Window_Loaded)
        }

        #endregion

        #region Пользователь

        //сертификат пользователя: просмотр сертификата сеанса, без сеанса - выбор сертификата и вход
        private void btnCert_Click(object sender, RoutedEventArgs e)
        {
            SetStatusText("");
            if (VarsHelper._clientX509 == null || VarsHelper._clientID == 0)
            {
                UserChange();
                return;
            }
            X509Certificate2UI.DisplayCertificate(VarsHelper._clientX509, new System.Windows.Interop.WindowInteropHelper(this).Handle);
        }

        //смена пользователя
        private void btnUserChange_Click(object sender, RoutedEventArgs e)
        {
            UserChange();
        }

        //смена пользователя (панель инструментов): как кнопка заголовка, пока заголовок доступен
        //(во время отправки, приема и работы робота код заголовок отключает)
        private void toolUser_Click(object sender, RoutedEventArgs e)
        {
            if (!gridHeader.IsEnabled) return;
            UserChange();
        }

        /// <summary>
        /// Выбор другого сертификата и новое соединение. Пока не выбран новый сертификат, текущий
        /// сеанс сохраняется.
        /// </summary>
        private void UserChange()
        {
            SetTimerManual(false);
            SetStatusText("");
            UserConnect();
        }

        /// <summary>
        /// Вход: выбор сертификата, соединение с сервером (IService.Connect), данные входа
        /// (InitInfo), заголовок, настройки пользователя и первый канал (МИГ). Без сертификата или
        /// при отказе сервера сеанса нет: рабочая часть окна недоступна, доступны только смена
        /// пользователя и заголовок.
        /// </summary>
        private void UserConnect()
        {
            SetStatusText("Выбор сертификата ...");

            X509Certificate2 _x509 = TrustHelper.GetCertificateX509("Выберите сертификат для входа в систему", true);
            if (_x509 == null)
            {
                //сообщение о том, что сертификат не выбран или не найден, показал TrustHelper
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Сертификат не выбран ...");
                if (VarsHelper._clientID == 0)
                {
                    SetSession(false);
                    SetStatusText("Пользователь не определен ...");
                }
                else
                {
                    //текущий сеанс остается
                    SetStatusText("");
                    SetTimerManual(true);
                }
                return;
            }

            //прежний сеанс закрываем
            UserDisconnect();

            VarsHelper._clientX509 = _x509;
            LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Сертификат: " + _x509.SerialNumber + "|" + _x509.Subject);

            SetStatusText("Соединение с сервером ...");

            //клиент сервера с сертификатом пользователя; адрес - в App.config
            VarsHelper._client = new ServiceClient();
            VarsHelper._client.ClientCredentials.ClientCertificate.Certificate = _x509;

            //ключ сеанса создает клиент, сервер связывает с ним пользователя сертификата
            VarsHelper._clientGuid = Guid.NewGuid();

            string _version = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            //сервер передает при входе первую страницу входящих МИГ: размер страницы - по списку журнала
            Dictionary<int, int> _listCount = new Dictionary<int, int>();
            _listCount.Add((int)codeMode.MIG, GetPageSize(toolComboDocInPageSize));

            //ошибку вызова показывает и пишет в лог сам клиент (Take), ответ тогда null
            byte[] _result = VarsHelper._client.Take(this, () =>
            {
                return VarsHelper._client.Connect(VarsHelper._clientGuid, _version, _listCount);
            }, "Connect");

            InitInfo _initInfo = null;
            string _error = string.Empty;

            if (_result != null && _result.Length > 0)
            {
                _initInfo = CommonHelper.DecompressAndDeserialize(_result, out _error) as InitInfo;
                if (_error.Length > 0) LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Ошибка данных: " + _error);
            }
            else LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Result = null");

            if (_initInfo == null)
            {
                UserDisconnect();
                SetSession(false);
                SetStatusText("Нет соединения с сервером ...");
                return;
            }

            //сервер отказал во входе
            if (!string.IsNullOrEmpty(_initInfo.Error) || _initInfo.UserID == 0)
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Отказ сервера: " + _initInfo.Error);
                UserDisconnect();
                SetSession(false);
                SetStatusText("Пользователь не определен ...");
                if (!string.IsNullOrEmpty(_initInfo.Error))
                {
                    MessageBox.Show("Вход не выполнен ..." + Environment.NewLine + _initInfo.Error);
                }
                else
                {
                    MessageBox.Show("Пользователь не определен ...");
                }
                return;
            }

            //данные входа
            VarsHelper._init = _initInfo;
            VarsHelper._clientID = _initInfo.UserID;
            //первый вывод журнала - из данных входа
            VarsHelper._firstRun = true;

            LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Пользователь: " + _initInfo.UserID + "|" + _initInfo.UserFio + "|" + _initInfo.UserCompany);

            //заголовок
            txtFio.Text = _initInfo.UserFio;
            txtCompany.Text = _initInfo.UserCompany;

            //настройки пользователя
            InitConfig();

            //каналы, доступные пользователю
            menuSTAR.IsEnabled = _initInfo.EnableSTAR;
            menuSSP.IsEnabled = _initInfo.EnableSSP;
            menuFCSM.IsEnabled = _initInfo.EnableFcsm;
            menuNotariat.IsEnabled = _initInfo.EnableNotary;
            menuNotariatBalance.IsEnabled = _initInfo.EnableNotary;

            SetSession(true);

            //первый канал - МИГ с журналом входящих
            menuMIG_Click(menuMIG, new RoutedEventArgs());

            SetStatusText("Соединение установлено ...");
        }

        /// <summary>
        /// Закрытие сеанса на сервере (IService.Disconnect) и клиента сервера
        /// </summary>
        private void UserDisconnect()
        {
            if (VarsHelper._client != null)
            {
                //без окна-владельца: ошибка только в лог
                if (VarsHelper._clientID > 0)
                {
                    VarsHelper._client.Do(null, () =>
                    {
                        VarsHelper._client.Disconnect(VarsHelper._clientGuid);
                    });
                }

                try
                {
                    if (VarsHelper._client.State == System.ServiceModel.CommunicationState.Faulted)
                    {
                        VarsHelper._client.Abort();
                    }
                    else if (VarsHelper._client.State != System.ServiceModel.CommunicationState.Closed)
                    {
                        VarsHelper._client.Close();
                    }
                }
                catch (Exception err)
                {
                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, err);
                    VarsHelper._client.Abort();
                }
            }

            VarsHelper._client = null;
            VarsHelper._clientGuid = Guid.Empty;
            VarsHelper._clientID = 0;
        }

        /// <summary>
        /// Рабочая часть окна: без сеанса документы не показываются, а работать можно только с
        /// заголовком и кнопкой смены пользователя.
        /// </summary>
        private void SetSession(bool _enabled)
        {
            if (!_enabled)
            {
                txtFio.Text = "";
                txtCompany.Text = "";
            }

            menuMain.IsEnabled = _enabled;
            toolMain.IsEnabled = _enabled;
            tabControlMain.Visibility = _enabled ? Visibility.Visible : Visibility.Hidden;
        }

        #endregion
    }
}
