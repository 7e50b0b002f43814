// Заглушка для CryptoPro .NET (пространство имен CryptoPro.Sharpei):
// коммерческий провайдер ГОСТ, который ставится на машину пользователя под Windows
// и не распространяется пакетами. Здесь только члены, которые вызывает TrustHelper;
// ничего не вычисляется: каждый вызов сообщает, что провайдер не установлен.
using System;
using System.Security.Cryptography;

namespace CryptoPro.Sharpei
{
    internal static class NotInstalled
    {
        internal static CryptographicException Error()
        {
            return new CryptographicException("Криптопровайдер ГОСТ (CryptoPro .NET) не установлен.");
        }
    }

    public enum GostKeyWrapMethod
    {
        CryptoProKeyWrap
    }

    [Serializable]
    public struct Gost3410Parameters
    {
    }

    public abstract class Gost28147 : SymmetricAlgorithm
    {
        public static new Gost28147 Create()
        {
            throw NotInstalled.Error();
        }
    }

    public abstract class Gost3410 : AsymmetricAlgorithm
    {
        public abstract Gost3410Parameters ExportParameters(bool includePrivateParameters);
    }

    public class Gost3410CryptoServiceProvider : Gost3410
    {
        public Gost3410CryptoServiceProvider(CspParameters parameters)
        {
            throw NotInstalled.Error();
        }

        public override Gost3410Parameters ExportParameters(bool includePrivateParameters)
        {
            throw NotInstalled.Error();
        }

        public GostSharedSecret CreateAgree(Gost3410Parameters alg)
        {
            throw NotInstalled.Error();
        }
    }

    /// <summary>Общий ключ согласования (в заглушке не создается)</summary>
    public abstract class GostSharedSecret
    {
        public abstract byte[] Wrap(Gost28147 alg, GostKeyWrapMethod method);
        public abstract SymmetricAlgorithm Unwrap(byte[] wrapped, GostKeyWrapMethod method);
    }

    public class GostKeyExchangeFormatter
    {
        public GostKeyExchangeFormatter(Gost3410 key)
        {
            throw NotInstalled.Error();
        }

        public byte[] CreateKeyExchangeData(Gost28147 alg)
        {
            throw NotInstalled.Error();
        }
    }
}
