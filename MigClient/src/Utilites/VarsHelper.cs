using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using Valdeto.Mig.Enums;
using Valdeto.Mig.Model;

namespace Valdeto.Mig.Utilites
{
    /// <summary>
    /// Общее состояние программы: текущий пользователь, его сертификат и связь с сервером
    /// </summary>
    public static class VarsHelper
    {
        #region Пользователь и сервер

        /// <summary>
        /// Данные, полученные от сервера при подключении
        /// </summary>
        public static InitInfo _init;

        /// <summary>
        /// Клиент сервиса МИГ
        /// </summary>
        public static Valdeto.Mig.MigService.ServiceClient _client;

        /// <summary>
        /// Идентификатор сессии на сервере
        /// </summary>
        public static Guid _clientGuid = Guid.Empty;

        /// <summary>
        /// ИД пользователя (ключ настроек UserSettings.ConfigList); 0 - пользователь не определен
        /// </summary>
        public static int _clientID;

        /// <summary>
        /// Сертификат ЭП пользователя
        /// </summary>
        public static X509Certificate2 _clientX509;

        /// <summary>
        /// Первый вывод журнала берет данные из _init, без запроса к серверу
        /// </summary>
        public static bool _firstRun = true;

        #endregion

        #region Отправка

        /// <summary>
        /// Тематика отправки документа сотруднику ПАРТАД
        /// </summary>
        public static codeThemeValdeto _themaValdeto = codeThemeValdeto.None;

        /// <summary>
        /// Тематики отправки, доступные выбранному сотруднику ПАРТАД (сервер, GetThemes)
        /// </summary>
        public static List<codeThemeValdeto> _partnerThemes = new List<codeThemeValdeto>();

        /// <summary>
        /// Получатель документа (ФИО)
        /// </summary>
        public static string _partnerName = string.Empty;

        /// <summary>
        /// Отправитель - ПАРТАД
        /// </summary>
        public static bool _isValdeto;

        /// <summary>
        /// Сетевая папка МИГ для копий документов ПАРТАД
        /// </summary>
        public static string _pathMig;

        /// <summary>
        /// Журналы выводятся в общем виде (Uniform)
        /// </summary>
        public static bool _uniformDoc;

        /// <summary>
        /// Шифровать пакет для Банка России
        /// </summary>
        public static bool _isFcsmEncrypt;

        /// <summary>
        /// Сертификат шифрования Банка России
        /// </summary>
        public static X509Certificate2 _fcsmX509;

        /// <summary>
        /// Выбранный участник реестра СТАР
        /// </summary>
        public static StarMember _starMember;

        #endregion
    }
}
