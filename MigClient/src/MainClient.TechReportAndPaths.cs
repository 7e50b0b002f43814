/*
 * Builds the XML status advice that records a send, pack or reject state for a document, and
 * supplies the path, file-name, extension and signing helpers used around sending and receiving
 * documents. Per-client settings are read from UserSettings.Default.ConfigList by
 * VarsHelper._clientID, and InitConfig creates that entry on demand, so the path and name builders
 * return an empty string while the client ID is zero. Server calls go through
 * VarsHelper._client.Take with the shared client GUID; on failure the report keeps the caller's
 * date, ValidCert answers false and GetCadesSign returns null. FillPath fills the shared alPath
 * list that FindPath and GetPath later search. The background worker handlers pass their argument
 * to the send or receive routines and, on completion, restore the UI.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Windows.Media.Animation;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using System.Windows.Input;

using Valdeto.Mig.Enums;
using Valdeto.Mig.Model;
using Valdeto.Mig.Utilites;

namespace Valdeto.Mig
{
    public partial class MainClient
    {
        #region CREATE TECH REPORT
        /// <summary>
        /// Returns the advice as XML bytes. doc_date, out_doc_date and status_datetime take the
        /// server clock when a client connection exists; the caller's _date is used only when there
        /// is no connection or the server call throws.
        /// </summary>
        private byte[] CreateTechnicalReport(int _senderID, int _senderCompanyID, int _recipientID, int _recipientCompanyID,
            int _groupID, codeSenderGroup _senderGroup, List<Partner> _listPartner, string _initFile, long _initFileSize, DateTime? _initFileDate, string _initFileSha256,
            string szNumber, DateTime _date, string szReason, int nStatus)
        {
            // Logs the assembly version, the certificate serial (or a no-certificate marker when
            // the certificate is null or its handle is zero) and the report parameters, separated
            // by pipes.
            if (VarsHelper._clientX509 != null && VarsHelper._clientX509.Handle != IntPtr.Zero)
            { LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Версия: " + Assembly.GetExecutingAssembly().GetName().Version + "|" + VarsHelper._clientX509.SerialNumber + "|" + szNumber + "|" + _date + "|" + szReason + "|" + nStatus + "|"); }
            else
            { LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Версия: " + Assembly.GetExecutingAssembly().GetName().Version + "|Сертификат не указан|" + szNumber + "|" + _date + "|" + szReason + "|" + nStatus + "|"); }

            // Restored in the catch block, so the caller's date is used whenever the server time
            // request throws.
            DateTime dtInit = _date;
            try
            {
                if (VarsHelper._client != null)
                {
                    // Take wraps the remote call with this window and an operation name; its
                    // result replaces _date for every date written below.
                    _date = VarsHelper._client.Take<DateTime>(this, () =>
                    {
                        return VarsHelper._client.GetServerDateTime(VarsHelper._clientGuid);
                    }, "GetServerDateTime");
                }
            }
            catch (Exception err)
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, err);
                _date = dtInit;
            }

            byte[] bXml = null;

            XmlDocument xmlDoc = new XmlDocument();
            // With PreserveWhitespace false, Save writes the document indented.
            xmlDoc.PreserveWhitespace = false;
            xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null));
            // Layout: version, document_code, header (doc_num, doc_date, link, general), an empty
            // service element, status, and reason only when reason text is given.
            XmlElement root = xmlDoc.CreateElement("STATUS_PROCESSING_ADVICE");
            xmlDoc.AppendChild(root);

                XmlElement section = xmlDoc.CreateElement("version");
                section.InnerXml = "ETS_17_09";
                root.AppendChild(section);

                section = xmlDoc.CreateElement("document_code");
                section.InnerXml = "UKWN";
                root.AppendChild(section);

                // header gathers doc_num, doc_date, link and general, and is attached to root only
                // after all of them are built.
                section = xmlDoc.CreateElement("header");

                XmlElement innerElement;

                    innerElement = xmlDoc.CreateElement("doc_num");
                    innerElement.InnerXml = "UKWN";
                    section.AppendChild(innerElement);

                    innerElement = xmlDoc.CreateElement("doc_date");
                    innerElement.InnerXml = _date.ToString("yyyy-MM-dd");
                    section.AppendChild(innerElement);

                    #region LINK
                        // link describes the outgoing document this advice refers to: number,
                        // date, file name, size, an optional file timestamp and the SHA-256 value.
                        innerElement = xmlDoc.CreateElement("link");

                        XmlElement innerElement2;

                            innerElement2 = xmlDoc.CreateElement("out_doc_num");
                            // InnerText escapes markup characters in the caller's number, unlike
                            // InnerXml, which is used for the fixed codes and numeric values.
                            innerElement2.InnerText = szNumber;
                            innerElement.AppendChild(innerElement2);

                            innerElement2 = xmlDoc.CreateElement("in_doc_num");
                            innerElement2.InnerXml = "UKWN";
                            innerElement.AppendChild(innerElement2);

                            innerElement2 = xmlDoc.CreateElement("out_doc_date");
                            innerElement2.InnerXml = _date.ToString("yyyy-MM-dd");
                            innerElement.AppendChild(innerElement2);

                            innerElement2 = xmlDoc.CreateElement("out_doc_file_name");
                            // Only the file-name part of _initFile is written; a path ending in
                            // \in\a.xml yields a.xml.
                            innerElement2.InnerText = Path.GetFileName(_initFile);
                            innerElement.AppendChild(innerElement2);

                            innerElement2 = xmlDoc.CreateElement("out_doc_file_size");
                            innerElement2.InnerXml = _initFileSize.ToString();
                            innerElement.AppendChild(innerElement2);

                            // out_doc_file_datetime is left out entirely when the file date is
                            // unknown.
                            if (_initFileDate != null)
                            {
                                innerElement2 = xmlDoc.CreateElement("out_doc_file_datetime");
                                innerElement2.InnerXml = _initFileDate.Value.ToString("yyyy-MM-ddTHH:mm:ss");
                                innerElement.AppendChild(innerElement2);
                            }

                        section.AppendChild(innerElement);

                        // Appended after link is attached to header. Because link is held by
                        // reference, the hash still ends up inside link as its last child.
                        innerElement2 = xmlDoc.CreateElement("out_doc_file_content_sha256");
                        innerElement2.InnerXml = _initFileSha256;
                        innerElement.AppendChild(innerElement2);
                    #endregion

                    #region GENERAL
                        innerElement = xmlDoc.CreateElement("general");

                            innerElement2 = xmlDoc.CreateElement("sender");

                            XmlElement innerElement3;

                                innerElement3 = xmlDoc.CreateElement("user_id");
                                innerElement3.InnerXml = _senderID.ToString();
                                innerElement2.AppendChild(innerElement3);

                                innerElement3 = xmlDoc.CreateElement("company_id");
                                innerElement3.InnerXml = _senderCompanyID.ToString();
                                innerElement2.AppendChild(innerElement3);

                            innerElement.AppendChild(innerElement2);

                            // One recipient element per partner is written only for a group with a
                            // positive ID, codeSenderGroup.One and a non-empty partner list.
                            // Otherwise the single _recipientID/_recipientCompanyID pair is used.
                            // Short-circuit evaluation means _listPartner is read only when the
                            // first two conditions hold.
                            if ((_groupID > 0) && (_senderGroup == codeSenderGroup.One) && (_listPartner.Count > 0))
                            {
                                foreach (Partner part in _listPartner)
                                {
                                    innerElement2 = xmlDoc.CreateElement("recipient");

                                        innerElement3 = xmlDoc.CreateElement("user_id");
                                        innerElement3.InnerXml = part.ID.ToString();
                                        innerElement2.AppendChild(innerElement3);

                                        innerElement3 = xmlDoc.CreateElement("company_id");
                                        innerElement3.InnerXml = part.CompanyID.ToString();
                                        innerElement2.AppendChild(innerElement3);

                                    innerElement.AppendChild(innerElement2);
                                }
                            }
                            else
                            {
                                innerElement2 = xmlDoc.CreateElement("recipient");

                                    innerElement3 = xmlDoc.CreateElement("user_id");
                                    innerElement3.InnerXml = _recipientID.ToString();
                                    innerElement2.AppendChild(innerElement3);

                                    innerElement3 = xmlDoc.CreateElement("company_id");
                                    innerElement3.InnerXml = _recipientCompanyID.ToString();
                                    innerElement2.AppendChild(innerElement3);

                                innerElement.AppendChild(innerElement2);
                            }

                        section.AppendChild(innerElement);
                    #endregion

                root.AppendChild(section);

                // service is written as an empty element.
                section = xmlDoc.CreateElement("service");
                root.AppendChild(section);

                section = xmlDoc.CreateElement("status");

                    innerElement = xmlDoc.CreateElement("status_code");
                    string szStatus = "";
                    // Maps 1 to SEND, 2 to PACK and 3 to REJT. Any other value leaves status_code
                    // empty.
                    switch (nStatus)
                    {
                        case 1: szStatus = "SEND"; break;
                        case 2: szStatus = "PACK"; break;
                        case 3: szStatus = "REJT"; break;
                    }
                    innerElement.InnerXml = szStatus;
                    section.AppendChild(innerElement);

                    innerElement = xmlDoc.CreateElement("status_datetime");
                    innerElement.InnerXml = _date.ToString("yyyy-MM-ddTHH:mm:ss");
                    section.AppendChild(innerElement);

                root.AppendChild(section);

                // reason is added only for non-empty text. It is set through InnerText, so markup
                // characters are escaped.
                if (szReason.Length > 0)
                {
                    section = xmlDoc.CreateElement("reason");

                        innerElement = xmlDoc.CreateElement("reason_code");
                        innerElement.InnerText = szReason;
                        section.AppendChild(innerElement);

                    root.AppendChild(section);
                }

            using (MemoryStream strXml = new MemoryStream())
            {
                // Save uses the UTF-8 declaration added above to choose the byte encoding.
                xmlDoc.Save(strXml);
                bXml = strXml.ToArray();
            }

            return bXml;
        }
        #endregion
        
        #region PREPARE
        /// <summary>
        /// Routes a verification-step update to the UI; robot runs only log. With a worker, the
        /// update is posted through ReportProgress with percent 0 and the info as UserState, so the
        /// worker's ProgressChanged handler receives it; nothing is sent when the worker does not
        /// report progress. Without a worker, SetVerifyInfo is called directly on the current
        /// thread.
        /// </summary>
        private void SetVerify(bool _robot, BackgroundWorker _worker, codeSendReceive _mode, codeVerify _verify, bool _visible)
        {
            LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Версия: " + Assembly.GetExecutingAssembly().GetName().Version + "|" + _mode + "|" + _verify);

            if (_robot) { return; }

            SetVerifyInfo info = new SetVerifyInfo();
            info.Mode = _mode;
            info.Verify = _verify;
            info.Visible = _visible;

            if (_worker != null)
            {
                if (_worker.WorkerReportsProgress) { _worker.ReportProgress(0, info); }
            }
            else
            {
                SetVerifyInfo(info);
            }
        }

        /// <summary>
        /// Collapses every verification panel of the outgoing, incoming and FCSM pipelines. Each
        /// call goes through the panel's dispatcher, so this can be called from a worker thread.
        /// </summary>
        private void SetVerifyAllCollapse()
        {
            SetVerifyCollapseOne(toolStackDocOutPretest);
            SetVerifyCollapseOne(toolStackDocOutFormat);
            SetVerifyCollapseOne(toolStackDocOutSign);
            SetVerifyCollapseOne(toolStackDocOutEncrypt);
            SetVerifyCollapseOne(toolStackDocOutSend);
            SetVerifyCollapseOne(toolStackDocOutDb);
            SetVerifyCollapseOne(toolStackDocOutTech);

            SetVerifyCollapseOne(toolStackDocInReceive);
            SetVerifyCollapseOne(toolStackDocInDecrypt);
            SetVerifyCollapseOne(toolStackDocInSign);
            SetVerifyCollapseOne(toolStackDocInFormat);
            SetVerifyCollapseOne(toolStackDocInTech);

            SetVerifyCollapseOne(toolStackDocFcsmFormat);
            SetVerifyCollapseOne(toolStackDocFcsmSign);
            SetVerifyCollapseOne(toolStackDocFcsmSend);
            SetVerifyCollapseOne(toolStackDocFcsmDb);
            SetVerifyCollapseOne(toolStackDocFcsmTechReceive);
            SetVerifyCollapseOne(toolStackDocFcsmTechFormat);
            SetVerifyCollapseOne(toolStackDocFcsmTechSign);
            SetVerifyCollapseOne(toolStackDocFcsmTechStamp);
            SetVerifyCollapseOne(toolStackDocFcsmTechDb);
        }

        private void SetVerifyCollapseOne(StackPanel _panel)
        {
            // Dispatcher.Invoke blocks until the UI thread applies the change, so the panels
            // collapse one after another before the caller continues.
            _panel.Dispatcher.Invoke(new Action(() =>
            {
                _panel.Visibility = Visibility.Collapsed;
            }));
        }

        /// <summary>
        /// Returns the client's root folder with szPathEnd appended by plain string concatenation,
        /// so any separator must already be in one of the two parts. The folder is created only
        /// when both parts are non-empty; otherwise the joined text is returned without touching
        /// disk. A failed creation returns an empty string.
        /// </summary>
        public string GetPathTopLevel(string szPathEnd)
        {
            // Ensures a ConfigList entry exists for the current client before it is indexed below.
            InitConfig();
            if (VarsHelper._clientID == 0) { return ""; }

            string szTopLevel = UserSettings.Default.ConfigList[VarsHelper._clientID].Root + szPathEnd;

            if ((UserSettings.Default.ConfigList[VarsHelper._clientID].Root.Length > 0) && (szPathEnd.Length > 0))
            {
                try
                {
                    if (!Directory.Exists(szTopLevel)) { Directory.CreateDirectory(szTopLevel); }
                }
                catch (Exception err)
                {
                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, err);
                    return "";
                }
            }

            return szTopLevel;
        }

        /// <summary>
        /// Reduces a company name to a bare upper-case key. It lower-cases the name, removes the
        /// listed organisational-form abbreviations (only when a space follows them) and the long
        /// forms, then normalises punctuation. Example: ООО «Alpha» becomes ооо «alpha», then
        /// «alpha», then alpha, and finally ALPHA.
        /// </summary>
        private string GetCompany(string szComp)
        {
            szComp = szComp.ToLower();
            szComp = szComp.Replace("зао ", "");
            szComp = szComp.Replace("оао ", "");
            szComp = szComp.Replace("ооо ", "");
            szComp = szComp.Replace("открытое акционерное общество", "");
            szComp = szComp.Replace("закрытое акционерное общество", "");
            szComp = szComp.Replace("общество с ограниченной ответственностью", "");

            szComp = GetCompanyNorm(szComp);

            szComp = szComp.Trim().ToUpper();

            return szComp;
        }

        /// <summary>
        /// Replaces guillemets, angle brackets, slashes, colon, asterisk, question mark, double
        /// quote, pipe and parentheses with spaces, then shrinks runs of spaces and trims. Example:
        /// «Alpha» (Beta) becomes " Alpha   Beta " after the replacements; the three-space pass
        /// makes it " Alpha Beta ", and the trim gives Alpha Beta.
        /// </summary>
        private string GetCompanyNorm(string szComp)
        {
            szComp = szComp.Replace("«", " ").Replace("»", " ");
            szComp = szComp.Replace("<", " ").Replace(">", " ");
            szComp = szComp.Replace("\\", " ").Replace("/", " ");
            szComp = szComp.Replace(":", " ");
            szComp = szComp.Replace("*", " ");
            szComp = szComp.Replace("?", " ");
            szComp = szComp.Replace("\"", " ");
            szComp = szComp.Replace("|", " ");
            szComp = szComp.Replace("(", " ").Replace(")", " ");

            szComp = szComp.Replace("      ", " ");
            szComp = szComp.Replace("   ", " ");
            szComp = szComp.Replace("  ", " ");
            szComp = szComp.Trim();

            return szComp;
        }

        /// <summary>
        /// Builds the per-author folder name from the configured directory mode, and the user ID
        /// always comes last. Example with ID 42, fio F and company «Alpha»: UserCompany gives
        /// Alpha_42 and CompanyUserLastFistMiddle gives Alpha_F_42. In the company modes, an empty
        /// normalised company drops the company part. An unmatched mode or a zero client ID returns
        /// an empty string.
        /// </summary>
        public string GetPathFioCompany(string szUserID, string szFio, string szCompany)
        {
            InitConfig();

            string szPath = "";
            // Normalised before the mode check, so the company-length tests below see the cleaned
            // value; a name made only of guillemets becomes empty.
            szCompany = GetCompanyNorm(szCompany);

            if (VarsHelper._clientID == 0) { return ""; }

            switch (UserSettings.Default.ConfigList[VarsHelper._clientID].User)
            {
                case Enums.codeDirectoryAuthor.User:
                    szPath = szUserID;
                    break;

                case Enums.codeDirectoryAuthor.UserLastFistMiddle:
                    szPath = szFio + "_" + szUserID; //[!] fix v3022
                    break;

                case Enums.codeDirectoryAuthor.UserCompany:
                    if (szCompany.Length > 0)
                    {
                        szPath = szCompany + "_" + szUserID; //[!] fix v3022
                    }
                    else //[!] v3041 чтобы не было ошибки при пустой компании
                    {
                        szPath = szUserID;
                    }
                    break;

                case Enums.codeDirectoryAuthor.UserLastFistMiddleCompany:
                    if (szCompany.Length > 0)
                    {
                        szPath = szFio + "_" + szCompany + "_" + szUserID; //[!] fix v3022
                    }
                    else //[!] v3041 чтобы не было ошибки при пустой компании
                    {
                        szPath = szFio + "_" + szUserID;
                    }
                    break;

                case Enums.codeDirectoryAuthor.CompanyUserLastFistMiddle:
                    if (szCompany.Length > 0)
                    {
                        szPath = szCompany + "_" + szFio + "_" + szUserID;
                    }
                    else //[!] v3041 чтобы не было ошибки при пустой компании
                    {
                        szPath = szFio + "_" + szUserID;
                    }
                    break;
            }

            return szPath;
        }

        /// <summary>
        /// Answers whether the client certificate is valid. If dtCertValid, the time of the last
        /// successful check, lies within one minute either side of now, true is returned without a
        /// server call. Otherwise IsCertValid is called, and only a true answer refreshes
        /// dtCertValid. With no client connection, or when the call throws, the result is false.
        /// </summary>
        private bool ValidCert()
        {
            // The window is tested in both directions, so a stored time more than a minute in the
            // future also forces a new server check.
            if ((dtCertValid > DateTime.Now.AddMinutes(1)) || (dtCertValid < DateTime.Now.AddMinutes(-1)))
            {
                try
                {
                    bool isValid = false;

                    if (VarsHelper._client != null)
                    {
                        isValid = VarsHelper._client.Take<bool>(this, () =>
                        {
                            return VarsHelper._client.IsCertValid(VarsHelper._clientGuid, null);
                        }, "IsCertValid");
                    }

                    if (isValid) { dtCertValid = DateTime.Now; }
                    return isValid;
                }
                catch (Exception err)
                {
                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, err);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Key is the XPath used for lookup, and Value is the trimmed text found at it.
        /// </summary>
        public struct structPath {
            public string Key;
            public string Value;
        }

        /// <summary>
        /// Reads the text at sPath under node and appends the pair to alPath. A missing target
        /// still adds an entry with an empty value, and repeated calls with the same key add
        /// duplicates.
        /// </summary>
        private void FillPath(XmlNode node, string sPath)
        {
            structPath sp = new structPath();
            sp.Key = sPath;
            sp.Value = GetXMLPartValue((XmlElement)node, sp.Key);
            alPath.Add(sp);
        }

        /// <summary>
        /// Searches alPath linearly with an exact, case-sensitive key comparison. When a key was
        /// added more than once, the first entry wins; an unknown key gives an empty string.
        /// </summary>
        private string FindPath(string sPath)
        {
            if (alPath.Count > 0)
            {
                foreach (structPath sp in alPath)
                {
                    if (sp.Key.Equals(sPath))
                    {
                        return sp.Value;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Prefixes the root element's name to sPath, so sPath is expected to start with a slash:
        /// root config with /paths/in becomes config/paths/in, evaluated from the document node.
        /// Any exception, such as a malformed expression or a document without a root, is swallowed
        /// and yields an empty string.
        /// </summary>
        private string GetXMLValue(XmlDocument xmlDoc, string sPath)
        {
            string sValue = "";

            try
            {
                var node = xmlDoc.SelectSingleNode(xmlDoc.DocumentElement.Name + sPath);
                if (node != null)
                {
                    sValue = node.InnerText.Trim();
                }
            }
            catch
            {
            }

            return sValue;
        }

        /// <summary>
        /// Evaluates sPath relative to elem and returns its trimmed text. A null element or no
        /// match gives an empty string. If the query throws, or the match is not an element, el
        /// stays null and the InnerText access falls into the second catch, which also yields an
        /// empty string.
        /// </summary>
        private string GetXMLPartValue(XmlElement elem, string sPath)
        {
            if (elem == null) { return ""; }

            XmlElement el = null;

            try
            {
                el = (XmlElement)elem.SelectSingleNode(sPath);

                if (el == null) { return ""; }
            }
            catch
            {
            }

            string sValue = "";
            try
            {
                sValue = el.InnerText.Trim();
            }
            catch
            {
                sValue = "";
            }

            return sValue;
        }

        /// <summary>
        /// Chooses a folder: a non-empty configured path is returned as is. Otherwise the structure
        /// key is looked up in alPath, and the result is used only when that folder exists on disk.
        /// Every other branch returns sPathConfig, which is then the empty string.
        /// </summary>
        private string GetPath(string sPathConfig, string sPathStruct)
        {
            if (sPathConfig.Length > 0) { return sPathConfig; }
            if (sPathStruct.Length > 0)
            {
                string sPathSearch = FindPath(sPathStruct);
                if (sPathSearch.Length > 0)
                {
                    if (System.IO.Directory.Exists(sPathSearch))
                    {
                        return sPathSearch;
                    }
                    return sPathConfig;
                }
                return sPathConfig;
            }
            return sPathConfig;
        }

        /// <summary>
        /// Makes sure ConfigList exists and holds an entry for the current client, adding a default
        /// ConfigInfo if needed. Returns true when a positive client ID has an entry. For a zero or
        /// negative ID no entry is created and false is returned.
        /// </summary>
        private bool InitConfig()
        {
            if (UserSettings.Default.ConfigList == null)
            {
                UserSettings.Default.ConfigList = new Dictionary<int, ConfigInfo>();
            }

            if (VarsHelper._clientID > 0)
            {
                if (!UserSettings.Default.ConfigList.ContainsKey(VarsHelper._clientID))
                {
                    UserSettings.Default.ConfigList.Add(VarsHelper._clientID, new ConfigInfo());
                }

                if (UserSettings.Default.ConfigList.ContainsKey(VarsHelper._clientID)) { return true; }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Resolves and creates the working folder for a form and member. Robot runs with
        /// auto-service enabled use the configured AutoService path unchanged. All other runs build
        /// Root + Docs + szForm + backslash + szMember + szDoc and require the first four parts to
        /// be non-empty. Any failure returns an empty string, and a message box is shown only for
        /// non-robot runs.
        /// </summary>
        private string GetPathService(bool _robot, string szForm, string szMember, string szDoc)
        {
            // Unlike GetPathTopLevel, the zero-ID check comes before InitConfig, so ConfigList is
            // not created for an unset client.
            if (VarsHelper._clientID == 0) { return ""; }

            InitConfig();

            string szServicePath = string.Empty;
            if ((UserSettings.Default.ConfigList[VarsHelper._clientID].IsAutoService) && (_robot))
            {
                szServicePath = UserSettings.Default.ConfigList[VarsHelper._clientID].AutoService;
            }
            else
            {
                if ((UserSettings.Default.ConfigList[VarsHelper._clientID].Root.Length > 0) &&
                    (UserSettings.Default.ConfigList[VarsHelper._clientID].Docs.Length > 0) &&
                    (szForm.Length > 0) && (szMember.Length > 0))
                {
                    // Root and Docs are joined without an added separator. One backslash is
                    // inserted only between form and member, szDoc is appended directly, and the
                    // result then goes through CommonHelper.OneSlash.
                    szServicePath = UserSettings.Default.ConfigList[VarsHelper._clientID].Root + UserSettings.Default.ConfigList[VarsHelper._clientID].Docs + szForm + @"\" + szMember + szDoc;
                    szServicePath = CommonHelper.OneSlash(szServicePath, true);
                }
            }

            if (szServicePath != string.Empty)
            {
                try
                {
                    if (!Directory.Exists(szServicePath))
                    {
                        Directory.CreateDirectory(szServicePath);
                    }
                }
                catch (Exception err)
                {
                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, err);
                    if (!_robot) { System.Windows.MessageBox.Show("Не удалось создать папку [" + szServicePath + "] ..." + Environment.NewLine + err.Message); }
                    return string.Empty;
                }
            }
            else
            {
                if (!_robot) { System.Windows.MessageBox.Show("Не указаны все составляющие пути для создания папки ..."); }
                return string.Empty;
            }

            return szServicePath;
        }

        /// <summary>
        /// Strips every known extension from a file name. The configured list from
        /// VarsHelper._init.Extensions is joined with xml, enc and spa and split on pipes, dropping
        /// empty entries. For each entry, a case-insensitive .ext ending at a word boundary is
        /// removed, and .ext. becomes a single dot. Example, assuming no configured entry matches:
        /// report.XML.enc becomes report.enc on the xml pass and report on the enc pass.
        /// </summary>
        private string GetFileNameWithoutExt(string sFile)
        {
            foreach (string s in (VarsHelper._init.Extensions + @"xml|enc|spa|").Split(new string[] { @"|" }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Each entry goes into the pattern as regex text, and matches are removed anywhere
                // in the name, not only at its end.
                Regex r = new Regex("\\." + s + "\\b", RegexOptions.IgnoreCase);
                sFile = r.Replace(sFile, "");

                Regex r2 = new Regex("\\." + s + "\\.", RegexOptions.IgnoreCase);
                sFile = r2.Replace(sFile, ".");
            }

            return sFile;
        }

        /// <summary>
        /// Returns the text left after the stem is removed, with every .sign taken out and the
        /// result lower-cased. When sAddExt is exactly .sign, the signature suffix is added back by
        /// type: .xml becomes .sign.xml, .xtdd becomes .xtdd.zip.sign, and anything else, such as
        /// .pdf, becomes .pdf.sign. Any other sAddExt leaves the stripped extension as it is.
        /// </summary>
        private string GetExt(string sFile, string sAddExt)
        {
            string sExt = sFile.Replace(GetFileNameWithoutExt(sFile), "");
            
            Regex oReg = new Regex(@"\.sign", RegexOptions.IgnoreCase);
            sExt = oReg.Replace(sExt, "").ToLower();

            if (sAddExt.Equals(@".sign"))
            {
                if (sExt.Equals(@".xml")) { sExt = @".sign.xml"; }
                else if (sExt.Equals(@".xtdd")) { sExt = sExt + @".zip.sign"; }
                else { sExt = sExt + @".sign"; }
            }

            return sExt;
        }

        /// <summary>
        /// Same extension chain as GetExt, but .sign is kept and the original letter case is
        /// preserved.
        /// </summary>
        private string GetExtWithSign(string sFile)
        {
            return sFile.Replace(GetFileNameWithoutExt(sFile), "");
        }

        /// <summary>
        /// True when the extension chain left after removing the stem contains .sign in any letter
        /// case.
        /// </summary>
        private bool IsSignInExtension(string sFile)
        {
            string sExt = sFile.Replace(GetFileNameWithoutExt(sFile), "");

            Regex oReg = new Regex(@"\.sign", RegexOptions.IgnoreCase);
            if (oReg.IsMatch(sExt))
                return true;

            return false;
        }

        /// <summary>
        /// Builds the output file name from the configured naming mode. Origin keeps the source
        /// file name, Datetime uses the timestamp, and DatetimeOrigin joins the timestamp, an
        /// underscore and the source name; any other mode falls back to the timestamp form. The
        /// timestamp is a dot-separated date and a dot-separated time joined by an underscore.
        /// szExt is appended as given, so it must carry its own leading dot.
        /// </summary>
        private string CreateFileName(string szInitName, string szExt, DateTime dtTime, string szUserId, string szSerialNumber)
        {
            string szFileName = "";

            if (VarsHelper._clientID == 0) { return ""; }

            InitConfig();
            switch (UserSettings.Default.ConfigList[VarsHelper._clientID].File)
            {
                case Enums.codeFileName.Origin:
                    szFileName = Path.GetFileName(szInitName) + szExt;
                    break;
                case Enums.codeFileName.Datetime:
                    szFileName = dtTime.ToString(@"yyyy.MM.dd_HH.mm.ss") + szExt;
                    break;
                case Enums.codeFileName.DatetimeOrigin:
                    szFileName = dtTime.ToString(@"yyyy.MM.dd_HH.mm.ss") + @"_" + Path.GetFileName(szInitName) + szExt;
                    break;
                default:
                    szFileName = dtTime.ToString(@"yyyy.MM.dd_HH.mm.ss") + szExt;
                    break;
            }

            return szFileName;
        }

        /// <summary>
        /// Requests a CAdES signature for _message from the server and returns its bytes. It
        /// returns null when the message is empty, the client certificate is missing or has a zero
        /// handle, the call throws, or no bytes come back, including when there is no client
        /// connection. _error is only set to empty here, so callers detect failure by the null
        /// result. Each exit is logged with its number.
        /// </summary>
        private byte[] GetCadesSign(bool _robot, byte[] _message, out string _error)
        {
            LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Получение штампа времени #1 ...");

            byte[] bStampToken = null;

            _error = string.Empty;

            if ((_message == null) || (_message.Length == 0))
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Выход #1: контент пуст ...");
                return null;
            }

            if ((VarsHelper._clientX509 == null) || (VarsHelper._clientX509.Handle.Equals(IntPtr.Zero)))
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Выход #2: сертификат не найден ...");
                return null;
            }

            try
            {
                if (VarsHelper._client != null)
                {
                    bStampToken = VarsHelper._client.Take<byte[]>(this, () =>
                    {
                        return VarsHelper._client.GetCades(VarsHelper._clientGuid, _message);
                    }, "GetCades");
                }
            }
            catch (Exception err)
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, err);
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Выход #3: ошибка штампа времени ...");
                return null;
            }

            // Memory is flushed only on the path where the server call did not throw.
            MemoryManagement.FlushMemory();
            LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Получение штампа времени [1] ...");

            if (bStampToken == null)
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Выход #4: подпись CAdES пуста ...");
                return null;
            }

            LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Выход #5 ...");
            return bStampToken;
        }
        #endregion

        #region WORKER FCSM
        /// <summary>
        /// Runs on the worker thread. The argument string goes to SendToFcsm with the robot flag
        /// off and no worker, and its return value becomes the worker result.
        /// </summary>
        private void WorkerDocFcsm_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = SendToFcsm(false, null, (string)e.Argument);
        }

        private void WorkerDocFcsm_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Runs after the FCSM send finishes. It clears the file label, flushes memory, refreshes
        /// the FCSM view and sets the document area, toolbar and header enabled again.
        /// </summary>
        private void WorkerDocFcsm_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            toolTextDocFcsmFile.ToolTip = "";
            toolTextDocFcsmFile.Text = "";

            MemoryManagement.FlushMemory();

            ShowDocFcsm();
            SetDocVisible(true);

            toolMain.IsEnabled = true;
            gridHeader.IsEnabled = true;
            SetStatusText("Завершено ...");
        }

        private void WorkerRefreshFcsm_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        private void WorkerRefreshFcsm_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        private void WorkerRefreshFcsm_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            MemoryManagement.FlushMemory();
        }
        #endregion

        #region WORKER DOC
        /// <summary>
        /// Runs one document job, chosen by form. Inbox receives the document and returns the robot
        /// flag plus print info holding the received bytes, number and print flag. Outbox sends the
        /// file with every SendInfo setting and returns only the robot flag. Any other form yields
        /// a result with default values. The worker is passed on so these routines can report
        /// progress through it.
        /// </summary>
        private void WorkerDoc_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bw = sender as BackgroundWorker;

            DoWorkResultInfo result = new DoWorkResultInfo();
            // The argument is cast with as and used without a null check, so it must be a
            // DoWorkInfo.
            DoWorkInfo info = e.Argument as DoWorkInfo;

            byte[] bDocTotal = null;
            
            if (info.Form == Enums.codeForm.Inbox)
            {
                bDocTotal = ReceiveFileFromServer(bw, info.Robot, info.ReceiveInfo.DocID, info.ReceiveInfo.Number, info.ReceiveInfo.TechID, info.ReceiveInfo.StatusMustBeChanged, info.ReceiveInfo.Print);
                result.Robot = info.Robot; //!V3011
                result.PrintInfo = new PrintInfo();
                result.PrintInfo.Print = info.ReceiveInfo.Print;
                result.PrintInfo.Doc = bDocTotal;
                result.PrintInfo.Number = info.ReceiveInfo.Number;
            }
            else if (info.Form == codeForm.Outbox)
            {
                SendFileToServer(bw, info.Robot, info.SendInfo.Name, info.SendInfo.File, info.SendInfo.FileDate, info.SendInfo.Sha256, info.SendInfo.FileFullPath, info.SendInfo.ListPartner, info.SendInfo.GroupID, info.SendInfo.Group, info.SendInfo.Mode, info.SendInfo.FormID, info.SendInfo.FormatMIG, info.SendInfo.FormatSTAR, info.SendInfo.FormatSSP, info.SendInfo.FormatINFO, info.SendInfo.SenderGroup, info.SendInfo.ThemeValdeto);
                result.Robot = info.Robot;
            }

            e.Result = result;
        }
        #endregion
    }
}
