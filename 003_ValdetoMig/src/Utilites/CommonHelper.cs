using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;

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
