using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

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
        /// Текст протокола: записи по времени, по одной в строке
        /// </summary>
        public static string GetLog()
        {
            lock (_lock)
            {
                StringBuilder _text = new StringBuilder();
                Dictionary<DateTime, string> _list = UserSettings.Default.LogList;
                if (_list != null)
                {
                    foreach (KeyValuePair<DateTime, string> _item in _list.OrderBy(x => x.Key))
                    {
                        _text.AppendLine(_item.Key.ToString("dd.MM.yyyy HH:mm:ss.fff") + " " + _item.Value);
                    }
                }
                return _text.ToString();
            }
        }

        /// <summary>
        /// Очистка протокола
        /// </summary>
        public static void Clear()
        {
            lock (_lock)
            {
                UserSettings.Default.LogList = new Dictionary<DateTime, string>();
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
