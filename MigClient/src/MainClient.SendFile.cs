/*
 * Takes one outgoing document through a fixed pipeline: resolve folders, classify the format,
 * check the extension, load and normalize XML, sign, encrypt, upload, record it in the database,
 * send e-mail notices and a technical report, then hand the file to FileAction and bump a UI
 * counter. A single `_action` flag gates every stage. The first stage that fails passes the source
 * file to FileAction with that stage's "unwork" folder, marks the stage Bad through SetVerify,
 * shows a message box unless `_robot` is set, and clears the flag so that every later stage is
 * skipped. State is shared through VarsHelper (own certificate, service client, client ID,
 * settings) and the per-client entry of UserSettings.Default.ConfigList, which InitConfig must
 * prepare before any path is built. The method returns true only when the flag survives to the
 * end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Reflection;
using System.Windows;
using System.Xml;
using Microsoft.Win32;
using Ionic.Zip;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel.Description;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.AccessControl;
using System.Windows.Threading;
using System.ServiceModel.Channels;
using System.Data.SqlClient;
using System.Data;
using System.Net.Mail;
using Valdeto.Mig.Utilites;

using Valdeto.Mig.Model;
using Valdeto.Mig.Enums;

namespace Valdeto.Mig
{
    public partial class MainClient : System.Windows.Window, System.Windows.Forms.IWin32Window
    {
        /// <summary>
        /// Runs on a BackgroundWorker thread, which is why the counters at the end go through
        /// Dispatcher.Invoke. `_robot` suppresses every message box and changes the service folder
        /// choice and the stored document name. `_groupID` of 0 means a direct send to exactly one
        /// partner. A non-zero value sends to a group whose members are in `_listPartner`. `_mode`
        /// together with the matching format argument selects the folders, the expected extensions,
        /// the signing method and the database procedures.
        /// </summary>
        private bool SendFileToServer(BackgroundWorker _worker, bool _robot,
           string _name, string _file, DateTime _fileDate, string _sha256, string _fileFullPath, List<Partner> _listPartner, int _groupID, string _group,
           codeMode _mode, int _formID,
           codeFormatMIG _formatMig, codeFormatSTAR _formatStar, codeFormatSSP _formatSsp, codeFormatINFO _formatInfo,
           codeSenderGroup _senderGroup, codeThemeValdeto _themeValdeto)
        {
            // Length of the signed bytes saved before they are wrapped in a zip. The database row
            // then records the unzipped signed size when `_zipSigned` is set.
            long _lengthSigned = 0;
            // Set only in NFD mode for the single fixed partner with an ".xml" file. It makes the
            // encryption stage zip the signed bytes first.
            bool _zipSigned = false;
            // Gate for every stage below. Once false it never returns to true, and each later "if
            // (_action)" block is skipped.
            bool _action = true;
            // True only for the NFD format. It is passed unchanged to every FileAction call.
            bool _isCorrespondence = false;

            // _fileOriginal keeps the user's original file name. _file is overwritten with the server-side
            // name before upload, and _fileOriginal is still needed later for the ".sig" entry inside the
            // archive, the robot document name, the database row and the extension of the network
            // copy.
            string _fileOriginal = _file;

            string _extension = string.Empty;
            string _format = string.Empty;
            string _xsd = string.Empty;

            // Buffers for each stage. `_contentFormat` is the normalized source.
            // `_contentFormatXml` is the content without any signature, used for verification,
            // length1 and the final outbox copy. `_contentSigned` is the signed form.
            // `_contentEncrypt` is what gets uploaded. `_contentCades`, `_contentCadesTime` and
            // `_contentArchive` form the detached signature, its timestamp and the zip that holds
            // both.
            byte[] _contentFormat = null;
            byte[] _contentFormatXml = null;
            byte[] _contentSigned = null;
            byte[] _contentEncrypt = null;
            byte[] _contentCades = null;
            byte[] _contentCadesTime = null;
            byte[] _contentArchive = null;

            string _error = string.Empty;

            // Stays None until the format stage runs. The path stage below still sees None here
            // and an empty `_formatFull` when it calls GetCorrectPath.
            codeFormat _formatDoc = codeFormat.None;
            string _formatShort = string.Empty;
            string _formatFull = string.Empty;
            codeSign _codeSign = codeSign.None;
            // Starts as local time and is replaced by server time just before upload when a
            // service client exists. It feeds the server file name, the database rows, the notice
            // date and the year inside the document number.
            DateTime dateTime = DateTime.Now;

            // Used only for loading and re-saving the source in XML formats. Signing works on byte
            // arrays.
            XmlDocument _xmlDoc = new XmlDocument();

            string _pathFio = string.Empty;

            // `_docIdBefore` is the highest ID before the insert. The document number is the new
            // ID minus this value, so both must come from the same mode's table.
            int _docId = 0;
            int _docIdBefore = 0;

            bool _isAllowedExtension = false;

            int _senderGroupID = 0;

            string _masterFormID = string.Empty;

            string _pathDocuments = string.Empty;

            string _pathServices = string.Empty;
            string _fullPathServices = string.Empty;

            string _pathSignDocuments = string.Empty;
            string _fullPathSignDocuments = string.Empty;

            string _pathEncryptDocuments = string.Empty;
            string _fullPathEncryptDocuments = string.Empty;

            string _pathUnworkService = string.Empty;

            string _fileContent = string.Empty;
            string _fileSignContent = string.Empty;

            // The cp866 (DOS Cyrillic) code page, set as the encoding of the zip ReadOptions
            // below.
            System.Text.Encoding _encoding = System.Text.Encoding.GetEncoding("cp866");

            ReadOptions _options = new ReadOptions();
            _options.Encoding = _encoding;
            // Must run before the first ConfigList access below, since every path is read from the
            // entry at VarsHelper._clientID.
            InitConfig();

            // The log line contains the certificate serial only when a certificate object exists
            // with a non-zero handle. Otherwise it logs a "no certificate" marker in its place.
            if ((VarsHelper._clientX509 != null) && (VarsHelper._clientX509.Handle != IntPtr.Zero))
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name,
                    "Версия: " + Assembly.GetExecutingAssembly().GetName().Version.ToString() +
                    "|" + VarsHelper._clientX509.SerialNumber +
                    "|" + _name + "|" + _file + "|" + _fileFullPath + "|" + _listPartner.Count + "|" + _groupID + "|" + _group);
            }
            else
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name,
                    "Версия: " + Assembly.GetExecutingAssembly().GetName().Version.ToString() +
                    "|" + "Сертификат не указан" + "|" + _name + "|" + _file + "|" + _fileFullPath + "|" + _listPartner.Count + "|" + _groupID + "|" + _group);
            }

            SetStatusText("Определение путей ...");

            // For a direct send, any partner count other than one clears `_action` without calling
            // FileAction. The folder name is still built from the first partner when at least one
            // exists.
            if (_groupID == 0)
            {
                if (_listPartner.Count != 1)
                {
                    if (!_robot)
                    {
                        System.Windows.MessageBox.Show("Не указаны контрагенты ...");
                    }

                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Не указаны контрагенты ...");

                    _action = false;
                }

                if (_listPartner.Count > 0)
                {
                    int _partnerID = _listPartner[0].ID;

                    _pathFio = GetPathFioCompany(_partnerID.ToString(), _listPartner[0].Fio, _listPartner[0].Company);
                }
            }
            else
            {
                // A group send uses a folder named after the group instead, for example group
                // "Sales" with ID 7 gives "Sales (группа)_7".
                _pathFio = _group + " (группа)_" + _groupID.ToString();
            }

            if (_action)
            {
                // The master form folder is chosen by mode and sub-format. FCSM and unmatched
                // sub-formats leave it empty, so the paths skip that folder level.
                if (_mode == codeMode.MIG)
                {
                    if (_formatMig == codeFormatMIG.RKI)
                    {
                        _masterFormID = UserSettings.Default.ConfigList[VarsHelper._clientID].RKI;
                    }
                    else if (_formatMig == codeFormatMIG.RND)
                    {
                        _masterFormID = UserSettings.Default.ConfigList[VarsHelper._clientID].RND;
                    }
                    else if (_formatMig == codeFormatMIG.TRF)
                    {
                        _masterFormID = UserSettings.Default.ConfigList[VarsHelper._clientID].TRF;
                    }
                    else if (_formatMig == codeFormatMIG.NFD)
                    {
                        _masterFormID = UserSettings.Default.ConfigList[VarsHelper._clientID].NFD;
                    }
                }
                else if (_mode == codeMode.STAR)
                {
                    if (_formatStar == codeFormatSTAR.STAR)
                    {
                        _masterFormID = UserSettings.Default.ConfigList[VarsHelper._clientID].STAR;
                    }
                    else if (_formatStar == codeFormatSTAR.STARZenith)
                    {
                        _masterFormID = UserSettings.Default.ConfigList[VarsHelper._clientID].STARZenith;
                    }
                }
                else if (_mode == codeMode.SSP)
                {
                    _masterFormID = UserSettings.Default.ConfigList[VarsHelper._clientID].SSP;
                }
                else if (_mode == codeMode.INFO)
                {
                    _masterFormID = UserSettings.Default.ConfigList[VarsHelper._clientID].INFO;
                }

                // Every folder has the form Root + Docs + master form + "\" + partner or group
                // folder + sub-folder + "\". The "Unwork" folders receive rejected files and the
                // "Outbox" folders receive successful outputs, as the FileAction calls below show.
                // `_pathDocuments` is used only for format and extension rejections.
                _pathDocuments = UserSettings.Default.ConfigList[VarsHelper._clientID].Root + UserSettings.Default.ConfigList[VarsHelper._clientID].Docs +
                    _masterFormID + @"\" + _pathFio + UserSettings.Default.ConfigList[VarsHelper._clientID].UnworkFormat + @"\";

                _pathDocuments = CommonHelper.OneSlash(_pathDocuments, true);

                _pathSignDocuments = UserSettings.Default.ConfigList[VarsHelper._clientID].Root + UserSettings.Default.ConfigList[VarsHelper._clientID].Docs +
                    _masterFormID + @"\" + _pathFio + UserSettings.Default.ConfigList[VarsHelper._clientID].UnworkSign + @"\";



                _fullPathSignDocuments = UserSettings.Default.ConfigList[VarsHelper._clientID].Root + UserSettings.Default.ConfigList[VarsHelper._clientID].Docs +
                    _masterFormID + @"\" + _pathFio + UserSettings.Default.ConfigList[VarsHelper._clientID].OutboxSign + @"\";

                _pathSignDocuments = CommonHelper.OneSlash(_pathSignDocuments, true);
                _fullPathSignDocuments = CommonHelper.OneSlash(_fullPathSignDocuments, true);



                _pathEncryptDocuments = UserSettings.Default.ConfigList[VarsHelper._clientID].Root + UserSettings.Default.ConfigList[VarsHelper._clientID].Docs +
                    _masterFormID + @"\" + _pathFio + UserSettings.Default.ConfigList[VarsHelper._clientID].UnworkEncrypt + @"\";

                _fullPathEncryptDocuments = UserSettings.Default.ConfigList[VarsHelper._clientID].Root + UserSettings.Default.ConfigList[VarsHelper._clientID].Docs +
                    _masterFormID + @"\" + _pathFio + UserSettings.Default.ConfigList[VarsHelper._clientID].OutboxEncrypt + @"\";

                _pathEncryptDocuments = CommonHelper.OneSlash(_pathEncryptDocuments, true);
                _fullPathEncryptDocuments = CommonHelper.OneSlash(_fullPathEncryptDocuments, true);



                _pathUnworkService = UserSettings.Default.ConfigList[VarsHelper._clientID].Root + UserSettings.Default.ConfigList[VarsHelper._clientID].Docs +
                    _masterFormID + @"\" + _pathFio + UserSettings.Default.ConfigList[VarsHelper._clientID].UnworkOther + @"\";

                _fullPathServices = UserSettings.Default.ConfigList[VarsHelper._clientID].Root + UserSettings.Default.ConfigList[VarsHelper._clientID].Docs +
                    _masterFormID + @"\" + _pathFio + UserSettings.Default.ConfigList[VarsHelper._clientID].OutboxSend + @"\";

                _pathUnworkService = CommonHelper.OneSlash(_pathUnworkService, true);
                _fullPathServices = CommonHelper.OneSlash(_fullPathServices, true);



                // A robot run with IsAutoService enabled uses the configured AutoService folder
                // directly. Every other run builds the Service folder under the partner path and
                // lets GetCorrectPath adjust it.
                if ((UserSettings.Default.ConfigList[VarsHelper._clientID].IsAutoService) && (_robot))
                {
                    _pathServices = UserSettings.Default.ConfigList[VarsHelper._clientID].AutoService + @"\";
                }
                else
                {
                    _pathServices = UserSettings.Default.ConfigList[VarsHelper._clientID].Root + UserSettings.Default.ConfigList[VarsHelper._clientID].Docs +
                        _masterFormID + @"\" + _pathFio + UserSettings.Default.ConfigList[VarsHelper._clientID].Service;

                    string _path = GetCorrectPath(_mode, _formatDoc, _pathServices, _formatFull, 0, VarsHelper._clientID,
                        codeTypeFiles.Service, true);

                    _pathServices = _path + @"\";
                }

                _pathServices = CommonHelper.OneSlash(_pathServices, true);
            }

            if (_action)
            {
                // Maps mode and sub-format to `_formatDoc`, a Latin code in `_formatFull` and a
                // Cyrillic short name in `_formatShort`. The short name later ends the document
                // number, for example "3/<year>/РКИ". A sub-format not listed here leaves
                // `_formatDoc` as None and the file is rejected just below.
                SetStatusText("Уточнение формата документа ...");

                if (_mode == codeMode.MIG)
                {
                    if (_formatMig == codeFormatMIG.RKI)
                    {
                        _formatDoc = codeFormat.RKI;
                        _formatFull = "RKI";
                        _formatShort = "РКИ";
                    }
                    else if (_formatMig == codeFormatMIG.RND)
                    {
                        _formatDoc = codeFormat.RND;
                        _formatFull = "RND";
                        _formatShort = "РНД";
                    }
                    else if (_formatMig == codeFormatMIG.TRF)
                    {
                        _formatDoc = codeFormat.TRF;
                        _formatFull = "TRF";
                        _formatShort = "ППР";
                    }
                    else if (_formatMig == codeFormatMIG.NFD)
                    {
                        _formatDoc = codeFormat.NFD;
                        _formatFull = "NFD";
                        _formatShort = "НФД";

                        _isCorrespondence = true;
                    }
                }
                else if (_mode == codeMode.STAR)
                {
                    if (_formatStar == codeFormatSTAR.STAR)
                    {
                        _formatDoc = codeFormat.STAR;
                        _formatFull = "STAR";
                        _formatShort = "СТАР";
                    }
                    else if (_formatStar == codeFormatSTAR.STARZenith)
                    {
                        _formatDoc = codeFormat.STARZenith;
                        _formatFull = "ZENITH";
                        _formatShort = "ЗЕНИТ";
                    }
                }
                else if (_mode == codeMode.SSP)
                {
                    _formatDoc = codeFormat.SSP;
                    _formatFull = "SSP";
                    _formatShort = "ССП";
                }
                else if (_mode == codeMode.INFO)
                {
                    _formatDoc = codeFormat.INFO;
                    _formatFull = "INFO";
                    _formatShort = "ИНФО";
                }
                else if (_mode == codeMode.FCSM)
                {
                    _formatDoc = codeFormat.FCSM;
                    _formatFull = "FCSM";
                }

                // No recognised format: the file goes to FileAction with the documents unwork
                // folder and the OutboxFormat stage is marked Bad.
                if (_formatDoc == codeFormat.None)
                {
                    FileAction(
                        _robot, _mode, _formatDoc, _formatFull, _groupID, GetOnePartnerID(_listPartner), _isCorrespondence, false, null,
                        _pathDocuments, _fileFullPath, codeTypeFiles.OutboxFormat, false);

                    SetVerify(_robot, _worker, codeSendReceive.OutboxFormat, codeVerify.Bad, true);

                    if (!_robot)
                    {
                        System.Windows.MessageBox.Show("Не определена форма документа ...");
                    }

                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Не определена форма документа ...");

                    _action = false;
                }
            }

            if (_action)
            {
                SetStatusText("Проверка расширения файла ...");

                // An extension that contains ".sign" marks the input as already signed. In PKCS#7
                // formats this later chooses PkcsSignAdd over PkcsSign. In XML formats it only
                // changes which extension is accepted.
                _extension = GetFullExtension(_file);

                if (_extension.Contains(".sign"))
                {
                    _codeSign = codeSign.Sign;
                }

                // XML-based formats accept exactly ".xml" for unsigned input and exactly
                // ".sign.xml" for signed input. Anything else, such as ".XML" or ".sign.sign.xml",
                // is rejected with the same handling as a missing format.
                if ((_formatDoc == codeFormat.RKI) || (_formatDoc == codeFormat.RND) || (_formatDoc == codeFormat.TRF) ||
                    (_formatDoc == codeFormat.SSP) || (_formatDoc == codeFormat.STAR) || (_formatDoc == codeFormat.STARZenith) ||
                    (_formatDoc == codeFormat.INFO))
                {
                    if (_codeSign == codeSign.None)
                    {
                        if (_extension != ".xml")
                        {
                            FileAction(
                                _robot, _mode, _formatDoc, _formatFull, _groupID, GetOnePartnerID(_listPartner), _isCorrespondence, false, null,
                                _pathDocuments, _fileFullPath, codeTypeFiles.OutboxFormat, false);

                            SetVerify(_robot, _worker, codeSendReceive.OutboxFormat, codeVerify.Bad, true);

                            if (!_robot)
                            {
                                System.Windows.MessageBox.Show("Выбран файл с некорректным расширением [" + _extension + "] ...");
                            }

                            LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Выбран файл с некорректным расширением [" + _extension + "] ...");

                            _action = false;
                        }
                    }
                    else
                    {
                        if (_extension != ".sign.xml")
                        {
                            FileAction(
                                _robot, _mode, _formatDoc, _formatFull, _groupID, GetOnePartnerID(_listPartner), _isCorrespondence, false, null,
                                _pathDocuments, _fileFullPath, codeTypeFiles.OutboxFormat, false);

                            SetVerify(_robot, _worker, codeSendReceive.OutboxFormat, codeVerify.Bad, true);

                            if (!_robot)
                            {
                                System.Windows.MessageBox.Show("Выбран файл с некорректным расширением [" + _extension + "] ...");
                            }

                            LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Выбран файл с некорректным расширением [" + _extension + "] ...");

                            _action = false;
                        }
                    }
                }
                else if (_formatDoc == codeFormat.NFD)
                {
                    // The single fixed partner, matched by both company and name, accepts only
                    // ".xml" and turns on `_zipSigned`. Any other extension leaves
                    // `_isAllowedExtension` false and is rejected below.
                    if (_listPartner.Count == 1 && _listPartner[0].Company == "ПАРТАД" && _listPartner[0].Fio == "Сотрудник ПАРТАД")
                    {
                        if (_extension == ".xml")
                        {
                            _zipSigned = true;
                            _isAllowedExtension = true;
                        }
                    }
                    else
                    {
                        // Other NFD partners take the allowed list from
                        // VarsHelper._init.Extensions, separated by "|". Each entry allows ".ext"
                        // and ".ext.sign". For example, "pdf|doc" allows ".pdf", ".pdf.sign",
                        // ".doc" and ".doc.sign". An entry "sign" would match ".sign.sign", which
                        // is refused explicitly.
                        string[] _extensions = VarsHelper._init.Extensions.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                        _isAllowedExtension = false;

                        foreach (string _ext in _extensions)
                        {
                            if (("." + _ext == _extension) || ("." + _ext + ".sign" == _extension))
                            {
                                if (_extension != ".sign.sign")
                                {
                                    _isAllowedExtension = true;
                                    break;
                                }
                            }
                        }

                        if (!_isAllowedExtension)
                        {
                            // The three xtdd forms are accepted for NFD even when they are not in
                            // the configured list.
                            if (_extension == ".xtdd" || _extension == ".xtdd.zip" || _extension == ".xtdd.zip.sign")
                                _isAllowedExtension = true;
                        }
                    }

                    if (!_isAllowedExtension)
                    {
                        FileAction(
                            _robot, _mode, _formatDoc, _formatFull, _groupID, GetOnePartnerID(_listPartner), _isCorrespondence, false, null,
                            _pathDocuments, _fileFullPath, codeTypeFiles.OutboxFormat, false);

                        SetVerify(_robot, _worker, codeSendReceive.OutboxFormat, codeVerify.Bad, true);

                        if (!_robot)
                        {
                            System.Windows.MessageBox.Show("Выбран файл с некорректным расширением [" + _extension + "] ...");
                        }

                        LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Выбран файл с некорректным расширением [" + _extension + "] ...");

                        _action = false;
                    }
                }
                else if (_formatDoc == codeFormat.FCSM && _extension != ".xtdd" && _extension != ".xtdd.zip" && _extension != ".xtdd.zip.sign")
                {
                    FileAction(
                        _robot, _mode, _formatDoc, _formatFull, _groupID, GetOnePartnerID(_listPartner), _isCorrespondence, false, null,
                        _pathDocuments, _fileFullPath, codeTypeFiles.OutboxFormat, false);

                    SetVerify(_robot, _worker, codeSendReceive.OutboxFormat, codeVerify.Bad, true);

                    if (!_robot)
                    {
                        System.Windows.MessageBox.Show("Выбран файл с некорректным расширением [" + _extension + "] ...");
                    }

                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Выбран файл с некорректным расширением [" + _extension + "] ...");

                    _action = false;
                }
            }

            if (_action)
            {
                SetStatusText("Проверка формата документа ...");

                // XML formats are loaded and normalized below. Every other format takes the raw
                // file bytes unchanged into `_contentFormat`, with no structure or schema check.
                if (FormatHelper.IsFormat(_mode, _formatMig, _formatStar, _formatSsp, _formatInfo))
                {
                    if (File.Exists(_fileFullPath))
                    {
                        // Keeping whitespace leaves the text layout of the re-saved bytes as it
                        // was. A null resolver stops XmlDocument from fetching external DTDs or
                        // entities during Load.
                        _xmlDoc.PreserveWhitespace = true;
                        _xmlDoc.XmlResolver = null;

                        try
                        {
                            _xmlDoc.Load(_fileFullPath);
                        }
                        catch (Exception ex)
                        {
                            LogHelper.addLog(MethodBase.GetCurrentMethod().Name, ex);
                            LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Ошибка (load xml) ...");

                            FileAction(
                                _robot, _mode, _formatDoc, _formatFull, _groupID, GetOnePartnerID(_listPartner), _isCorrespondence, false, null,
                                _pathDocuments, _fileFullPath, codeTypeFiles.OutboxFormat, false);

                            SetVerify(_robot, _worker, codeSendReceive.OutboxFormat, codeVerify.Bad, true);

                            if (!_robot)
                            {
                                System.Windows.MessageBox.Show("Ошибка (load xml): " + ex.Message);
                            }

                            _action = false;
                        }

                        // When Load failed, FirstChild is null, this test is false, and the "else
                        // if (_action)" branch is skipped too. A declaration with no encoding
                        // attribute has an empty Encoding and is treated as non-UTF-8.
                        if (_xmlDoc.FirstChild is XmlDeclaration)
                        {
                            if (!((XmlDeclaration)_xmlDoc.FirstChild).Encoding.ToUpper().Equals("UTF-8"))
                            {
                                if (_xmlDoc.FirstChild is XmlDeclaration)
                                {
                                    // The old declaration is dropped so that a UTF-8 one can be
                                    // inserted. Save into the MemoryStream below then writes the
                                    // bytes in the encoding the new declaration names.
                                    _xmlDoc.RemoveChild(_xmlDoc.FirstChild);
                                }

                                // When other nodes, such as comments, come before the root, every
                                // top-level sibling is walked and elements are counted. Exactly
                                // one is required. For example, comment + root counts 1 and
                                // passes.
                                if (!_xmlDoc.DocumentElement.Equals(_xmlDoc.FirstChild))
                                {
                                    XmlNode _node = _xmlDoc.FirstChild;
                                    int _elementCount = 0;
                                    bool _next = true;
                                    while (_next)
                                    {
                                        if (_node.NodeType == XmlNodeType.Element)
                                        {
                                            _elementCount++;
                                        }

                                        if (_node.NextSibling != null)
                                        {
                                            _node = _node.NextSibling;
                                        }
                                        else
                                        {
                                            _next = false;
                                        }
                                    }

                                    if (_elementCount != 1)
                                    {
                                        FileAction(
                                            _robot, _mode, _formatDoc, _formatFull, _groupID, GetOnePartnerID(_listPartner), _isCorrespondence, false, null,
                                            _pathDocuments, _fileFullPath, codeTypeFiles.OutboxFormat, false);

                                        SetVerify(_robot, _worker, codeSendReceive.OutboxFormat, codeVerify.Bad, true);

                                        if (!_robot)
                                        {
                                            System.Windows.MessageBox.Show("Нарушена структура XML-файла ...");
                                        }

                                        LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Нарушена структура XML-файла ...");

                                        _action = false;
                                    }
                                }

                                // The new UTF-8 declaration is inserted even after a structure
                                // failure above. By then `_action` is already false, so the bytes
                                // are not saved.
                                _xmlDoc.InsertBefore(_xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null), _xmlDoc.FirstChild);
                            }
                        }
                        else if (_action)
                        {
                            // A document with no declaration at all gets a UTF-8 one added, so
                            // every saved XML starts with a UTF-8 declaration.
                            _xmlDoc.InsertBefore(_xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null), _xmlDoc.FirstChild);
                        }

                        // These saved bytes, not the original file, are what gets verified, signed
                        // and encrypted from here on. A file that failed above is not saved.
                        if (_action)
                        using (MemoryStream ms = new MemoryStream())
                        {
                            _xmlDoc.Save(ms);

                            _contentFormat = ms.ToArray();
                        }
                    }
                    else
                    {
                        FileAction(
                            _robot, _mode, _formatDoc, _formatFull, _groupID, GetOnePartnerID(_listPartner), _isCorrespondence, false, null,
                            _pathDocuments, _fileFullPath, codeTypeFiles.OutboxFormat, false);

                        SetVerify(_robot, _worker, codeSendReceive.OutboxFormat, codeVerify.Bad, true);

                        if (!_robot)
                        {
                            System.Windows.MessageBox.Show("Файл не существует ...");
                        }

                        LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Файл не существует [" + _fileFullPath + "] ...");

                        _action = false;
                    }

                    // VerifyFormat also returns `_xsd`, which the signing stage passes on to
                    // XmlSign. A pass marks the OutboxFormat stage Good.
                    _error = string.Empty;
                    // A file that failed above (missing, unreadable or broken XML) has already been
                    // moved and marked Bad, so it is not checked or moved again.
                    if (_contentFormat != null && FormatHelper.VerifyFormat(
                        _contentFormat, codeDocTech.Document, _mode, _formatMig, _formatStar, _formatSsp, _formatInfo,
                        out _error, out _xsd))
                    {
                        SetVerify(_robot, _worker, codeSendReceive.OutboxFormat, codeVerify.Good, true);
                    }
                    else if (_action)
                    {
                        FileAction(
                            _robot, _mode, _formatDoc, _formatFull, _groupID, GetOnePartnerID(_listPartner), _isCorrespondence, false, null,
                            _pathDocuments, _fileFullPath, codeTypeFiles.OutboxFormat, false);

                        SetVerify(_robot, _worker, codeSendReceive.OutboxFormat, codeVerify.Bad, true);

                        if (!_robot)
                        {
                            System.Windows.MessageBox.Show("Файл не соответствует формату ...");
                        }

                        LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Файл не соответствует формату [" + _fileFullPath + "] ...");

                        _action = false;
                    }

                    // Any message from VerifyFormat is logged, even when validation passed.
                    if (_error.Length > 0)
                    {
                        LogHelper.addLog(MethodBase.GetCurrentMethod().Name, _error);
                    }
                }
                else
                {
                    _contentFormat = FileHelper.ReadAllBytes(_fileFullPath);
                }
            }

            // STAR files are parsed again from the normalized bytes. The STAR sub-format must have
            // FREE_FORMAT_MESSAGE_V02 as its root element, while STARZenith only needs to parse.
            if ((_action) && (_mode == codeMode.STAR))
            {
                SetStatusText("Уточнение формата документа по СТАР ...");

                _error = string.Empty;
                XmlDocument _starDoc = TrustHelper.Byte2Xml(_contentFormat, out _error);

                if (_error.Length > 0)
                {
                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Файл [" + _fileFullPath + "]: " + _error);
                }

                if ((_starDoc == null) || ((_formatStar == codeFormatSTAR.STAR) && (_starDoc.DocumentElement.Name != "FREE_FORMAT_MESSAGE_V02")))
                {
                    FileAction(
                        _robot, _mode, _formatDoc, _formatFull, _groupID, GetOnePartnerID(_listPartner), _isCorrespondence, false, null,
                        _pathDocuments, _fileFullPath, codeTypeFiles.OutboxFormat, false);

                    SetVerify(_robot, _worker, codeSendReceive.OutboxFormat, codeVerify.Bad, true);

                    if (!_robot)
                    {
                        System.Windows.MessageBox.Show("Файл не соответствует формату FREE_FORMAT_MESSAGE_V02 из схемы FCDR_13_01.xsd ...");
                    }

                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Файл не соответствует формату FREE_FORMAT_MESSAGE_V02 из схемы FCDR_13_01.xsd [" + _fileFullPath + "] ...");

                    _action = false;
                }
            }

            // FlushMemory runs between stages, whatever the state of `_action`.
            MemoryManagement.FlushMemory();

            if (_action)
            {
                SetStatusText("Подписание ЭП ...");

                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Контент = " + CommonHelper.GetLength(_contentFormat));

                if ((VarsHelper._clientX509 == null) || (VarsHelper._clientX509.Handle == IntPtr.Zero))
                {
                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Сертификат = null ...");
                }

                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Xsd = " + _xsd + "|" + _codeSign);

                _error = string.Empty;
                // `_format` becomes the base name of the zip entries built later, so XML gives
                // "xml.sig" and "xml.cades" and other formats give "pkcs7.sig" and "pkcs7.cades".
                if (FormatHelper.IsFormat(_mode, _formatMig, _formatStar, _formatSsp, _formatInfo))
                {
                    _format = "xml";
                    // XML formats get a signature inside the document. XmlDeSign recovers the
                    // content without the signature, and the signature nodes are concatenated into
                    // the detached ".sig" used for the timestamp. Each call overwrites
                    // _error, so only the last message survives.
                    _contentSigned = TrustHelper.XmlSign(_contentFormat, VarsHelper._clientX509, _xsd, out _error);

                    _contentFormatXml = TrustHelper.XmlDeSign(_contentFormat, out _error);

                    XmlNodeList _xmlList = TrustHelper.XmlSignature(_contentSigned, out _error);
                    string _signatureXml = string.Empty;
                    for (int i = 0; (_xmlList != null) && (i < _xmlList.Count); i++)
                    {
                        _signatureXml += _xmlList[i].OuterXml;
                    }

                    // A missing signature list or a failed check only leaves `_contentCades` null.
                    // It does not stop the pipeline. Only empty signed bytes or empty unsigned
                    // content do that below.
                    if ((_xmlList != null) && TrustHelper.XmlVerify(_xmlList, _contentFormatXml, out _error))
                    {
                        _contentCades = Encoding.UTF8.GetBytes(_signatureXml);
                    }
                    else
                    {
                        _contentCades = null;
                    }
                }
                else
                {
                    _format = "pkcs7";

                    // Already-signed input gets an extra signature through PkcsSignAdd, and
                    // PkcsDeSign recovers the inner content for verification and length1. Unsigned
                    // input is signed fresh, and the source itself serves as the content.
                    if (_codeSign == codeSign.Sign)
                    {
                        _contentSigned = TrustHelper.PkcsSignAdd(null, _contentFormat, VarsHelper._clientX509, false, out _error);

                        _contentFormatXml = TrustHelper.PkcsDeSign(_contentFormat, out _error);
                    }
                    else
                    {
                        _contentSigned = TrustHelper.PkcsSign(_contentFormat, VarsHelper._clientX509, false, out _error);
                        _contentFormatXml = _contentFormat;
                    }

                    // The detached signature is split from the signed bytes and checked against
                    // the content. A failed check sets it to null, so no ".sig" entry content is
                    // available for the timestamp.
                    _contentCades = ((_contentSigned == null) || (_contentSigned.Length == 0)) ? null : TrustHelper.PkcsDetach(_contentSigned);

                    if (_contentCades == null || !TrustHelper.PkcsVerify(_contentFormatXml, _contentCades, true, out _error))
                    {
                        _contentCades = null;
                    }
                }

                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "ЭП = " + CommonHelper.GetLength(_contentSigned));
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Error #1 = " + _error);

                // Empty signed bytes: FileAction gets the sign unwork folder and the OutboxSign
                // stage is marked Bad. The message box appears only when an error text exists.
                if ((_contentSigned == null) || (_contentSigned.Length == 0))
                {
                    FileAction(
                        _robot, _mode, _formatDoc, _formatFull, _groupID, GetOnePartnerID(_listPartner), _isCorrespondence, false, null,
                        _pathSignDocuments, _fileFullPath, codeTypeFiles.OutboxSign, false);

                    SetVerify(_robot, _worker, codeSendReceive.OutboxSign, codeVerify.Bad, true);

                    if ((!_robot) && (_error.Length > 0))
                    {
                        System.Windows.MessageBox.Show(_error);
                    }

                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Bad" + "|" + _isCorrespondence + "|" + _pathSignDocuments + "|" + _fileFullPath + "|" + _error);

                    MemoryManagement.FlushMemory();

                    _action = false;
                }
                else
                {
                    _error = string.Empty;
                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Error #2 = " + _error);

                    // Content without a signature is required because its length goes to the
                    // database as length1 and it is the copy written to the outbox at the end.
                    if (_contentFormatXml == null || _contentFormatXml.Length == 0)
                    {
                        FileAction(
                            _robot, _mode, _formatDoc, _formatFull, _groupID, GetOnePartnerID(_listPartner), _isCorrespondence, false, null,
                            _pathSignDocuments, _fileFullPath, codeTypeFiles.OutboxSign, false);

                        SetVerify(_robot, _worker, codeSendReceive.OutboxSign, codeVerify.Bad, true);

                        if ((!_robot) && (_error.Length > 0))
                        {
                            System.Windows.MessageBox.Show(_error);
                        }

                        LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Bad" + "|" + _isCorrespondence + "|" + _pathSignDocuments + "|" + _fileFullPath + "|" + _error);

                        MemoryManagement.FlushMemory();

                        _action = false;
                    }

                    if (_action)
                    {
                        // A timestamp and archive are made only when TestChain returns 2 or 3.
                        // Otherwise _contentArchive stays null and the second upload
                        // receives null.
                        if ((TestChain() == 2) || (TestChain() == 3))
                        {
                            SetStatusText("Штамп времени ...");

                            LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Штамп времени #1 ...");

                            _error = string.Empty;
                            try
                            {
                                // A thrown exception is only logged and leaves `_contentCadesTime`
                                // null. The archive below is still built from whatever buffers
                                // exist.
                                _contentCadesTime = GetCadesSign(_robot, _contentCades, out _error);
                            }
                            catch (Exception ex)
                            {
                                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Ошибка штампа времени #1: " + ex);
                            }

                            if (_error.Length > 0)
                            {
                                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Ошибка штампа времени #2: " + _error);
                            }

                            // The zip holds a readme.txt with the given sentence, the timestamp as
                            // "<format>.cades" and the detached signature as "<format>.sig". For
                            // example, XML gives the entries "xml.cades" and "xml.sig".
                            _contentArchive = GetZipWithReadme(
                                "Штамп времени установлен на файл " + _format + ".sig, который является отделенной электронной подписью на исходный файл.",
                                "readme.txt", _contentCadesTime, _format + ".cades", _contentCades, _format + ".sig");
                        }

                        LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Good" + "|" + _isCorrespondence + "|" + CommonHelper.GetLength(_contentSigned) + "|" + _fullPathSignDocuments + "|" + _fileFullPath);
                        // On success the signed bytes go to FileAction with the sign outbox
                        // folder, and OutboxSign is marked Good.
                        FileAction(
                            _robot, _mode, _formatDoc, _formatFull, _groupID, GetOnePartnerID(_listPartner), _isCorrespondence, false, _contentSigned,
                            _fullPathSignDocuments, _fileFullPath, codeTypeFiles.OutboxSign, true);

                        SetVerify(_robot, _worker, codeSendReceive.OutboxSign, codeVerify.Good, true);
                    }
                }
            }

            MemoryManagement.FlushMemory();

            if (_action)
            {
                SetStatusText("Шифрование ...");

                _error = string.Empty;

                // The envelope is made for every partner certificate plus the sender's own, so the
                // sender's key can also open the uploaded copy. With an empty partner list nothing
                // is encrypted and the stage fails below.
                if (_listPartner.Count > 0)
                {
                    X509Certificate2Collection _x509 = new X509Certificate2Collection();
                    foreach (Partner _partner in _listPartner)
                    {
                        _x509.Add(_partner.X509);
                    }

                    _x509.Add(VarsHelper._clientX509);

                    // The signed bytes become a one-entry zip named "<original file>.sig", for
                    // example "report.xml.sig". From here on `_contentSigned` holds the zip,
                    // including for the network copy written later.
                    if (_zipSigned)
                    {
                        _lengthSigned = _contentSigned.Length;

                        _contentSigned = GetZipWithReadme(string.Empty, string.Empty, _contentSigned, _fileOriginal + ".sig", null, string.Empty);
                    }

                    _contentEncrypt = TrustHelper.PkcsEncrypt(_contentSigned, _x509, out _error);
                    if (_error.Length > 0)
                    {
                        LogHelper.addLog(MethodBase.GetCurrentMethod().Name, _error);
                    }
                }

                // A null or empty envelope fails the stage. FileAction gets the encrypt unwork
                // folder and the message includes the error text when there is one.
                if ((_contentEncrypt == null) || (_contentEncrypt.Length == 0))
                {
                    FileAction(_robot, _mode, _formatDoc, _formatFull, _groupID, GetOnePartnerID(_listPartner), _isCorrespondence, 
                        false, null, _pathEncryptDocuments, _fileFullPath, codeTypeFiles.OutboxEncrypt, false);

                    SetVerify(_robot, _worker, codeSendReceive.OutboxEncrypt, codeVerify.Bad, true);

                    if (!_robot)
                    {
                        if (_error.Length > 0)
                        {
                            System.Windows.MessageBox.Show("Документ не зашифрован ..." + System.Environment.NewLine + _error);
                        }
                        else
                        {
                            System.Windows.MessageBox.Show("Документ не зашифрован ...");
                        }
                    }

                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Документ не зашифрован [" + _fileFullPath + "] ...");

                    MemoryManagement.FlushMemory();

                    _action = false;
                }
                else
                {
                    FileAction(
                        _robot, _mode, _formatDoc, _formatFull, _groupID, GetOnePartnerID(_listPartner), _isCorrespondence, false, _contentEncrypt,
                        _fullPathEncryptDocuments, _fileFullPath, codeTypeFiles.OutboxEncrypt, true);

                    SetVerify(_robot, _worker, codeSendReceive.OutboxEncrypt, codeVerify.Good, true);
                }
            }

            MemoryManagement.FlushMemory();

            string _fileZip = string.Empty;

            if (_action)
            {
                SetStatusText("Отправка на сервер ...");

                try
                {
                    if (VarsHelper._client != null)
                    {
                        // Server time replaces the local start time only when a service client
                        // exists. The call goes through the client's Take wrapper.
                        dateTime = VarsHelper._client.Take(this, () => VarsHelper._client.GetServerDateTime(VarsHelper._clientGuid), "GetServerDateTime");
                    }

                    // The upload name is "<certificate
                    // serial>_<yyyy.MM.dd_HH.mm.ss>_<milliseconds>.xml", whatever the original
                    // extension. Milliseconds are not padded, so 7 ms gives "_7" and 123 ms gives
                    // "_123".
                    _file = VarsHelper._clientX509.SerialNumber + "_" + dateTime.ToString("yyyy.MM.dd_HH.mm.ss") + "_" + dateTime.Millisecond.ToString() + ".xml";
                    _error = string.Empty;
                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Файл [Docs] #1 = " + _file + "|" + _formatFull);

                    // Returns the server-side name of the stored content. An empty result is
                    // treated as a failed upload.
                    _fileContent = SendDataToServer(_contentEncrypt, _file, dateTime,
                        VarsHelper._clientX509.SerialNumber, _formatDoc, codeDocType.Document, out _error, out _fileZip);

                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Файл [Docs] #2 = " + _fileContent);
                    if (_error.Length > 0)
                    {
                        LogHelper.addLog(MethodBase.GetCurrentMethod().Name, _error);
                    }

                    if (_fileContent != string.Empty)
                    {
                        _error = string.Empty;
                        // The timestamp archive is uploaded under "<returned name>.zip". Its
                        // result and error are only logged, and the OutboxSend stage is marked
                        // Good either way.
                        _fileSignContent = SendDataToServer(_contentArchive, _fileContent + ".zip", dateTime,
                            VarsHelper._clientX509.SerialNumber, _formatDoc, codeDocType.Document, out _error, out _fileZip);
                        
                        LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Файл [Cades] = " + _fileSignContent);
                        if (_error.Length > 0)
                        {
                            LogHelper.addLog(MethodBase.GetCurrentMethod().Name, _error);
                        }

                        SetVerify(_robot, _worker, codeSendReceive.OutboxSend, codeVerify.Good, true);
                    }
                    else
                    {
                        FileAction(
                            _robot, _mode, _formatDoc, _formatFull, _groupID, GetOnePartnerID(_listPartner), _isCorrespondence, false, null,
                            _pathUnworkService, _fileFullPath, codeTypeFiles.OutboxSend, false);

                        SetVerify(_robot, _worker, codeSendReceive.OutboxSend, codeVerify.Bad, true);

                        if (!_robot)
                        {
                            if (_error.Length > 0)
                            {
                                System.Windows.MessageBox.Show("Документ не отправлен ..." + System.Environment.NewLine + _error);
                            }
                            else
                            {
                                System.Windows.MessageBox.Show("Документ не отправлен ...");
                            }
                        }

                        LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Документ не отправлен [" + _fileFullPath + "] ...");

                        _action = false;
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, ex);

                    FileAction(
                        _robot, _mode, _formatDoc, _formatFull, _groupID, GetOnePartnerID(_listPartner), _isCorrespondence, false, null,
                        _pathUnworkService, _fileFullPath, codeTypeFiles.OutboxSend, false);

                    SetVerify(_robot, _worker, codeSendReceive.OutboxSend, codeVerify.Bad, true);

                    if (!_robot)
                    {
                        if (_error.Length > 0)
                        {
                            System.Windows.MessageBox.Show("Документ не отправлен ..." + System.Environment.NewLine + _error);
                        }
                        else
                        {
                            System.Windows.MessageBox.Show("Документ не отправлен ...");
                        }
                    }

                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Документ не отправлен [" + _fileFullPath + "] ...");

                    _action = false;
                }
            }

            if (_action)
            {
                SetStatusText("Добавление в БД записи о документе ...");

                // The current maximum ID is read before inserting. FCSM also reads one, but it
                // never enters the record loop below, so FCSM creates no row, no notice and no
                // technical report.
                if (_mode == codeMode.MIG)
                {
                    _docIdBefore = MaxId("MaxIdMIG");
                }
                else if (_mode == codeMode.STAR)
                {
                    _docIdBefore = MaxId("MaxIdSTAR");
                }
                else if (_mode == codeMode.SSP)
                {
                    _docIdBefore = MaxId("MaxIdSSP");
                }
                else if (_mode == codeMode.INFO)
                {
                    _docIdBefore = MaxId("MaxIdINFO");
                }
                else if (_mode == codeMode.FCSM)
                {
                    _docIdBefore = MaxId("MaxIdFCSM");
                }

                // The group is blocked only for a group send in the One case, and only in MIG or
                // STAR mode.
                if (_groupID > 0)
                {
                    if (_senderGroup == codeSenderGroup.One)
                    {
                        if (_mode == codeMode.MIG)
                        {
                            BlockGroup("BlockGroupMIG", _groupID);
                        }
                        else if (_mode == codeMode.STAR)
                        {
                            BlockGroup("BlockGroupSTAR", _groupID);
                        }
                    }
                }

                // `_form` becomes 3 for NFD and 2 for every other format. `_sign` is always 3 on
                // these rows.
                int _form = 1;
                int _sign = 3;
                if (_robot)
                {
                    // Robot runs name the document after the original file minus its last
                    // extension, for example "report.sign.xml" gives "report.sign".
                    _name = System.IO.Path.GetFileNameWithoutExtension(_fileOriginal);
                }

                if (_formatDoc == codeFormat.NFD)
                {
                    _form = 3;
                }
                else
                {
                    _form = 2;
                }

                // Three stored sizes: the content without a signature, the signed form (the
                // pre-zip length when `_zipSigned` is set), and the encrypted envelope.
                long _length1 = _contentFormatXml.Length;
                long _length2 = _contentSigned.Length;
                if (_zipSigned)
                {
                    _length2 = _lengthSigned;
                }

                long _length3 = _contentEncrypt.Length;

                // Only One stores the group ID on the record. Many and None store
                // 0 and are recorded per partner.
                if (_senderGroup == codeSenderGroup.One)
                {
                    _senderGroupID = _groupID;
                }
                else
                {
                    _senderGroupID = 0;
                }

                if (_mode != codeMode.FCSM)
                {
                    // One row per partner for direct sends. With a sender group the loop stops
                    // after its first pass, so a group gets one row while the notices inside still
                    // go to every member.
                    foreach (Partner _partner in _listPartner)
                    {
                        NoticeInfo _notice = new NoticeInfo();
                        NoticeDocInfo _noticeDoc = new NoticeDocInfo();
                        // The notice says "да" (group send) only for a non-zero sender group
                        // outside the None and Many cases.
                        switch (_senderGroup)
                        {
                            case codeSenderGroup.None:
                            case codeSenderGroup.Many:
                                {
                                    _noticeDoc.Group = "нет";
                                    break;
                                }
                            default:
                                {
                                    if (_senderGroupID != 0)
                                    {
                                        _noticeDoc.Group = "да";
                                    }
                                    else
                                    {
                                        _noticeDoc.Group = "нет";
                                    }
                                    break;
                                }
                        }

                        // Sender text is "<user name> (<company>)" from the initial settings. The
                        // receiver is built the same way from the partner.
                        _noticeDoc.Sender = VarsHelper._init.UserFio + " (" + VarsHelper._init.UserCompany + ")";
                        _noticeDoc.Receiver = _partner.Fio + " (" + _partner.Company + ")";
                        _noticeDoc.Email = _partner.Email;

                        SetStatusText("Добавление в БД записи о документе ...");
                        // Db and Tech are set Good here with a last argument of false before the
                        // insert. Their outcome is set again below with true.
                        SetVerify(_robot, _worker, codeSendReceive.OutboxDb, codeVerify.Good, false);
                        SetVerify(_robot, _worker, codeSendReceive.OutboxTech, codeVerify.Good, false);

                        int _partnerID = _partner.ID;
                        string _x509 = string.Empty;
                        if (_partner.X509 != null)
                        {
                            _x509 = _partner.X509.SerialNumber;
                        }

                        // A group row stores partner 0, and the theme rule below then always
                        // resets the theme.
                        if (_senderGroupID > 0)
                        {
                            _partnerID = 0;
                        }

                        // These strings are normalized on every pass before they reach the insert
                        // and the ID lookup. The normalized values also appear in the notices and
                        // the network file names.
                        _name = CommonHelper.GetNormOneQuotes(_name);
                        _fileOriginal = CommonHelper.GetNormOneQuotes(_fileOriginal);
                        _fileContent = CommonHelper.GetNormOneQuotes(_fileContent);
                        _fileSignContent = CommonHelper.GetNormOneQuotes(_fileSignContent);

                        // The theme is passed on only for a direct MIG signed message to a single
                        // partner whose company is ПАРТАД. Every other case resets it to None
                        // before the insert.
                        if (_partnerID == 0 || _senderGroupID > 0 || 
                            _mode != codeMode.MIG || (_formatMig != codeFormatMIG.NFD) || _partner.Company != "ПАРТАД")
                        {
                            // `_themeValdeto` is overwritten, so once a partner resets it, the
                            // later partners in the loop also get None.
                            _themeValdeto = codeThemeValdeto.None;
                        }

                        if (_mode == codeMode.MIG)
                        {
                            InsertDocument("InsertDocumentMIG",
                                _partnerID, _x509, _senderGroupID, _formID, _name, dateTime, _length1, _length2, _length3,
                                _fileOriginal, _fileContent, _fileSignContent, _form, _sign, _themeValdeto, _fileDate, _sha256);

                            // The new ID is looked up again by partner, group, form, name and
                            // server file name rather than being returned by the insert.
                            // _fileContent must already be normalized, as done above, to match
                            // the stored row.
                            _docId = DocId("DocIdMIG", _partnerID, _senderGroupID, _formID, _name, _fileContent);
                        }
                        else if (_mode == codeMode.STAR)
                        {
                            // The STAR insert also receives the robot flag and the normalized
                            // source bytes.
                            InsertDocumentSTAR(_robot, "InsertDocumentSTAR",
                                _partnerID, _x509, _senderGroupID, _formID, _name, dateTime, _length1, _length2, _length3,
                                _fileOriginal, _fileContent, _fileSignContent, _form, _sign, _contentFormat, _fileDate, _sha256);

                            _docId = DocId("DocIdSTAR", _partnerID, _senderGroupID, _formID, _name, _fileContent);
                        }
                        else if (_mode == codeMode.SSP)
                        {
                            // SSP and INFO always store the None theme, whatever was passed in.
                            InsertDocument("InsertDocumentSSP",
                                _partnerID, _x509, _senderGroupID, _formID, _name, dateTime, _length1, _length2, _length3,
                                _fileOriginal, _fileContent, _fileSignContent, _form, _sign, codeThemeValdeto.None, _fileDate, _sha256);

                            _docId = DocId("DocIdSSP", _partnerID, _senderGroupID, _formID, _name, _fileContent);
                        }
                        else if (_mode == codeMode.INFO)
                        {
                            InsertDocument("InsertDocumentINFO",
                                _partnerID, _x509, _senderGroupID, _formID, _name, dateTime, _length1, _length2, _length3,
                                _fileOriginal, _fileContent, _fileSignContent, _form, _sign, codeThemeValdeto.None, _fileDate, _sha256);

                            _docId = DocId("DocIdINFO", _partnerID, _senderGroupID, _formID, _name, _fileContent);
                        }

                        _noticeDoc.NameDoc = _name;
                        _noticeDoc.DateDoc = dateTime.ToString("dd.MM.yyyy HH:mm");

                        // The row counts as inserted only when the looked-up ID is non-negative
                        // and above the earlier maximum. For example, a maximum of 120 before and
                        // an ID of 123 give the number "3/<year>/<short form>".
                        if ((_docId >= 0) && (_docIdBefore < _docId))
                        {
                            // Number format is "<new ID minus previous max>/<year of server
                            // time>/<short form name>". In FCSM mode _formatShort stays empty,
                            // so the number ends in "/".
                            string _numberDoc = Convert.ToString(_docId - _docIdBefore) + "/" + dateTime.Year + "/" + _formatShort;

                            // The original extension, for example ".xml", is appended to the
                            // network copy names. `_fileOriginal` keeps the user's name even
                            // though `_file` now holds the server name.
                            string _documentForResponse = Path.GetExtension(_fileOriginal);

                            // Subject fields of the sender's own certificate. The network copy
                            // below is made only when the ИНН equals the fixed value or the
                            // organization equals the fixed name, and that match also sets
                            // VarsHelper._isValdeto.
                            string inn = TrustHelper.GetValueFromSubjectX509(VarsHelper._clientX509.Subject, TrustHelper.Subject.ИНН);
                            string org = TrustHelper.GetValueFromSubjectX509(VarsHelper._clientX509.Subject, TrustHelper.Subject.O);
                            string user = TrustHelper.GetValueFromSubjectX509(VarsHelper._clientX509.Subject, TrustHelper.Subject.CN);

                            if (inn == "1027739915400" || org == "ПАРТАД")
                            {
                                VarsHelper._isValdeto = true;

                                try
                                {
                                    // The folder is "<_pathMig>\ЭДО
                                    // ПАРТАД\МИГ\Исходящие\<certificate CN>\<local yyyy.MM.dd>\".
                                    // Replacing "/" and "\" in the number keeps it one file name,
                                    // for example "3/<year>/НФД" becomes "3_<year>_НФД".
                                    string dataDir = System.DateTime.Now.ToString("yyyy.MM.dd");

                                    string networkSaveDir = Path.Combine(VarsHelper._pathMig,
                                        @"ЭДО ПАРТАД\МИГ\Исходящие\" + user + "\\" + dataDir + "\\");

                                    string networkSaveFileSign = Path.Combine(networkSaveDir, _numberDoc.Replace(@"\", "_").Replace("/", "_") + _documentForResponse + ".sig");
                                    string networkSaveFile = Path.Combine(networkSaveDir, _numberDoc.Replace(@"\", "_").Replace("/", "_") + _documentForResponse);
                                    string networkSaveFileCert = string.Empty;

                                    X509Certificate2 networkSaveX509 = VarsHelper._clientX509;
                                    networkSaveFileCert = Path.Combine(networkSaveDir, _numberDoc.Replace(@"\", "_").Replace("/", "_") + ".cer");

                                    // The directory creation and the three writes run inside an
                                    // ImpersonationHelper built from the MigDomain, MigUser and
                                    // MigPassword app settings. The files are the signed bytes as
                                    // ".sig", the normalized source under the original extension,
                                    // and the sender's raw certificate as ".cer". Any exception is
                                    // only logged and does not affect `_action`.
                                    using (ImpersonationHelper helper = new ImpersonationHelper(System.Configuration.ConfigurationManager.AppSettings["MigDomain"], System.Configuration.ConfigurationManager.AppSettings["MigUser"], System.Configuration.ConfigurationManager.AppSettings["MigPassword"]))
                                    {
                                        if (!Directory.Exists(networkSaveDir))
                                        {
                                            Directory.CreateDirectory(networkSaveDir);
                                        }

                                        File.WriteAllBytes(networkSaveFileSign, _contentSigned);
                                        File.WriteAllBytes(networkSaveFile, _contentFormat);
                                        File.WriteAllBytes(networkSaveFileCert, networkSaveX509.RawData);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, ex);
                                }
                            }



                            _noticeDoc.NumberDoc = _numberDoc;

                            // The number is written back to the new row by ID. INFO sets no Type
                            // or TypeShort, so its notices carry empty section names.
                            if (_mode == codeMode.MIG)
                            {
                                _noticeDoc.Type = "Документы МИГ";
                                _noticeDoc.TypeShort = "МИГ";

                                UpdateDocument("UpdateDocumentMIG",
                                    _numberDoc, _docId);
                            }
                            else if (_mode == codeMode.STAR)
                            {
                                _noticeDoc.Type = "Документы СТАР";
                                _noticeDoc.TypeShort = "СТАР";

                                UpdateDocument("UpdateDocumentSTAR",
                                    _numberDoc, _docId);
                            }
                            else if (_mode == codeMode.SSP)
                            {
                                _noticeDoc.Type = "Судебные приставы";
                                _noticeDoc.TypeShort = "судебных приставов";

                                UpdateDocument("UpdateDocumentSSP",
                                    _numberDoc, _docId);
                            }
                            else if (_mode == codeMode.INFO)
                            {
                                UpdateDocument("UpdateDocumentINFO",
                                    _numberDoc, _docId);
                            }

                            SetVerify(_robot, _worker, codeSendReceive.OutboxDb, codeVerify.Good, true);

                            _noticeDoc.Status = "Документ отправлен (принят сервером)";
                            // A group send mails every member that has an address, reusing one
                            // NoticeInfo object. A direct send mails only the current partner. SSP
                            // direct notices leave out the group line. Each notice is compressed
                            // and serialized before SendNotice. Any exception in this block is
                            // discarded and changes nothing.
                            try
                            {
                                if (_senderGroupID > 0)
                                {
                                    foreach (Partner _groupPartner in _listPartner)
                                    {
                                        _noticeDoc.Receiver = _groupPartner.Fio + " (" + _groupPartner.Company + ")";
                                        _noticeDoc.Email = _groupPartner.Email;

                                        if ((VarsHelper._client != null) && (_noticeDoc.Email != null) && (_noticeDoc.Email != string.Empty))
                                        {
                                            byte[] _data = null;

                                            _notice.Email = _noticeDoc.Email;
                                            _notice.Subject = "ПТК МИГ (СТАР): новый документ " + _noticeDoc.TypeShort;
                                            _notice.Body =
                                                "В разделе " + _noticeDoc.Type + " зарегистрирован новый документ." + Environment.NewLine +
                                                Environment.NewLine +
                                                "Название: " + _noticeDoc.NameDoc + Environment.NewLine +
                                                "Номер: " + _noticeDoc.NumberDoc + Environment.NewLine +
                                                "Дата создания: " + _noticeDoc.DateDoc + Environment.NewLine +
                                                "Отправитель: " + _noticeDoc.Sender + Environment.NewLine +
                                                "Получатель: " + _noticeDoc.Receiver + Environment.NewLine +
                                                "Отправка группе: " + _noticeDoc.Group + Environment.NewLine +
                                                "Статус: " + _noticeDoc.Status;

                                            _data = CommonHelper.CompressAndSerialize(_notice, out _error);

                                            if ((_data != null) && (_data.Length > 0))
                                            {
                                                VarsHelper._client.Do(this, () => VarsHelper._client.SendNotice(VarsHelper._clientGuid, _data));
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if ((VarsHelper._client != null) && (_noticeDoc.Email != null) && (_noticeDoc.Email != string.Empty))
                                    {
                                        byte[] _data = null;
                                        string _notGroup = string.Empty;
                                        if (_mode != codeMode.SSP)
                                        {
                                            _notGroup = "Отправка группе: " + _noticeDoc.Group + Environment.NewLine;
                                        }

                                        _notice.Email = _noticeDoc.Email;
                                        _notice.Subject = "ПТК МИГ (СТАР): новый документ " + _noticeDoc.TypeShort;
                                        _notice.Body =
                                            "В разделе " + _noticeDoc.Type + " зарегистрирован новый документ." + Environment.NewLine +
                                            Environment.NewLine +
                                            "Название: " + _noticeDoc.NameDoc + Environment.NewLine +
                                            "Номер: " + _noticeDoc.NumberDoc + Environment.NewLine +
                                            "Дата создания: " + _noticeDoc.DateDoc + Environment.NewLine +
                                            "Отправитель: " + _noticeDoc.Sender + Environment.NewLine +
                                            "Получатель: " + _noticeDoc.Receiver + Environment.NewLine +
                                            _notGroup +
                                            "Статус: " + _noticeDoc.Status;

                                        _data = CommonHelper.CompressAndSerialize(_notice, out _error);

                                        if ((_data != null) && (_data.Length > 0))
                                        {
                                            VarsHelper._client.Do(this, () => VarsHelper._client.SendNotice(VarsHelper._clientGuid, _data));
                                        }
                                    }
                                }
                            }
                            catch
                            {
                            }

                            SetStatusText("Добавление в БД записи о ТС ...");

                            DateTime _timeUpload = DateTime.Now;
                            // The technical report carries the new ID, the number, length1 and the
                            // partner's IDs. A false result means FileAction with the service
                            // unwork folder and Tech marked Bad. The row already exists by then,
                            // and the loop still goes on to any remaining partners.
                            if (!SendTechReport(_robot, _mode, _formatMig, _formatStar, _formatSsp, _formatInfo,
                                _pathServices, _pathFio, _senderGroupID, _fileFullPath, _length1,
                                _fileDate, _sha256,
                                _docId, out _timeUpload, _numberDoc, 1, codeSender.User, string.Empty, _partner.ID, _partner.CompanyID, _listPartner, _senderGroup))
                            {
                                FileAction(
                                    _robot, _mode, _formatDoc, _formatFull, _groupID, GetOnePartnerID(_listPartner), _isCorrespondence, false, null,
                                    _pathUnworkService, _fileFullPath, codeTypeFiles.OutboxSend, false);

                                SetVerify(_robot, _worker, codeSendReceive.OutboxTech, codeVerify.Bad, true);

                                if (!_robot)
                                {
                                    System.Windows.MessageBox.Show("Проблемы с техническим сообщением ...");
                                }

                                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Проблемы с техническим сообщением [" + _fileFullPath + "] ...");

                                _action = false;
                            }
                            else
                            {
                                SetVerify(_robot, _worker, codeSendReceive.OutboxTech, codeVerify.Good, true);
                            }
                        }
                        else
                        {
                            // No new ID above the earlier maximum is treated as a database error:
                            // FileAction with the service unwork folder and Db marked Bad.
                            FileAction(
                                _robot, _mode, _formatDoc, _formatFull, _groupID, GetOnePartnerID(_listPartner), _isCorrespondence, false, null,
                                _pathUnworkService, _fileFullPath, codeTypeFiles.OutboxSend, false);

                            SetVerify(_robot, _worker, codeSendReceive.OutboxDb, codeVerify.Bad, true);

                            if (!_robot)
                            {
                                System.Windows.MessageBox.Show("Ошибка базы данных ...");
                            }

                            LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Ошибка базы данных [" + _fileFullPath + "] ...");

                            _action = false;
                        }

                        // A group send stops after the first partner, since that single row and
                        // its notices already cover the whole group.
                        if (_senderGroupID > 0)
                        {
                            break;
                        }
                    }
                }
            }

            // On success the content without a signature goes to the services outbox folder. On
            // failure FileAction gets the service unwork folder, in addition to any stage-specific
            // call made earlier.
            if (_action)
            {
                FileAction(
                    _robot, _mode, _formatDoc, _formatFull, _groupID, GetOnePartnerID(_listPartner), _isCorrespondence, false, _contentFormatXml,
                    _fullPathServices, _fileFullPath, codeTypeFiles.OutboxSend, true);
            }
            else
            {
                FileAction(
                    _robot, _mode, _formatDoc, _formatFull, _groupID, GetOnePartnerID(_listPartner), _isCorrespondence, false, null,
                    _pathUnworkService, _fileFullPath, codeTypeFiles.OutboxSend, false);
            }

            // Counters exist only for MIG, STAR and SSP, so INFO and FCSM results change no
            // counter. Dispatcher.Invoke is needed because this method runs on a BackgroundWorker
            // thread, while the labels belong to the UI thread.
            if (_action)
            {
                if (_mode == codeMode.MIG)
                {
                    AutoOutGoodMIG.Dispatcher.Invoke(new Action(() => AutoOutGoodMIG.Content = (CommonHelper.ToInt32(AutoOutGoodMIG.Content) + 1).ToString()));
                }
                else if (_mode == codeMode.STAR)
                {
                    AutoOutGoodSTAR.Dispatcher.Invoke(new Action(() => AutoOutGoodSTAR.Content = (CommonHelper.ToInt32(AutoOutGoodSTAR.Content) + 1).ToString()));
                }
                else if (_mode == codeMode.SSP)
                {
                    AutoOutGoodSSP.Dispatcher.Invoke(new Action(() => AutoOutGoodSSP.Content = (CommonHelper.ToInt32(AutoOutGoodSSP.Content) + 1).ToString()));
                }

                // True means every stage ran. Only MIG, STAR and SSP also gain one on their
                // success counter.
                return true;
            }
            else
            {
                if (_mode == codeMode.MIG)
                {
                    AutoOutBadMIG.Dispatcher.Invoke(new Action(() => AutoOutBadMIG.Content = (CommonHelper.ToInt32(AutoOutBadMIG.Content) + 1).ToString()));
                }
                else if (_mode == codeMode.STAR)
                {
                    AutoOutBadSTAR.Dispatcher.Invoke(new Action(() => AutoOutBadSTAR.Content = (CommonHelper.ToInt32(AutoOutBadSTAR.Content) + 1).ToString()));
                }
                else if (_mode == codeMode.SSP)
                {
                    AutoOutBadSSP.Dispatcher.Invoke(new Action(() => AutoOutBadSSP.Content = (CommonHelper.ToInt32(AutoOutBadSSP.Content) + 1).ToString()));
                }

                // False is returned whichever stage cleared `_action`. Only MIG, STAR and SSP gain
                // one on their failure counter.
                return false;
            }
        }

    }
}
