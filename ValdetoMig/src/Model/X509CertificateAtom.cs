using System.Security.Cryptography.X509Certificates;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Сертификат подписавшего и признак верности его подписи
    /// </summary>
    public class X509CertificateAtom
    {
        public X509Certificate2 X509 { get; set; }
        public bool Valid { get; set; }
    }
}
