using System;
using System.Runtime.InteropServices;

namespace Valdeto.Mig.Utilites
{
	/// <summary>
	///		Класс-обертка для деклараций процедур CryptoAPI
	/// </summary>
	public static class CryptoApiHelper
	{
		#region Constants
		//типы кодирования
		public const int X509_ASN_ENCODING = 0x00000001;
		/// <summary>
		/// The flags are ORed when passed: X509_ASN_ENCODING | PKCS_7_ASN_ENCODING = 0x00010001.
		/// </summary>
		public const int PKCS_7_ASN_ENCODING = 0x00010000;
		//опция поиска сертификата по субъекту
		public const UInt32 CERT_FIND_SUBJECT_STR = 0x00080007;
		//для установки алгоритма хеширования ГОСТ Р 34.11-94 
		public const string szOID_CP_GOST_R3411 = "1.2.643.2.2.9";
		//параметр для получения закодированного сообщения
		public const UInt32 CMSG_ENCODED_MESSAGE =  29;

		//Указывает, что сообщение является отсоединенной подписью, без данных в signedBlob
		public const UInt32 CMSG_DETACHED_FLAG = 4;
		//Идентификатор типа данных.  Всегда помещается во внутренний тег подписи.
		public const uint CMSG_DATA = 1u;
		//Идентификатор типа подписи
		public const uint CMSG_SIGNED = 2u;
		//Идентификатор типа ENVELOPED
		public const uint CMSG_ENVELOPED = 3u;
		//Идентификатор типа SIGNED и ENVELOPED
		public const uint CMSG_SIGNED_AND_ENVELOPED = 4u;
		//Идентификатор типа хешированного сообщения
		public const uint CMSG_HASHED = 5u;
		//Идентификатор типа зашифрованного сообщения
		public const uint CMSG_ENCRYPTED = 6u;

		// Parameter types.
		public const uint CMSG_CONTENT_PARAM = 2u;
		//тип структуры для CryptEncodeObject/CryptDecodeObject: ContentInfo с последовательностью ASN.1
		public static readonly IntPtr PKCS_CONTENT_INFO_SEQUENCE_OF_ANY = new IntPtr(23);

		#endregion

		#region Структуры

		/// <summary>
		///		Структура для параметров сертификата Subject Public Key.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct CRYPTOAPI_BLOB
		{
			/// <summary>
			/// cbData is the number of bytes at pbData. The struct does not own that memory.
			/// </summary>
			public Int32 cbData;
			public IntPtr pbData;
		}

		/// <summary>
		///		Структура для параметров алгоритма подписи.
		/// </summary>
		public struct CRYPT_ALGORITHM_IDENTIFIER
		{
			/// <summary>
			/// Marshaled as an ANSI string because CryptoAPI takes the OID as a narrow string, for
			/// example szOID_CP_GOST_R3411.
			/// </summary>
			[MarshalAs(UnmanagedType.LPStr)]
			public string pszObjId;
			public CRYPTOAPI_BLOB Parameters;
		}

		/// <summary>
		///		Параметры проверки подписи сообщения.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct CRYPT_VERIFY_MESSAGE_PARA
		{
			/// <summary>
			/// cbSize must be set to Marshal.SizeOf of this struct before the call.
			/// </summary>
			public UInt32 cbSize;
			public UInt32 dwMsgAndCertEncodingType;
			public IntPtr hCryptProv;
			public IntPtr pfnGetSignerCertificate;
			public IntPtr pvGetArg;
		}

		/// <summary>
		///		Опции параметров подписи
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct CRYPT_SIGN_MESSAGE_PARA
		{
			/// <summary>
			/// Set cbSize to Marshal.SizeOf of this struct. Field order and the IntPtr widths must
			/// match the native struct on both 32 and 64 bit.
			/// </summary>
			public Int32 cbSize;
			public Int32 dwMsgEncodingType;
			public IntPtr pSigningCert;
			public CRYPT_ALGORITHM_IDENTIFIER HashAlgorithm;
			public IntPtr pvHashAuxInfo;
			public Int32 cMsgCert;
			public IntPtr rgpMsgCert;
			public Int32 cMsgCrl;
			public IntPtr rgpMsgCrl;
			public Int32 cAuthAttr;
			public IntPtr rgAuthAttr;
			public Int32 cUnauthAttr;
			public IntPtr rgUnauthAttr;
			public Int32 dwFlags;
			public Int32 dwInnerContentType;
			public CRYPT_ALGORITHM_IDENTIFIER HashEncryptionAlgorithm;
			public IntPtr pvHashEncryptionAuxInfo;
		}

		/// <summary>
		///		Структура для информации об издателе и серийном номере сертификата.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct CERT_ISSUER_SERIAL_NUMBER
		{
			public CRYPTOAPI_BLOB Issuer;
			public CRYPTOAPI_BLOB SerialNumber;
		}

