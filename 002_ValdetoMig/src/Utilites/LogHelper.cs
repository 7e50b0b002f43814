using System;
using System.Collections.Generic;

namespace Valdeto.Mig.Utilites
{
    /// <summary>
    /// Протокол работы программы: строки хранятся в UserSettings.Default.LogList
    /// </summary>
    public static class LogHelper
    {
        private static readonly object _lock = new object();

        /// <summary>
        /// Запись в протокол
        /// </summary>
        /// <param name="_method">Метод, из которого пишется запись</param>
        /// <param name="_text">Текст записи</param>
        public static void addLog(string _method, string _text)
        {
            lock (_lock)
            {
                Dictionary<DateTime, string> _list = UserSettings.Default.LogList;
                if (_list == null)
                {
                    _list = new Dictionary<DateTime, string>();
                }

                // Ключ - время записи; записи в один и тот же момент получают следующий тик
                DateTime _date = DateTime.Now;
                while (_list.ContainsKey(_date)) { _date = _date.AddTicks(1); }

                _list.Add(_date, "[" + _method + "] " + _text);
                UserSettings.Default.LogList = _list;
            }
        }

        /// <summary>
        /// Запись ошибки в протокол
        /// </summary>
        /// <param name="_method">Метод, из которого пишется запись</param>
        /// <param name="_ex">Ошибка</param>
        public static void addLog(string _method, Exception _ex)
        {
            addLog(_method, _ex.Message + Environment.NewLine + _ex.StackTrace);
        }
    }
}
