using System.Collections.Generic;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Результат проверки одной подписи: подписавший и его соподписанты
    /// </summary>
    public class X509Certificate
    {
        public List<X509CertificateAtom> SignedX509 { get; } = new List<X509CertificateAtom>();
        public List<X509CertificateAtom> CosignedX509 { get; } = new List<X509CertificateAtom>();
    }
}
