using System.IO;

namespace Valdeto.Mig.Utilites
{
    /// <summary>
    /// Чтение и запись файлов, которые в это время могут быть открыты другими программами
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// Чтение текста файла (кодировка по BOM, иначе UTF-8)
        /// </summary>
        public static string ReadAllText(string _path)
        {
            using (FileStream _fs = new FileStream(_path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (StreamReader _sr = new StreamReader(_fs))
                {
                    return _sr.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// Чтение файла целиком
        /// </summary>
        public static byte[] ReadAllBytes(string _path)
        {
            using (FileStream _fs = new FileStream(_path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (MemoryStream _ms = new MemoryStream())
                {
                    _fs.CopyTo(_ms);
                    return _ms.ToArray();
                }
            }
        }

        /// <summary>
        /// Запись файла целиком (файл создается или перезаписывается)
        /// </summary>
        public static void WriteAllBytes(string _path, byte[] _data)
        {
            using (FileStream _fs = new FileStream(_path, FileMode.Create, FileAccess.Write, FileShare.Read))
            {
                _fs.Write(_data, 0, _data.Length);
            }
        }
    }
}
