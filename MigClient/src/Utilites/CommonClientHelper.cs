using Valdeto.Mig.Model;

namespace Valdeto.Mig.Utilites
{
    /// <summary>
    /// Статусы документов в журналах
    /// </summary>
    public static class CommonClientHelper
    {
        #region Статус документа МИГ

        /// <summary>
        /// Код статуса по ИД статуса из БД (1 - отправлен, 2 - получен, 3 - не обработан);
        /// другой ИД дает All
        /// </summary>
        public static codeStatus StatusToCode(int _statusID)
        {
            switch (_statusID)
            {
                case 1: return codeStatus.Send;
                case 2: return codeStatus.Recieve;
                case 3: return codeStatus.Unwork;
                default: return codeStatus.All;
            }
        }

        /// <summary>
        /// Описание статуса по ИД статуса из БД
        /// </summary>
        public static string StatusToString(int _statusID)
        {
            switch (StatusToCode(_statusID))
            {
                case codeStatus.Send: return "Отправлен";
                case codeStatus.Recieve: return "Получен";
                case codeStatus.Unwork: return "Не обработан";
                default: return string.Empty;
            }
        }

        #endregion

        #region Статус пакета Банка России

        /// <summary>
        /// Альтернативный ИД статуса (SN_FcsmStatus в БД) по коду возврата из уведомления:
        /// числовое значение кода; код не из цифр дает "0"
        /// </summary>
        public static string GetFcsmStatusAlternativeIDOnID(string _id)
        {
            return CommonHelper.ToInt32(_id).ToString();
        }

        /// <summary>
        /// Код возврата по альтернативному ИД статуса (SN_FcsmStatus в БД); 0 - статуса еще нет
        /// </summary>
        public static string GetFcsmStatusIDOnAlternativeID(int _alternativeID)
        {
            return _alternativeID > 0 ? _alternativeID.ToString() : string.Empty;
        }

        #endregion

        #region Главное окно

        /// <summary>
        /// Главное окно программы среди открытых окон приложения; null, если его нет
        /// </summary>
        public static MainClient GetMainClient()
        {
            if (System.Windows.Application.Current == null) { return null; }

            foreach (System.Windows.Window _window in System.Windows.Application.Current.Windows)
            {
                if (_window is MainClient) { return _window as MainClient; }
            }

            return null;
        }

        #endregion
    }
}
