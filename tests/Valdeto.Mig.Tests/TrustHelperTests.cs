/*
 * Covers TrustHelper's CMS signing, co-signing, detached verification, encryption and decryption
 * with the RSA certificate in Data/test.pfx. Also covers subject field lookup, XML signing with
 * the wrong key type, removal of XML signatures, XML and byte conversion, and CommonHelper
 * packing. Most tests produce a result, check it through TrustHelper and, where useful, directly
 * with SignedCms or EnvelopedCms. They then alter one byte or drop an input to see the check
 * refuse it and set an error.
 */
using System;
using System.IO;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using Valdeto.Mig.Utilites;
using Xunit;

namespace Valdeto.Mig.Tests
{
  public class TrustHelperTests
  {
    /// <summary>
    /// The content is a small XML document, so the same bytes serve the CMS tests and the XML
    /// signing test. The word searched for later sits in its body.
    /// </summary>
    private static readonly byte[] _content = Encoding.UTF8.GetBytes("<doc><header/><body>Тестовый документ</body></doc>");

    // Тестовый сертификат RSA с закрытым ключом (Data/test.pfx, пароль "test")
    private static X509Certificate2 LoadCert()
    {
      string _path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "test.pfx");
      return new X509Certificate2(File.ReadAllBytes(_path), "test", X509KeyStorageFlags.Exportable);
    }

    [Fact]
    public void PkcsSignAttachedVerifiesAndDeSignReturnsContent()
    {
      X509Certificate2 _cert = LoadCert();
      string _error;

      // The false flag asks for an attached signature, so the content travels inside it.
      byte[] _sign = TrustHelper.PkcsSign(_content, _cert, false, out _error);
      Assert.True(_sign != null, _error);
      Assert.Equal(string.Empty, _error);

      // An attached signature carries its own content, so null is passed as the document.
      Assert.True(TrustHelper.PkcsVerify(null, _sign, false, out _error), _error);
      Assert.Equal(_content, TrustHelper.PkcsDeSign(_sign, out _error));

      // Изменённое содержимое внутри подписи не проходит проверку
      byte[] _body = Encoding.UTF8.GetBytes("Тестовый");
      byte[] _tampered = (byte[])_sign.Clone();
      int _pos = IndexOf(_tampered, _body);
      Assert.True(_pos > 0);
      // Flipping one bit of the embedded text breaks the digest. PkcsVerify must fail with a
      // message, and PkcsDeSign must give null instead of the altered content.
      _tampered[_pos] ^= 0x01;
      Assert.False(TrustHelper.PkcsVerify(null, _tampered, false, out _error));
      Assert.NotEqual(string.Empty, _error);
      Assert.Null(TrustHelper.PkcsDeSign(_tampered, out _error));

      // A null signature is refused before any decoding.
      Assert.Null(TrustHelper.PkcsDeSign(null, out _error));
      Assert.Equal("Подпись пуста ...", _error);
    }

    [Fact]
    public void PkcsSignAddAddsSecondSignerToSignedMessage()
    {
      X509Certificate2 _cert = LoadCert();
      string _error;

      byte[] _sign = TrustHelper.PkcsSign(_content, _cert, false, out _error);
      // PkcsSignAdd gets null content and the attached signature and adds another SignerInfo;
      // signing twice with the same certificate still gives two signers.
      byte[] _sign2 = TrustHelper.PkcsSignAdd(null, _sign, _cert, false, out _error);
      Assert.True(_sign2 != null, _error);

      SignedCms _cms = new SignedCms();
      _cms.Decode(_sign2);
      Assert.Equal(2, _cms.SignerInfos.Count);
      Assert.True(TrustHelper.PkcsVerify(null, _sign2, false, out _error), _error);
      // The co-signed message must still carry the original content unchanged.
      Assert.Equal(_content, TrustHelper.PkcsDeSign(_sign2, out _error));
    }

    [Fact]
    public void PkcsSignDetachedVerifiesOnlyWithItsContent()
    {
      X509Certificate2 _cert = LoadCert();
      string _error;

      // The true flag makes a detached signature without the content, so verification has to be
      // given the document.
      byte[] _sign = TrustHelper.PkcsSign(_content, _cert, true, out _error);
      Assert.True(_sign != null, _error);
      Assert.True(TrustHelper.PkcsVerify(_content, _sign, true, out _error), _error);

      byte[] _other = (byte[])_content.Clone();
      // A one-bit change near the end of the document must make the detached check fail.
      _other[_other.Length - 2] ^= 0x01;
      Assert.False(TrustHelper.PkcsVerify(_other, _sign, true, out _error));

      // With no document a detached signature cannot be checked; the error has to say the source
      // document is missing.
      Assert.False(TrustHelper.PkcsVerify(null, _sign, true, out _error));
      Assert.Contains("не указан исходный документ", _error);
    }

    [Fact]
    public void PkcsEncryptForRecipientAndPkcsDecryptNeedsPrivateKey()
    {
      X509Certificate2 _cert = LoadCert();
      string _error;

      byte[] _encrypt = TrustHelper.PkcsEncrypt(_content, new X509Certificate2Collection(_cert), out _error);
      Assert.True(_encrypt != null, _error);
      // None of the body text may appear in the encrypted bytes.
      Assert.Equal(-1, IndexOf(_encrypt, Encoding.UTF8.GetBytes("Тестовый")));

      // Получатель с закрытым ключом расшифровывает сообщение
      EnvelopedCms _cms = new EnvelopedCms();
      _cms.Decode(_encrypt);
      _cms.Decrypt(_cms.RecipientInfos[0], new X509Certificate2Collection(_cert));
      Assert.Equal(_content, _cms.ContentInfo.Content);

      // Сертификат получателя найден, но без закрытого ключа расшифровать нельзя
      Assert.Null(TrustHelper.PkcsDecrypt(_encrypt, new X509Certificate2(_cert.RawData), false, out _error));
      Assert.Contains("Нет секретного ключа", _error);
    }

