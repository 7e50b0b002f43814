/*
 * Prepares document transfers for the main window: outgoing sends, incoming receives and, for
 * robot runs only, an upload through SendToFcsm. The interactive methods DocOutSend and
 * DocInReceive read choices from the window's lists and text boxes. On any missing or invalid
 * input they show a message box and set SetDocVisible(true), toolMain and gridHeader back to
 * enabled before returning. Otherwise they pack the values into a DoWorkInfo and start _workerDoc
 * after InitWorkerDoc. The robot methods take the same choices as parameters, return silently on
 * the same failures, and call SendFileToServer, ReceiveFileFromServer or SendToFcsm directly on
 * the caller's BackgroundWorker. State shared with the rest of the class includes senderGroup,
 * _mainMode, _maxSize and the VarsHelper statics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Reflection;
using System.Xml.XPath;
using System.IO;
using System.Data;
using System.Security.Cryptography.X509Certificates;
using System.ComponentModel;
using System.Xml.Schema;

using System.ServiceModel;
using System.ServiceModel.Configuration;

using Valdeto.Mig.Enums;
using Valdeto.Mig.Model;
using Valdeto.Mig.Utilites;

namespace Valdeto.Mig
{

    public partial class MainClient : Window
    {

        #region DoWorkDocOut

        /// <summary>
        /// Validates the outgoing-document inputs on the UI thread and queues the send; it does not
        /// contact the server itself except to fetch the server certificate in INFO mode. The
        /// checks run in a fixed order: user, recipients, expired certificates, group expansion,
        /// file, title, size, format, the single-recipient rules, then the hash. The first failing
        /// check aborts the whole send, so nothing is queued and no later dialog opens.
        /// </summary>
        private void DocOutSend()
        {
           
            // Утилита "Отправка файла в ... (ПАРТАД)" (клиентская, p130)

            VarsHelper._themaValdeto = codeThemeValdeto.None;

            labStatus.Content = "";

            // Recipients whose certificate fails TestValidCert are collected here instead of being
            // sent to, and are reported through MessageExpireCertificate.
            List<ExpiredCert> _listExpiredCert = new List<ExpiredCert>();

            int _group_id = 0;
            int _form_id = 0;
            DataSet _groupCert = new DataSet();
            string _groupTableName = "";
            string _fileName = "";
            string _fileNameExtension = "";
            string _szName = "";
            List<Partner> _listPartner = new List<Partner>();
            string _szGroup = "";
            // The mode is copied from _mainMode once at entry, and every later branch reads this
            // local copy.
            codeMode _mode = _mainMode;
            codeFormatMIG _formatMIG = codeFormatMIG.None;
            codeFormatSTAR _formatSTAR = codeFormatSTAR.None;
            codeFormatSSP _formatSSP = codeFormatSSP.None;
            codeFormatINFO _formatINFO = codeFormatINFO.None;

            SetVerifyAllCollapse();

            // A client ID of zero is treated as "no user", and the send stops before any list or
            // server access.
            if (VarsHelper._clientID == 0)
            {
                SetDocVisible(true);
                toolMain.IsEnabled = true;
                gridHeader.IsEnabled = true;
                MessageBox.Show("Пользователь не определен ...");
                return;
            }

            // In INFO mode the server is the sole recipient: its certificate is fetched through
            // VarsHelper._client.Take with GetServerCertificate, and the partner and group lists
            // are ignored. If _client is null, the list stays empty and the empty-recipient check
            // below stops the send.
            if (_mode == codeMode.INFO)
            {
                if (VarsHelper._client != null)
                {
                    Partner _partner = new Partner();
                    _partner.X509 = CommonHelper.ToX509Certificate2(VarsHelper._client.Take(
                    this,
                    () =>
                    {
                        return VarsHelper._client.GetServerCertificate(VarsHelper._clientGuid);
                    },
                    "GetServerCertificate"));
                    _listPartner.Add(_partner);
                }
            }
            else
            {
                // A partner selection takes precedence over a group selection, so when both lists
                // have a selection only the partner is used. A selected item that is not a
                // UserInfo of the expected user group adds nobody, which ends in the
                // empty-recipient abort.
                if (lstPartner.SelectedIndex >= 0 || lstGroup.SelectedIndex >= 0)
                {
                    if (lstPartner.SelectedIndex >= 0)
                    {
                        if (lstPartner.SelectedItem is UserInfo && (lstPartner.SelectedItem as UserInfo).UserGroup == codeUserGroup.User)
                        {
                            Partner _partner = new Partner();
                            _partner.ID = (lstPartner.SelectedItem as UserInfo).ID;
                            _partner.CompanyID = (lstPartner.SelectedItem as UserInfo).CompanyID;
                            _partner.CertID = (lstPartner.SelectedItem as UserInfo).CertID;
                            _partner.X509 = (lstPartner.SelectedItem as UserInfo).X509;
                            _partner.Fio = (lstPartner.SelectedItem as UserInfo).Name;
                            _partner.Company = (lstPartner.SelectedItem as UserInfo).Company;
                            _partner.Email = (lstPartner.SelectedItem as UserInfo).Email;

                            // _szGroup is still empty on this path, so an expired direct partner
                            // is recorded without a group name.
                            if (!TestValidCert(_partner.X509))
                            {
                                _listExpiredCert = ExpiredCertAdd(_listExpiredCert, _partner.Fio, _partner.Company, _szGroup);
                            }
                            else
                            {
                                _listPartner.Add(_partner);
                            }
                        }
                    }
                    else if (lstGroup.SelectedIndex >= 0)
                    {
                        // Only a Group-type item sets _group_id; that group's members are loaded
                        // later, after the expired-certificate message for direct picks.
                        if (lstGroup.SelectedItem is UserInfo && (lstGroup.SelectedItem as UserInfo).UserGroup == codeUserGroup.Group)
                        {
                            _group_id = (lstGroup.SelectedItem as UserInfo).ID;
                            _szGroup = (lstGroup.SelectedItem as UserInfo).Name;
                        }
                    }
                }
                else
                {
                    SetDocVisible(true);
                    toolMain.IsEnabled = true;
                    gridHeader.IsEnabled = true;
                    MessageBox.Show("Не выбран контрагент ...");
                    return;
                }

            }

            // Certificates that expired among directly chosen partners are reported here. Group
            // members are checked and reported after the group is read.
            MessageExpireCertificate(_listExpiredCert);

            // A positive group ID expands the group into individual partners. The certificate
            // table is chosen by mode, and only MIG and STAR set a table name here.
            if (_group_id > 0)
            {
                if (_mode == codeMode.MIG)
                {
                    _groupTableName = "GroupCertMIG";
                }
                else if (_mode == codeMode.STAR)
                {
                    _groupTableName = "GroupCertSTAR";
                }

                _groupCert = GetGroupCert(_groupTableName, _group_id);

                // The send stops when the lookup returns null, when it returns no tables, or when
                // the table named by mode has no rows.
                if ((_groupCert == null) || (_groupCert.Tables.Count == 0) || (_groupCert.Tables[_groupTableName].Rows.Count == 0))
                {
                    SetDocVisible(true);
                    toolMain.IsEnabled = true;
                    gridHeader.IsEnabled = true;
                    MessageBox.Show("Не определен состав группы ...");
                    return;
                }

                // The GroupAction window is modal: ShowDialog blocks until it closes, and only
                // then is senderGroup examined.
                GroupAction win_ga = new GroupAction();
                win_ga.Owner = this;
                win_ga.ShowDialog();

                // senderGroup is the form field, not a local variable. The GroupAction dialog is
                // expected to set it, and None means no recipients were chosen in the dialog.
                if (senderGroup == codeSenderGroup.None)
                {
                    SetDocVisible(true);
                    toolMain.IsEnabled = true;
                    gridHeader.IsEnabled = true;
                    MessageBox.Show("Не указаны получатели из группы ...");
                    return;
                }

                // Each row becomes one Partner read from the named columns. The certificate filter
                // is the same as for a direct pick, but expired members are recorded with the
                // group name.
                foreach (DataRow row in _groupCert.Tables[_groupTableName].Rows)
                {
                    Partner _partner = new Partner();
                    _partner.ID = CommonHelper.ToInt32(row["SN_Users"]);
                    _partner.CompanyID = CommonHelper.ToInt32(row["SN_Company"]);
                    _partner.CertID = CommonHelper.ToInt32(row["SN_Certs"]);
                    _partner.X509 = CommonHelper.ToX509Certificate2(row["szCert"]);
                    _partner.Fio = CommonHelper.ToString(row["szFio"]);
                    _partner.Company = CommonHelper.ToString(row["szCompany"]);
                    _partner.Email = CommonHelper.ToString(row["szNoticeEmail"]);

                    if (!TestValidCert(_partner.X509))
                    {
                        _listExpiredCert = ExpiredCertAdd(_listExpiredCert, _partner.Fio, _partner.Company, _szGroup);
                    }
                    else
                    {
                        _listPartner.Add(_partner);
                    }
                }

                // On the group path the list can only hold group members here, because the
                // direct-pick branch did not run.
                MessageExpireCertificate(_listExpiredCert);
            }

            // The list can be empty here in several cases: INFO mode with no client, an expired
            // direct partner, a selected item of the wrong type, or a group whose members all
            // failed the certificate check.
            if (_listPartner.Count == 0)
            {
                SetDocVisible(true);
                toolMain.IsEnabled = true;
                gridHeader.IsEnabled = true;
                MessageBox.Show("Не выбран контрагент или группа ...");
                return;
            }

            // The full path of the chosen file is kept in the text box's ToolTip, not its Text. A
            // null or blank ToolTip means no file was picked.
            if ((toolTextDocOutFile.ToolTip == null) || ((CommonHelper.ToString(toolTextDocOutFile.ToolTip)).Length == 0))
            {
                SetDocVisible(true);
                toolMain.IsEnabled = true;
                gridHeader.IsEnabled = true;
                MessageBox.Show("Не указан файл документа ...");
                return;
            }

            string _fileFullPath = (CommonHelper.ToString(toolTextDocOutFile.ToolTip)).Trim();

            // The bare file name is normalized first, then split into a stem and a full extension,
            // so that only the stem is shortened below.
            _fileName = GetNorm(Path.GetFileName(_fileFullPath));

            _fileNameExtension = GetFullExtension(_fileName);

            _fileName = GetFileNameWithoutFullExtension(_fileName);

            // Caps the stored name at 100 characters while keeping the extension whole. Example: a
            // 98-character stem with a 5-character extension totals 103, so the stem is cut to 95
            // and the result is exactly 100.
            if ((_fileName + _fileNameExtension).Length > 100)
            {
                _fileName = _fileName.Substring(0, (100 - _fileNameExtension.Length));
            }
            _fileName += _fileNameExtension;

            if (toolTextDocOutName.Text.Trim().Length == 0)
            {
                SetDocVisible(true);
                toolMain.IsEnabled = true;
                gridHeader.IsEnabled = true;
                MessageBox.Show("Не указано название документа ...");
                return;
            }

            // The title is trimmed, normalized and then capped at 100 characters; a 130-character
            // title keeps its first 100.
            _szName = toolTextDocOutName.Text.Trim();

            _szName = GetNorm(_szName);

            if (_szName.Length > 100)
            {
                _szName = _szName.Substring(0, 100);
            }

            FileInfo _fileInfo = new FileInfo(_fileFullPath);

            // FileInfo.Length is in bytes, so _maxSize is a byte limit, and _maxSizeMess is only
            // the text shown to the user.
            if (_fileInfo.Length > _maxSize)
            {
                SetDocVisible(true);
                toolMain.IsEnabled = true;
                gridHeader.IsEnabled = true;
                MessageBox.Show("Размер файла превышает " + _maxSizeMess + " ...");
                return;
            }

            string _fileKey = "";

            // The selected ModeInfo's Key decides the format. MIG mode compares the key exactly,
            // while STAR and SSP modes use Contains, so in SSP mode any key containing "Outbox"
            // qualifies.
            if ((lstMode.SelectedIndex >= 0) && (lstMode.SelectedItem is ModeInfo))
            {
                _fileKey = (lstMode.SelectedItem as ModeInfo).Key;
            }
            else
            {
                SetDocVisible(true);
                toolMain.IsEnabled = true;
                gridHeader.IsEnabled = true;
                MessageBox.Show("Не указан формат документа ...");
                return;
            }

            // The MIG keys map to form IDs as follows: RKI to 1, RND to 2, TRF to 5 and NFD to 3.
            // Any other key aborts the send.
            if (_mode == codeMode.MIG)
            {
                if (_fileKey.Equals("Outbox_RKI"))
                {
                    _form_id = 1;
                    _formatMIG = codeFormatMIG.RKI;
                }
                else if (_fileKey.Equals("Outbox_RND"))
                {
                    _form_id = 2;
                    _formatMIG = codeFormatMIG.RND;
                }
                else if (_fileKey.Equals("Outbox_TRF"))
                {
                    _form_id = 5;
                    _formatMIG = codeFormatMIG.TRF;
                }
                else if (_fileKey.Equals("Outbox_NFD"))
                {
                    _form_id = 3;
                    _formatMIG = codeFormatMIG.NFD;
                }
                else
                {
                    SetDocVisible(true);
                    toolMain.IsEnabled = true;
                    gridHeader.IsEnabled = true;
                    MessageBox.Show("Не указан формат ...");
                    return;
                }
            }
            else if (_mode == codeMode.STAR)
            {
                // STAR is tested before ZENITH, so a key containing both substrings maps to form 2
                // and STAR.
                if (_fileKey.Contains("Outbox_STAR"))
                {
                    _form_id = 2;
                    _formatSTAR = codeFormatSTAR.STAR;
                }
                else if (_fileKey.Contains("Outbox_ZENITH"))
                {
                    _form_id = 3;
                    _formatSTAR = codeFormatSTAR.STARZenith;
                }
                else
                {
                    SetDocVisible(true);
                    toolMain.IsEnabled = true;
                    gridHeader.IsEnabled = true;
                    MessageBox.Show("Не указан формат ...");
                    return;
                }
            }
            else if (_mode == codeMode.SSP)
            {
                if (_fileKey.Contains("Outbox"))
                {
                    _form_id = 7;
                    _formatSSP = codeFormatSSP.SSP;
                }
                else
                {
                    SetDocVisible(true);
                    toolMain.IsEnabled = true;
                    gridHeader.IsEnabled = true;
                    MessageBox.Show("Не указан формат ...");
                    return;
                }
            }
            else if (_mode == codeMode.INFO)
            {
                // INFO mode needs no key match and always uses form 1. A mode outside these four
                // would leave the form ID at 0 and every format at None.
                _form_id = 1;
                _formatINFO = codeFormatINFO.INFO;
            }

            // When the only recipient matches the fixed company and name strings compared here,
            // MIG mode allows only NFD documents. Any other format is refused with a request to
            // choose a different employee.
            if ((_listPartner.Count == 1) && (_listPartner[0] != null) && (_listPartner[0].Company == "ПАРТАД") && (_listPartner[0].Fio == "Сотрудник ПАРТАД") && (_mode == codeMode.MIG) &&
                (_formatMIG != codeFormatMIG.NFD))
            {
                SetDocVisible(true);
                toolMain.IsEnabled = true;
                gridHeader.IsEnabled = true;
                MessageBox.Show("Для отправки документа следует выбрать другого сотрудника ПАРТАД ...");
                return;
            }

            // Sending an Outbox_NFD document to one ПАРТАД recipient requires a theme. The theme
            // dialog opens only when the partner name is non-empty, and an empty name forces
            // None, which then aborts the send.
            if ((_listPartner.Count == 1) && (_listPartner[0] != null) && (_listPartner[0].Company == "ПАРТАД") && (_mode == codeMode.MIG) &&
                (_formatMIG == codeFormatMIG.NFD))
            {
                // The recipient's name is stored in the shared VarsHelper field before the theme
                // dialog opens; an empty name skips the dialog.
                VarsHelper._partnerName = _listPartner[0].Fio;

                if (VarsHelper._partnerName == string.Empty)
                {
                    VarsHelper._themaValdeto = codeThemeValdeto.None;
                }
                else
                {
                    GetPartnerThemes(new UserInfo() { Name = _listPartner[0].Fio, Company = _listPartner[0].Company }); //тематики получателя (при щелчке по списку выбран еще прежний)
                    ThemeValdeto win_tp = new ThemeValdeto();
                    win_tp.Owner = this;
                    win_tp.ShowDialog();
                }

                if (VarsHelper._themaValdeto == codeThemeValdeto.None)
                {
                    SetDocVisible(true);
                    toolMain.IsEnabled = true;
                    gridHeader.IsEnabled = true;
                    MessageBox.Show("Не выбрана тематика отправки документа сотруднику ПАРТАД ...");
                    return;
                }

            }

            // The hash is computed over the text returned by FileHelper.ReadAllText, and it is
            // taken only after every validation has passed.
            string _fileSha256 = CommonHelper.Sha256Hash(FileHelper.ReadAllText(_fileFullPath));

            labStatus.Content = string.Empty;

            // Every value gathered above is copied into DoWorkSendInfo. SenderGroup is the form
            // field as it currently stands, and the theme is the shared VarsHelper value after the
            // optional dialog.
            DoWorkSendInfo _doWorkSendInfo = new DoWorkSendInfo();
            _doWorkSendInfo.Name = _szName;
            _doWorkSendInfo.File = _fileName;
            _doWorkSendInfo.FileDate = _fileInfo.CreationTimeUtc;
            _doWorkSendInfo.Sha256 = _fileSha256;
            _doWorkSendInfo.FileFullPath = _fileFullPath;
            _doWorkSendInfo.ListPartner = _listPartner;
            _doWorkSendInfo.GroupID = _group_id;
            _doWorkSendInfo.Group = _szGroup;
            _doWorkSendInfo.Mode = _mode;
            _doWorkSendInfo.FormID = _form_id;
            _doWorkSendInfo.FormatMIG = _formatMIG;
            _doWorkSendInfo.FormatSTAR = _formatSTAR;
            _doWorkSendInfo.FormatSSP = _formatSSP;
            _doWorkSendInfo.FormatINFO = _formatINFO;
            _doWorkSendInfo.SenderGroup = senderGroup;
            _doWorkSendInfo.ThemeValdeto = VarsHelper._themaValdeto;

            // Robot is false because this is an interactive run. InitWorkerDoc prepares _workerDoc
            // for the Outbox form, the DoWorkInfo goes in as the worker argument, and DocOutSend
            // returns without waiting for the send.
            DoWorkInfo _doWorkInfo = new DoWorkInfo();
            _doWorkInfo.Robot = false;
            _doWorkInfo.Form = codeForm.Outbox;
            _doWorkInfo.SendInfo = _doWorkSendInfo;

            InitWorkerDoc(_doWorkInfo.Form);
            _workerDoc.RunWorkerAsync(_doWorkInfo);
        }

        /// <summary>
        /// Performs the same outgoing preparation as DocOutSend but without dialogs or message
        /// boxes. It then sends synchronously through SendFileToServer on the caller's worker. The
        /// recipient and format come from _userFile instead of the window, and every failed check
        /// returns without sending or reporting.
        /// </summary>
        private void DocOutSendRobot(BackgroundWorker _worker, codeMode _mode, UserFileInfo _userFile)
        {

            SetStatusText("");

            List<ExpiredCert> _listExpiredCert = new List<ExpiredCert>();

            int _group_id = 0;
            int _form_id = 0;
            DataSet _groupCert = new DataSet();
            string _groupTableName = "";
            string _fileName = "";
            string _fileNameExtension = "";
            string _szName = "";
            List<Partner> _listPartner = new List<Partner>();
            string _szGroup = "";
            codeFormatMIG _formatMIG = codeFormatMIG.None;
            codeFormatSTAR _formatSTAR = codeFormatSTAR.None;
            codeFormatSSP _formatSSP = codeFormatSSP.None;
            codeFormatINFO _formatINFO = codeFormatINFO.None;

            SetVerifyAllCollapse();

            // Without a client ID the robot send stops silently, with no message.
            if (VarsHelper._clientID == 0)
            {
                return;
            }

            if (_mode == codeMode.INFO)
            {
                if (VarsHelper._client != null)
                {
                    Partner _partner = new Partner();
                    _partner.X509 = CommonHelper.ToX509Certificate2(VarsHelper._client.Take(
                    this,
                    () =>
                    {
                        return VarsHelper._client.GetServerCertificate(VarsHelper._clientGuid);
                    },
                    "GetServerCertificate"));
                    _listPartner.Add(_partner);
                }
            }
            else
            {
                // _userFile.Partner takes precedence over _userFile.Group, matching the list
                // precedence in DocOutSend. The partner's Name is stored as Fio.
                if (_userFile.Partner != null)
                {
                    Partner _partner = new Partner();
                    _partner.ID = _userFile.Partner.ID;
                    _partner.CompanyID = _userFile.Partner.CompanyID;
                    _partner.CertID = _userFile.Partner.CertID;
                    _partner.X509 = _userFile.Partner.X509;
                    _partner.Fio = _userFile.Partner.Name;
                    _partner.Company = _userFile.Partner.Company;
                    _partner.Email = _userFile.Partner.Email;

                    if (!TestValidCert(_partner.X509))
                    {
                        // Expired certificates are collected in the robot path as well, but this
                        // method never passes the list to MessageExpireCertificate.
                        _listExpiredCert = ExpiredCertAdd(_listExpiredCert, _partner.Fio, _partner.Company, _szGroup);
                    }
                    else
                    {
                        _listPartner.Add(_partner);
                    }
                }
                else if (_userFile.Group != null)
                {
                    _group_id = _userFile.Group.ID;
                    _szGroup = _userFile.Group.Name;
                }
            }

            if (_group_id > 0)
            {
                if (_mode == codeMode.MIG)
                {
                    _groupTableName = "GroupCertMIG";
                }
                else if (_mode == codeMode.STAR)
                {
                    _groupTableName = "GroupCertSTAR";
                }

                _groupCert = GetGroupCert(_groupTableName, _group_id);

                // An empty or missing group table ends the robot send silently.
                if ((_groupCert == null) || (_groupCert.Tables.Count == 0) || (_groupCert.Tables[_groupTableName].Rows.Count == 0))
                {
                    return;
                }

                // No GroupAction dialog opens here. Instead the form field senderGroup is forced
                // to Many, and that value stays on the form after this method returns.
                senderGroup = codeSenderGroup.Many;

                foreach (DataRow row in _groupCert.Tables[_groupTableName].Rows)
                {
                    Partner _partner = new Partner();
                    _partner.ID = CommonHelper.ToInt32(row["SN_Users"]);
                    _partner.CompanyID = CommonHelper.ToInt32(row["SN_Company"]);
                    _partner.CertID = CommonHelper.ToInt32(row["SN_Certs"]);
                    _partner.X509 = CommonHelper.ToX509Certificate2(row["szCert"]);
                    _partner.Fio = CommonHelper.ToString(row["szFio"]);
                    _partner.Company = CommonHelper.ToString(row["szCompany"]);
                    _partner.Email = CommonHelper.ToString(row["szNoticeEmail"]);

                    if (!TestValidCert(_partner.X509))
                    {
                        _listExpiredCert = ExpiredCertAdd(_listExpiredCert, _partner.Fio, _partner.Company, _szGroup);
                    }
                    else
                    {
                        _listPartner.Add(_partner);
                    }
                }
            }

            if (_listPartner.Count == 0)
            {
                return;
            }

            // Here _fileName holds the full path, and _fileNameShort receives the normalized name,
            // capped by the same 100-character rule as DocOutSend.
            _fileName = _userFile.File;

            string _fileNameShort = GetNorm(Path.GetFileName(_fileName));

            _fileNameExtension = GetFullExtension(_fileNameShort);

            _fileNameShort = GetFileNameWithoutFullExtension(_fileNameShort);

            if ((_fileNameShort + _fileNameExtension).Length > 100)
            {
                _fileNameShort = _fileNameShort.Substring(0, (100 - _fileNameExtension.Length));
            }
            _fileNameShort += _fileNameExtension;

            // The title comes from stripping up to three extensions from the path. For example,
            // "report.xml.p7s.enc" becomes "report". A name with fewer dots loses less:
            // "my.report.xml" becomes "my.report", then "my", and stays "my".
            _szName = Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(_userFile.File)));

            _szName = GetNorm(_szName);

            if (_szName.Length > 100)
            {
                _szName = _szName.Substring(0, 100);
            }

            FileInfo _fileInfo = new FileInfo(_fileName);

            // Unlike DocOutSend, the hash is read here before the size check, so an oversized file
            // is still read in full before being skipped.
            string _fileSha256 = CommonHelper.Sha256Hash(FileHelper.ReadAllText(_fileName));

            if (_fileInfo.Length > _maxSize)
            {
                return;
            }

            // The format comes from _userFile.Format and maps to the same form IDs as the
            // interactive path. SSP mode performs no format check here, whereas DocOutSend
            // requires an "Outbox" key.
            if (_mode == codeMode.MIG)
            {
                if (_userFile.Format == codeFormat.RKI)
                {
                    _form_id = 1;
                    _formatMIG = codeFormatMIG.RKI;
                }
                else if (_userFile.Format == codeFormat.RND)
                {
                    _form_id = 2;
                    _formatMIG = codeFormatMIG.RND;
                }
                else if (_userFile.Format == codeFormat.TRF)
                {
                    _form_id = 5;
                    _formatMIG = codeFormatMIG.TRF;
                }
                else if (_userFile.Format == codeFormat.NFD)
                {
                    _form_id = 3;
                    _formatMIG = codeFormatMIG.NFD;
                }
                else
                {
                    return;
                }
            }
            else if (_mode == codeMode.STAR)
            {
                if (_userFile.Format == codeFormat.STAR)
                {
                    _form_id = 2;
                    _formatSTAR = codeFormatSTAR.STAR;
                }
                else if (_userFile.Format == codeFormat.STARZenith)
                {
                    _form_id = 3;
                    _formatSTAR = codeFormatSTAR.STARZenith;
                }
                else
                {
                    return;
                }
            }
            else if (_mode == codeMode.SSP)
            {
                _form_id = 7;
                _formatSSP = codeFormatSSP.SSP;
            }
            else if (_mode == codeMode.INFO)
            {
                _form_id = 1;
                _formatINFO = codeFormatINFO.INFO;
            }

            SetStatusText("");

            DoWorkSendInfo _doWorkSendInfo = new DoWorkSendInfo();
            _doWorkSendInfo.Name = _szName;
            _doWorkSendInfo.File = _fileNameShort;
            _doWorkSendInfo.FileDate = _fileInfo.CreationTimeUtc;
            _doWorkSendInfo.Sha256 = _fileSha256;
            _doWorkSendInfo.FileFullPath = _fileName;
            _doWorkSendInfo.ListPartner = _listPartner;
            _doWorkSendInfo.GroupID = _group_id;
            _doWorkSendInfo.Group = _szGroup;
            _doWorkSendInfo.Mode = _mode;
            _doWorkSendInfo.FormID = _form_id;
            _doWorkSendInfo.FormatMIG = _formatMIG;
            _doWorkSendInfo.FormatSTAR = _formatSTAR;
            _doWorkSendInfo.FormatSSP = _formatSSP;
            _doWorkSendInfo.FormatINFO = _formatINFO;
            _doWorkSendInfo.SenderGroup = senderGroup;
            // The theme is taken from _userFile instead of a dialog, and the single-recipient
            // company rules of DocOutSend are not applied on this path.
            _doWorkSendInfo.ThemeValdeto = _userFile.ThemeValdeto;

            DoWorkInfo _doWorkInfo = new DoWorkInfo();
            _doWorkInfo.Robot = true;
            _doWorkInfo.Form = codeForm.Outbox;
            _doWorkInfo.SendInfo = _doWorkSendInfo;

            // The DoWorkInfo only gathers the values. Each field is unpacked into
            // SendFileToServer, which runs synchronously on the caller's worker thread rather than
            // through _workerDoc.
            SendFileToServer(_worker, _doWorkInfo.Robot, _doWorkInfo.SendInfo.Name, _doWorkInfo.SendInfo.File, _doWorkInfo.SendInfo.FileDate, _doWorkInfo.SendInfo.Sha256, _doWorkInfo.SendInfo.FileFullPath, _doWorkInfo.SendInfo.ListPartner, _doWorkInfo.SendInfo.GroupID, _doWorkInfo.SendInfo.Group, _doWorkInfo.SendInfo.Mode, _doWorkInfo.SendInfo.FormID, _doWorkInfo.SendInfo.FormatMIG, _doWorkInfo.SendInfo.FormatSTAR, _doWorkInfo.SendInfo.FormatSSP, _doWorkInfo.SendInfo.FormatINFO, _doWorkInfo.SendInfo.SenderGroup, _doWorkInfo.SendInfo.ThemeValdeto);

        }
        #endregion

        #region DoWorkDocIn

        /// <summary>
        /// Queues a receive of the document selected in lstDocIn. It first decides which tech
        /// record ID to send and whether the document's status should change. _print is passed
        /// through unchanged.
        /// </summary>
        private void DocInReceive(bool _print)
        {
            // Утилита "Принять документ с ...(ПАРТАД)" (клиентская, p230)

            labStatus.Content = "";

            // This placeholder DocInfo is replaced when a valid selection exists; otherwise the
            // method aborts before using it.
            DocInfo _docInfo = new DocInfo();

            bool _statusMustBeChanged = true;
            int _techID = 0;

            SetVerifyAllCollapse();

            if (VarsHelper._clientID == 0)
            {
                SetDocVisible(true);
                toolMain.IsEnabled = true;
                gridHeader.IsEnabled = true;
                MessageBox.Show("Пользователь не определен ...");
                return;
            }

            // A tech-record selection in lstTechIn only enables the scan below; the scan then
            // walks every item in the list, not just the selected one.
            if ((lstDocIn.SelectedIndex >= 0) && (lstDocIn.SelectedItem is DocInfo))
            {
                _docInfo = (lstDocIn.SelectedItem as DocInfo);

                if ((lstTechIn.SelectedIndex >= 0) && (lstTechIn.SelectedItem is TechInfo))
                {
                    try
                    {
                        // _techID takes each item's ID in turn, so after a full pass it holds the
                        // last item's ID. When an item and the document both have a StatusID above
                        // 1, the scan stops with _techID 0 and no status change. Example: document
                        // status 2 with items of status [1, 3] gives 0 and false. Document status
                        // 1 gives the last ID and true.
                        foreach (TechInfo _techInfo in lstTechIn.Items)
                        {
                            _techID = _techInfo.ID;
                            if ((_techInfo.StatusID > 1) && (_docInfo.StatusID > 1))
                            {
                                _techID = 0;
                                _statusMustBeChanged = false;
                                break;
                            }
                        }
                    }
                    catch (Exception exTech)
                    {
                        // Any exception during the scan is shown to the user, and the receive is
                        // not queued.
                        SetDocVisible(true);
                        toolMain.IsEnabled = true;
                        gridHeader.IsEnabled = true;
                        MessageBox.Show(exTech.Message);
                        return;
                    }
                }
            }
            else
            {
                SetDocVisible(true);
                toolMain.IsEnabled = true;
                gridHeader.IsEnabled = true;
                MessageBox.Show("Не указан документ ...");
                return;
            }

            labStatus.Content = "";

            // When lstTechIn has no selection, _techID stays 0 and the status-change flag stays
            // true.
            DoWorkReceiveInfo _doWorkReceiveInfo = new DoWorkReceiveInfo();
            _doWorkReceiveInfo.DocID = _docInfo.ID;
            _doWorkReceiveInfo.Number = _docInfo.Number;
            _doWorkReceiveInfo.TechID = _techID;
            _doWorkReceiveInfo.StatusMustBeChanged = _statusMustBeChanged;
            _doWorkReceiveInfo.Print = _print;

            DoWorkInfo _doWorkInfo = new DoWorkInfo();
            _doWorkInfo.Robot = false;
            _doWorkInfo.Form = codeForm.Inbox;
            _doWorkInfo.ReceiveInfo = _doWorkReceiveInfo;

            // The worker is set up for the Inbox form, and the method returns as soon as
            // RunWorkerAsync starts it.
            InitWorkerDoc(_doWorkInfo.Form);
            _workerDoc.RunWorkerAsync(_doWorkInfo);
        }

        /// <summary>
        /// Performs the robot form of DocInReceive: the tech records come from GetTechIn instead of
        /// a list box, and the receive runs synchronously on the caller's worker. The same scan
        /// rule decides _techID and the status flag.
        /// </summary>
        private void DocInReceiveRobot(BackgroundWorker _worker, codeMode _mode, DocInfo _docInfo)
        {
            // Утилита "Работа в режиме робота" (клиентская, p630)

            List<TechInfo> _listTechInfo = new List<TechInfo>();

            bool _statusMustBeChanged = true;
            int _techID = 0;

            // The tech table is chosen by mode. INFO and any other mode leave the list empty,
            // which yields _techID 0 and a required status change.
            if (_mode == codeMode.MIG)
            {
                _listTechInfo = GetTechIn("TechMIG", _docInfo.ID);
            }
            else if (_mode == codeMode.STAR)
            {
                _listTechInfo = GetTechIn("TechSTAR", _docInfo.ID);
            }
            else if (_mode == codeMode.SSP)
            {
                _listTechInfo = GetTechIn("TechSSP", _docInfo.ID);
            }

            try
            {
                foreach (TechInfo _techInfo in _listTechInfo)
                {
                    _techID = _techInfo.ID;
                    if ((_techInfo.StatusID > 1) && (_docInfo.StatusID > 1))
                    {
                        _techID = 0;
                        _statusMustBeChanged = false;
                        break;
                    }
                }
            }
            catch (Exception exTech)
            {

                // A scan failure is logged under this method's name, and the document is skipped
                // without any receive.
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, exTech);

                return;
            }

            DoWorkReceiveInfo _doWorkReceiveInfo = new DoWorkReceiveInfo();
            _doWorkReceiveInfo.DocID = _docInfo.ID;
            _doWorkReceiveInfo.Number = _docInfo.Number;
            _doWorkReceiveInfo.TechID = _techID;
            _doWorkReceiveInfo.StatusMustBeChanged = _statusMustBeChanged;
            // Printing is always off in robot mode.
            _doWorkReceiveInfo.Print = false;

            DoWorkInfo _doWorkInfo = new DoWorkInfo();
            _doWorkInfo.Robot = true;
            _doWorkInfo.Form = codeForm.Inbox;
            _doWorkInfo.ReceiveInfo = _doWorkReceiveInfo;

            ReceiveFileFromServer(_worker, _doWorkInfo.Robot, _doWorkInfo.ReceiveInfo.DocID, _doWorkInfo.ReceiveInfo.Number, _doWorkInfo.ReceiveInfo.TechID, _doWorkInfo.ReceiveInfo.StatusMustBeChanged, _doWorkInfo.ReceiveInfo.Print);

        }
        #endregion

        #region DoWorkDocFcsm

        /// <summary>
        /// Uploads a file through SendToFcsm on the caller's worker, with the robot flag set to
        /// true. The only check made here is the byte-size limit; an oversized file returns without
        /// upload or message.
        /// </summary>
        private void DocFcsmSendRobot(BackgroundWorker _worker, string _fileFullPath)
        {
            SetStatusText("");

            SetVerifyAllCollapse();

            FileInfo _fileInfo = new FileInfo(_fileFullPath);

            if (_fileInfo.Length > _maxSize)
            {
                return;
            }

            SetStatusText("");

            SendToFcsm(true, _worker, _fileFullPath);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds an X509Chain for the client certificate and returns its number of elements, or 0
        /// if Build throws. The boolean result of Build is not examined, so the count is read
        /// whether or not the chain is valid. The count is logged on every call, including after a
        /// failure.
        /// </summary>
        public int TestChain()
        {
            int _elements = 0;
            System.Security.Cryptography.X509Certificates.X509Chain x509ch = new System.Security.Cryptography.X509Certificates.X509Chain();
            try
            {
                // Построение цепочки сертификатов.
                x509ch.Build(VarsHelper._clientX509);
                
                // Элементы.                
                _elements = x509ch.ChainElements.Count;
            }
            catch (Exception ex) 
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, ex);
            }
            LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Chain = " + _elements.ToString());
            return _elements;
        }

        /// <summary>
        /// Only menuMain, gridLeft and tabControlDoc follow _enabled. Every other control listed
        /// here is disabled regardless, so a call with true still leaves the other menus, the
        /// header and all document tools turned off.
        /// </summary>
        private void SetDocVisibleRobot(bool _enabled)
        {
            menuMain.IsEnabled = _enabled;
            menuJournal.IsEnabled = false;
            menuService.IsEnabled = false;
            menuAbout.IsEnabled = false;
            menuHelp.IsEnabled = false;
            menuExit.IsEnabled = false;

            toolVisual.IsEnabled = false;

            gridHeader.IsEnabled = false;
            gridLeft.IsEnabled = _enabled;

            tabControlDoc.IsEnabled = _enabled;

            toolDocIn.IsEnabled = false;
            toolDocInShow.IsEnabled = false;
            toolTechIn.IsEnabled = false;
            toolDocOut.IsEnabled = false;
            toolDocOutShow.IsEnabled = false;
            toolTechOut.IsEnabled = false;
            toolDocFcsm.IsEnabled = false;
            toolFcsmEncrypt.IsEnabled = false;
            toolDocFcsmShow.IsEnabled = false;
            toolTechFcsm.IsEnabled = false;
        }        
        #endregion

    }
}