		/// <summary>
		///		Объединение для поиска информации об издателе
		/// </summary>
		[StructLayout(LayoutKind.Explicit, CharSet = CharSet.Unicode)]
		public struct CERT_ID_UNION
		{
			/// <summary>
			/// All members share offset 0, and dwIdChoice in CERT_ID decides which one is valid.
			/// </summary>
			[FieldOffset(0)]
			public CERT_ISSUER_SERIAL_NUMBER IssuerSerialNumber;
			[FieldOffset(0)]
			public CRYPTOAPI_BLOB KeyId;
			[FieldOffset(0)]
			public CRYPTOAPI_BLOB HashId;
		}

		/// <summary>
		///		Структура для информации об издателе
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct CERT_ID
		{
			/// <summary>
			/// Choose this before reading Value, because the union members overlap.
			/// </summary>
			public UInt32 dwIdChoice;
			public CERT_ID_UNION Value;
		}

		/// <summary>
		///		Структура для информации подписанта
		/// </summary>
		public struct CMSG_SIGNER_ENCODE_INFO
		{
			public Int32 cbSize;
			public IntPtr pCertInfo;
			public IntPtr hCryptProv;
			public Int32 dwKeySpec;
			public CRYPT_ALGORITHM_IDENTIFIER HashAlgorithm;
			public IntPtr pvHashAuxInfo;
			public Int32 cAuthAttr;
			public IntPtr rgAuthAttr;
			public Int32 cUnauthAttr;
			public IntPtr rgUnauthAttr;
			public CERT_ID SignerId;
			public CRYPT_ALGORITHM_IDENTIFIER HashEncryptionAlgorithm;
			public IntPtr pvHashEncryptionAuxInfo;
		}

		/// <summary>
		///		Структура для информации подписания сообщения
		/// </summary>
		public struct CMSG_SIGNED_ENCODE_INFO
		{
			public Int32 cbSize;
			public Int32 cSigners;
			public IntPtr rgSigners;
			public Int32 cCertEncoded;
			public IntPtr rgCertEncoded;
			public Int32 cCrlEncoded;
			public IntPtr rgCrlEncoded;
			public Int32 cAttrCertEncoded;
			public IntPtr rgAttrCertEncoded;
		}

		/// <summary>
		///		Делегат для использования алгоритма подписи.
		/// </summary>
		public delegate Boolean StreamOutputCallbackDelegate(IntPtr pvArg, IntPtr pbData, Int32 cbData, bool fFinal);
		/// <summary>
		///		Параметры потоковой обработки сообщения
		/// </summary>
		public struct CMSG_STREAM_INFO
		{
			public Int32 cbContent;
			/// <summary>
			/// Marshaled as a function pointer. The delegate must stay referenced until the message
			/// is closed, or the garbage collector may collect it during a callback.
			/// </summary>
			public StreamOutputCallbackDelegate pfnStreamOutput;
			public IntPtr pvArg;
		}
		#endregion

		#region Методы

		[DllImport("crypt32.dll", SetLastError = true)]
		public static extern Boolean CryptMsgClose(IntPtr hCryptMsg);

		/// <summary>
		/// The array is pinned for the call, and cbData must not exceed pbData.Length. Pass fFinal
		/// true on the last block only.
		/// </summary>
		[DllImport("crypt32.dll", SetLastError = true)]
		public static extern Boolean CryptMsgUpdate(
			IntPtr hCryptMsg,
			[In(), MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.I1, SizeParamIndex = 2)] byte[] pbData,
			UInt32 cbData,
			bool fFinal
		);

		/// <summary>
		/// Call this twice: first with pvData = IntPtr.Zero to get the size in pcbData, then with a
		/// buffer of at least that size.
		/// </summary>
		[DllImport("crypt32.dll", SetLastError = true)]
		public static extern Boolean CryptMsgGetParam(
			IntPtr hCryptMsg,
			uint dwParamType,
			int dwIndex,
			IntPtr pvData,
			ref uint pcbData
		);

		/// <summary>
		/// This overload is for data already in unmanaged memory, such as streamed blocks.
		/// </summary>
		[DllImport("Crypt32.dll", SetLastError = true)]
		public static extern bool CryptMsgUpdate(
			IntPtr hCryptMsg,
			IntPtr pbData,
			UInt32 cbData,
			bool fFinal
		);

		/// <summary>
		/// Returns IntPtr.Zero on failure, and Marshal.GetLastWin32Error gives the reason. A
		/// non-zero handle must be released once with CryptMsgClose.
		/// </summary>
		[DllImport("Crypt32.dll", SetLastError = true)]
		public static extern IntPtr CryptMsgOpenToDecode
		(
			 UInt32 dwMsgEncodingType,
             UInt32 dwFlags,
             UInt32 dwMsgType,
             IntPtr hCryptProv, // handle of crypto provider to use
             IntPtr pRecipientInfo, // can be null
             IntPtr pStreamInfo // can be null - stream info is used for
								// non-cms7 datatypes.
		);

