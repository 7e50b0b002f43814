using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;

namespace Valdeto.Mig.Utilites
{
    /// <summary>
    /// Общие преобразования: строки протокола, упаковка объектов для передачи на сервер
    /// </summary>
    public static class CommonHelper
    {
        #region Строки

        /// <summary>
        /// Добавляет перевод строки к непустому тексту
        /// </summary>
        public static string AddNewLine(string _text)
        {
            return string.IsNullOrEmpty(_text) ? string.Empty : _text + Environment.NewLine;
        }

        /// <summary>
        /// Размер массива для протокола
        /// </summary>
        public static string GetLength(byte[] _bytes)
        {
            return _bytes == null ? "null" : _bytes.Length.ToString();
        }

        /// <summary>
        /// Добавляет разделитель слов к непустому тексту
        /// </summary>
        public static string AddNewWord(this string _text)
        {
            return string.IsNullOrEmpty(_text) ? string.Empty : _text + ", ";
        }

        /// <summary>
        /// Удваивает одинарные кавычки в тексте, который уходит в запрос к БД
        /// </summary>
        public static string GetNormOneQuotes(string _text)
        {
            return _text == null ? string.Empty : _text.Replace("'", "''");
        }

        /// <summary>
        /// Убирает из имени файла добавленные к нему дату и время (yyyy.MM.dd_HH.mm.ss[.fff])
        /// </summary>
        public static string ClearDateTime(string _text)
        {
            if (string.IsNullOrEmpty(_text)) { return string.Empty; }

            return Regex.Replace(_text, @"_?\d{4}\.\d{2}\.\d{2}_\d{2}\.\d{2}\.\d{2}(\.\d{1,3})?", string.Empty);
        }

        /// <summary>
        /// Сворачивает повторяющиеся "\" в пути в один
        /// </summary>
        /// <param name="_path">Путь</param>
        /// <param name="_keepUnc">Сохранить "\\" в начале сетевого пути</param>
        public static string OneSlash(string _path, bool _keepUnc)
        {
            if (string.IsNullOrEmpty(_path)) { return string.Empty; }

            string _prefix = string.Empty;
            if (_keepUnc && _path.StartsWith(@"\\"))
            {
                _prefix = @"\\";
                _path = _path.TrimStart('\\');
            }

            return _prefix + Regex.Replace(_path, @"\\{2,}", @"\");
        }

        /// <summary>
        /// Хэш SHA-256 текста (UTF-8) в шестнадцатеричном виде
        /// </summary>
        public static string Sha256Hash(string _text)
        {
            using (SHA256 _sha = SHA256.Create())
            {
                byte[] _hash = _sha.ComputeHash(Encoding.UTF8.GetBytes(_text ?? string.Empty));
                StringBuilder _sb = new StringBuilder();
                foreach (byte _b in _hash) { _sb.Append(_b.ToString("x2")); }
                return _sb.ToString();
            }
        }

        #endregion

        #region Преобразования

        /// <summary>
        /// Число из значения поля БД или текста; null, DBNull и неверное значение дают 0
        /// </summary>
        public static int ToInt32(object _value)
        {
            if (_value == null || _value == DBNull.Value) { return 0; }
            try { return Convert.ToInt32(_value); }
            catch { return 0; }
        }

        /// <summary>
        /// Число из текста; пустой и неверный текст дают 0
        /// </summary>
        public static int ToInt32(this string _value)
        {
            return ToInt32((object)_value);
        }

        /// <summary>
        /// Длинное число из значения поля БД; null, DBNull и неверное значение дают 0
        /// </summary>
        public static long ToInt64(object _value)
        {
            if (_value == null || _value == DBNull.Value) { return 0; }
            try { return Convert.ToInt64(_value); }
            catch { return 0; }
        }

        /// <summary>
        /// Текст из значения поля БД; null и DBNull дают пустую строку
        /// </summary>
        public static string ToString(object _value)
        {
            if (_value == null || _value == DBNull.Value) { return string.Empty; }
            return _value.ToString();
        }

        /// <summary>
        /// Дата из значения поля БД; null, DBNull и неверное значение дают null
        /// </summary>
        public static DateTime? ToDateTime(object _value)
        {
            if (_value == null || _value == DBNull.Value) { return null; }
            try { return Convert.ToDateTime(_value); }
            catch { return null; }
        }

        /// <summary>
        /// Дата из текста уведомления; текст, который не читается как дата, дает текущее время
        /// </summary>
        public static DateTime GetDateFromString(string _text)
        {
            DateTime _date;
            if (DateTime.TryParse(_text, CultureInfo.GetCultureInfo("ru-RU"), DateTimeStyles.None, out _date)) { return _date; }
            if (DateTime.TryParse(_text, CultureInfo.InvariantCulture, DateTimeStyles.None, out _date)) { return _date; }
            return DateTime.Now;
        }

        /// <summary>
        /// Сертификат из значения поля БД (байты или Base64) или ответа сервера; пустое и
        /// неверное значение дают null
        /// </summary>
        public static X509Certificate2 ToX509Certificate2(object _value)
        {
            if (_value == null || _value == DBNull.Value) { return null; }
            try
            {
                if (_value is byte[])
                {
                    return ((byte[])_value).Length == 0 ? null : new X509Certificate2((byte[])_value);
                }
                string _text = _value.ToString();
                return _text.Length == 0 ? null : new X509Certificate2(Convert.FromBase64String(_text));
            }
            catch { return null; }
        }

        #endregion

        #region Упаковка

        /// <summary>
        /// Сериализация объекта и сжатие результата
        /// </summary>
        public static byte[] CompressAndSerialize(object _object, out string _error)
        {
            _error = string.Empty;
            try
            {
                using (MemoryStream _ms = new MemoryStream())
                {
                    using (GZipStream _zip = new GZipStream(_ms, CompressionMode.Compress, true))
                        new BinaryFormatter().Serialize(_zip, _object);
                    return _ms.ToArray();
                }
            }
            catch (Exception ex)
            {
                _error = "Ошибка упаковки: " + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Распаковка и десериализация объекта
        /// </summary>
        public static object DecompressAndDeserialize(byte[] _bytes, out string _error)
        {
            _error = string.Empty;
            try
            {
                using (MemoryStream _ms = new MemoryStream(_bytes))
                using (GZipStream _zip = new GZipStream(_ms, CompressionMode.Decompress))
                    return new BinaryFormatter().Deserialize(_zip);
            }
            catch (Exception ex)
            {
                _error = "Ошибка распаковки: " + ex.Message;
                return null;
            }
        }

        #endregion
    }
}
