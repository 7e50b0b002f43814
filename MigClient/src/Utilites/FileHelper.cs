using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Valdeto.Mig.Model;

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
        /// Запись файла целиком (файл создается или перезаписывается); null - файл без данных
        /// </summary>
        public static void WriteAllBytes(string _path, byte[] _data)
        {
            using (FileStream _fs = new FileStream(_path, FileMode.Create, FileAccess.Write, FileShare.Read))
            {
                if (_data != null) { _fs.Write(_data, 0, _data.Length); }
            }
        }

        #region Подпись и шифрование файлов (окна Sign, SignView; меню шифрования)

        /// <summary>
        /// Подпись файла присоединенной ЭП PKCS#7. Подписанный файл получает к имени ".sign" и
        /// пишется в папку _folder (пустая - рядом с исходным). Файл с ".sign" в имени уже
        /// подписан: к его ЭП добавляется еще одна, имя остается.
        /// </summary>
        /// <returns>Путь подписанного файла; null при ошибке (текст в _error)</returns>
        public static string SignFile(string _file, string _folder, X509Certificate2 _x509, out string _error)
        {
            string _name = Path.GetFileName(_file);
            bool _signed = _name.IndexOf(".sign", StringComparison.OrdinalIgnoreCase) >= 0;

            byte[] _content = ReadAllBytes(_file);
            byte[] _sign = _signed
                ? TrustHelper.PkcsSignAdd(null, _content, _x509, false, out _error)
                : TrustHelper.PkcsSign(_content, _x509, false, out _error);
            if (_sign == null) return null;

            string _signFile = Path.Combine(_folder.Length > 0 ? _folder : Path.GetDirectoryName(_file), _signed ? _name : _name + ".sign");
            WriteAllBytes(_signFile, _sign);
            return _signFile;
        }

        /// <summary>
        /// Проверка файла с присоединенной ЭП PKCS#7: в _signers - подписавшие и результат
        /// проверки каждой подписи.
        /// </summary>
        /// <returns>Содержимое файла без ЭП; null, если файл не подписан или ЭП неверна (текст в _error)</returns>
        public static byte[] VerifyFile(string _file, out X509CertificateList _signers, out string _error)
        {
            byte[] _sign = ReadAllBytes(_file);
            if (!TrustHelper.PkcsVerify(null, _sign, false, out _error, out _signers)) return null;
            return TrustHelper.PkcsDeSign(_sign, out _error);
        }

        /// <summary>
        /// Шифрование файла на сертификат получателя в файл _encryptFile
        /// </summary>
        public static bool EncryptFile(string _file, string _encryptFile, X509Certificate2 _x509, out string _error)
        {
            byte[] _encrypt = TrustHelper.PkcsEncrypt(ReadAllBytes(_file), new X509Certificate2Collection(_x509), out _error);
            if (_encrypt == null) return false;
            WriteAllBytes(_encryptFile, _encrypt);
            return true;
        }

        /// <summary>
        /// Расшифрование файла сертификатом пользователя в файл _decryptFile
        /// </summary>
        public static bool DecryptFile(string _file, string _decryptFile, X509Certificate2 _x509, out string _error)
        {
            byte[] _message = TrustHelper.PkcsDecrypt(ReadAllBytes(_file), _x509, false, out _error);
            if (_message == null) return false;
            WriteAllBytes(_decryptFile, _message);
            return true;
        }

        #endregion
    }
}
