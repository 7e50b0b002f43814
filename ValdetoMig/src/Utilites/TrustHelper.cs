/*
 * Finds signing certificates in the current user's personal store and signs, verifies, encrypts
 * and decrypts data in three forms: CMS/PKCS#7 messages, GOST key-agreement or key-transport
 * streams, and XML-DSig documents. Most methods report through an out string _error that gathers a
 * step-by-step log and is reset to empty on success, so callers can treat an empty _error as
 * success. Each signing method checks its own output with the matching verify method before
 * returning it. XmlSign builds references with the XPath transform from CreateXPathTransform, and
 * XmlVerify uses CorrectSafeCanonicalizationMethods to admit that transform. Most exit paths call
 * MemoryManagement.FlushMemory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Windows;

using System.IO;

using System.Reflection;
using System.Xml;

using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Runtime.Serialization.Formatters.Binary;

using System.Collections.ObjectModel;
using Valdeto.Mig.Model;
using System.ComponentModel.DataAnnotations;

using CryptoPro.Sharpei;

using System.Runtime.Serialization;

using X509Certificate = Valdeto.Mig.Model.X509Certificate;

namespace Valdeto.Mig.Utilites
{
  ///<summary>Класс для работы с цифровой подписью</summary>
  public static class TrustHelper
  {
    /// <summary>Перечисление с полями для поиска сертификата по FIO</summary>
    public enum Subject
    {
      /// <summary>CN - (Common Name) Полное имя: Фамилия Имя Отчество </summary>
      [Description("Общее имя")]
      [Display(Name = "Общее имя")]
      CN,
      /// <summary>O - (Organization) Организация</summary>
      [Description("Организация")]
      [Display(Name = "Организация")]
      O,
      /// <summary>L - (Locale) Населенный пункт</summary>
      [Description("Город")]
      [Display(Name = "Город")]
      L,
      /// <summary>S - (State) Регион</summary>
      [Description("Регион")]
      [Display(Name = "Регион")]
      S,
      /// <summary>C - (Country) Страна</summary>
      [Description("Страна")]
      [Display(Name = "Страна")]
      C,
      /// <summary>E - (Email) Адрес электронной почты в домене сертификата</summary>
      [Description("Email")]
      [Display(Name = "Email")]
      E,
      /// <summary>T - (Title) Должность</summary>
      [Description("Должность")]
      [Display(Name = "Должность")]
      T,
      /// <summary>OU - (OrganizationUnit) Подразделение организации</summary>
      [Description("Отдел, управление")]
      [Display(Name = "Отдел, управление")]
      OU,
      /// <summary>STREET - (Street) начало адреса, содержит информацию об улице, номере дома и офиса</summary>
      [Description("Улица")]
      [Display(Name = "Улица")]
      STREET,
      /// <summary>ИНН (тэг INN)</summary>
      [Description("ИНН")]
      [Display(Name = "ИНН")]
      ИНН,
      /// <summary>ОГРН (тэг OGRN)</summary>
      [Description("ОГРН")]
      [Display(Name = "ОГРН")]
      ОГРН,
      /// <summary>СНИЛС (тэг SNILS)</summary>
      [Description("СНИЛС")]
      [Display(Name = "СНИЛС")]
      СНИЛС
    }

    /// <summary>Получение сертификатов по значению общего имени</summary>
    /// <param name="_fio">Имя по которому идет поиск сертификата в формате ФАМИЛИЯ ИМЯ ОТЧЕСТВО</param>
    /// <returns>Объект X509Certificate</returns>
    public static X509Certificate2 GetCertificateX509ByFio(string _fio)
    {
      // Opens the CurrentUser "My" store and searches it by subject name with validOnly set to
      // true, so only certificates that pass validation at call time can match. It returns the
      // first match only if a private key is attached. Every failure shows a WPF MessageBox and
      // returns null, so this method must run where a message box can be shown.
      X509Certificate2 clientX509 = null;
      X509Certificate2Collection collectionX509 = null;

      X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
      try
      {
        // OpenExistingOnly does not create a missing store. If the store is missing, the open
        // throws a CryptographicException, and the catch below reports it.
        store.Open(OpenFlags.OpenExistingOnly);

        // FindBySubjectName matches a substring of the subject. When several certificates match,
        // the store's enumeration order decides which one becomes element 0.
        collectionX509 = store.Certificates.Find(X509FindType.FindBySubjectName, _fio, true);

        if (collectionX509.Count > 0)
        {
          clientX509 = collectionX509[0];
          // If reading PrivateKey throws a CryptographicException, for example because the key
          // container cannot be opened, the catch below shows its message instead.
          if (clientX509.PrivateKey == null)
          {
            MessageBox.Show("Нет секретного ключа, соответствующего искомому сертификату ...");
            clientX509 = null;
          }
        }
        else
        {
          MessageBox.Show("Сертификат не найден ...");
          clientX509 = null;
        }
      }
      catch (CryptographicException e)
      {
        MessageBox.Show(e.Message);
        clientX509 = null;
      }
      finally
      {
        // The store is closed in finally, so its handle is released on every path, including the
        // caught exception.
        store.Close();
      }

      return clientX509;
    }

    /// <summary>Выбор сертификата пользователем</summary>
    /// <param name="_title">Заголовок окна выбора</param>
    /// <param name="_standardMess">Стандартные сообщения при ошибке</param>
    /// <param name="_validOnly">Только действующие</param>
    /// <returns>Объект X509Certificate</returns>
    public static X509Certificate2 GetCertificateX509(string _title, bool _standardMess, bool _validOnly = true)
    {
      // Lists the personal-store certificates whose issuer name contains the given literal and
      // lets the user pick one in the system certificate dialog. The chosen certificate is
      // returned only if a private key is attached. _validOnly false also offers certificates that
      // fail validation, such as expired ones.
      X509Certificate2 clientX509 = null;
      X509Certificate2Collection collectionX509 = null;
      X509Certificate2Collection selectedX509 = null;

      X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
      try
      {
        store.Open(OpenFlags.OpenExistingOnly);

        // FindByIssuerName is a substring match on the issuer. If no certificate matches, the "not
        // found" box at the end is shown whatever _standardMess says.
        collectionX509 = store.Certificates.Find(X509FindType.FindByIssuerName, "УЦ ПАРТАД", _validOnly);

        if (collectionX509.Count > 0)
        {
          // SelectFromCollection shows a modal dialog. When the user cancels, it returns an empty
          // collection rather than null.
          selectedX509 = X509Certificate2UI.SelectFromCollection(collectionX509, "Выбор цифрового сертификата", _title,
                                                                 X509SelectionFlag.SingleSelection);
          // A count other than 1 means the user picked nothing. In that case _standardMess only
          // controls whether the "not selected" box appears, and null is returned either way.
          if (selectedX509.Count == 1)
          {
            clientX509 = selectedX509[0];
            if (clientX509.PrivateKey == null)
            {
              MessageBox.Show("Нет секретного ключа, соответствующего искомому сертификату ...");
              clientX509 = null;
            }
          }
          else
          {
            if (_standardMess)
            {
              MessageBox.Show("Сертификат не выбран ...");
            }
            clientX509 = null;
          }
        }
        else
        {
          MessageBox.Show("Сертификат не найден ...");
          clientX509 = null;
        }
      }
      catch (CryptographicException e)
      {
        MessageBox.Show(e.Message);
        clientX509 = null;
      }
      finally
      {
        store.Close();
      }

      return clientX509;
    }

    /// <summary>Получение коллекции сертификатов</summary>
    /// <param name="_validOnly">Только действующие</param>
    /// <param name="_cn">Фильтр по ФИО</param>
    /// <returns>Коллекция сертификатов</returns>
    public static List<X509Certificate2> GetCertificateCollectionX509(bool _validOnly = true, string _cn = "")
    {
      // Builds the list of usable certificates without showing any UI. It filters by issuer,
      // optionally by exact common name, and keeps only certificates with a private key. A
      // CryptographicException is swallowed, so the caller gets whatever was gathered before it,
      // possibly an empty list, but never null.
      X509Certificate2Collection collectionX509 = null;

      List<X509Certificate2> certX509 = new List<X509Certificate2>();

      X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
      try
      {
        store.Open(OpenFlags.OpenExistingOnly);

        // The issuer literal here is shorter than the one in GetCertificateX509, so any
        // certificate whose issuer merely contains it is also picked up.
        collectionX509 = store.Certificates.Find(X509FindType.FindByIssuerName, "ПАРТАД", _validOnly);

        if (collectionX509.Count > 0)
        {
          foreach (X509Certificate2 x509 in collectionX509)
          {
            bool nameMatches = false;
            if (!string.IsNullOrEmpty(_cn))
            {
              // Both sides are lower-cased with the current culture and compared for full
              // equality, not substring. For example, _cn "иванов иван" matches CN "Иванов Иван"
              // but not CN "Иванов Иван Иванович".
              if (GetValueFromSubjectX509(x509.Subject, Subject.CN).ToLower() == _cn.ToLower())
              {
                nameMatches = true;
              }
            }
            else
            {
              nameMatches = true;
            }

            if (nameMatches)
            {
              // A certificate whose name matches but has no private key is left out of the result.
              if (x509.PrivateKey != null)
              {
                certX509.Add(x509);
              }
            }
          }
        }
      }
      catch (CryptographicException)
      {
      }
      finally
      {
        store.Close();
      }

      return certX509;
    }

    /// <summary>Получение информации из дистинативного имени сертификата X509</summary>
    /// <param name="subject">Дистинативное имя сертификата</param>
    /// <param name="parameter">Искомое поле</param>
    /// <returns>Значение поля</returns>
    public static string GetValueFromSubjectX509(string subject, Subject parameter)
    {
      // Returns the value of one relative-distinguished-name tag from a subject string. A null or
      // empty subject gives an empty string without further parsing.
      if ((subject == null) || (subject == string.Empty))
      {
        return string.Empty;
      }

      // The subject is split on ", " and each piece on "=". For subject "CN=Name Surname,
      // O=Example, INN=1234567890" and parameter O, the pieces are "CN=Name Surname", "O=Example"
      // and "INN=1234567890". The second piece's tag "O" matches, so the method returns "Example".
      // The first matching piece wins.
      string[] pieces = subject.Split(new string[] { ", " }, StringSplitOptions.RemoveEmptyEntries);
      foreach (string piece in pieces)
      {
        string[] components = piece.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
        // parameter.ToString() is the enum member name, so the tag comparison is case-sensitive
        // and Cyrillic tags such as "ИНН" match directly. The checks below also accept the Latin
        // tags INN, OGRN and SNILS for those three members.
        if (components[0].Trim().Equals(parameter.ToString()))
        {
          return components[1].Trim();
        }

        // Условие для разных представлений тэгов в сертификатах
        if ((parameter == Subject.ИНН) && (components[0].Trim().Equals("INN")))
        {
          return components[1].Trim();
        }

        // Условие для разных представлений тэгов в сертификатах
        if ((parameter == Subject.ОГРН) && (components[0].Trim().Equals("OGRN")))
        {
          return components[1].Trim();
        }

        // Условие для разных представлений тэгов в сертификатах
        if ((parameter == Subject.СНИЛС) && (components[0].Trim().Equals("SNILS")))
        {
          return components[1].Trim();
        }
      }

      // A missing tag also yields an empty string, so callers cannot tell "tag absent" apart from
      // "subject empty".
      return string.Empty;
    }

    /// <summary>Преобразование FILETIME в DateTime</summary>
    public static DateTime FileTimeToDateTime(ApiHelper.FILETIME ft)
    {
      // The low word is cast to uint before being widened to long. If the field holds a negative
      // int, it therefore contributes only its 32 bits instead of sign-extending over the high
      // word. For example, low -1 becomes 4294967295. DateTime.FromFileTime returns local time.
      uint low = (uint)ft.dwLowDateTime;
      return DateTime.FromFileTime(((long)ft.dwHighDateTime << 32) | low);
    }

    /// <summary>
    /// Decodes the message as a Win32 PKCS content-info sequence, then replaces the third element
    /// with the bytes from the Base64 literal. It re-encodes the structure and returns the new DER
    /// bytes. Decoding and encoding both use the usual two-call pattern: the first call gets the
    /// size, the second fills the buffer. Any API failure throws a CryptographicException that
    /// carries the Win32 error code. PkcsGetSign calls this after verifying the message.
    /// </summary>
    public static byte[] PkcsDetach(byte[] _in)
    {
      string error = string.Empty;
      byte[] inBytes = null;

      // Делаем копию
      inBytes = CommonHelper.DecompressAndDeserialize(CommonHelper.CompressAndSerialize(_in, out error), out error) as byte[];

      CryptoApiHelper.CRYPT_CONTENT_INFO_SEQUENCE_OF_ANY contentInfo = new CryptoApiHelper.CRYPT_CONTENT_INFO_SEQUENCE_OF_ANY();
      GCHandle decodedHandle = new GCHandle();
      IntPtr pPtr = IntPtr.Zero;

      // byteCount goes in and out by ref. It is 0 with a null buffer on the first call, and the
      // API sets it to the size needed for the second call.
      int byteCount = 0;
      byte[] bufE, bufH, bufP;

      try
      {
        /*
         * Сначала декодируем объект с тем, чтобы определить размер, необходимый для декодирования
         * структуры. Для этого передаем пустой буфер.
         */
        if (!CryptoApiHelper.CryptDecodeObject(
                        CryptoApiHelper.X509_ASN_ENCODING | CryptoApiHelper.PKCS_7_ASN_ENCODING,
                        CryptoApiHelper.PKCS_CONTENT_INFO_SEQUENCE_OF_ANY,
                        inBytes,
                        inBytes.Length,
                        0,
                        null,
                        ref byteCount))
        {
          // The error code is read right after the failing call and is put both in the message
          // text and in the inner Win32Exception.
          throw new CryptographicException("CryptDecodeObject error #" + Marshal.GetLastWin32Error(), new Win32Exception(Marshal.GetLastWin32Error()));
        }

        /*
         * Мы знаем требуемый размер и можем декодировать данные. В этот момент
         * в значении "byteCount" содержится размер, который нам потребуется для декодирования
         * объекта.
         */
        bufE = new byte[byteCount];


        // Декодируем объект.
        if (!CryptoApiHelper.CryptDecodeObject(CryptoApiHelper.X509_ASN_ENCODING | CryptoApiHelper.PKCS_7_ASN_ENCODING,
                                CryptoApiHelper.PKCS_CONTENT_INFO_SEQUENCE_OF_ANY,
                                inBytes,
                                inBytes.Length,
                                1,
                                bufE,
                                ref byteCount))
        {
          // The second decode writes the structure, plus the data its pointers refer to, into
          // bufE, sized by the first call.
          throw new CryptographicException("CryptDecodeObject error #" + Marshal.GetLastWin32Error(), new Win32Exception(Marshal.GetLastWin32Error()));
        }

        // Получаем структуру CRYPT_CONTENT_INFO_SEQUENCE_OF_ANY из декодированного буфера.
        decodedHandle = GCHandle.Alloc(bufE, GCHandleType.Pinned);

        // bufE stays pinned until finally, because pointers in the decoded structure may address
        // bytes inside it. Those pointers are used by the Marshal.Copy calls and the encode calls
        // that follow, so the GC must not move the array before then.
        contentInfo = (CryptoApiHelper.CRYPT_CONTENT_INFO_SEQUENCE_OF_ANY)Marshal.PtrToStructure(
                                                               decodedHandle.AddrOfPinnedObject(),
                                                               typeof(CryptoApiHelper.CRYPT_CONTENT_INFO_SEQUENCE_OF_ANY));

        // Копируем указатели из значения rgValue структуры CRYPT_CONTENT_INFO_SEQUENCE_OF_ANY
        IntPtr[] asnPtr_t = new IntPtr[contentInfo.cValue * 2];

        // Each element of rgValue takes two pointer-sized slots: a length slot, then a data
        // pointer. Slot 2k is the length of element k and slot 2k+1 its data. A message with fewer
        // than three elements makes the writes to slots 4 and 5 go out of range.
        Marshal.Copy(contentInfo.rgValue, asnPtr_t, 0, contentInfo.cValue * 2);

        // Slot 4 is the length of the third element, and slot 5 is its data pointer, which
        // receives the literal's bytes in the next lines.
        asnPtr_t[4] = new IntPtr(13);

        // szOID_RSA_data
        bufP = Convert.FromBase64String("MAsGCSqGSIb3DQEHAQ==");

        // Мы заполняем строку.
        Marshal.Copy(bufP, 0, asnPtr_t[5], bufP.Length);

        // Копируем указатели обратно в структуру.
        Marshal.Copy(asnPtr_t, 0, contentInfo.rgValue, asnPtr_t.Length);

        // Unmanaged memory for the edited structure is freed in finally. fDeleteOld is false
        // because the memory is newly allocated and holds nothing to release.
        pPtr = Marshal.AllocHGlobal(Marshal.SizeOf(contentInfo));
        Marshal.StructureToPtr(contentInfo, pPtr, false);

        // Вызываем CryptEncodeObject, чтобы увидеть, сколько байт будет у нового объекта. Мы оставляем
        // буфер пустым и длину выходного буфера равной 0. Это вернет нам размер, который нам
        // будет нужно для кодирования объекта.
        byteCount = 0;

        // Same two-call pattern as decoding: a null output buffer asks CryptEncodeObject only for
        // the encoded length.
        if (!CryptoApiHelper.CryptEncodeObject(CryptoApiHelper.X509_ASN_ENCODING | CryptoApiHelper.PKCS_7_ASN_ENCODING,
                               CryptoApiHelper.PKCS_CONTENT_INFO_SEQUENCE_OF_ANY,
                               pPtr,
                               null,
                               ref byteCount))
        {
          throw new CryptographicException("CryptEncodeObject error #" + Marshal.GetLastWin32Error(), new Win32Exception(Marshal.GetLastWin32Error()));
        }

        // Теперь, когда мы узнали длину нового объекта, нам нужно создать новый буфер для хранения
        // закодированного объекта.
        bufH = new byte[byteCount];

        // Вызываем CryptEncodeObject, чтобы закодировать объект
        if (!CryptoApiHelper.CryptEncodeObject(CryptoApiHelper.X509_ASN_ENCODING | CryptoApiHelper.PKCS_7_ASN_ENCODING,
                              CryptoApiHelper.PKCS_CONTENT_INFO_SEQUENCE_OF_ANY,
                              pPtr,
                              bufH,
                              ref byteCount))
        {
          throw new CryptographicException("CryptEncodeObject error #" + Marshal.GetLastWin32Error(), new Win32Exception(Marshal.GetLastWin32Error()));
        }
      }
      finally
      {
        // Освобождаем любые неуправляемые объекты перед тем как возвращать управление, даже если
        // будет выдана ошибка.
        if (decodedHandle.IsAllocated) decodedHandle.Free();

        // Освобождаем память, чтобы избежать утечки памяти.
        Marshal.FreeHGlobal(pPtr);
      }

      // Возвращаем закодированный элемент.
      return bufH;
    }

    /// <summary>
    /// Проверка подписи PKCS#7
    /// </summary>
    public static bool PkcsVerify(byte[] content, byte[] message, bool detach, out string _error, out X509CertificateList certX509s)
    {
      // Decodes a PKCS#7 message, attached or detached, and checks every signer and every
      // countersigner. It records each one in certX509s with its validity flag. It returns true
      // only if there is at least one signer and every check passes. On failure it keeps going, so
      // every signer is still recorded.
      _error = "[" + MethodInfo.GetCurrentMethod().Name + "] Вход ...";

      _error = CommonHelper.AddNewLine(_error) + "Контент = " + CommonHelper.GetLength(content);

      _error = CommonHelper.AddNewLine(_error) + "ЭП = " + CommonHelper.GetLength(message);

      // certX509s is created before any early return, so callers always get a list, possibly
      // empty, never null.
      certX509s = new X509CertificateList();

      // An empty or null message returns false before any decoding and without calling
      // FlushMemory.
      if ((message == null) || (message.Length == 0))
      {
        _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";
        return false;
      }

      X509Certificate x509 = null;
      X509CertificateAtom x509a = null;
      X509CertificateAtom x509coa = null;

      SignedCms signedCms = null;

      // A detached message does not contain the signed bytes. The SignedCms must therefore be
      // built around the external content before Decode, otherwise there is nothing to hash when
      // signatures are checked.
      if (detach)
      {
        if (content == null)
        {
          _error = CommonHelper.AddNewLine(_error) + "Для отсоединенной подписи не указан исходный документ ...";
          _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";
          MemoryManagement.FlushMemory();
          return false;
        }

        _error = CommonHelper.AddNewLine(_error) + "ContentInfo ...";
        ContentInfo contentInfo = new ContentInfo(content);

        signedCms = new SignedCms(contentInfo, detach);
        _error = CommonHelper.AddNewLine(_error) + "ContentInfo успешно ...";
      }
      else
      {
        // For an attached message, the parameterless SignedCms takes the content from the message
        // itself during Decode, and the content argument is ignored.
        signedCms = new SignedCms();
      }

      try
      {
        _error = CommonHelper.AddNewLine(_error) + "Decode ...";
        // Any exception from Decode, not only a CryptographicException, ends the check with false.
        signedCms.Decode(message);
        _error = CommonHelper.AddNewLine(_error) + "Decode успешно ...";
      }
      catch (Exception e)
      {
        _error = CommonHelper.AddNewLine(_error) + e.Message;

        _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";
        return false;
      }

      // A well-formed message with no signers is reported as unsigned and is not treated as valid.
      if (signedCms.SignerInfos.Count == 0)
      {
        _error = CommonHelper.AddNewLine(_error) + "Документ не подписан ...";
        _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";
        MemoryManagement.FlushMemory();
        return false;
      }

      bool res = true;

      // Each top-level signer becomes one X509Certificate entry, holding one SignedX509 atom plus
      // one CosignedX509 atom per countersigner. For example, two signers where the first has one
      // countersigner give ListX509 with 2 entries, and the first entry has 1 cosigned atom.
      foreach (SignerInfo signerInfo in signedCms.SignerInfos)
      {
        x509a = new X509CertificateAtom();

        if (signerInfo.Certificate != null)
        {
          _error = CommonHelper.AddNewLine(_error) + "Проверка подписи для подписавшего '" + signerInfo.Certificate.SubjectName.Name + "' ...";
          x509a.X509 = signerInfo.Certificate;
        }
        else
        {
          _error = CommonHelper.AddNewLine(_error) + "Проверка подписи для подписавшего без сертификата ...";
          x509a.X509 = null;
        }

        // CheckSignature(true) verifies only the signature value and skips certificate chain and
        // validity checks. An expired or untrusted signer certificate can still be marked Valid
        // here.
        try
        {
          // Проверка подписи
          signerInfo.CheckSignature(true);
          _error = CommonHelper.AddNewLine(_error) + "Успешно ...";
          x509a.Valid = true;
        }
        catch (CryptographicException e)
        {
          _error = CommonHelper.AddNewLine(_error) + "Ошибка: " + e.Message;
          // A failed signer clears the overall result but does not stop the loop, so later signers
          // are still checked and recorded.
          res = false;
          x509a.Valid = false;
        }

        x509 = new X509Certificate();
        x509.SignedX509.Add(x509a);

        // Countersignatures are checked one by one in the same way as signers, and any failure
        // also makes the whole result false.
        if (signerInfo.CounterSignerInfos.Count > 0)
        {
          _error = CommonHelper.AddNewLine(_error) + "Количество соподписей: " + signerInfo.CounterSignerInfos.Count;

          // Цикл проверки контрподписей
          foreach (SignerInfo signerCounterInfo in signerInfo.CounterSignerInfos)
          {
            _error = CommonHelper.AddNewLine(_error) + (signerCounterInfo.Certificate != null ? "Проверка соподписи для соподписавшего '" + signerCounterInfo.Certificate.SubjectName.Name + "' ..." : "Проверка соподписи для соподписавшего без сертификата ...");

            x509coa = new X509CertificateAtom();
            x509coa.X509 = signerCounterInfo.Certificate;

            try
            {
              // Проверка подписи
              signerCounterInfo.CheckSignature(true);
              _error = CommonHelper.AddNewLine(_error) + "Успешно ...";
              x509coa.Valid = true;
            }
            catch (CryptographicException e)
            {
              _error = CommonHelper.AddNewLine(_error) + "Ошибка: " + e.Message;
              res = false;
              x509coa.Valid = false;
            }

            x509.CosignedX509.Add(x509coa);
          }
        }

        // The entry is added whether or not its checks passed. Callers read each atom's Valid flag
        // rather than relying on list membership.
        certX509s.ListX509.Add(x509);
      }

      // On success the accumulated log is thrown away and _error becomes empty. On failure the
      // long explanatory text is appended after the step log.
      if (res == true)
      {
        _error = string.Empty;
      }
      else
      {
        _error = CommonHelper.AddNewLine(_error) + "Проверка PKCS #7 сообщения завершилась неудачно.Возможно сообщение, одна из подписей, или соподписей модифицированы в процессе передачи или хранения. Возможно, что не корректен или подменен один из сертификатов подписывающих. Возможно, подписывающий не имеет соответствующих атрибутов для подписи. Достоверность и/или целостность сообщения не гарантируется ...";
      }

      MemoryManagement.FlushMemory();
      return res;
    }

    /// <summary>Проверка подписи PKCS#7</summary>
    public static bool PkcsVerify(byte[] content, byte[] message, bool detach, out string _error)
    {
      // Same verification as the overload above, but without building a certificate list. It walks
      // signers and countersigners with explicit enumerators and writes extra loop markers to the
      // log.
      _error = "[" + MethodInfo.GetCurrentMethod().Name + "] Вход ...";

      _error = CommonHelper.AddNewLine(_error) + "Контент = " + CommonHelper.GetLength(content);

      _error = CommonHelper.AddNewLine(_error) + "ЭП = " + CommonHelper.GetLength(message);

      // An empty or null message returns false at once, with only the entry lines in the log.
      if ((message == null) || (message.Length == 0))
      {
        _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";
        return false;
      }

      SignedCms signedCms = null;

      if (detach)
      {
        // In detached mode, a missing original document cannot be checked, so false is returned
        // before any decoding.
        if (content == null)
        {
          _error = CommonHelper.AddNewLine(_error) + "Для отсоединенной ЭП не указан исходный документ ...";
          _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";
          MemoryManagement.FlushMemory();
          return false;
        }

        _error = CommonHelper.AddNewLine(_error) + "ContentInfo ...";
        ContentInfo contentInfo = new ContentInfo(content);

        _error = CommonHelper.AddNewLine(_error) + "SignedCms ...";
        // The detach flag is true here, so this SignedCms expects the content supplied in
        // contentInfo.
        signedCms = new SignedCms(contentInfo, detach);
        _error = CommonHelper.AddNewLine(_error) + "SignedCms создан успешно ...";
      }
      else
      {
        signedCms = new SignedCms();
        _error = CommonHelper.AddNewLine(_error) + "SignedCms создан успешно ...";
      }

      try
      {
        _error = CommonHelper.AddNewLine(_error) + "Decode ...";
        // Decode failures of any exception type are logged and give false.
        signedCms.Decode(message);
        _error = CommonHelper.AddNewLine(_error) + "Decode успешно ...";
      }
      catch (Exception e)
      {
        _error = CommonHelper.AddNewLine(_error) + e.Message;
        _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";

        MemoryManagement.FlushMemory();

        return false;
      }

      _error = CommonHelper.AddNewLine(_error) + "Проверка кол-ва ЭП ...";

      // Zero signers means the message carries no signature, and false is returned.
      if (signedCms.SignerInfos.Count == 0)
      {
        _error = CommonHelper.AddNewLine(_error) + "Документ не подписан ...";
        _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";

        MemoryManagement.FlushMemory();

        return false;
      }

      _error = CommonHelper.AddNewLine(_error) + "Проверка кол-ва ЭП успешная ...";

      bool res = true;

      // Перебираем подписантов
      SignerInfoEnumerator infos = signedCms.SignerInfos.GetEnumerator();

      _error = CommonHelper.AddNewLine(_error) + "Цикл проверки ЭП ...";
      // Each signer's signature is checked with verifySignatureOnly set to true, as in the
      // overload above, and a failure only lowers res.
      while (infos.MoveNext())
      {
        _error = CommonHelper.AddNewLine(_error) + "Цикл проверки ЭП - начало ...";

        SignerInfo signerInfo = infos.Current;

        if (signerInfo.Certificate != null)
        {
          _error = CommonHelper.AddNewLine(_error) + "Проверка подписи для подписавшего '" + signerInfo.Certificate.SubjectName.Name + "' ...";
        }
        else
        {
          _error = CommonHelper.AddNewLine(_error) + "Проверка подписи для подписавшего без сертификата ...";
        }

        try
        {
          // Проверка подписи
          signerInfo.CheckSignature(true);
          _error = CommonHelper.AddNewLine(_error) + "Успешно ...";
        }
        catch (CryptographicException e)
        {
          _error = CommonHelper.AddNewLine(_error) + "Ошибка: " + e.Message;
          // The loop continues after a failed signer so that countersigners and later signers
          // still get logged.
          res = false;
        }

        // Получаем подписанты подписи
        SignerInfo counterSigner = null;

        // Countersigners are looked at only when the signer has any. Each one's result also feeds
        // res.
        if (signerInfo.CounterSignerInfos.Count > 0)
        {
          _error = CommonHelper.AddNewLine(_error) + "Количество соподписей: " + signerInfo.CounterSignerInfos.Count;

          SignerInfoEnumerator counterInfos = signerInfo.CounterSignerInfos.GetEnumerator();

          // Цикл проверки контрподписей
          _error = CommonHelper.AddNewLine(_error) + "Цикл проверки соподписей ...";
          while (counterInfos.MoveNext())
          {
            _error = CommonHelper.AddNewLine(_error) + "Цикл проверки соподписей - начало ...";

            counterSigner = counterInfos.Current;

            _error = CommonHelper.AddNewLine(_error) + "Проверка соподписи для соподписавшего '" + counterSigner.Certificate.SubjectName.Name + "' ...";

            try
            {
              // Проверка подписи
              counterSigner.CheckSignature(true);
              _error = CommonHelper.AddNewLine(_error) + "Успешно ...";
            }
            catch (CryptographicException e)
            {
              _error = CommonHelper.AddNewLine(_error) + "Ошибка: " + e.Message;
              res = false;
            }

            _error = CommonHelper.AddNewLine(_error) + "Цикл проверки соподписей - конец ...";
          }
        }

        _error = CommonHelper.AddNewLine(_error) + "Цикл проверки ЭП - конец ...";
      }

      // The empty-string-on-success rule matches the other overload, so callers of either can test
      // _error the same way.
      if (res == true)
      {
        _error = string.Empty;
      }
      else
      {
        _error = CommonHelper.AddNewLine(_error) + "Проверка PKCS #7 сообщения завершилась неудачно.Возможно сообщение, одна из подписей, или соподписей модифицированы в процессе передачи или хранения. Возможно, что не корректен или подменен один из сертификатов подписывающих. Возможно, подписывающий не имеет соответствующих атрибутов для подписи. Достоверность и/или целостность сообщения не гарантируется ...";
      }

      MemoryManagement.FlushMemory();

      return res;
    }

    /// <summary>Создание PKCS#7</summary>
    public static byte[] PkcsSign(byte[] content, X509Certificate2 clientX509, bool detach, out string _error)
    {
      // Signs content with the given certificate, embedding the whole chain. It tries silent
      // signing first, then non-silent signing, and checks the result with PkcsVerify before
      // returning it. It returns null on any failure, with the log in _error.
      _error = "[" + MethodInfo.GetCurrentMethod().Name + "] Вход ...";

      byte[] signedMessage = null;

      _error = CommonHelper.AddNewLine(_error) + "Контент = " + CommonHelper.GetLength(content);

      // A null certificate, or one whose handle is zero, cannot sign, so the method returns before
      // any CMS object is built.
      if (clientX509 == null || clientX509.Handle == IntPtr.Zero)
      {
        _error = CommonHelper.AddNewLine(_error) + "Сертификат = null";
        _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";
        return null;
      }

      _error = CommonHelper.AddNewLine(_error) + clientX509.SerialNumber + ": " + clientX509.Subject;

      _error = CommonHelper.AddNewLine(_error) + "ContentInfo ...";
      // detach false embeds content in the message; detach true leaves it out, and the verifier
      // must then be given the same content.
      SignedCms cms = new SignedCms(new ContentInfo(content), detach);

      // Параметры ЭП
      CmsSigner signer = new CmsSigner(clientX509);
      // WholeChain embeds the signer's certificate chain in the message, so verifiers get the
      // certificates from the message itself.
      signer.IncludeOption = X509IncludeOption.WholeChain;
      _error = CommonHelper.AddNewLine(_error) + "ContentInfo успешно ...";

      try
      {
        _error = CommonHelper.AddNewLine(_error) + "ComputeSignature #1 ...";
        // The single-argument ComputeSignature runs in silent mode, so it fails instead of asking
        // the user for anything. The exception is only logged, and the second attempt below runs.
        cms.ComputeSignature(signer);
        _error = CommonHelper.AddNewLine(_error) + "ComputeSignature успешно ...";

        _error = CommonHelper.AddNewLine(_error) + "Encode #1 ...";
        signedMessage = cms.Encode();
        _error = CommonHelper.AddNewLine(_error) + "Encode успешно ...";
      }
      catch (Exception e)
      {
        _error = CommonHelper.AddNewLine(_error) + "Ошибка #1: " + e.Message;
      }

      // The retry runs only when the first attempt produced no bytes, whether it threw or returned
      // an empty encoding.
      if (signedMessage == null || signedMessage.Length == 0)
      {
        try
        {
          _error = CommonHelper.AddNewLine(_error) + "ComputeSignature #2 ...";
          // silent false lets the provider show its own UI, such as a key container password or
          // PIN prompt, which the first attempt did not allow.
          cms.ComputeSignature(signer, false);
          _error = CommonHelper.AddNewLine(_error) + "ComputeSignature успешно ...";

          _error = CommonHelper.AddNewLine(_error) + "Encode #2 ...";
          signedMessage = cms.Encode();
          _error = CommonHelper.AddNewLine(_error) + "Encode успешно ...";
        }
        catch (Exception e)
        {
          _error = CommonHelper.AddNewLine(_error) + "Ошибка #2: " + e.Message;

          _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";
          MemoryManagement.FlushMemory();

          return null;
        }
      }

      _error = CommonHelper.AddNewLine(_error) + "ЭП = " + CommonHelper.GetLength(signedMessage);

      // Both attempts may still leave no output, and then nothing is verified and null is
      // returned.
      if (signedMessage == null || signedMessage.Length == 0)
      {
        _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";
        MemoryManagement.FlushMemory();

        return null;
      }

      // [Проверка подписи PKCS#7]
      if (!PkcsVerify(content, signedMessage, detach, out _error))
      {
        // PkcsVerify's out argument replaced the whole log gathered so far. On this path _error
        // therefore holds only the verification log plus these lines.
        _error = CommonHelper.AddNewLine(_error) + "Ошибка проверки ЭП ...";
        _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";
        MemoryManagement.FlushMemory();

        return null;
      }

      _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";
      MemoryManagement.FlushMemory();

      // signedMessage is non-null here, so a successful signature always ends with an empty
      // _error.
      if (signedMessage != null)
      {
        _error = string.Empty;
      }

      return signedMessage;
    }

    /// <summary>Добавление подписи к PKCS#7</summary>
    public static byte[] PkcsSignAdd(byte[] content, byte[] message, X509Certificate2 clientX509, bool detach, out string _error)
    {
      // Adds one more signer to an existing PKCS#7 message. It decodes the message, requires all
      // existing signatures to verify, signs with the given certificate and verifies the
      // re-encoded result. It returns the new message, or null on any failure, including
      // exceptions.
      _error = "[" + MethodInfo.GetCurrentMethod().Name + "] Вход ...";

      byte[] signedMessage = null;

      _error = CommonHelper.AddNewLine(_error) + "Контент = " + CommonHelper.GetLength(content);
      _error = CommonHelper.AddNewLine(_error) + "ЭП = " + CommonHelper.GetLength(message);

      if (clientX509 == null || clientX509.Handle == IntPtr.Zero)
      {
        _error = CommonHelper.AddNewLine(_error) + "Сертификат = null";
        _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";
        return null;
      }

      _error = CommonHelper.AddNewLine(_error) + clientX509.SerialNumber + ": " + clientX509.Subject;

      // Without an existing message there is nothing to add a signature to, so null is returned.
      // PkcsSign is the method for a first signature.
      if ((message == null) || (message.Length == 0))
      {
        _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";
        return null;
      }

      try
      {
        SignedCms signedCms = null;

        if (detach)
        {
          if (content == null)
          {
            _error = CommonHelper.AddNewLine(_error) + "Для отсоединенной подписи не указан исходный документ ...";
            _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";
            MemoryManagement.FlushMemory();

            return null;
          }

          _error = CommonHelper.AddNewLine(_error) + "ContentInfo ...";
          ContentInfo contentInfo = new ContentInfo(content);

          // The detached SignedCms must be built around the same content that was originally
          // signed, or the existing signatures will not verify.
          signedCms = new SignedCms(contentInfo, true);
          _error = CommonHelper.AddNewLine(_error) + "ContentInfo успешно ...";
        }
        else
        {
          signedCms = new SignedCms();
        }

        _error = CommonHelper.AddNewLine(_error) + "Decode ...";
        // Decoding loads the existing signers into signedCms. The new signature is then added
        // alongside them rather than replacing them.
        signedCms.Decode(message);
        _error = CommonHelper.AddNewLine(_error) + "Decode успешно ...";

        // PkcsVerify decodes the message on its own and replaces _error. A message with any
        // invalid earlier signature is refused before the new one is added.
        if (!PkcsVerify(content, message, detach, out _error))
        {
          _error = CommonHelper.AddNewLine(_error) + "Ошибка проверки предыдущих ЭП ...";
          _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";
          MemoryManagement.FlushMemory();

          return null;
        }

        // Параметры ЭП
        CmsSigner signer = new CmsSigner(clientX509);

        // ComputeSignature on an already decoded SignedCms appends a SignerInfo. Unlike PkcsSign,
        // this CmsSigner keeps its default IncludeOption instead of WholeChain, and there is no
        // non-silent retry.
        _error = CommonHelper.AddNewLine(_error) + "ComputeSignature ...";
        signedCms.ComputeSignature(signer);
        _error = CommonHelper.AddNewLine(_error) + "ComputeSignature успешно ...";

        _error = CommonHelper.AddNewLine(_error) + "Encode ...";
        // The encoding carries the earlier signers and the new one together.
        signedMessage = signedCms.Encode();
        _error = CommonHelper.AddNewLine(_error) + "Encode успешно ...";

        // The final check runs over the full set of signatures, so a fault in the new one or in
        // the re-encoding gives null.
        if (!PkcsVerify(content, signedMessage, detach, out _error))
        {
          _error = CommonHelper.AddNewLine(_error) + "Ошибка проверки ЭП ...";
          _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";
          MemoryManagement.FlushMemory();

          return null;
        }
      }
      catch (Exception e)
      {
        // Any exception inside the block, including Decode or ComputeSignature failures, is logged
        // and gives null.
        _error = CommonHelper.AddNewLine(_error) + "Ошибка: " + e.Message;
        _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";
        MemoryManagement.FlushMemory();

        return null;
      }

      _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";
      MemoryManagement.FlushMemory();

      if (signedMessage != null)
      {
        _error = string.Empty;
      }

      return signedMessage;
    }

    /// <summary>
    /// Выделение содержимого из PKCS#7
    /// </summary>
    /// <param name="message">PKCS#7</param>
    /// <returns>Содержимое PKCS#7</returns>
    public static byte[] PkcsDeSign(byte[] message, out string _error)
    {
      // Extracts the embedded content from an attached PKCS#7 message, after PkcsVerify confirms
      // every signature. It always calls PkcsVerify with detach false, so the content must be
      // inside the message.
      _error = string.Empty;

      byte[] result = null;

      if (message == null || message.Length == 0)
      {
        _error = "Подпись пуста ...";
        return null;
      }

      try
      {
        // When verification fails, _error holds PkcsVerify's log and null is returned without
        // decoding.
        if (!PkcsVerify(null, message, false, out _error))
        {
          MemoryManagement.FlushMemory();

          return null;
        }

        SignedCms signedCms = new SignedCms();

        // The message is decoded a second time here, because PkcsVerify keeps its SignedCms to
        // itself.
        signedCms.Decode(message);

        // Content is the data exactly as embedded, with no signature structures.
        result = signedCms.ContentInfo.Content;
      }
      catch (Exception e)
      {
        _error = CommonHelper.AddNewLine(_error) + e.Message;

        MemoryManagement.FlushMemory();

        return null;
      }

      MemoryManagement.FlushMemory();
      // result is null only if the message carried no content, and then the verification log is
      // kept.
      if (result != null)
      {
        _error = string.Empty;
      }

      return result;
    }

    /// <summary>
    /// Verifies an attached message, checks that it has at least one signer, then passes the
    /// original bytes to PkcsDetach and returns what it produces. Exceptions from PkcsDetach, such
    /// as its CryptographicException on a Win32 failure, are caught here and give null.
    /// </summary>
    public static byte[] PkcsGetSign(byte[] message, out string _error)
    {
      _error = string.Empty;

      byte[] result = null;

      if (message == null || message.Length == 0)
      {
        _error = "Подпись пуста ...";
        return null;
      }

      try
      {
        if (!PkcsVerify(null, message, false, out _error))
        {
          MemoryManagement.FlushMemory();

          return null;
        }

        SignedCms signedCms = new SignedCms();

        signedCms.Decode(message);

        // The signer count is checked on this method's own decode before the message is handed to
        // PkcsDetach.
        if (signedCms.SignerInfos.Count == 0)
        {
          _error = CommonHelper.AddNewLine(_error) + "Документ не подписан ...";

          MemoryManagement.FlushMemory();

          return null;
        }

        // PkcsDetach receives the same bytes that were just verified.
        result = PkcsDetach(message);
      }
      catch (Exception e)
      {
        _error = CommonHelper.AddNewLine(_error) + e.Message;

        MemoryManagement.FlushMemory();

        return null;
      }

      MemoryManagement.FlushMemory();
      if (result != null)
      {
        _error = string.Empty;
      }

      return result;
    }

    /// <summary>
    /// Шифрование сообщения
    /// </summary>
    /// <param name="message">Сообщение</param>
    /// <param name="recipientX509s">Сертификаты получателей</param>
    /// <returns>Зашифрованное сообщение</returns>
    public static byte[] PkcsEncrypt(byte[] message, X509Certificate2Collection recipientX509s, out string _error)
    {
      // Encrypts message into a CMS enveloped structure that any of the given certificates can
      // open. Each recipient is identified by issuer and serial number, and the content is
      // encrypted with the EnvelopedCms default algorithm. Returns null with the exception text on
      // failure.
      _error = string.Empty;

      try
      {
        ContentInfo contentInfo = new ContentInfo(message);
        EnvelopedCms envelopedCms = new EnvelopedCms(contentInfo);
        // IssuerAndSerialNumber identifiers match what PkcsDecrypt expects, because it casts each
        // recipient identifier to X509IssuerSerial.
        CmsRecipientCollection recipientCollection = new CmsRecipientCollection(SubjectIdentifierType.IssuerAndSerialNumber, recipientX509s);

        envelopedCms.Encrypt(recipientCollection);

        // The finally block still runs after this return, so memory is flushed on success too.
        return envelopedCms.Encode();
      }
      catch (Exception e)
      {
        _error = CommonHelper.AddNewLine(_error) + e.Message;
      }
      finally
      {
        MemoryManagement.FlushMemory();
      }

      return null;
    }

    /// <summary>
    /// Расшифрование сообщения
    /// </summary>
    /// <param name="encode">Зашифрованное сообщение</param>
    /// <param name="clientX509">Сертификат, которым было зашифрованное сообщение</param>
    /// <returns>Сообщение</returns>
    public static byte[] PkcsDecrypt(byte[] encode, X509Certificate2 clientX509, bool _logStepError, out string _error)
    {
      // Decrypts an enveloped CMS message for the given certificate. It picks the recipient entry
      // whose serial number equals the certificate's, checks that the certificate has a private
      // key, then decrypts. When _logStepError is true, "#_n" markers in _error show how far the
      // method got.
      _error = string.Empty;
      // The markers are only progress tags. For example, a message not addressed to this
      // certificate, with logging on, ends with "#_7", "#_8", the explanatory line and then "#_18"
      // from finally.
      if (_logStepError) _error = CommonHelper.AddNewLine(_error) + "#_0";

      EnvelopedCms envelopedCms = new EnvelopedCms();
      byte[] message = null;

      try
      {
        if (_logStepError) _error = CommonHelper.AddNewLine(_error) + "#_1";
        // Decode fills RecipientInfos. A malformed input throws here and goes to the catch.
        envelopedCms.Decode(encode);
        if (_logStepError) _error = CommonHelper.AddNewLine(_error) + "#_2";
        RecipientInfo infoRecipient = null;
        if (_logStepError) _error = CommonHelper.AddNewLine(_error) + "#_3";
        if (envelopedCms.RecipientInfos.Count > 0)
        {
          if (_logStepError) _error = CommonHelper.AddNewLine(_error) + "#_4";
          RecipientInfoEnumerator infoRecipientEnum = envelopedCms.RecipientInfos.GetEnumerator();
          // The search stops at the first recipient with a matching serial. A recipient identified
          // by key identifier instead of issuer and serial makes the cast throw, and the catch
          // reports it.
          while (infoRecipientEnum.MoveNext())
          {
            if (_logStepError) _error = CommonHelper.AddNewLine(_error) + "#_5";
            RecipientInfo ri = infoRecipientEnum.Current;
            // Нашли серийные номера
            if (((X509IssuerSerial)ri.RecipientIdentifier.Value).SerialNumber.Equals(clientX509.SerialNumber))
            {
              // Only the serial number is compared, not the issuer, and the comparison is ordinal
              // string equality.
              if (_logStepError) _error = CommonHelper.AddNewLine(_error) + "#_6";
              infoRecipient = ri;
              break;
            }
          }
        }

        if (_logStepError) _error = CommonHelper.AddNewLine(_error) + "#_7";
        // No matching entry means the message was not encrypted for this certificate.
        if (infoRecipient == null)
        {
          if (_logStepError) _error = CommonHelper.AddNewLine(_error) + "#_8";
          _error = CommonHelper.AddNewLine(_error) + "Документ зашифрован не на текущем сертификате ...";
          return null;
        }

        if (_logStepError) _error = CommonHelper.AddNewLine(_error) + "#_9";
        // The key is read only to confirm it exists. It is not passed to Decrypt, which finds the
        // recipient's key itself from the RecipientInfo.
        AsymmetricAlgorithm asymmetricAlgorithm = clientX509.PrivateKey;
        if (_logStepError) _error = CommonHelper.AddNewLine(_error) + "#_10";
        if (asymmetricAlgorithm == null)
        {
          if (_logStepError) _error = CommonHelper.AddNewLine(_error) + "#_11";
          _error = CommonHelper.AddNewLine(_error) + "Нет секретного ключа, соответствующего текущему сертификату ...";
          return null;
        }

        if (_logStepError) _error = CommonHelper.AddNewLine(_error) + "#_12";
        if (infoRecipient == null)
        {
          if (_logStepError) _error = CommonHelper.AddNewLine(_error) + "#_13";
          _error = CommonHelper.AddNewLine(_error) + "Документ зашифрован не на текущем сертификате ...";
          return null;
        }

        if (envelopedCms == null)
        {
          if (_logStepError) _error = CommonHelper.AddNewLine(_error) + "#_14";
          _error = CommonHelper.AddNewLine(_error) + "Объект не декодирован ...";
          return null;
        }

        // After Decrypt, ContentInfo holds the plaintext in place of the encrypted content.
        envelopedCms.Decrypt(infoRecipient);
        if (_logStepError) _error = CommonHelper.AddNewLine(_error) + "#_15";

        message = envelopedCms.ContentInfo.Content;
        if (_logStepError) _error = CommonHelper.AddNewLine(_error) + "#_16";
      }
      catch (Exception e)
      {
        // Any exception returns null with its message. The finally block below still adds its
        // marker and flushes memory.
        if (_logStepError) _error = CommonHelper.AddNewLine(_error) + "#_17";
        _error = CommonHelper.AddNewLine(_error) + e.Message;
        message = null;
      }
      finally
      {
        // finally also runs for the early returns inside try, so "#_18" appears on those paths but
        // "#_19" does not.
        if (_logStepError) _error = CommonHelper.AddNewLine(_error) + "#_18";
        MemoryManagement.FlushMemory();
      }

      if (_logStepError) _error = CommonHelper.AddNewLine(_error) + "#_19";
      return message;
    }

    /// <summary>
    /// Шифрование с согласованием ключей
    /// </summary>
    /// <param name="source">Исходный документ</param>
    /// <param name="sourceX509">Сертификат создателя</param>
    /// <param name="destX509">Сертификат получателя</param>
    /// <returns>Зашифрованный документ</returns>
    public static byte[] EncryptAgree(byte[] source, X509Certificate2 sourceX509, X509Certificate2 destX509, out string _error)
    {
      // Encrypts source with a fresh GOST 28147 key. The key is wrapped with a secret agreed
      // between the sender's private key and the recipient's public key. Output layout: Int32
      // wrapped-key length, wrapped key, Int32 IV length, IV, the sender's public key parameters
      // in BinaryFormatter form, then the ciphertext. DecryptAgree reads the same order.
      _error = string.Empty;
      // An empty, non-null array marks "no error so far". The catch sets it to null, and only a
      // non-null value is replaced with the stream contents.
      byte[] encrypt = new byte[0];

      string whoMadeContainerName = string.Empty;

      // The recipient's public key must be the Gost3410 type from CryptoPro.Sharpei. Any other key
      // type returns null before any key material is created.
      Gost3410 gostKeyFromOtherSide = destX509.PublicKey.Key as Gost3410;
      if (gostKeyFromOtherSide == null)
      {
        _error = "Это не ГОСТ-овый сертификат.";
        MemoryManagement.FlushMemory();
        return null;
      }

      // The sender's container name is taken from its private key through ICspAsymmetricAlgorithm.
      // This code is outside any try, so a cast or key-access exception reaches the caller.
      if (sourceX509.HasPrivateKey)
      {
        whoMadeContainerName = ((ICspAsymmetricAlgorithm)sourceX509.PrivateKey).CspKeyContainerInfo.KeyContainerName;
      }
      else
      {
        _error = "Нет закрытого ключа.";
        MemoryManagement.FlushMemory();
        return null;
      }

      // Создание симметричного ключа шифрования
      Gost28147 symmKey = Gost28147.Create();

      // Загрузить контейнер.
      var prov = new Gost3410CryptoServiceProvider(new CspParameters(75, null, whoMadeContainerName));

      // Передаем только параметры ключа.
      Gost3410Parameters whoMadeParams = prov.ExportParameters(false);

      // рассчитать общий ключ, и зашифровать симметричный ключ
      var wrappedKey = prov.CreateAgree(gostKeyFromOtherSide.ExportParameters(false)).Wrap(symmKey, GostKeyWrapMethod.CryptoProKeyWrap);

      // The encryptor uses symmKey's generated key and IV, the same IV that is written into the
      // header below.
      ICryptoTransform encryptor = symmKey.CreateEncryptor();
      MemoryManagement.FlushMemory();

      using (MemoryStream encrypt_target = new MemoryStream())
      {
        using (BinaryWriter bw = new BinaryWriter(encrypt_target))
        {
          try
          {

            // BinaryWriter writes each Int32 as 4 little-endian bytes straight to encrypt_target.
            // For a wrapped key of N bytes, the stream starts with those 4 bytes and then the N
            // key bytes.
            bw.Write(wrappedKey.Length);
            bw.Write(wrappedKey);
            bw.Write(symmKey.IV.Length);
            bw.Write(symmKey.IV);

            // Для того чтобы расшифровать документ, необходимо передать
            // параметры ключа получателю, мы делаем это бинарным методом.
            var keyFormatter = new BinaryFormatter();
            // The parameters are serialized onto the same stream right after the writer's bytes,
            // so they sit between the IV and the ciphertext. Moving this line changes the layout
            // DecryptAgree depends on.
            keyFormatter.Serialize(encrypt_target, whoMadeParams);

            // Создание потока шифрования.
            using (CryptoStream csStream = new CryptoStream(encrypt_target, encryptor, CryptoStreamMode.Write))
            {
              // The plaintext is copied in 4096-byte chunks through the CryptoStream, which
              // encrypts as it writes.
              byte[] b = new byte[4096];
              using (MemoryStream msPlaintext = new MemoryStream(source))
              {

                // A zero-length source gives no loop passes, but disposing the CryptoStream still
                // writes the final block.
                int bytesRead = msPlaintext.Read(b, 0, b.Length);

                while (bytesRead > 0)
                {
                  csStream.Write(b, 0, bytesRead);
                  bytesRead = msPlaintext.Read(b, 0, b.Length);
                }
              }
            }
          }
          catch (Exception e)
          {
            // The exception text is kept and encrypt becomes null, so the ToArray step below is
            // skipped and null is returned.
            _error = CommonHelper.AddNewLine(_error) + e.Message;
            encrypt = null;
          }
        }

        // ToArray runs after the CryptoStream and writer are disposed, so the final block is
        // already written. MemoryStream.ToArray still works on a closed stream.
        if (encrypt != null) encrypt = encrypt_target.ToArray();
      }

      MemoryManagement.FlushMemory();
      return encrypt;
    }

    /// <summary>
    /// Зашифровать транспортом, без обмена секретными ключами
    /// </summary>
    /// <param name="destX509">Информация о получателе</param>
    /// <returns>Зашифровать</returns>
    public static byte[] EncryptTransport(byte[] source, X509Certificate2 destX509, out string _error)
    {
      // Encrypts source with a fresh GOST 28147 key, transported under the recipient's public key
      // alone, with no sender private key. Output layout: Int32 wrapped-key length, wrapped key,
      // Int32 IV length, IV, then ciphertext. It has no parameter block, so it is not the layout
      // DecryptAgree reads.
      _error = string.Empty;
      byte[] encrypt = new byte[0];

      // Only a Gost3410 public key can feed GostKeyExchangeFormatter. Any other key type returns
      // null.
      Gost3410 gostKeyFromOtherSide = destX509.PublicKey.Key as Gost3410;
      if (gostKeyFromOtherSide == null)
      {
        _error = "Это не ГОСТ-овый сертификат.";
        MemoryManagement.FlushMemory();
        return null;
      }

      Gost28147 symmKey = Gost28147.Create();
      // CreateKeyExchangeData produces the key-exchange blob for symmKey under the recipient's
      // public key. This blob is what is written as the wrapped key.
      byte[] wrappedKey = new GostKeyExchangeFormatter(gostKeyFromOtherSide).CreateKeyExchangeData(symmKey);
      ICryptoTransform encryptor = symmKey.CreateEncryptor();
      MemoryManagement.FlushMemory();

      using (MemoryStream encrypt_target = new MemoryStream())
      {
        using (BinaryWriter bw = new BinaryWriter(encrypt_target))
        {
          try
          {
            // The header order is length-prefixed key, then length-prefixed IV, with 4-byte
            // little-endian lengths.
            bw.Write(wrappedKey.Length);
            bw.Write(wrappedKey);
            bw.Write(symmKey.IV.Length);
            bw.Write(symmKey.IV);

            using (CryptoStream csStream = new CryptoStream(encrypt_target, encryptor, CryptoStreamMode.Write))
            {
              byte[] b = new byte[4096];
              using (MemoryStream msPlaintext = new MemoryStream(source))
              {
                int bytesRead = msPlaintext.Read(b, 0, b.Length);
                while (bytesRead > 0)
                {
                  csStream.Write(b, 0, bytesRead);
                  bytesRead = msPlaintext.Read(b, 0, b.Length);
                }
              }
            }
          }
          catch (Exception e)
          {
            _error = CommonHelper.AddNewLine(_error) + e.Message;
            encrypt = null;
          }
        }

        // Same success flag as EncryptAgree: only a non-null encrypt is replaced with the finished
        // stream bytes.
        if (encrypt != null) encrypt = encrypt_target.ToArray();
      }

      MemoryManagement.FlushMemory();
      return encrypt;
    }

    /// <summary>
    /// Расшифрование сообщения
    /// </summary>
    /// <param name="encrypt">Зашифрованное сообщение</param>
    /// <param name="destX509">Сертификат получателя</param>
    /// <returns>Сообщение</returns>
    public static byte[] DecryptAgree(byte[] encrypt, X509Certificate2 destX509, out string _error)
    {
      // Reverses EncryptAgree. It reads the wrapped key, the IV and the sender's public
      // parameters, agrees the same secret using the recipient's private key container, unwraps
      // the symmetric key and decrypts the rest of the stream. Any exception returns null with its
      // message.
      _error = string.Empty;
      // Выделение буфера.
      byte[] decrypt = new byte[4096];
      // This holds the container name of destX509's private key, which opens the recipient side of
      // the agreement.
      string whoMadeContainerName = "";

      try
      {
        // Without a private key the shared secret cannot be computed, so null is returned.
        if (destX509.HasPrivateKey)
        {
          whoMadeContainerName = ((ICspAsymmetricAlgorithm)destX509.PrivateKey).CspKeyContainerInfo.KeyContainerName;
        }
        else
        {
          _error = "Нет закрытого ключа.";
          MemoryManagement.FlushMemory();
          return null;
        }

        // The provider is opened on the named key container with provider type 75. Its private key
        // is combined with the sender's public parameters below.
        var prov = new Gost3410CryptoServiceProvider(new CspParameters(75, null, whoMadeContainerName));

        using (MemoryStream encrypt_target = new MemoryStream(encrypt))
        {
          using (BinaryReader br = new BinaryReader(encrypt_target))
          {

            // Загрузка длины ключа.
            int keyLength = br.ReadInt32();
            // ReadBytes returns fewer bytes than asked when the stream is short. A truncated input
            // then fails later, in Unwrap or decryption, and reaches the catch.
            byte[] wrappedKey = br.ReadBytes(keyLength);

            // Здесь мы получаем IV
            int ivLength = br.ReadInt32();
            // The IV is read the same way as the key, as an Int32 length followed by that many
            // bytes.
            byte[] iv = br.ReadBytes(ivLength);

            // Загрузка параметров криптографического провайдера, он должен быть тем же,
            // что и на компьютере отправителя. Если компьютер получателя имеет
            // другие параметры криптопровайдера он не сможет расшифровать документ.
            var keyFormatter = new BinaryFormatter();
            // The binder limits which types the parameters block may contain. Any other type makes
            // Deserialize throw, which ends in the catch.
            keyFormatter.Binder = new KeyParametersBinder();
            // After deserialization, the stream position is at the first ciphertext byte. The
            // CryptoStream below starts reading from there.
            var wmParams = (Gost3410Parameters)keyFormatter.Deserialize(encrypt_target);

            // Все что осталось - расшифровать ключ и IV, создать метод расшифровки и
            // расшифровать документ.
            // Расчет ключа.
            SymmetricAlgorithm symmKey = prov.CreateAgree(wmParams).Unwrap(wrappedKey, GostKeyWrapMethod.CryptoProKeyWrap);
            // Unwrap gives back the key. The IV recorded by the sender is then set so decryption
            // starts from the same state as encryption.
            symmKey.IV = iv;

            // Создание дешифратора
            ICryptoTransform decryptor = symmKey.CreateDecryptor();
            // Создание потока дешифрации для чтения зашифрованных данных.
            using (CryptoStream csDecrypt = new CryptoStream(encrypt_target, decryptor, CryptoStreamMode.Read))
            {
              // The CryptoStream reads the rest of encrypt_target from its current position, after
              // the header and parameters.
              using (MemoryStream decrypt_target = new MemoryStream())
              {
                // Чтение содержимого.
                int bytesRead = csDecrypt.Read(decrypt, 0, decrypt.Length);
                // The 4096-byte decrypt array serves as the read buffer until it is replaced by
                // the full plaintext below.
                while (bytesRead > 0)
                {
                  decrypt_target.Write(decrypt, 0, bytesRead);
                  bytesRead = csDecrypt.Read(decrypt, 0, decrypt.Length);
                }

                // decrypt now holds exactly the plaintext length, not the 4096-byte scratch size.
                decrypt = decrypt_target.ToArray();
              }
            }
          }
        }
      }
      catch (Exception e)
      {
        // Unwrap, decryption and deserialization failures all end here with null.
        _error = CommonHelper.AddNewLine(_error) + e.Message;
        decrypt = null;
      }

      MemoryManagement.FlushMemory();
      return decrypt;
    }

    /// <summary>Ограничение типов при чтении параметров ключа</summary>
    private sealed class KeyParametersBinder : SerializationBinder
    {
      /// <summary>
      /// Resolves typeName while ignoring assemblyName. It first looks in the assembly that defines
      /// Gost3410Parameters and accepts any type found there. Otherwise it accepts only primitives,
      /// string or arrays of primitives from the core library, and throws for anything else.
      /// </summary>
      public override Type BindToType(string assemblyName, string typeName)
      {
        // Any type from the GOST parameters assembly is accepted by full name alone, with no
        // further check.
        Type type = typeof(Gost3410Parameters).Assembly.GetType(typeName, false);
        if (type != null)
        {
          return type;
        }

        type = typeof(string).Assembly.GetType(typeName, false);
        // Types from the core library pass only as primitives, string, or one-dimensional arrays
        // of primitives, such as byte[].
        if (type != null && (type.IsPrimitive || type == typeof(string) || (type.IsArray && type.GetElementType().IsPrimitive)))
        {
          return type;
        }

        // The SerializationException stops Deserialize, and DecryptAgree's catch turns it into a
        // null result.
        throw new SerializationException("Недопустимый тип в параметрах ключа: " + typeName);
      }
    }

    /// <summary>Подписывание документа с помощью ЭП</summary>
    /// <param name="content">Контент</param>
    /// <param name="clientX509">Сертификат ЭП</param>
    /// <param name="_xsd">Схема документа</param>
    /// <param name="_error">Текст ошибки</param>
    /// <returns>Подписанный документ</returns>
    public static byte[] XmlSign(byte[] content, X509Certificate2 clientX509, string _xsd, out string _error)
    {
      // Parses content as XML, signs it through the XmlDocument overload, verifies the result,
      // then serializes it to bytes. The returned bytes are reparsed as a check, and any failure
      // gives null. On success _error becomes empty.
      _error = "[" + MethodInfo.GetCurrentMethod().Name + "] Вход";

      XmlDocument xmlDoc = new XmlDocument();
      xmlDoc.PreserveWhitespace = true;
      // A null XmlResolver keeps external entities and DTDs from being fetched while loading.
      xmlDoc.XmlResolver = null;

      _error = CommonHelper.AddNewLine(_error) + "Контент = " + CommonHelper.GetLength(content);

      if (clientX509 == null || clientX509.Handle == IntPtr.Zero)
      {
        _error = CommonHelper.AddNewLine(_error) + "Сертификат = null";
        _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";
        return null;
      }

      _error = CommonHelper.AddNewLine(_error) + clientX509.SerialNumber + ": " + clientX509.Subject;

      try
      {
        // Преобразуем контент в xml
        using (MemoryStream ms = new MemoryStream(content))
        {
          using (StreamReader sr = new StreamReader(ms))
          {
            _error = CommonHelper.AddNewLine(_error) + "Загрузка XML #1 ...";
            // StreamReader detects the text encoding from a byte-order mark, defaulting to UTF-8.
            // LoadXml then parses the resulting string.
            xmlDoc.LoadXml(sr.ReadToEnd());
            _error = CommonHelper.AddNewLine(_error) + "Загрузка завершена ...";
          }
        }
      }
      catch (Exception e)
      {
        _error = CommonHelper.AddNewLine(_error) + "Ошибка загрузки XML: " + e.Message;
        _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";

        MemoryManagement.FlushMemory();

        return null;
      }

      byte[] res = null;

      try
      {
        _error = CommonHelper.AddNewLine(_error) + "Подписание ЭП ...";
        string _errorSign;
        // The XmlDocument overload changes xmlDoc in place, adding the Signature element. Its own
        // log comes back in _errorSign.
        XmlSign(xmlDoc, clientX509, _xsd, out _errorSign);
        // Any non-empty text from the signing step counts as failure and goes to the catch as a
        // CryptographicException.
        if (_errorSign != string.Empty) throw new CryptographicException(_errorSign);
        _error = CommonHelper.AddNewLine(_error) + "Подписание ЭП успешно ...";
      }
      catch (Exception e)
      {
        _error = CommonHelper.AddNewLine(_error) + "Ошибка подписания ЭП: " + e.Message;
        _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";

        MemoryManagement.FlushMemory();

        return null;
      }

      // [Проверка подписи Xml]
      if (!XmlVerify(xmlDoc, out _error))
      {
        // XmlVerify's out argument replaced the log gathered so far, so this path reports the
        // verification log.
        _error = CommonHelper.AddNewLine(_error) + "Ошибка проверки ЭП ...";
        _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";
        MemoryManagement.FlushMemory();
        return null;
      }

      using (MemoryStream ms = new MemoryStream())
      {

        _error = CommonHelper.AddNewLine(_error) + "Конвертация ЭП в байты ...";
        // Save writes the document including the new Signature element. Whitespace is preserved,
        // so the signed text reaches the bytes unchanged.
        xmlDoc.Save(ms);
        res = ms.ToArray();
        _error = CommonHelper.AddNewLine(_error) + "ЭП #1 = " + CommonHelper.GetLength(res);
      }

      // The saved bytes are loaded again into a fresh document. A parse failure here turns the
      // result into null.
      xmlDoc = new XmlDocument();
      xmlDoc.PreserveWhitespace = true;

      try
      {
        using (MemoryStream stream = new MemoryStream(res))
        {
          using (XmlTextReader reader = new XmlTextReader(stream))
          {
            reader.XmlResolver = null;
            _error = CommonHelper.AddNewLine(_error) + "Загрузка XML #2 ...";
            xmlDoc.Load(reader);
            _error = CommonHelper.AddNewLine(_error) + "Загрузка успешна ...";
          }
        }
      }
      catch (Exception e)
      {
        _error = CommonHelper.AddNewLine(_error) + "Ошибка загрузки XML: " + e.Message;
        _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";

        MemoryManagement.FlushMemory();

        return null;
      }

      _error = CommonHelper.AddNewLine(_error) + "ЭП #2 = " + CommonHelper.GetLength(res);
      _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";

      MemoryManagement.FlushMemory();

      // res is non-null at this point, so the success path always clears _error.
      if (res != null)
      {
        _error = string.Empty;
      }

      return res;
    }

    /// <summary>Подписывание документа с помощью ЭП</summary>
    /// <param name="doc">Контент</param>
    /// <param name="clientX509">Сертификат ЭП</param>
    /// <param name="_xsd">Схема документа</param>
    /// <param name="_error">Текст ошибки</param>
    public static void XmlSign(XmlDocument doc, X509Certificate2 clientX509, string _xsd, out string _error)
    {
      // Signs doc in place with an enveloped GOST R 34.10-2012 signature over the whole document,
      // excluding Signature elements, and attaches the Signature element according to _xsd. _error
      // stays empty on success. On any failure it holds the exception text, and the method returns
      // without adding a signature.
      doc.PreserveWhitespace = true;
      _error = string.Empty;

      #region Добавление тэга SIGNATURE(после тэга SERVICE)
      XmlNode ndService = null;

      try
      {
        // For schemas whose name contains none of the four markers, a "service" element under the
        // root must exist, because the signature goes there. If it is missing, it is created now,
        // before signing, so that the signed digest already covers it.
        if (!_xsd.Contains("FES") && !_xsd.Contains("FCDR") && !_xsd.Contains("FRD") && !_xsd.Contains("BAILIFF"))
        {
          // The path is "<root name>/service" evaluated from the document node. For a root named
          // "Document", it finds Document's direct "service" child.
          ndService = doc.SelectSingleNode(doc.DocumentElement.Name + "/" + "service");
          if (ndService == null)
          {
            // If "header" is also missing, ndService is null, and InsertAfter with a null
            // reference puts the new "service" first among the root's children.
            ndService = doc.SelectSingleNode(doc.DocumentElement.Name + "/" + "header");
            doc.DocumentElement.InsertAfter(doc.CreateElement("service"), ndService);
          }
        }
      }
      catch (Exception ex)
      {
        _error = CommonHelper.AddNewLine(_error) + ex.Message;

        MemoryManagement.FlushMemory();

        doc = new XmlDocument();
        return;
      }
      #endregion

      // Создание объекта SignedXml на основе загруженного документа.
      SignedXml signedXml = new SignedXml(doc);

      #region [SigningKey]
      try
      {
        // Выделение закрытого ключа из сертификата.
        AsymmetricAlgorithm key = clientX509.PrivateKey;
        // A missing or unreadable private key fails here, before any reference or transform is set
        // up.
        signedXml.SigningKey = key;
      }
      catch (Exception ex)
      {
        _error = CommonHelper.AddNewLine(_error) + ex.Message;

        MemoryManagement.FlushMemory();

        doc = new XmlDocument();
        return;
      }
      #endregion

      #region [XPath Transform]
      // Создание объекта ссылки.
      Reference reference = new Reference();

      // Добавление ссылки в пустой идентификатор Uri, который указывает на весь документ.
      reference.Uri = "";
      // GOST R 34.11-2012 256-bit digest of the referenced content. The empty Uri above makes the
      // reference cover the whole document.
      reference.DigestMethod = "urn:ietf:params:xml:ns:cpxmlsec:algorithms:gostr34112012-256";

      // Создание XPath преобразования и его добавление в объект ссылки.
      XmlDsigXPathTransform transform = CreateXPathTransform();
      // The XPath transform drops every dsig:Signature element and its descendants from the digest
      // input. The Signature added below, and any earlier ones, therefore do not change what was
      // signed, and each signature can be checked on its own.
      reference.AddTransform(transform);

      // Создайте второе преобразование, которое будет выполнять каноникализацию
      // XML документа. Добавьте этот метод преобразования в объект ссылки.
      XmlDsigC14NTransform transform2 = new XmlDsigC14NTransform();
      // Canonical XML is applied after the XPath filter, so the digest does not depend on
      // attribute order or similar serialization details.
      reference.AddTransform(transform2);

      // Добавление объекта ссылки к объекту SignedXml.
      signedXml.AddReference(reference);
      #endregion

      #region [KeyInfo]

      // Создание объекта KeyInfo.
      KeyInfo keyInfo = new KeyInfo();

      // Загрузка сертификата в объект KeyInfo.
      keyInfo.AddClause(new KeyInfoX509Data(clientX509));

      // The signer's certificate is embedded in KeyInfo, so XmlVerify can check the signature and
      // list the signer without any external certificate.
      signedXml.KeyInfo = keyInfo;
      #endregion

      // Вычисление сигнатуры.
      signedXml.SignedInfo.SignatureMethod = "urn:ietf:params:xml:ns:cpxmlsec:algorithms:gostr34102012-gostr34112012-256";

      try
      {
        // The signature method was set to the GOST 2012 URI just above. Any exception from the
        // computation is handled the same way below.
        signedXml.ComputeSignature();
      }
      catch (Exception ex)
      {
        _error = CommonHelper.AddNewLine(_error) + ex.Message;
        // Every ComputeSignature failure gets this size-related advice appended after the real
        // exception text, whatever the cause.
        _error = CommonHelper.AddNewLine(_error) + "Файл не отправлен из-за слишком большого размера." + Environment.NewLine +
                                                   "Варианты отправки:" + Environment.NewLine +
                                                   "1. Попытаться отправить еще раз, очистив перед этим по максимуму память компьютера, например, перезагрузив его." + Environment.NewLine +
                                                   "2. Уменьшить размер файла, например, заархивировав его или разбив на несколько файлов, каждый из которых будет составной частью исходящего документа.";

        MemoryManagement.FlushMemory();

        doc = new XmlDocument();
        return;
      }

      // Выделение XML сигнатуры.
      XmlElement xmlDigitalSignature = signedXml.GetXml();

      #region [Присоединение к элементу UserData]

      try
      {
        // Присоединение элемента к открытому документу.
        if (_xsd.Contains("FES") || _xsd.Contains("FCDR") || _xsd.Contains("FRD") || _xsd.Contains("BAILIFF"))
        {
          // Marker schemas take the Signature as the last child of the root element.
          doc.DocumentElement.AppendChild(doc.ImportNode(xmlDigitalSignature, true));
        }
        else
        {
          // For other schemas, the Signature goes inside "service" when it exists, and otherwise
          // at the end of the root.
          ndService = doc.SelectSingleNode(doc.DocumentElement.Name + "/" + "service");
          if (ndService != null)
          {
            ndService.AppendChild(doc.ImportNode(xmlDigitalSignature, true));
          }
          else
          {
            doc.DocumentElement.AppendChild(doc.ImportNode(xmlDigitalSignature, true));
          }
        }
      }
      catch (Exception ex)
      {
        _error = CommonHelper.AddNewLine(_error) + ex.Message;

        MemoryManagement.FlushMemory();

        doc = new XmlDocument();
        return;
      }
      #endregion

      // A document with a root element at this point counts as success.
      if (doc != null && doc.DocumentElement != null)
      {
        _error = String.Empty;
      }

      MemoryManagement.FlushMemory();
    }

    /// <summary>
    /// Подписывание документа с помощью ЭП.
    /// </summary>
    /// <param name="contentFile">Файл контента.</param>
    /// <param name="messageFile">Файл ЭП.</param>
    /// <param name="clientX509">Текущий сертификат</param>
    /// <param name="_xsd">Схема документа</param>
    /// <param name="_error">Ошибка</param>
    public static void XmlSign(string contentFile, string messageFile, X509Certificate2 clientX509, string _xsd, out string _error)
    {
      // Loads contentFile, signs it as the XmlDocument overload does and writes the result to
      // messageFile as UTF-8 without a byte-order mark. Only the markers FCDR, FRD and BAILIFF
      // choose root placement here, so a FES schema takes the "service" route in this overload.
      _error = String.Empty;
      XmlDocument xmlDoc = new XmlDocument();
      XmlNode ndService = null;
      xmlDoc.PreserveWhitespace = true;

      // Загрузка контента в XmlDocument-объект
      try
      {
        // XmlTextReader reads straight from the file path, and its null resolver keeps external
        // resources from being fetched.
        using (XmlTextReader reader = new XmlTextReader(contentFile))
        {
          reader.XmlResolver = null;
          xmlDoc.Load(reader);
        }
      }
      catch (Exception ex)
      {
        _error = CommonHelper.AddNewLine(_error) + ex.Message;

        MemoryManagement.FlushMemory();

        return;
      }

      #region Добавление тэга SIGNATURE(после тэга SERVICE)
      try
      {
        // Same "service" rule as the XmlDocument overload: the element is created before signing
        // so the digest covers it.
        if (!_xsd.Contains("FCDR") && !_xsd.Contains("FRD") && !_xsd.Contains("BAILIFF"))
        {
          ndService = xmlDoc.SelectSingleNode(xmlDoc.DocumentElement.Name + "/" + "service");
          if (ndService == null)
          {
            ndService = xmlDoc.SelectSingleNode(xmlDoc.DocumentElement.Name + "/" + "header");
            xmlDoc.DocumentElement.InsertAfter(xmlDoc.CreateElement("service"), ndService);
          }
        }
      }
      catch (Exception ex)
      {
        _error = CommonHelper.AddNewLine(_error) + ex.Message;

        MemoryManagement.FlushMemory();

        return;
      }
      #endregion

      // Создание объекта SignedXml на основе загруженного документа.
      SignedXml signedXml = new SignedXml(xmlDoc);

      // Failure to get the signing key is logged, and nothing is written to messageFile.
      try
      {
        // Выделение закрытого ключа из сертификата.
        AsymmetricAlgorithm key = clientX509.PrivateKey;
        signedXml.SigningKey = key;
      }
      catch (Exception ex)
      {
        _error = CommonHelper.AddNewLine(_error) + ex.Message;

        MemoryManagement.FlushMemory();

        return;
      }

      #region [XPath Transform]
      // Создание объекта ссылки.
      Reference reference = new Reference();

      // Добавление ссылки в пустой идентификатор Uri, который указывает на весь документ.
      reference.Uri = "";
      // Same GOST 2012 256-bit digest, XPath exclusion and canonicalization as the XmlDocument
      // overload, so both produce signatures that XmlVerify checks the same way.
      reference.DigestMethod = "urn:ietf:params:xml:ns:cpxmlsec:algorithms:gostr34112012-256";

      // Создание XPath преобразования и его добавление в объект ссылки.
      XmlDsigXPathTransform transform = CreateXPathTransform();
      reference.AddTransform(transform);

      // Создайте второе преобразование, которое будет выполнять каноникализацию
      // XML документа. Добавьте этот метод преобразования в объект ссылки.
      XmlDsigC14NTransform transform2 = new XmlDsigC14NTransform();
      reference.AddTransform(transform2);

      // Добавление объекта ссылки к объекту SignedXml.
      signedXml.AddReference(reference);
      #endregion

      #region [KeyInfo]
      // Создание объекта KeyInfo.
      KeyInfo keyInfo = new KeyInfo();

      // Загрузка сертификата в объект KeyInfo.
      keyInfo.AddClause(new KeyInfoX509Data(clientX509));

      signedXml.KeyInfo = keyInfo;
      #endregion

      // Вычисление сигнатуры.
      signedXml.SignedInfo.SignatureMethod = "urn:ietf:params:xml:ns:cpxmlsec:algorithms:gostr34102012-gostr34112012-256";
      // On failure the method returns without writing messageFile.
      try
      {
        signedXml.ComputeSignature();
      }
      catch (Exception ex)
      {
        _error = CommonHelper.AddNewLine(_error) + ex.Message;

        MemoryManagement.FlushMemory();

        return;
      }

      // Выделение XML сигнатуры.
      XmlElement xmlDigitalSignature = signedXml.GetXml();

      #region [Присоединение к элементу UserData]

      try
      {
        // For non-marker schemas, the Signature is added only if "service" exists. That element
        // was ensured earlier in this method.
        if (!_xsd.Contains("FCDR") && !_xsd.Contains("FRD") && !_xsd.Contains("BAILIFF"))
        {
          ndService = xmlDoc.SelectSingleNode(xmlDoc.DocumentElement.Name + "/" + "service");
          if (ndService != null)
          {
            // Присоединение элемента к открытому документу.
            ndService.AppendChild(xmlDoc.ImportNode(xmlDigitalSignature, true));
          }
        }

        // Marker schemas append the Signature to the root instead.
        if (_xsd.Contains("FCDR") || _xsd.Contains("FRD") || _xsd.Contains("BAILIFF"))
        {
          // Присоединение элемента к открытому документу.
          xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(xmlDigitalSignature, true));
        }

        // The existing declaration is removed so the writer can emit its own. Canonical XML leaves
        // out the declaration, so removing it does not affect the signature.
        if (xmlDoc.FirstChild is XmlDeclaration)
        {
          xmlDoc.RemoveChild(xmlDoc.FirstChild);
        }
      }
      catch (Exception ex)
      {
        _error = CommonHelper.AddNewLine(_error) + ex.Message;

        MemoryManagement.FlushMemory();

        return;
      }
      #endregion

      try
      {
        // Сохранение подписанного документа.
        using (XmlTextWriter writer = new XmlTextWriter(messageFile, new UTF8Encoding(false)))
        {
          // WriteStartDocument writes a fresh XML declaration for the writer's UTF-8 encoding
          // before the document body.
          writer.WriteStartDocument();
          xmlDoc.WriteTo(writer);

          _error = String.Empty;
        }
      }
      catch (Exception ex)
      {
        _error = CommonHelper.AddNewLine(_error) + ex.Message;
      }

      MemoryManagement.FlushMemory();
    }

    /// <summary>Выделение контента из подписанного Xml документа</summary>
    /// <param name="_message">Подписанный Xml документ</param>
    /// <param name="_error">Текст ошибки</param>
    /// <returns>Контент</returns>
    public static byte[] XmlDeSign(byte[] _message, out string _error)
    {
      // Returns the bytes of a signed XML document with every dsig:Signature element removed,
      // without checking any signature. Only a null input is rejected early. Parse or save errors
      // return null with the exception message.
      _error = "";

      byte[] content = null;
      XmlDocument opDoc = new XmlDocument();

      // Выходим если пусто
      if (_message == null)
      {
        _error = "Подпись пуста ...";
        return null;
      }

      try
      {
        // Загрузка исходного документа (с подписью)
        opDoc.PreserveWhitespace = true;
        opDoc.XmlResolver = null;

        // Загрузка контента в XmlDocument-объект
        using (MemoryStream ms = new MemoryStream(_message))
        {
          using (StreamReader sr = new StreamReader(ms))
          {
            // The null resolver and preserved whitespace keep the remaining content as close as
            // possible to the text that was signed.
            opDoc.LoadXml(sr.ReadToEnd());
          }
        }

        // Выделение коллекции всех элементов Signature.
        XmlNodeList nl = opDoc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);

        // Цикл удаления всех найденных элементов
        for (int i = 0, l = nl.Count; i < l; i++)
        {
          // GetElementsByTagName returns a live list that shrinks as nodes are removed. Element 0
          // is therefore always the next remaining signature, while the count l was fixed before
          // the loop.
          XmlNode node = nl[0];

          // Удаление сигнатуры из документа
          node.ParentNode.RemoveChild(node);
        }

        // Сохранение чистого контента
        using (MemoryStream ms = new MemoryStream())
        {
          // Save writes the document without its signatures, so the output is the content as it
          // was before signing.
          opDoc.Save(ms);
          content = ms.ToArray();
        }
      }
      catch (Exception ex)
      {
        // On error, content stays null and _error holds only the exception text.
        _error = ex.Message;
      }

      MemoryManagement.FlushMemory();
      return content;
    }

    /// <summary>
    /// Reads a property by name through reflection. It returns null when the source, property or
    /// value is null, or when reading throws. The finally block always appends the exit line to
    /// _error, even after a return.
    /// </summary>
    public static object GetPropValue(object src, string propName, out string _error)
    {
      _error = "GetPropValue: Вход";
      if (src == null)
      {
        _error = CommonHelper.AddNewLine(_error) + "Object = null";
        _error = CommonHelper.AddNewLine(_error) + "GetPropValue: Выход";
        return null;
      }

      Type type;

      try
      {
        type = src.GetType();
        if (type == null)
        {
          _error = CommonHelper.AddNewLine(_error) + "Type = null";
          return null;
        }

        // GetProperty with only a name finds public properties, matched case-sensitively. A
        // non-public property gives null and the "Property = null" log line.
        PropertyInfo propInfo = type.GetProperty(propName);
        if (propInfo == null)
        {
          _error = CommonHelper.AddNewLine(_error) + "Property = null";
          return null;
        }

        object prop_value = propInfo.GetValue(src, null);
        if (prop_value == null)
        {
          _error = CommonHelper.AddNewLine(_error) + "Value = null";
          return null;
        }

        return prop_value;
      }
      catch (Exception e)
      {
        _error = CommonHelper.AddNewLine(_error) + e.Message;
        return null;
      }
      finally
      {
        // _error is an out parameter, so this assignment in finally is seen by the caller even on
        // the return paths above.
        _error = CommonHelper.AddNewLine(_error) + "GetPropValue: Выход";
      }
    }

    /// <summary>Создание XPath преобразования, исключающего подписи</summary>
    /// <returns>Объект XmlDsigXPathTransform</returns>
    private static XmlDsigXPathTransform CreateXPathTransform()
    {
      // Выделение узла XPath.
      XmlDocument doc = new XmlDocument();
      // The dsig prefix is bound on the XPath element so the expression can name Signature in the
      // XML-DSig namespace. The expression keeps every node that is not a Signature and not inside
      // one.
      doc.LoadXml("<XPath xmlns:dsig=\"http://www.w3.org/2000/09/xmldsig#\">not(ancestor-or-self::dsig:Signature)</XPath>");
      XmlElement node = (XmlElement)doc.SelectSingleNode("/XPath");

      XmlDsigXPathTransform result = new XmlDsigXPathTransform();
      // LoadInnerXml receives a list holding the XPath element itself, which is the form the
      // transform reads its expression and namespace context from.
      result.LoadInnerXml(node.SelectNodes("."));
      return result;
    }

    /// <summary>
    /// Проверка подписи Xml
    /// </summary>
    /// <param name="_message">Подписанный Xml документ</param>
    /// <param name="_error">Текст ошибки</param>
    /// <returns>Логический результат</returns>
    public static bool XmlVerify(byte[] _message, out string _error)
    {
      // Parses _message and checks every dsig:Signature element in it against the whole document.
      // It returns true only if at least one Signature exists and all verify. Unlike the other
      // helpers, it does not empty _error on success, so the log always comes back.
      _error = "[" + MethodInfo.GetCurrentMethod().Name + "] Вход ...";

      string addError = "";

      _error = CommonHelper.AddNewLine(_error) + "ЭП = " + CommonHelper.GetLength(_message);

      // Создание объекта XmlDocument.
      XmlDocument xmlDoc = new XmlDocument();
      xmlDoc.PreserveWhitespace = true;
      xmlDoc.XmlResolver = null;

      // Загрузка исходного документа (с подписью)
      try
      {
        using (MemoryStream ms = new MemoryStream(_message))
        {
          using (StreamReader sr = new StreamReader(ms))
          {
            _error = CommonHelper.AddNewLine(_error) + "Загрузка XML ...";
            xmlDoc.LoadXml(sr.ReadToEnd());
            _error = CommonHelper.AddNewLine(_error) + "Загрузка XML завершена ...";
          }
        }
      }
      catch (Exception e)
      {
        _error = CommonHelper.AddNewLine(_error) + "Ошибка загрузки XML: " + e.Message;
        _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";

        MemoryManagement.FlushMemory();

        return false;
      }

      // Выделение коллекции всех элементов Signature.
      _error = CommonHelper.AddNewLine(_error) + "Поиск ЭП ...";
      // The search covers the whole document, so signatures placed under "service" and at the root
      // are both found.
      XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
      _error = CommonHelper.AddNewLine(_error) + "Поиск ЭП завершен ...";

      // При выявлении ошибки, результату результат "ложь"
      bool res = true;
      bool signatureFound = false;
      SignedXml signedXml = null;


      // Цикл перебора и проверка каждого из найденных элементов
      for (int i = 0; i < nodeList.Count; i++)
      {
        _error = CommonHelper.AddNewLine(_error) + "Цикл проверки ЭП ...";
        signatureFound = true;
        try
        {
          // Each signature gets a new SignedXml over the same full document. The XPath transform
          // excludes the other Signature elements, so each one verifies independently.
          signedXml = new SignedXml(xmlDoc);
          _error = CommonHelper.AddNewLine(_error) + "Загрузка ЭП ...";
          signedXml.LoadXml((XmlElement)nodeList[i]);
          _error = CommonHelper.AddNewLine(_error) + "ЭП загружена успешно ...";
        }
        catch (Exception e)
        {
          _error = CommonHelper.AddNewLine(_error) + "Ошибка загрузки ЭП: " + e.Message;

          res = false;
        }

        _error = CommonHelper.AddNewLine(_error) + "CorrectSafeCanonicalizationMethods ...";
        // The XPath transform URI is added to this SignedXml's list of accepted methods before
        // checking, so references built by XmlSign are accepted.
        TrustHelper.CorrectSafeCanonicalizationMethods(signedXml, out addError);

        _error = CommonHelper.AddNewLine(_error) + "CheckSignature ...";
        // CheckSignature() with no key uses the certificate in the Signature's KeyInfo.
        if (signedXml.CheckSignature() == false)
        {
          res = false;
        }

        _error = CommonHelper.AddNewLine(_error) + "Цикл проверки ЭП завершен ...";
      }

      // addError is overwritten on each pass, so only the last signature's adjustment log is
      // appended.
      if (addError.Length > 0)
      {
        _error = CommonHelper.AddNewLine(_error) + addError;
      }

      MemoryManagement.FlushMemory();

      _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";

      // With zero Signature elements, signatureFound stays false and the result is false even
      // though res is true.
      return (res & signatureFound);
    }

    /// <summary>
    /// Проверка подписи Xml
    /// </summary>
    /// <param name="doc">Подписанный Xml документ</param>
    /// <param name="_error">Текст ошибки</param>
    /// <returns>Логический результат</returns>
    public static bool XmlVerify(XmlDocument doc, out string _error)
    {
      // Same check as the byte[] overload, but on an already loaded document. The caller's parse
      // settings therefore decide how whitespace was kept.
      _error = "[" + MethodInfo.GetCurrentMethod().Name + "] Вход ...";

      string addError = "";
      // Setting PreserveWhitespace on a loaded document does not bring back whitespace dropped at
      // load time. It only affects later loads and saves.
      doc.PreserveWhitespace = true;

      // Выделение коллекции всех элементов Signature.
      _error = CommonHelper.AddNewLine(_error) + "Поиск ЭП ...";
      XmlNodeList nodeList = doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
      _error = CommonHelper.AddNewLine(_error) + "ЭП = " + nodeList.Count;

      // При выявлении ошибки, результату результат "ложь"
      bool res = true;

      bool signatureFound = false;
      SignedXml signedXml = null;

      // Цикл перебора и проверка каждого из найденных элементов
      for (int i = 0; i < nodeList.Count; i++)
      {
        signatureFound = true;
        try
        {
          _error = CommonHelper.AddNewLine(_error) + "Загрузка XML ...";
          signedXml = new SignedXml(doc);
          signedXml.LoadXml((XmlElement)nodeList[i]);
          _error = CommonHelper.AddNewLine(_error) + "Загрузка XML успешно ...";
        }
        catch (Exception e)
        {
          _error = CommonHelper.AddNewLine(_error) + "Ошибка загрузки XML: " + e.Message;
          res = false;
        }

        TrustHelper.CorrectSafeCanonicalizationMethods(signedXml, out addError);

        _error = CommonHelper.AddNewLine(_error) + "CheckSignature ...";
        // Any failed signature makes the overall result false, and every later signature is still
        // checked.
        if (signedXml.CheckSignature() == false)
        {
          _error = CommonHelper.AddNewLine(_error) + "CheckSignature ошибка ...";
          res = false;
        }
        else
        {
          _error = CommonHelper.AddNewLine(_error) + "CheckSignature успешно ...";
        }
      }

      if (addError.Length > 0)
      {
        _error = CommonHelper.AddNewLine(_error) + addError;
      }

      _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";

      MemoryManagement.FlushMemory();

      return (res & signatureFound);
    }

    /// <summary>
    /// Проверка подписи Xml
    /// </summary>
    /// <param name="doc">Подписанный Xml документ</param>
    /// <param name="certX509s">Сертификаты подписавших</param>
    /// <param name="_error">Текст ошибки</param>
    /// <returns>Логический результат</returns>
    public static bool XmlVerify(XmlDocument doc, out X509CertificateList certX509s, out string _error)
    {
      // Verifies every signature like the overloads above. It also lists, for each signature, the
      // certificates in its KeyInfo X509Data, skipping self-signed ones, and tags each listed
      // certificate with the result so far.
      _error = "[" + MethodInfo.GetCurrentMethod().Name + "] Вход ...";
      _error = String.Empty;

      // certX509s is created before any check, so callers always receive a list, possibly empty.
      certX509s = new X509CertificateList();
      X509Certificate x509 = null;
      X509CertificateAtom x509a = null;

      string addError = "";
      doc.PreserveWhitespace = true;

      // Выделение коллекции всех элементов Signature.
      _error = CommonHelper.AddNewLine(_error) + "Поиск ЭП ...";
      XmlNodeList nodeList = doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
      _error = CommonHelper.AddNewLine(_error) + "ЭП = " + nodeList.Count;

      // При выявлении ошибки, результату результат "ложь"
      bool res = true;

      bool signatureFound = false;
      SignedXml signedXml = null;

      // Цикл перебора и проверка каждого из найденных элементов
      for (int i = 0; i < nodeList.Count; i++)
      {
        signatureFound = true;
        try
        {
          _error = CommonHelper.AddNewLine(_error) + "Загрузка XML ...";
          signedXml = new SignedXml(doc);
          signedXml.LoadXml((XmlElement)nodeList[i]);
          _error = CommonHelper.AddNewLine(_error) + "Загрузка XML завершена ...";
        }
        catch (Exception e)
        {
          _error = CommonHelper.AddNewLine(_error) + "Ошибка загрузки XML: " + e.Message;
          res = false;
        }

        TrustHelper.CorrectSafeCanonicalizationMethods(signedXml, out addError);

        _error = CommonHelper.AddNewLine(_error) + "CheckSignature ...";
        // res is cumulative across signatures, and the Valid flags set below read it at this
        // point.
        if (signedXml.CheckSignature() == false)
        {
          res = false;
        }
        _error = CommonHelper.AddNewLine(_error) + "CheckSignature завершено ...";

        try
        {
          _error = CommonHelper.AddNewLine(_error) + "KeyInfo ...";
          // The certificates are read even when CheckSignature failed. A KeyInfo exception only
          // adds a log line and does not change res.
          foreach (KeyInfoClause keyInfoClause in signedXml.KeyInfo)
          {
            KeyInfoX509Data keyInfoData = keyInfoClause as KeyInfoX509Data;

            if (keyInfoData != null)
            {
              foreach (X509Certificate2 x509Cert in keyInfoData.Certificates)
              {
                // A certificate whose issuer string equals its subject string counts as
                // self-signed, for example a root included with the chain, and is not listed.
                if (!x509Cert.Issuer.Equals(x509Cert.Subject))
                {
                  x509 = new X509Certificate();
                  x509a = new X509CertificateAtom();
                  x509a.X509 = x509Cert;
                  // Because res is cumulative, if the first of two signatures fails, certificates
                  // from the second are also marked invalid even when the second signature
                  // verifies.
                  x509a.Valid = res;
                  x509.SignedX509.Add(x509a);
                  certX509s.ListX509.Add(x509);
                }
              }
            }
          }
        }
        catch (Exception e)
        {
          _error = CommonHelper.AddNewLine(_error) + "Ошибка KeyInfo: " + e.Message;
        }
      }

      if (addError.Length > 0)
      {
        _error = CommonHelper.AddNewLine(_error) + addError;
      }

      _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";

      MemoryManagement.FlushMemory();

      return (res & signatureFound);
    }

    /// <summary>Добавление допустимого метода канонизации "http://www.w3.org/TR/1999/REC-xpath-19991116"</summary>
    /// <param name="_signedXml">Объект подписи</param>
    /// <param name="_error">Текст ошибки</param>
    private static void CorrectSafeCanonicalizationMethods(SignedXml _signedXml, out string _error)
    {
      // Uses reflection to add the XPath transform algorithm URI to the SignedXml's
      // SafeCanonicalizationMethods collection, unless it is already there. If the property is
      // missing, not readable or not a Collection<string>, nothing changes. Errors go only to
      // _error.
      _error = "[" + MethodInfo.GetCurrentMethod().Name + "] Вход ...";

      if (_signedXml == null)
      {
        _error = CommonHelper.AddNewLine(_error) + "SignedXml = null";
      }

      try
      {
        _error = CommonHelper.AddNewLine(_error) + "GetPropValue ...";
        string errGet = "";
        // A null _signedXml makes GetPropValue return null, so the block below is skipped without
        // an exception.
        var prop = GetPropValue(_signedXml, "SafeCanonicalizationMethods", out errGet);
        _error = CommonHelper.AddNewLine(_error) + errGet;
        _error = CommonHelper.AddNewLine(_error) + "GetPropValue успешно ...";

        Collection<string> lst = new Collection<string>();

        // The URI is added to the collection object the property returned, so the change applies
        // to that SignedXml instance.
        if (prop != null && prop is Collection<string>)
        {
          lst = prop as Collection<string>;
          bool isHave = false;

          foreach (var item in lst)
          {
            // The string is the algorithm URI of XmlDsigXPathTransform, the transform
            // CreateXPathTransform builds for XmlSign.
            if (item == "http://www.w3.org/TR/1999/REC-xpath-19991116")
              isHave = true;
          }
          if (!isHave)
            lst.Add("http://www.w3.org/TR/1999/REC-xpath-19991116");
        }
      }
      catch (Exception e)
      {
        _error = CommonHelper.AddNewLine(_error) + e.Message;
      }

      _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";
    }

    /// <summary>Преобразование объекта XmlDocument в массив байтов</summary>
    /// <param name="_xml">Xml-документ</param>
    /// <param name="_error">Текст сообщения об ошибке</param>
    /// <returns>Массив байтов</returns>
    public static byte[] Xml2Byte(XmlDocument _xml, out string _error)
    {
      // Returns the document's OuterXml as UTF-8 bytes. A null document throws inside try, and
      // null is returned with the message.
      _error = "";

      byte[] content = null;

      try
      {
        // OuterXml keeps any declaration text as written, so the bytes are UTF-8 even if that
        // declaration names another encoding.
        content = Encoding.UTF8.GetBytes(_xml.OuterXml);
      }
      catch (Exception e)
      {
        _error = CommonHelper.AddNewLine(_error) + e.Message;
        content = null;
      }

      return content;
    }

    /// <summary>Создание объекта XmlDocument из массива байтов</summary>
    /// <param name="_data">Array-байтов, которые представляют Xml-документ</param>
    /// <param name="_error">Текст сообщения об ошибке</param>
    /// <returns>Объект XmlDocument</returns>
    public static XmlDocument Byte2Xml(byte[] _data, out string _error)
    {
      // Parses bytes into an XmlDocument with whitespace preserved and no external resolution. It
      // returns null for null or empty input and on parse errors. _error is emptied only when a
      // document with a root element comes back.
      _error = "[" + MethodInfo.GetCurrentMethod().Name + "] Вход ...";
      _error = CommonHelper.AddNewLine(_error) + CommonHelper.GetLength(_data);

      XmlDocument xml;
      // Null and zero-length input skip parsing and return null, with the log lines kept.
      if ((_data != null) && (_data.Length > 0))
      {
        xml = new XmlDocument();
        xml.PreserveWhitespace = true;
        xml.XmlResolver = null;

        try
        {
          using (MemoryStream ms = new MemoryStream(_data))
          {
            using (StreamReader sr = new StreamReader(ms))
            {
              xml.LoadXml(sr.ReadToEnd());
            }
          }
        }
        catch (Exception e)
        {
          _error = CommonHelper.AddNewLine(_error) + e.Message;
          xml = null;
        }

        _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";

        // A parsed document always has a root element, so the success path always ends with an
        // empty _error.
        if (xml != null && xml.DocumentElement != null)
        {
          _error = String.Empty;
        }

        return xml;
      }

      _error = CommonHelper.AddNewLine(_error) + "[" + MethodInfo.GetCurrentMethod().Name + "] Выход ...";
      return null;
    }

    /// <summary>
    /// Получение вложенной подписи из документа.
    /// </summary>
    /// <param name="_message">Подписанный документ.</param>
    /// <param name="_error">Текст ошибки.</param>
    public static XmlNodeList XmlSignature(byte[] _message, out string _error)
    {
      // Parses a signed document and returns its Signature elements, but only if every one
      // verifies. Otherwise, or on a parse error, it returns null. The returned list stays tied to
      // the internal document.
      _error = "";

      XmlNodeList result = null;
      XmlDocument xmlDoc = new XmlDocument();
      xmlDoc.PreserveWhitespace = true;
      xmlDoc.XmlResolver = null;


      // Загружаем документ в XmlDocument-объект
      try
      {
        using (MemoryStream ms = new MemoryStream(_message))
        {
          using (StreamReader sr = new StreamReader(ms))
          {
            // A null _message makes the MemoryStream constructor throw, which the catch turns into
            // a null result.
            xmlDoc.LoadXml(sr.ReadToEnd());
          }
        }

        // Выделение подписи
        result = GetSignature(xmlDoc, out _error);
      }
      catch (Exception e)
      {
        _error = CommonHelper.AddNewLine(_error) + e.Message;
        result = null;
      }

      return result;
    }

    /// <summary>
    /// Получение ЭП Xml документа
    /// </summary>
    /// <param name="xmlDoc">Подписанный Xml документ</param>
    /// <param name="_error">Текст ошибки</param>
    /// <returns>Список ЭП</returns>
    private static XmlNodeList GetSignature(XmlDocument xmlDoc, out string _error)
    {
      // Collects the document's dsig:Signature elements and checks each with a new SignedXml over
      // the whole document. It returns the list only when at least one exists and all pass,
      // otherwise null. It does not call CorrectSafeCanonicalizationMethods the way the XmlVerify
      // overloads do.
      _error = "";

      MemoryManagement.FlushMemory();

      xmlDoc.PreserveWhitespace = true;

      // Выделение коллекции всех элементов Signature.
      XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);

      // При выявлении ошибки, результату результат "ложь"
      bool res = true;

      bool signatureFound = false;
      SignedXml signedXml = null;

      // Цикл перебора и проверка каждого из найденных элементов
      for (int i = 0; i < nodeList.Count; i++)
      {
        signatureFound = true;
        try
        {
          signedXml = new SignedXml(xmlDoc);
          signedXml.LoadXml((XmlElement)nodeList[i]);
        }
        catch (Exception e)
        {
          _error = CommonHelper.AddNewLine(_error) + e.Message;
          res = false;
        }

        // A failed signature only lowers res. The loop still checks the rest before deciding what
        // to return.
        if (signedXml.CheckSignature() == false)
        {
          res = false;
        }
      }

      MemoryManagement.FlushMemory();

      // Zero signatures and any failure both give null, so a non-null result always means at least
      // one valid signature.
      if (!(res && signatureFound))
      {
        nodeList = null;
      }

      return nodeList;
    }

    /// <summary>
    /// Проверяет список подписей Xml-документа
    /// </summary>
    /// <param name="_listSign">Список подписей документа.</param>
    /// <param name="_content">Подписанный документ.</param>
    /// <param name="_error">Текст ошибки.</param>
    public static bool XmlVerify(XmlNodeList _listSign, byte[] _content, out string _error)
    {
      // Checks Signature elements taken from one document against a document parsed from _content.
      // It returns true only when the list is non-empty and every signature verifies against that
      // content.
      _error = String.Empty;
      MemoryManagement.FlushMemory();

      // Byte2Xml's log becomes the start of _error, and it is empty when parsing succeeds.
      XmlDocument xmlDoc = TrustHelper.Byte2Xml(_content, out _error);
      xmlDoc.PreserveWhitespace = true;

      // При выявлении ошибки, результату результат "ложь"
      bool res = true;

      bool signatureFound = false;
      SignedXml signedXml = null;

      // Цикл перебора и проверка каждого из найденных элементов
      for (int i = 0; i < _listSign.Count; i++)
      {
        signatureFound = true;
        try
        {
          signedXml = new SignedXml(xmlDoc);
          // Each Signature element is loaded into a SignedXml bound to the parsed content. The
          // digest is therefore computed over _content, not over the document the element came
          // from.
          signedXml.LoadXml((XmlElement)_listSign[i]);
        }
        catch (Exception e)
        {
          _error = CommonHelper.AddNewLine(_error) + e.Message;
          res = false;
        }

        if (signedXml.CheckSignature() == false)
        {
          res = false;
        }
      }

      MemoryManagement.FlushMemory();

      // An empty list leaves signatureFound false, so the method returns false even though nothing
      // failed.
      if (!(res && signatureFound))
      {
        return false;
      }

      return true;
    }
  }
}