		/// <summary>
		/// Call first with pbDecoded null to learn the size in pcbDecoded. After the second call
		/// pcbDecoded holds the actual length.
		/// </summary>
		[DllImport("Crypt32.dll", CharSet = CharSet.None, ExactSpelling = false, SetLastError = true)]
		public static extern Boolean CryptVerifyMessageSignature
		(
			ref CryptoApiHelper.CRYPT_VERIFY_MESSAGE_PARA pVerifyPara,
			Int32 dwSignerIndex,
			Byte[] pbSignedBlob,
			Int32 cbSignedBlob,
			Byte[] pbDecoded,
			ref Int32 pcbDecoded,
			IntPtr ppSignerCert
		);

		/// <summary>
		/// Call first with pbSignedBlob null to get the needed size in pcbSignedBlob, then allocate
		/// and call again.
		/// </summary>
		[DllImport("Crypt32.dll", SetLastError = true)]
		public static extern bool CryptSignMessage(
			 ref CryptoApiHelper.CRYPT_SIGN_MESSAGE_PARA pSignPara,
			 bool fDetachedSignature,
			 Int32 cToBeSigned,
			 IntPtr[] rgpbToBeSigned,
			 Int32[] rgcbToBeSigned,
			 Byte[] pbSignedBlob,
			 ref Int32 pcbSignedBlob
		);

		/// <summary>
		/// This overload has no SetLastError, so Marshal.GetLastWin32Error is not reliable after
		/// it.
		/// </summary>
		[DllImport("crypt32.dll")]
		public static extern bool CryptSignMessage(
			 ref CryptoApiHelper.CRYPT_SIGN_MESSAGE_PARA pSignPara,
			 bool fDetachedSignature,
			 UInt32 cToBeSigned,
			 IntPtr[] rgpbToBeSigned,
			 UInt32[] rgcbToBeSigned,
			 byte[] pbSignedBlob,
			 ref UInt32 pcbSignedBlob
		);
		/// <summary>
		/// With CharSet.Auto the runtime binds to CryptAcquireContextW on Unicode systems. A handle
		/// obtained here must be released with CryptReleaseContext.
		/// </summary>
		[DllImport("advapi32.dll",
			   EntryPoint = "CryptAcquireContext",
			   CharSet = CharSet.Auto,
			   SetLastError = true)]
		public static extern bool CryptAcquireContext(ref IntPtr hProv,
			  string pszContainer,
			  string pszProvider,
			  Int32 dwProvType,
			  Int32 dwFlags);

		/// <summary>
		///		Структура сертификата 
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct CERT_CONTEXT
		{
			/// <summary>
			/// Mirrors the native CERT_CONTEXT field order, and is read with Marshal.PtrToStructure
			/// from a certificate context pointer.
			/// </summary>
			public Int32 dwCertEncodingType;
			public IntPtr pbCertEncoded;
			public Int32 cbCertEncoded;
			public IntPtr pCertInfo;
			public IntPtr hCertStore;
		};

		/// <summary>
		///		ContentInfo, содержимое которого - последовательность закодированных элементов
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct CRYPT_CONTENT_INFO_SEQUENCE_OF_ANY
		{
			public IntPtr pszObjId;
			public Int32 cValue;
			public IntPtr rgValue;
		};

		[DllImport("crypt32.dll", SetLastError = true)]
		public static extern bool CryptDecodeObject(Int32 dwCertEncodingType, IntPtr lpszStructType, byte[] pbEncoded, Int32 cbEncoded, Int32 dwFlags, byte[] pvStructInfo, ref Int32 pcbStructInfo);

		[DllImport("crypt32.dll", SetLastError = true)]
		public static extern bool CryptEncodeObject(Int32 dwCertEncodingType, IntPtr lpszStructType, IntPtr pvStructInfo, byte[] pbEncoded, ref Int32 pcbEncoded);

		/// <summary>
		/// Pass the certificate context pointer, once for each context obtained.
		/// </summary>
		[DllImport("crypt32.dll", SetLastError = true)]
		public static extern bool CertFreeCertificateContext(IntPtr hCertStore);

		/// <summary>
		/// dwFlags must be 0.
		/// </summary>
		[DllImport("advapi32.dll",
				EntryPoint = "CryptReleaseContext",
				CharSet    = CharSet.Unicode,
				SetLastError = true)]
		public static extern bool CryptReleaseContext(IntPtr hProv, Int32 dwFlags);

		/// <summary>
		///		Процедура LocalFree освобождает указанный локальный объект 
		/// </summary>
		/// <param name="hMem">
		///		Дескриптор локального объекта. 
		/// </param>
		/// <returns>0 - в случае успеха</returns>
		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern IntPtr LocalFree(IntPtr hMem);
		#endregion
	}
}
