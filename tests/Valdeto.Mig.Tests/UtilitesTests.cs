/*
 * Exercises the program's utility helpers through xUnit facts: reading a notice from nested zip
 * archives, XML deserialization, string encryption, schema-based format checks, value conversions
 * on database nulls, path and name normalization, status code mappings and property-change
 * notification. Each fact builds its input in memory and checks the returned value or the out
 * error text, so no files or database are needed. The shared notice XML feeds both the zip and the
 * XML facts. Every archive is built through the Zip helper.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Valdeto.Mig.Enums;
using Valdeto.Mig.Model;
using Valdeto.Mig.Utilites;
using Xunit;

namespace Valdeto.Mig.Tests
{
  public class UtilitesTests
  {
    /// <summary>
    /// Notice with return code 9 and a package number containing an apostrophe, so the parsed
    /// values can be compared exactly.
    /// </summary>
    private const string _notice =
      "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
      "<Уведомление><КодВозврата>9</КодВозврата><ДатаИзменения>2024-03-01T10:20:30</ДатаИзменения>" +
      "<ИсходящийНомерПакетаАдресанта>О'Нил-1</ИсходящийНомерПакетаАдресанта></Уведомление>";

    /// <summary>
    /// Wraps ZipHelper.GetZip and fails the calling test with the reported error when the archive
    /// is null, so later asserts never receive a null archive.
    /// </summary>
    private static byte[] Zip(params ZipInfo[] _files)
    {
      string _error;
      byte[] _zip = ZipHelper.GetZip(new List<ZipInfo>(_files), out _error);
      Assert.True(_zip != null, _error);
      return _zip;
    }

    [Fact]
    public void GetXtddReadsNoticeFromInnerZipAndBrokenArchiveGivesNull()
    {
      byte[] _inner = Zip(new ZipInfo { FileName = "Уведомление.xml", Data = Encoding.UTF8.GetBytes(_notice) });
      // The outer archive holds the zipped notice plus a .sig entry, the nesting GetXtdd is
      // expected to unpack.
      byte[] _outer = Zip(
        new ZipInfo { FileName = "Уведомление.xml.zip", Data = _inner },
        new ZipInfo { FileName = "Уведомление.xml.zip.sig", Data = new byte[] { 0x30, 0x80, 0x01 } });

      Уведомление _uvd = XtddHelper.GetXtdd(true, _outer);
      Assert.NotNull(_uvd);
      Assert.Equal("9", _uvd.КодВозврата);
      Assert.Equal("О'Нил-1", _uvd.ИсходящийНомерПакетаАдресанта);

      // Bytes that are not a zip archive make GetXtdd return null instead of throwing.
      Assert.Null(XtddHelper.GetXtdd(true, Encoding.UTF8.GetBytes("это не zip-архив")));
    }

    [Fact]
    public void ReadXmlWithMessageReturnsModelOrError()
    {
      string _error;
      // A successful read returns an object of the prototype's type and sets the error to an empty
      // string, not null.
      object _model = XmlHelper.ReadXML(true, Encoding.UTF8.GetBytes(_notice), new Уведомление(), out _error);
      Assert.IsType<Уведомление>(_model);
      Assert.Equal(string.Empty, _error);

      // Truncated XML gives a null model and a non-empty error.
      _model = XmlHelper.ReadXML(true, Encoding.UTF8.GetBytes("<Уведомление><КодВозврата>"), new Уведомление(), out _error);
      Assert.Null(_model);
      Assert.NotEqual(string.Empty, _error);
    }

    [Fact]
    public void CryptHelperRoundTripAndWrongKey()
    {
      // Как в Proxy.xaml.cs: шифротекст переводится в Base64 от UTF-8 и обратно
      string _stored = Convert.ToBase64String(Encoding.UTF8.GetBytes(CryptHelper.Encrypt("логин@домен", "MigClient")));
      // Reverses the storage encoding so Decrypt receives the ciphertext string itself.
      string _crypted = Encoding.UTF8.GetString(Convert.FromBase64String(_stored));

      Assert.Equal("логин@домен", CryptHelper.Decrypt(_crypted, "MigClient"));
      // Encrypting the same text again gives a different ciphertext, so two stored values cannot
      // be compared directly.
      Assert.NotEqual(_crypted, CryptHelper.Encrypt("логин@домен", "MigClient"));

      string _wrong;
      // With a wrong key, Decrypt may either throw CryptographicException or return other text;
      // the test treats both as failure.
      try { _wrong = CryptHelper.Decrypt(_crypted, "Другой ключ"); }
      catch (CryptographicException) { _wrong = null; }
      Assert.NotEqual("логин@домен", _wrong);
    }

    [Fact]
    public void FormatHelperChecksStarDocumentAgainstSchema()
    {
      const string _valid =
        "<FREE_FORMAT_MESSAGE_V02><version>1</version><header><doc_num>15</doc_num><doc_date><date>2024-03-01</date></doc_date></header>" +
        "<message_type>INFO</message_type><text>Текст</text></FREE_FORMAT_MESSAGE_V02>";
      // Unlike _valid, this document has no header element, so the schema error is expected to
      // mention it.
      const string _invalid =
        "<FREE_FORMAT_MESSAGE_V02><version>1</version><message_type>INFO</message_type><text>Текст</text></FREE_FORMAT_MESSAGE_V02>";
      string _error, _xsd;

      Assert.True(FormatHelper.IsFormat(codeMode.STAR, codeFormatMIG.None, codeFormatSTAR.STAR, codeFormatSSP.None, codeFormatINFO.None));
      Assert.False(FormatHelper.IsFormat(codeMode.MIG, codeFormatMIG.NFD, codeFormatSTAR.None, codeFormatSSP.None, codeFormatINFO.None));

      Assert.True(FormatHelper.VerifyFormat(Encoding.UTF8.GetBytes(_valid), codeDocTech.Document, codeMode.STAR,
        codeFormatMIG.None, codeFormatSTAR.STAR, codeFormatSSP.None, codeFormatINFO.None, out _error, out _xsd), _error);
      // VerifyFormat reports the schema it used through the out parameter.
      Assert.Equal("FCDR_13_01.xsd", _xsd);

      Assert.False(FormatHelper.VerifyFormat(Encoding.UTF8.GetBytes(_invalid), codeDocTech.Document, codeMode.STAR,
        codeFormatMIG.None, codeFormatSTAR.STAR, codeFormatSSP.None, codeFormatINFO.None, out _error, out _xsd));
      Assert.Contains("header", _error);

      // Формат МИГ без схемы: только правильный XML
      Assert.False(FormatHelper.VerifyFormat(Encoding.UTF8.GetBytes("<RKI><header>"), codeDocTech.Document, codeMode.MIG,
        codeFormatMIG.RKI, codeFormatSTAR.None, codeFormatSSP.None, codeFormatINFO.None, out _error, out _xsd));
      // For this format the schema name stays empty, and malformed XML alone makes the check fail.
      Assert.Equal(string.Empty, _xsd);
    }

    [Fact]
    public void CommonHelperConversionsOnDbNullAndBadInput()
    {
      // Database nulls and unparsable strings convert to 0, and true converts to 1.
      Assert.Equal(0, CommonHelper.ToInt32(DBNull.Value));
      Assert.Equal(0, CommonHelper.ToInt32("12a"));
      Assert.Equal(1, CommonHelper.ToInt32(true));
      Assert.Equal(42, "42".ToInt32());
      Assert.Equal(0L, CommonHelper.ToInt64(DBNull.Value));
      // A decimal above the int range must keep its full value.
      Assert.Equal(5000000000L, CommonHelper.ToInt64(5000000000m));
      Assert.Equal(string.Empty, CommonHelper.ToString(DBNull.Value));
      Assert.Null(CommonHelper.ToDateTime(DBNull.Value));
      Assert.Null(CommonHelper.ToDateTime("не дата"));
      // Both DBNull and bytes that are not a certificate give null rather than an exception.
      Assert.Null(CommonHelper.ToX509Certificate2(DBNull.Value));
      Assert.Null(CommonHelper.ToX509Certificate2(new byte[] { 1, 2, 3 }));
    }

    [Fact]
    public void CommonHelperPathAndNameRules()
    {
      // Repeated backslashes collapse to one; with true the leading double backslash of a UNC path
      // is kept, with false it becomes single.
      Assert.Equal(@"\\server\mig\Docs\", CommonHelper.OneSlash(@"\\server\\mig\\\Docs\\", true));
      Assert.Equal(@"\C:\Mig\", CommonHelper.OneSlash(@"\\C:\Mig\\", false));
      // The date-time stamp after the underscore is removed, while the extensions stay.
      Assert.Equal("pack.xtdd.zip", CommonHelper.ClearDateTime("pack_2024.03.01_10.20.30.123.xtdd.zip"));
      Assert.Equal("О''Нил", CommonHelper.GetNormOneQuotes("О'Нил"));
      Assert.Equal(new DateTime(2024, 3, 1, 10, 20, 30), CommonHelper.GetDateFromString("2024-03-01T10:20:30"));
    }

    [Fact]
    public void StatusMappings()
    {
      Assert.Equal(Valdeto.Mig.Model.codeStatus.Recieve, CommonClientHelper.StatusToCode(2));
      Assert.Equal(Valdeto.Mig.Model.codeStatus.All, CommonClientHelper.StatusToCode(7));
      Assert.Equal("Не обработан", CommonClientHelper.StatusToString(3));
      Assert.Equal(string.Empty, CommonClientHelper.StatusToString(0));

      // Статус из уведомления, записанный в БД, читается обратно тем же кодом
      Assert.Equal("9", CommonClientHelper.GetFcsmStatusIDOnAlternativeID(CommonHelper.ToInt32(CommonClientHelper.GetFcsmStatusAlternativeIDOnID("9"))));
      // Unknown status text maps to "0", and alternative ID 0 maps back to an empty string.
      Assert.Equal("0", CommonClientHelper.GetFcsmStatusAlternativeIDOnID("ошибка"));
      Assert.Equal(string.Empty, CommonClientHelper.GetFcsmStatusIDOnAlternativeID(0));
    }

    [Fact]
    public void SessionInfoAdminNotifiesLogAndMessageByTheirNames()
    {
      SessionInfoAdmin _info = new SessionInfoAdmin();
      List<string> _names = new List<string>();
      _info.PropertyChanged += (s, e) => _names.Add(e.PropertyName);
      _info.Log = new List<DateInfo>();
      _info.Message = new List<DateInfo>();
      // Each setter raises PropertyChanged once with its own name, in assignment order.
      Assert.Equal(new[] { "Log", "Message" }, _names);
    }
  }
}