    [Fact]
    public void GetValueFromSubjectX509FindsTagsAndInnAlias()
    {
      X509Certificate2 _cert = LoadCert();

      // Values are read by tag from the subject string. A tag the subject lacks, E here, yields an
      // empty string rather than null.
      Assert.Equal("Тестов Тест Тестович", TrustHelper.GetValueFromSubjectX509(_cert.Subject, TrustHelper.Subject.CN));
      Assert.Equal("ООО Тест", TrustHelper.GetValueFromSubjectX509(_cert.Subject, TrustHelper.Subject.O));
      Assert.Equal(string.Empty, TrustHelper.GetValueFromSubjectX509(_cert.Subject, TrustHelper.Subject.E));

      // В сертификатах ИНН бывает и под тэгом INN
      Assert.Equal("007700000000", TrustHelper.GetValueFromSubjectX509("CN=Тестов Тест Тестович, INN=007700000000, C=RU", TrustHelper.Subject.ИНН));
    }

    [Fact]
    public void XmlSignFailureReportsItsOwnErrorAndWritesNoFile()
    {
      // Ключ RSA не подписывает по ГОСТ: ошибка подписания видна, неподписанный файл не пишется
      X509Certificate2 _cert = LoadCert();
      string _error;

      Assert.Null(TrustHelper.XmlSign(_content, _cert, "", out _error));
      Assert.Contains("Ошибка подписания ЭП", _error);

      // GetTempFileName creates the input file. The output path is only named, so its absence
      // afterwards shows that nothing was written.
      string _in = Path.GetTempFileName(), _out = _in + ".sig";
      File.WriteAllBytes(_in, _content);
      TrustHelper.XmlSign(_in, _out, _cert, "", out _error);
      Assert.NotEqual(string.Empty, _error);
      Assert.False(File.Exists(_out));
      File.Delete(_in);
    }

    [Fact]
    public void XmlDeSignRemovesSignatureElements()
    {
      // The Signature element sits inside service in the XML-DSig namespace. XmlDeSign must remove
      // it and leave the body text intact.
      string _xml = "<doc><header/><service><Signature xmlns=\"http://www.w3.org/2000/09/xmldsig#\"><SignatureValue>AA==</SignatureValue></Signature></service><body>Тестовый документ</body></doc>";
      string _error;

      byte[] _result = TrustHelper.XmlDeSign(Encoding.UTF8.GetBytes(_xml), out _error);
      Assert.Equal(string.Empty, _error);

      // The result is parsed again to count the remaining Signature elements and read the body.
      XmlDocument _doc = TrustHelper.Byte2Xml(_result, out _error);
      Assert.Equal(0, _doc.GetElementsByTagName("Signature", "http://www.w3.org/2000/09/xmldsig#").Count);
      Assert.Equal("Тестовый документ", _doc.SelectSingleNode("doc/body").InnerText);

      Assert.Null(TrustHelper.XmlDeSign(null, out _error));
      Assert.Equal("Подпись пуста ...", _error);
    }

    [Fact]
    public void Xml2ByteAndByte2XmlRoundTrip()
    {
      string _error;
      XmlDocument _doc = new XmlDocument();
      _doc.LoadXml("<request><inn>007700000000</inn><name>Нотариус</name></request>");

      // Converting to bytes and back must reproduce the document exactly, down to OuterXml.
      byte[] _bytes = TrustHelper.Xml2Byte(_doc, out _error);
      XmlDocument _back = TrustHelper.Byte2Xml(_bytes, out _error);
      Assert.Equal(string.Empty, _error);
      Assert.Equal(_doc.OuterXml, _back.OuterXml);

      // Truncated markup gives null with an error, and null bytes give null as well.
      Assert.Null(TrustHelper.Byte2Xml(Encoding.UTF8.GetBytes("<request><inn>"), out _error));
      Assert.NotEqual(string.Empty, _error);
      Assert.Null(TrustHelper.Byte2Xml(null, out _error));
    }

    [Fact]
    public void CompressAndSerializeRoundTripAndBadBytes()
    {
      string _error;

      // A byte array packed with GZip and BinaryFormatter must unpack to an equal array with no
      // error.
      byte[] _data = CommonHelper.CompressAndSerialize(_content, out _error);
      Assert.Equal(string.Empty, _error);
      Assert.Equal(_content, CommonHelper.DecompressAndDeserialize(_data, out _error) as byte[]);
      Assert.Equal(string.Empty, _error);

      // Five arbitrary bytes are not a GZip stream, so unpacking fails. The error starts with the
      // prefix that DecompressAndDeserialize puts on every unpacking failure.
      Assert.Null(CommonHelper.DecompressAndDeserialize(new byte[] { 1, 2, 3, 4, 5 }, out _error));
      Assert.StartsWith("Ошибка распаковки", _error);
    }

    private static int IndexOf(byte[] _data, byte[] _part)
    {
      // Same search as in SignToolsTests: it returns the first offset where the pattern occurs, or
      // -1.
      for (int i = 0; i <= _data.Length - _part.Length; i++)
      {
        int j = 0;
        while (j < _part.Length && _data[i + j] == _part[j]) j++;
        if (j == _part.Length) return i;
      }
      return -1;
    }
  }
}
