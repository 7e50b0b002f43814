/*
 * Loads partner and group lists and pages of incoming document rows from DataSets into the form's
 * shared lists, and collects .xtdd and .zip paths from a client folder. Each loader first assigns
 * a fresh empty list, then maps the rows of one named table column by column through CommonHelper
 * converters, so a null or empty result leaves an empty list rather than the previous contents.
 * The Uniform variants read one SqlResponse holding several named DataSets: the document page, a
 * technical set stored in _dsTech, and a count table whose RowsCount value is returned. On the
 * first call FillUniformDocIn reads preloaded sets from VarsHelper._init instead of querying, then
 * clears VarsHelper._firstRun so later calls query. NewTech pairs document and technical fields
 * from one row per record.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Sql;
using System.IO;
using System.IO.Compression;
using System.IO.Ports;
using System.Linq;
using System.Security;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Resources;
using System.Windows.Threading;
using System.Xml.Serialization;
using System.Xml.Xsl;
using System.Xml.XPath;
using Ionic.Zip;
using Valdeto.Mig.Model;
using Valdeto.Mig.Utilites;
using Valdeto.Mig.Enums;
using System.Xml.Schema;

namespace Valdeto.Mig
{
    public partial class MainClient : Window, IWin32Window
    {
        /// <summary>
        /// Builds _lstConfigPartnerSSP from the preloaded VarsHelper._init.DataSetPartnerSSP, one
        /// UserInfo per row of its PartnerSSP table.
        /// </summary>
        private void FillListConfigPartnerSSP()
        {
            DataSet dsPartnerSSP = new DataSet();
            // The list is rebuilt when none exists yet, when the instance field _firstRun is
            // false, or when _config is set. Only a first-run call with an existing list and
            // _config false keeps the old list. This _firstRun is the form's own field, not
            // VarsHelper._firstRun, which FillUniformDocIn uses.
            if (_lstConfigPartnerSSP == null || _firstRun == false || _config == true)
            {
                // Replaced before the data is read, so a null DataSet or an empty table yields an
                // empty list, not the previous partners.
                _lstConfigPartnerSSP = new List<UserInfo>();

                string name = "PartnerSSP";

                dsPartnerSSP = VarsHelper._init.DataSetPartnerSSP;
            
                if (dsPartnerSSP != null && dsPartnerSSP.Tables.Count > 0 && dsPartnerSSP.Tables[name].Rows.Count > 0)
                {
                    _lstConfigPartnerSSP =
                        (from row in dsPartnerSSP.Tables[name].AsEnumerable()
                         select new UserInfo()
                                    {
                                        // Each partner is tagged codeUserGroup.User and its three
                                        // Raw counters start at zero. The certificate in szCert is
                                        // turned into an X509Certificate2 by
                                        // CommonHelper.ToX509Certificate2.
                                        ID = CommonHelper.ToInt32(row.Field<Object>("SN_Users")),
                                        CertID = CommonHelper.ToInt32(row.Field<Object>("SN_Certs")),
                                        X509 = CommonHelper.ToX509Certificate2(row.Field<Object>("szCert")),
                                        Name = CommonHelper.ToString(row.Field<Object>("szFio")),
                                        Company = CommonHelper.ToString(row.Field<Object>("szCompany")),
                                        Email = CommonHelper.ToString(row.Field<Object>("szNoticeEmail")),
                                        UserGroup = codeUserGroup.User,
                                        RawDoc = 0,
                                        RawTech = 0,
                                        RawDocTech = 0
                                    }).ToList();
                }
            }
        }
        /// <summary>
        /// Builds _lstConfigGroupMIG from VarsHelper._init.DataSetGroupMIG. It uses the same
        /// rebuild rule as the partner list, so all three config lists refresh under the same
        /// flags.
        /// </summary>
        private void FillListConfigGroupMIG()
        {
            DataSet dsGroupMIG = new DataSet();

            if (_lstConfigGroupMIG == null || _firstRun == false || _config == true)
            {
                // Cleared first so a missing or empty GroupMIG table leaves no stale groups.
                _lstConfigGroupMIG = new List<UserInfo>();

                string name = "GroupMIG";

                dsGroupMIG = VarsHelper._init.DataSetGroupMIG;

                if (dsGroupMIG != null && dsGroupMIG.Tables.Count > 0 && dsGroupMIG.Tables[name].Rows.Count > 0)
                {
                    _lstConfigGroupMIG =
                        (from row in dsGroupMIG.Tables[name].AsEnumerable()
                         select new UserInfo()
                                    {
                                        // Groups carry only ID and Name and are tagged
                                        // codeUserGroup.Group. Certificate, company and email keep
                                        // their defaults, unlike the partner entries.
                                        ID = CommonHelper.ToInt32(row.Field<Object>("SN_Group")),
                                        Name = CommonHelper.ToString(row.Field<Object>("szName")),
                                        UserGroup = codeUserGroup.Group,
                                        RawDoc = 0,
                                        RawTech = 0,
                                        RawDocTech = 0
                                    }).ToList();
                }
            }
        }
        /// <summary>
        /// Builds _lstConfigGroupSTAR from VarsHelper._init.DataSetGroupSTAR in the same way as the
        /// MIG groups, with the same rebuild condition and field mapping.
        /// </summary>
        private void FillListConfigGroupSTAR()
        {
            DataSet dsGroupSTAR = new DataSet();

            if (_lstConfigGroupSTAR == null || _firstRun == false || _config == true)
            {
                _lstConfigGroupSTAR = new List<UserInfo>();

                string name = "GroupSTAR";

                dsGroupSTAR = VarsHelper._init.DataSetGroupSTAR;

                if (dsGroupSTAR != null && dsGroupSTAR.Tables.Count > 0 && dsGroupSTAR.Tables[name].Rows.Count > 0)
                {
                    _lstConfigGroupSTAR =
                        (from row in dsGroupSTAR.Tables[name].AsEnumerable()
                         select new UserInfo()
                                    {
                                        ID = CommonHelper.ToInt32(row.Field<Object>("SN_Group")),
                                        Name = CommonHelper.ToString(row.Field<Object>("szName")),
                                        UserGroup = codeUserGroup.Group,
                                        RawDoc = 0,
                                        RawTech = 0,
                                        RawDocTech = 0
                                    }).ToList();
                }
            }
        }

        /// <summary>
        /// Fetches one page of incoming documents through GetDocIn and stores them in _lstDocIn as
        /// DocInfo objects. The arguments are passed through unchanged, so paging and filtering
        /// happen in GetDocIn.
        /// </summary>
        private void FillDocIn(int _ssp , int _modeID, int _partnerID, int _page, int _pageSize, int _filter, DateTime? _dateStart, DateTime? _dateEnd, int _status)
        {
            DataSet dsDocIn = new DataSet();
            // _lstDocIn is reset before the call so the caller never sees the previous page when
            // the new result has no rows.
            _lstDocIn = new List<DocInfo>();

            string name = "DocIn";
                // The table name is passed to GetDocIn and then used to find the result table, so
                // both sides must agree on "DocIn".
                dsDocIn = GetDocIn(_ssp, name, _modeID, _partnerID, _page, _pageSize, _filter, _dateStart, _dateEnd, _status);
                if (dsDocIn != null && dsDocIn.Tables.Count > 0 && dsDocIn.Tables[name].Rows.Count > 0)
                {
                    _lstDocIn =
                        (from row in dsDocIn.Tables[name].AsEnumerable()
                         select new DocInfo()
                                    {
                                        // SN is read as a 64-bit value while the other keys are
                                        // 32-bit. SN_Status is read three times: kept raw as
                                        // StatusID, mapped to a code by StatusToCode, and to
                                        // display text by StatusToString. These three must stay
                                        // consistent if the column changes.
                                        ID = CommonHelper.ToInt64(row.Field<Object>("SN")),
                                        UserID = CommonHelper.ToInt32(row.Field<Object>("SN_Users")),
                                        CertID = CommonHelper.ToInt32(row.Field<Object>("SN_Certs")),
                                        RecipientID = CommonHelper.ToInt32(row.Field<Object>("SN_Recipient")),
                                        GroupID = CommonHelper.ToInt32(row.Field<Object>("SN_Group")),
                                        CompanyID = CommonHelper.ToInt32(row.Field<Object>("SN_Company")),
                                        XsdTypeID = CommonHelper.ToInt32(row.Field<Object>("SN_XsdType")),
                                        XsdFileID = CommonHelper.ToInt32(row.Field<Object>("SN_XsdFiles")),
                                        StatusID = CommonHelper.ToInt32(row.Field<Object>("SN_Status")),
                                        Date = CommonHelper.ToDateTime(row.Field<Object>("dDateTime")),
                                        Number = CommonHelper.ToString(row.Field<Object>("szNumber")),
                                        Name = CommonHelper.ToString(row.Field<Object>("szName")),
                                        Fio = CommonHelper.ToString(row.Field<Object>("szFio")),
                                        Company = CommonHelper.ToString(row.Field<Object>("szCompany")),
                                        Status = CommonClientHelper.StatusToCode(CommonHelper.ToInt32(row.Field<Object>("SN_Status"))),
                                        StatusInfo = CommonClientHelper.StatusToString(CommonHelper.ToInt32(row.Field<Object>("SN_Status"))),
                                        FileSize = CommonHelper.ToInt64(row.Field<Object>("nFileSize")),
                                        FileSizeSign = CommonHelper.ToInt64(row.Field<Object>("nFileSizeSign")),
                                        FileSizeEncrypt = CommonHelper.ToInt64(row.Field<Object>("nFileSizeEncrypt")),
                                        Sign = CommonHelper.ToInt32(row.Field<Object>("btSign")),
                                        Encrypt = CommonHelper.ToInt32(row.Field<Object>("btEncrypt"))
                                    }).ToList();
                }
        }
        
        /// <summary>
        /// Fills _lstDocIn and _dsTech from one combined response and returns the RowsCount from
        /// the CountDocIn table, or 0 when there is none. On the first run it takes everything from
        /// VarsHelper._init without calling GetUniformDocIn.
        /// </summary>
        private int FillUniformDocIn(int _ssp, int _modeID, int _partnerID, int _page, int _pageSize, int _filter, DateTime? _dateStart, DateTime? _dateEnd, int _status)
        {
            int RowsCount = 0;
            SqlResponse resp = new SqlResponse();
            DataSet ds = new DataSet();
            // _dsTech is cleared so a response without a technical set does not leave the previous
            // page's technical data in place.
            _dsTech = null;
            _lstDocIn = new List<DocInfo>();

            string name = "DocIn";
            // On the first run no request is sent and resp stays the empty SqlResponse created
            // above. The branches below therefore test VarsHelper._firstRun before they touch
            // resp.Response.
            if (VarsHelper._firstRun == false)
            {
                resp = GetUniformDocIn(_ssp, name, _modeID, _partnerID, _page, _pageSize, _filter, _dateStart, _dateEnd, _status);
            }
            // && binds tighter than ||, so the response checks form one operand and the first-run
            // flag alone is enough to enter. Example: on the first run with resp still empty, the
            // block runs and reads DataSetDocIn.
            if (resp != null && resp.Response != null && resp.Response.Count > 0 && resp.Response[name] != null || VarsHelper._firstRun == true)
            {
                if (VarsHelper._firstRun == true)
                {
                    ds = VarsHelper._init.DataSetDocIn;
                }
                else
                {
                    ds = resp.Response[name].DataSet;
                }

                // The table is looked up by name and must have at least one row. Otherwise
                // _lstDocIn stays the empty list assigned above.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[name] != null && ds.Tables[name].Rows.Count > 0)
                {
                    _lstDocIn =
                        (from row in ds.Tables[name].AsEnumerable()
                         select new DocInfo()
                         {
                             ID = CommonHelper.ToInt64(row.Field<Object>("SN")),
                             UserID = CommonHelper.ToInt32(row.Field<Object>("SN_Users")),
                             CertID = CommonHelper.ToInt32(row.Field<Object>("SN_Certs")),
                             RecipientID = CommonHelper.ToInt32(row.Field<Object>("SN_Recipient")),
                             GroupID = CommonHelper.ToInt32(row.Field<Object>("SN_Group")),
                             CompanyID = CommonHelper.ToInt32(row.Field<Object>("SN_Company")),
                             XsdTypeID = CommonHelper.ToInt32(row.Field<Object>("SN_XsdType")),
                             XsdFileID = CommonHelper.ToInt32(row.Field<Object>("SN_XsdFiles")),
                             StatusID = CommonHelper.ToInt32(row.Field<Object>("SN_Status")),
                             Date = CommonHelper.ToDateTime(row.Field<Object>("dDateTime")),
                             Number = CommonHelper.ToString(row.Field<Object>("szNumber")),
                             Name = CommonHelper.ToString(row.Field<Object>("szName")),
                             Fio = CommonHelper.ToString(row.Field<Object>("szFio")),
                             Company = CommonHelper.ToString(row.Field<Object>("szCompany")),
                             Status = CommonClientHelper.StatusToCode(CommonHelper.ToInt32(row.Field<Object>("SN_Status"))),
                             StatusInfo = CommonClientHelper.StatusToString(CommonHelper.ToInt32(row.Field<Object>("SN_Status"))),
                             FileSize = CommonHelper.ToInt64(row.Field<Object>("nFileSize")),
                             FileSizeSign = CommonHelper.ToInt64(row.Field<Object>("nFileSizeSign")),
                             FileSizeEncrypt = CommonHelper.ToInt64(row.Field<Object>("nFileSizeEncrypt")),
                             Sign = CommonHelper.ToInt32(row.Field<Object>("btSign")),
                             Encrypt = CommonHelper.ToInt32(row.Field<Object>("btEncrypt"))
                         }).ToList();
                }
            }

            // _ssp selects the technical set. With 0 it reads "TechMIG" and with any other value
            // "TechSSP". On the first run both cases use the same preloaded DataSetTechIn.
            if (_ssp == 0)
            {
                if (VarsHelper._firstRun == true)
                {
                    _dsTech = VarsHelper._init.DataSetTechIn;
                }
                else
                if (resp != null && resp.Response["TechMIG"] != null)
                {
                    _dsTech = resp.Response["TechMIG"].DataSet;
                }
            }
            else
            {
                if (VarsHelper._firstRun == true)
                {
                    _dsTech = VarsHelper._init.DataSetTechIn;
                }
                else
                if (resp != null && resp.Response["TechSSP"] != null)
                {
                    _dsTech = resp.Response["TechSSP"].DataSet;
                }
            }

            // The total comes from the first row of the CountDocIn table, column RowsCount.
            // Example: a CountDocIn row holding 57 returns 57 whatever the page size. No table or
            // no row leaves RowsCount at 0.
            if (VarsHelper._firstRun == true)
            {
                ds = VarsHelper._init.DataSetDocInCount;

                if (ds != null && ds.Tables.Count > 0 && ds.Tables["Count" + name] != null && ds.Tables["Count" + name].Rows.Count > 0)
                {
                    RowsCount = CommonHelper.ToInt32(ds.Tables["Count" + name].Rows[0]["RowsCount"]);
                }
            }
            else
            if (resp != null && resp.Response["Count" + name] != null)
            {
                ds = resp.Response["Count" + name].DataSet;

                if (ds != null && ds.Tables.Count > 0 && ds.Tables["Count" + name] != null && ds.Tables["Count" + name].Rows.Count > 0)
                {
                    RowsCount = CommonHelper.ToInt32(ds.Tables["Count" + name].Rows[0]["RowsCount"]);
                }
            }
            // Cleared only after every first-run branch above has read the flag, so the preloaded
            // sets are used for exactly one call and each later call queries GetUniformDocIn.
            VarsHelper._firstRun = false;
            return RowsCount;
        }
        
        /// <summary>
        /// STAR counterpart of FillDocIn. It fetches the "DocInSTAR" table through GetDocInSTAR,
        /// has no _ssp argument, and uses the same DocInfo mapping.
        /// </summary>
        private void FillDocInSTAR(int _modeID, int _partnerID, int _page, int _pageSize, int _filter, DateTime? _dateStart, DateTime? _dateEnd, int _status)
        {
            DataSet dsDocInSTAR = new DataSet();
            // Reset first so an empty result shows no documents from an earlier page or mode.
            _lstDocIn = new List<DocInfo>();

            string name = "DocInSTAR";
            dsDocInSTAR = GetDocInSTAR(name, _modeID, _partnerID, _page, _pageSize, _filter, _dateStart, _dateEnd, _status);
            if (dsDocInSTAR != null && dsDocInSTAR.Tables.Count > 0 && dsDocInSTAR.Tables[name].Rows.Count > 0)
                {
                    _lstDocIn =
                        (from row in dsDocInSTAR.Tables[name].AsEnumerable()
                         select new DocInfo()
                                    {
                                        ID = CommonHelper.ToInt64(row.Field<Object>("SN")),
                                        UserID = CommonHelper.ToInt32(row.Field<Object>("SN_Users")),
                                        CertID = CommonHelper.ToInt32(row.Field<Object>("SN_Certs")),
                                        RecipientID = CommonHelper.ToInt32(row.Field<Object>("SN_Recipient")),
                                        GroupID = CommonHelper.ToInt32(row.Field<Object>("SN_Group")),
                                        CompanyID = CommonHelper.ToInt32(row.Field<Object>("SN_Company")),
                                        XsdTypeID = CommonHelper.ToInt32(row.Field<Object>("SN_XsdType")), 
                                        XsdFileID = CommonHelper.ToInt32(row.Field<Object>("SN_XsdFiles")),
                                        StatusID = CommonHelper.ToInt32(row.Field<Object>("SN_Status")),
                                        Date = CommonHelper.ToDateTime(row.Field<Object>("dDateTime")),
                                        Number = CommonHelper.ToString(row.Field<Object>("szNumber")),
                                        Name = CommonHelper.ToString(row.Field<Object>("szName")),
                                        Fio = CommonHelper.ToString(row.Field<Object>("szFio")),
                                        Company = CommonHelper.ToString(row.Field<Object>("szCompany")),
                                        Status = CommonClientHelper.StatusToCode(CommonHelper.ToInt32(row.Field<Object>("SN_Status"))),
                                        StatusInfo = CommonClientHelper.StatusToString(CommonHelper.ToInt32(row.Field<Object>("SN_Status"))),
                                        FileSize = CommonHelper.ToInt64(row.Field<Object>("nFileSize")),
                                        FileSizeSign = CommonHelper.ToInt64(row.Field<Object>("nFileSizeSign")),
                                        FileSizeEncrypt = CommonHelper.ToInt64(row.Field<Object>("nFileSizeEncrypt")),
                                        Sign = CommonHelper.ToInt32(row.Field<Object>("btSign")),
                                        Encrypt = CommonHelper.ToInt32(row.Field<Object>("btEncrypt"))
                                    }).ToList();
                }
        }

        /// <summary>
        /// STAR counterpart of FillUniformDocIn, but with no first-run path: it always calls
        /// GetUniformDocInSTAR. It reads the page, the TechSTAR set and the CountDocInSTAR total
        /// from the one response.
        /// </summary>
        private int FillUniformDocInSTAR(int _modeID, int _partnerID, int _page, int _pageSize, int _filter, DateTime? _dateStart, DateTime? _dateEnd, int _status)
        {
            SqlResponse resp = new SqlResponse();
            DataSet ds = new DataSet();
            // Cleared so _dsTech is null whenever the response has no TechSTAR entry.
            _dsTech = null;
            _lstDocIn = new List<DocInfo>();

            string name = "DocInSTAR";
            resp = GetUniformDocInSTAR(name, _modeID, _partnerID, _page, _pageSize, _filter, _dateStart, _dateEnd, _status);
            if (resp != null && resp.Response[name] != null)
            {
                ds = resp.Response[name].DataSet;

                // Only a present DocInSTAR table with at least one row replaces the empty list
                // assigned above.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[name] != null && ds.Tables[name].Rows.Count > 0)
                {
                    _lstDocIn =
                        (from row in ds.Tables[name].AsEnumerable()
                         select new DocInfo()
                         {
                             ID = CommonHelper.ToInt64(row.Field<Object>("SN")),
                             UserID = CommonHelper.ToInt32(row.Field<Object>("SN_Users")),
                             CertID = CommonHelper.ToInt32(row.Field<Object>("SN_Certs")),
                             RecipientID = CommonHelper.ToInt32(row.Field<Object>("SN_Recipient")),
                             GroupID = CommonHelper.ToInt32(row.Field<Object>("SN_Group")),
                             CompanyID = CommonHelper.ToInt32(row.Field<Object>("SN_Company")),
                             XsdTypeID = CommonHelper.ToInt32(row.Field<Object>("SN_XsdType")),
                             XsdFileID = CommonHelper.ToInt32(row.Field<Object>("SN_XsdFiles")),
                             StatusID = CommonHelper.ToInt32(row.Field<Object>("SN_Status")),
                             Date = CommonHelper.ToDateTime(row.Field<Object>("dDateTime")),
                             Number = CommonHelper.ToString(row.Field<Object>("szNumber")),
                             Name = CommonHelper.ToString(row.Field<Object>("szName")),
                             Fio = CommonHelper.ToString(row.Field<Object>("szFio")),
                             Company = CommonHelper.ToString(row.Field<Object>("szCompany")),
                             Status = CommonClientHelper.StatusToCode(CommonHelper.ToInt32(row.Field<Object>("SN_Status"))),
                             StatusInfo = CommonClientHelper.StatusToString(CommonHelper.ToInt32(row.Field<Object>("SN_Status"))),
                             FileSize = CommonHelper.ToInt64(row.Field<Object>("nFileSize")),
                             FileSizeSign = CommonHelper.ToInt64(row.Field<Object>("nFileSizeSign")),
                             FileSizeEncrypt = CommonHelper.ToInt64(row.Field<Object>("nFileSizeEncrypt")),
                             Sign = CommonHelper.ToInt32(row.Field<Object>("btSign")),
                             Encrypt = CommonHelper.ToInt32(row.Field<Object>("btEncrypt"))
                         }).ToList();
                }
            }

            // The technical set is taken independently of the document table, so _dsTech can be
            // filled even when the page has no documents.
            if (resp != null && resp.Response["TechSTAR"] != null)
            {
                _dsTech = resp.Response["TechSTAR"].DataSet;
            }

            // The total is read from the first row of the CountDocInSTAR table, column RowsCount.
            // It is returned directly instead of through a local counter.
            if (resp != null && resp.Response["Count" + name] != null)
            {
                ds = resp.Response["Count" + name].DataSet;

                if (ds != null && ds.Tables.Count > 0 && ds.Tables["Count" + name] != null && ds.Tables["Count" + name].Rows.Count > 0)
                {
                    return CommonHelper.ToInt32(ds.Tables["Count" + name].Rows[0]["RowsCount"]);
                }
            }
            
            // Reached when the response, the count entry, the table or its first row is missing,
            // so callers get 0 as the total.
            return 0;
        }

        /// <summary>
        /// Returns document and technical pairs for the given mode. Each row of the result becomes
        /// one DocTechInfo, and the list is empty when nothing comes back.
        /// </summary>
        private List<DocTechInfo> NewTech(codeMode _mode)
        {
            List<DocTechInfo> lstTech = new List<DocTechInfo>();

            DataSet dsTech = new DataSet();
            string nameSP = "";

            // MIG, STAR and SSP each map to their own "TechRequireUpdate" name. The same string is
            // later used to find the result table, so procedure and table names must match.
            if (_mode == codeMode.MIG)
            {
                nameSP = "TechRequireUpdateMIG";
            }
            else
                if (_mode == codeMode.STAR)
                {
                    nameSP = "TechRequireUpdateSTAR";
                }
                else
                    if (_mode == codeMode.SSP)
                    {
                        nameSP = "TechRequireUpdateSSP";
                    }

            dsTech = GetTechRequireUpdate(nameSP);

            if (dsTech != null && dsTech.Tables.Count > 0 && dsTech.Tables[nameSP].Rows.Count > 0)
            {
                foreach (DataRow row in dsTech.Tables[nameSP].Rows)
                {
                    DocTechInfo doctech = new DocTechInfo();

                    // Only ID, Number, UserID and RecipientID of the document are set. Callers get
                    // a partial DocInfo, not the full record built by the loaders above.
                    doctech.Doc = new DocInfo();
                    doctech.Doc.ID = CommonHelper.ToInt64(row["SN_Document"]);
                    doctech.Doc.Number = CommonHelper.ToString(row["szNumberDoc"]);
                    doctech.Doc.UserID = CommonHelper.ToInt32(row["SN_Users"]);
                    doctech.Doc.RecipientID = CommonHelper.ToInt32(row["SN_Recipient"]);

                    // The two receive flags are read as integers from btReceiveUsers and
                    // btReceiveRecipient. The technical number comes from szNumberTech, while the
                    // document number comes from szNumberDoc in the same row.
                    doctech.Tech = new TechInfo();
                    doctech.Tech.ID = CommonHelper.ToInt32(row["SN"]);
                    doctech.Tech.Number = CommonHelper.ToString(row["szNumberTech"]);
                    doctech.Tech.ReceiveUser = CommonHelper.ToInt32(row["btReceiveUsers"]);
                    doctech.Tech.ReceiveRecipient = CommonHelper.ToInt32(row["btReceiveRecipient"]);

                    lstTech.Add(doctech);
                }
            }

            return lstTech;
        }

        /// <summary>
        /// Returns the full paths of the .xtdd and .zip files in the current client's FCSM outbox
        /// folder. If the folder is missing, it is created and an empty list is returned.
        /// </summary>
        private List<String> NewDocOutFCSM()
        {
            // Runs before UserSettings.Default.ConfigList is indexed below.
            InitConfig();
            List<String> lstDocOut = new List<String>();
            String docOut = String.Empty;
            
            // The path is Root, Docs, FCSM and OutboxInit from the ConfigList entry at
            // VarsHelper._clientID, joined with backslashes and ending in one.
            docOut = UserSettings.Default.ConfigList[VarsHelper._clientID].Root + "\\" +
                     UserSettings.Default.ConfigList[VarsHelper._clientID].Docs + "\\" +
                     UserSettings.Default.ConfigList[VarsHelper._clientID].FCSM + "\\" +
                     UserSettings.Default.ConfigList[VarsHelper._clientID].OutboxInit + "\\";
            // The joined path is normalized by CommonHelper.OneSlash before it is tested or
            // created.
            docOut = CommonHelper.OneSlash(docOut, true);

            if (Directory.Exists(docOut))
            {
                DirectoryInfo diDir = new DirectoryInfo(docOut);
                // GetFiles searches only the top directory. As with any three-letter extension
                // pattern in GetFiles, "*.xtdd" matches only that exact four-letter extension,
                // while "*.zip" below also matches extensions that merely begin with zip.
                FileInfo[] files = diDir.GetFiles("*.xtdd");
                if (files.Length != 0)
                {
                    foreach (var file in files)
                    {
                        lstDocOut.Add(file.FullName);
                    }
                }

                DirectoryInfo diDirZip = new DirectoryInfo(docOut);
                // The zip files are appended after all .xtdd files, so callers see every .xtdd
                // path before any .zip path.
                files = diDirZip.GetFiles("*.zip");
                if (files.Length != 0)
                {
                    foreach (var file in files)
                    {
                        lstDocOut.Add(file.FullName);
                    }
                }
            }
            else
            {
                // The folder is created on first use so later runs find it. This call returns the
                // empty list.
                Directory.CreateDirectory(docOut);
            }

            return lstDocOut;
        }
    }
}
