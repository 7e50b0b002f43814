using System;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;

using Valdeto.Mig.Model;
using Valdeto.Mig.Utilites;

#pragma warning disable 1591

namespace Valdeto.Mig.MigService
{
    /// <summary>
    /// Клиент сервера обмена (контракт MigService.IService, адрес - в App.config).
    /// Все обращения программы к серверу идут через Take/Do: ошибка вызова пишется в лог и
    /// показывается пользователю, а вызывающий получает значение по умолчанию (null, false) и
    /// поступает с ним сам.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ServiceClient : System.ServiceModel.ClientBase<Valdeto.Mig.MigService.IService>, Valdeto.Mig.MigService.IService
    {
        #region Constructors
        /// <summary>
        /// Единственная точка доступа контракта MigService.IService из App.config
        /// </summary>
        public ServiceClient()
        {
        }

        public ServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public ServiceClient(Binding binding, EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }
        #endregion

        #region Calls
        /// <summary>
        /// Вызов сервера с результатом. При ошибке - запись в лог под именем вызова, сообщение
        /// пользователю (окно owner) и default(T).
        /// </summary>
        public T Take<T>(object owner, Func<T> call, string name)
        {
            try
            {
                return call();
            }
            catch (Exception ex)
            {
                LogHelper.addLog(name, ex);
                if (owner != null) { ShowError(owner, "Ошибка обращения к серверу (" + name + "):" + Environment.NewLine + ex.Message); }
                return default(T);
            }
        }

        /// <summary>
        /// Вызов сервера без результата. При ошибке - запись в лог и сообщение пользователю.
        /// </summary>
        public void Do(object owner, Action call)
        {
            try
            {
                call();
            }
            catch (Exception ex)
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, ex);
                if (owner != null) { ShowError(owner, "Ошибка обращения к серверу:" + Environment.NewLine + ex.Message); }
            }
        }

        /// <summary>
        /// Сообщение показывается в потоке окна и не задерживает вызывающий поток (вызовы идут и из
        /// фоновых обработчиков).
        /// </summary>
        private static void ShowError(object owner, string text)
        {
            System.Windows.Window _window = owner as System.Windows.Window;
            if (_window == null) { return; }

            _window.Dispatcher.BeginInvoke((Action)(() =>
            {
                System.Windows.MessageBox.Show(_window, text, "Сервер", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }));
        }
        #endregion

        #region Sql
        /// <summary>
        /// Один запрос к БД сервера: запрос упаковывается, уходит в IService.SqlExecute, ответ
        /// распаковывается. При ошибке упаковки, вызова или распаковки - null (читатели ответа
        /// проверяют resp != null).
        /// </summary>
        public SqlResponse SqlExecute(object owner, SqlRequest request)
        {
            string _error = string.Empty;

            byte[] _data = CommonHelper.CompressAndSerialize(request, out _error);
            if (_error.Length > 0)
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, _error);
                return null;
            }

            byte[] _result = Take(owner, () => SqlExecute(VarsHelper._clientGuid, _data, false), "SqlExecute");
            if ((_result == null) || (_result.Length == 0))
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Ответ сервера пуст ...");
                return null;
            }

            SqlResponse _response = CommonHelper.DecompressAndDeserialize(_result, out _error) as SqlResponse;
            if (_error.Length > 0)
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Ошибка данных: " + _error);
                return null;
            }

            if ((_response != null) && (_response.Error != string.Empty))
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Ошибка сервера: " + _response.Error);
            }

            return _response;
        }
        #endregion

        #region IService
        public byte[] Connect(System.Guid _guid, string _version, System.Collections.Generic.Dictionary<int, int> _listCount)
        {
            return base.Channel.Connect(_guid, _version, _listCount);
        }

        public byte[] IsConnected(System.Guid _guid)
        {
            return base.Channel.IsConnected(_guid);
        }

        public void Disconnect(System.Guid _guid)
        {
            base.Channel.Disconnect(_guid);
        }

        public bool KeepConnection(System.Guid _guid)
        {
            return base.Channel.KeepConnection(_guid);
        }

        public bool IsCertValid(System.Guid _guid, string _serialNumber)
        {
            return base.Channel.IsCertValid(_guid, _serialNumber);
        }

        public byte[] GetServerCertificate(System.Guid _guid)
        {
            return base.Channel.GetServerCertificate(_guid);
        }

        public string GetVersion(System.Guid _guid)
        {
            return base.Channel.GetVersion(_guid);
        }

        public string GetMinVersion(System.Guid _guid)
        {
            return base.Channel.GetMinVersion(_guid);
        }

        public System.DateTime GetServerDateTime(System.Guid _guid)
        {
            return base.Channel.GetServerDateTime(_guid);
        }

        public System.DateTime GetServerDateTimeUTC(System.Guid _guid)
        {
            return base.Channel.GetServerDateTimeUTC(_guid);
        }

        public byte[] GetCades(System.Guid _guid, byte[] _message)
        {
            return base.Channel.GetCades(_guid, _message);
        }

        public byte[] GetCadesInfo(System.Guid _guid, byte[] _content, byte[] _stamp)
        {
            return base.Channel.GetCadesInfo(_guid, _content, _stamp);
        }

        public byte[] GetListPartner(System.Guid _guid, Valdeto.Mig.Enums.codeMode _mode)
        {
            return base.Channel.GetListPartner(_guid, _mode);
        }

        public byte[] GetThemes(System.Guid _guid, string _name)
        {
            return base.Channel.GetThemes(_guid, _name);
        }

        public byte[] GetTheme(System.Guid _guid, Valdeto.Mig.Enums.codeThemeValdeto _theme)
        {
            return base.Channel.GetTheme(_guid, _theme);
        }

        public byte[] GetSetting(System.Guid _guid, string _name)
        {
            return base.Channel.GetSetting(_guid, _name);
        }

        public byte[] SqlExecute(System.Guid _guid, byte[] _data, bool _log)
        {
            return base.Channel.SqlExecute(_guid, _data, _log);
        }

        public Valdeto.Mig.MigService.UploadResponse Upload(Valdeto.Mig.MigService.UploadRequest request)
        {
            return base.Channel.Upload(request);
        }

        public Valdeto.Mig.MigService.DownloadResponse Download(Valdeto.Mig.MigService.DownloadRequest request)
        {
            return base.Channel.Download(request);
        }

        public byte[] GetTechSign(System.Guid _guid, byte[] _service)
        {
            return base.Channel.GetTechSign(_guid, _service);
        }

        public byte[] GetNotarySign(System.Guid _guid, byte[] _content)
        {
            return base.Channel.GetNotarySign(_guid, _content);
        }

        public byte[] GetNotariatResponse(System.Guid _guid, byte[] _request)
        {
            return base.Channel.GetNotariatResponse(_guid, _request);
        }

        public void SendNotice(System.Guid _guid, byte[] _data)
        {
            base.Channel.SendNotice(_guid, _data);
        }
        #endregion
    }
}
