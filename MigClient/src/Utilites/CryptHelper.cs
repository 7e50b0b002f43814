using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Valdeto.Mig.Utilites
{
    /// <summary>
    /// Симметричное шифрование текста по ключевой строке (AES-256, ключ - SHA-256 строки).
    /// Результат - Base64 от вектора инициализации и шифротекста.
    /// </summary>
    public static class CryptHelper
    {
        /// <summary>
        /// Шифрование текста
        /// </summary>
        /// <param name="_text">Текст</param>
        /// <param name="_key">Ключевая строка</param>
        public static string Encrypt(string _text, string _key)
        {
            using (Aes _aes = Aes.Create())
            {
                _aes.Key = GetKey(_key);
                _aes.GenerateIV();

                using (MemoryStream _ms = new MemoryStream())
                {
                    _ms.Write(_aes.IV, 0, _aes.IV.Length);
                    using (CryptoStream _cs = new CryptoStream(_ms, _aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] _data = Encoding.UTF8.GetBytes(_text);
                        _cs.Write(_data, 0, _data.Length);
                    }
                    return Convert.ToBase64String(_ms.ToArray());
                }
            }
        }

        /// <summary>
        /// Расшифрование текста; неверный ключ или текст дают CryptographicException
        /// (или FormatException для текста не в Base64)
        /// </summary>
        /// <param name="_text">Зашифрованный текст</param>
        /// <param name="_key">Ключевая строка</param>
        public static string Decrypt(string _text, string _key)
        {
            byte[] _data = Convert.FromBase64String(_text);

            using (Aes _aes = Aes.Create())
            {
                _aes.Key = GetKey(_key);
                byte[] _iv = new byte[_aes.BlockSize / 8];
                if (_data.Length <= _iv.Length) { throw new CryptographicException("Зашифрованный текст слишком короткий ..."); }
                Array.Copy(_data, _iv, _iv.Length);
                _aes.IV = _iv;

                using (ICryptoTransform _dec = _aes.CreateDecryptor())
                {
                    byte[] _plain = _dec.TransformFinalBlock(_data, _iv.Length, _data.Length - _iv.Length);
                    return Encoding.UTF8.GetString(_plain);
                }
            }
        }

        private static byte[] GetKey(string _key)
        {
            using (SHA256 _sha = SHA256.Create())
            {
                return _sha.ComputeHash(Encoding.UTF8.GetBytes(_key));
            }
        }
    }
}
