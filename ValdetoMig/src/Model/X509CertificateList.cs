using System.Collections.Generic;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Все подписи, найденные при проверке
    /// </summary>
    public class X509CertificateList
    {
        public List<X509Certificate> ListX509 { get; } = new List<X509Certificate>();
    }
}
