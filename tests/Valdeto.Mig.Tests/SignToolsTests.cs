/*
 * Exercises FileHelper's file signing, verification, encryption and decryption with the RSA test
 * certificate from Data/test.pfx. Each test instance works in its own temp folder, which the
 * constructor creates and Dispose deletes with its contents; xUnit disposes the instance after
 * each test. Signing writes name.sign next to the source or in a chosen folder. Verification
 * returns the content and fills an X509CertificateList with one entry per signature. Decryption
 * needs the recipient's private key.
 */
using System;
using System.IO;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Valdeto.Mig.Model;
using Valdeto.Mig.Utilites;
using Xunit;

namespace Valdeto.Mig.Tests
{
  /// <summary>
  /// Подпись, проверка, шифрование и расшифрование файлов так, как их делают окна Sign, SignView
  /// и пункты меню "Зашифровать файл" / "Расшифровать файл" (FileHelper)
  /// </summary>
  public class SignToolsTests : IDisposable
  {
    private static readonly byte[] _content = Encoding.UTF8.GetBytes("Тестовый документ для подписи");
    /// <summary>
    /// The GUID suffix gives every test instance a folder of its own.
    /// </summary>
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "SignToolsTests_" + Guid.NewGuid().ToString("N"));

    public SignToolsTests()
    {
      Directory.CreateDirectory(_dir);
    }

    public void Dispose()
    {
      Directory.Delete(_dir, true);
    }

    private static X509Certificate2 LoadCert()
    {
      string _path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "test.pfx");
      return new X509Certificate2(File.ReadAllBytes(_path), "test", X509KeyStorageFlags.Exportable);
    }

    private string WriteFile(string _name, byte[] _data)
    {
      string _file = Path.Combine(_dir, _name);
      File.WriteAllBytes(_file, _data);
      return _file;
    }

    [Fact]
    public void SignedFileIsAcceptedByCheckAndChangedOrUnsignedFileIsRefused()
    {
      X509Certificate2 _cert = LoadCert();
      string _error;
      string _file = WriteFile("doc.pdf", _content);

      // An empty folder argument writes the result next to the source: doc.pdf becomes
      // doc.pdf.sign.
      string _signFile = FileHelper.SignFile(_file, string.Empty, _cert, out _error);
      Assert.True(_signFile != null, _error);
      Assert.Equal(_file + ".sign", _signFile);

      X509CertificateList _signers;
      Assert.Equal(_content, FileHelper.VerifyFile(_signFile, out _signers, out _error));
      // Exactly one signature with exactly one signer is expected, and that signer's certificate
      // must be the one used to sign.
      X509CertificateAtom _signer = Assert.Single(Assert.Single(_signers.ListX509).SignedX509);
      Assert.True(_signer.Valid);
      Assert.Equal(_cert.Subject, _signer.X509.Subject);

      // Изменённое содержимое подписанного файла
      byte[] _sign = File.ReadAllBytes(_signFile);
      // The content is embedded in the signed file. Flipping the lowest bit of its first byte
      // changes the data but not the signature, so verification must return null, mark the signer
      // invalid and report an error.
      int _pos = IndexOf(_sign, _content);
      Assert.True(_pos > 0);
      _sign[_pos] ^= 0x01;
      string _changed = WriteFile("changed.pdf.sign", _sign);
      Assert.Null(FileHelper.VerifyFile(_changed, out _signers, out _error));
      Assert.False(Assert.Single(Assert.Single(_signers.ListX509).SignedX509).Valid);
      Assert.NotEqual(string.Empty, _error);

      // Неподписанный файл
      Assert.Null(FileHelper.VerifyFile(_file, out _signers, out _error));
      // For a file with no signature the list is expected to be empty rather than null.
      Assert.Empty(_signers.ListX509);
      Assert.NotEqual(string.Empty, _error);
    }

    [Fact]
    public void SigningSignedFileAddsSignerAndKeepsNameInChosenFolder()
    {
      X509Certificate2 _cert = LoadCert();
      string _error;
      string _signFile = FileHelper.SignFile(WriteFile("doc.pdf", _content), string.Empty, _cert, out _error);
      string _folder = Directory.CreateDirectory(Path.Combine(_dir, "out")).FullName;

      // Signing an already signed file keeps the name doc.pdf.sign instead of adding a second
      // extension, and writes it into the given folder.
      string _signFile2 = FileHelper.SignFile(_signFile, _folder, _cert, out _error);
      Assert.Equal(Path.Combine(_folder, "doc.pdf.sign"), _signFile2);

      X509CertificateList _signers;
      Assert.Equal(_content, FileHelper.VerifyFile(_signFile2, out _signers, out _error));
      // Two entries mean the second signing added a signature and kept the first one.
      Assert.Equal(2, _signers.ListX509.Count);
    }

    [Fact]
    public void EncryptedFileOpensWithRecipientKeyAndDecryptFileRefusesWithoutKey()
    {
      X509Certificate2 _cert = LoadCert();
      string _error;
      string _file = WriteFile("doc.pdf", _content);
      string _encFile = Path.Combine(_dir, "doc.pdf.enc");

      Assert.True(FileHelper.EncryptFile(_file, _encFile, _cert, out _error), _error);
      byte[] _encrypt = File.ReadAllBytes(_encFile);
      // -1 means the plaintext bytes appear nowhere in the encrypted file.
      Assert.Equal(-1, IndexOf(_encrypt, _content));

      // Закрытый ключ получателя открывает файл (PkcsDecrypt ищет ключ в хранилище, чего Mono не умеет)
      EnvelopedCms _cms = new EnvelopedCms();
      _cms.Decode(_encrypt);
      _cms.Decrypt(_cms.RecipientInfos[0], new X509Certificate2Collection(_cert));
      Assert.Equal(_content, _cms.ContentInfo.Content);

      // Без закрытого ключа и для незашифрованного файла расшифрованного файла нет
      string _decFile = Path.Combine(_dir, "doc.dec");
      // A certificate built from RawData carries only the public part, so decryption must fail
      // with the missing-key message.
      Assert.False(FileHelper.DecryptFile(_encFile, _decFile, new X509Certificate2(_cert.RawData), out _error));
      Assert.Contains("Нет секретного ключа", _error);
      // A file that was never encrypted is refused as well.
      Assert.False(FileHelper.DecryptFile(_file, _decFile, _cert, out _error));
      Assert.NotEqual(string.Empty, _error);
      // Neither failed call may leave an output file behind.
      Assert.False(File.Exists(_decFile));
    }

    private static int IndexOf(byte[] _data, byte[] _part)
    {
      // Plain byte search: i stops at Length minus the pattern length so i + j stays in range. It
      // returns the first match or -1.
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
