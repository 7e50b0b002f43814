/*
 * Builds and binds the main window's lists for each work mode and for two settings screens. The
 * lists are the mode list (lstMode), the partner list and the group list, and they are refilled
 * when the user switches to MIG, STAR, SSP or FCSM. Each lstModeFill method records the mode in
 * _mainMode and shows that mode's Start or Stop toolbar button according to the _autoMode flags.
 * It hides the other modes' buttons, rebuilds the ModeInfo entries, selects the first entry, and
 * calls the matching FillList methods. Those methods turn the shared DataSets in VarsHelper._init
 * into cached UserInfo lists, rebuilt only under the rule in their shared condition. The
 * breadcrumb in txtPath is written last.
 */
using System.Data;
using System.Linq;

namespace Valdeto.Mig
{
    public partial class MainClient : System.Windows.Window, System.Windows.Forms.IWin32Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        //
        // Аннотация:
        //     Загрузка служебные данные ФК для СМ
        private void lstModeFillConfigSSP()
        {
            // BeginInit and EndInit bracket the swap of the list's source. The selection is set
            // only after EndInit, once Items reflects the new list.
            lstModeConfigSSP.BeginInit();
            // A new list replaces the earlier one on each call, so opening this settings screen
            // again still shows exactly one entry rather than adding a duplicate.
            this._lstModeConfigSSP = new System.Collections.Generic.List<Valdeto.Mig.Model.ModeConfig>();
            Valdeto.Mig.Model.ModeConfig item = new Valdeto.Mig.Model.ModeConfig
            {
                Name = "Участники ЭДО (все)",
                Key = "Partner"
            };
            // The single ModeConfig entry uses Key "Partner". Key is the value code can match on,
            // while Name is only the text shown.
            this._lstModeConfigSSP.Add(item);
            this.lstModeConfigSSP.ItemsSource = this._lstModeConfigSSP;
            lstModeConfigSSP.EndInit();
            // Items holds the one entry added above, so the count is 1 and index 0 selects it. The
            // check only matters if the entry list is ever made empty.
            if (this.lstModeConfigSSP.Items.Count > 0)
            {
                lstModeConfigSSP.SelectedIndex = 0;
            }
            // The partner list of the settings tab is refreshed only after the mode entry is
            // selected, so the tab shows current partner data as soon as it opens.
            lstModeFillConfigSSPUpdate();
            // The tab is chosen directly, so the partner tab is shown even if selecting the mode
            // entry changed nothing.
            tabControlConfigSSP.SelectedItem = tabConfigSSPPartnerAll;
            txtPath.Text = "Настройки судебных приставов \\ Участники ЭДО (все)";
        }

        //
        // Аннотация:
        //     Загрузка служебные данные ФК для СМ
        private void lstModeFillConfigSSPUpdate()
        {
            lstConfigSSPPartner.BeginInit();
            // The fill runs before binding, so ItemsSource receives whatever _lstConfigPartnerSSP
            // holds after the fill, whether newly built or kept from before.
            FillListConfigPartnerSSP();
            lstConfigSSPPartner.ItemsSource = _lstConfigPartnerSSP;
            // A null list and an empty list are treated alike: both hide the caption. For example,
            // a fill that finds no rows leaves Count at 0, so the caption is hidden; with three
            // partners it is visible.
            if (this._lstConfigPartnerSSP == null || this._lstConfigPartnerSSP.Count == 0)
            {
                txtConfigSSPPartner.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                txtConfigSSPPartner.Visibility = System.Windows.Visibility.Visible;
            }
            lstConfigSSPPartner.EndInit();
            int count = lstConfigSSPPartner.Items.Count;
            // _configMode is true only for the duration of the selection reset below. WPF raises
            // SelectionChanged synchronously on that assignment, so any handler reading the flag
            // during this change sees true, and sees false for later user clicks.
            this._configMode = true;
            // An index of -1 leaves no partner selected after the refill, so no stale row from the
            // earlier list stays highlighted.
            lstConfigSSPPartner.SelectedIndex = -1;
            this._configMode = false;
        }

        //
        // Аннотация:
        //     Загрузка служебные данные ФК для СМ
        private void lstModeFillConfigFCSM()
        {
            lstModeConfigFCSM.BeginInit();
            // As in the SSP settings screen, the list is rebuilt from scratch and holds a single
            // ModeConfig entry, here with Key "Folder".
            this._lstModeConfigFCSM = new System.Collections.Generic.List<Valdeto.Mig.Model.ModeConfig>();
            Valdeto.Mig.Model.ModeConfig item = new Valdeto.Mig.Model.ModeConfig
            {
                Name = "Настройка папок",
                Key = "Folder"
            };
            this._lstModeConfigFCSM.Add(item);
            this.lstModeConfigFCSM.ItemsSource = this._lstModeConfigFCSM;
            lstModeConfigFCSM.EndInit();
            // With the one entry just added the count is 1, so the first and only entry is
            // selected.
            if (this.lstModeConfigFCSM.Items.Count > 0)
            {
                lstModeConfigFCSM.SelectedIndex = 0;
            }
            // Unlike the SSP settings screen, no partner refresh follows; only the folder settings
            // tab is selected.
            tabControlConfigFCSM.SelectedItem = tabConfigFCSMFolder;
            // The breadcrumb text is written after the tab switch, so it matches the tab now
            // shown.
            txtPath.Text = "Отчетность в Банк России \\ Настройка папок";
        }

        //
        // Аннотация:
        //     Обновление
        private void RefreshEnabled()
        {
            // HasFlag is true when every bit of _mainMode is set in _autoMode. For example, with
            // _autoMode containing STAR and _mainMode equal to STAR, Refresh is disabled. After
            // switching to MIG without the MIG bit, Refresh is enabled again.
            if (_autoMode.HasFlag(_mainMode))
            {
                toolRefresh.IsEnabled = false;
            }
            else
            {
                toolRefresh.IsEnabled = true;
            }
        }

        //
        // Аннотация:
        //     Загрузка служебные данные для МИГ
        private void lstModeFillMIG()
        {
            // _mainMode is set to MIG here; RefreshEnabled compares it against the _autoMode flags
            // to decide the Refresh button state.
            _mainMode = Enums.codeMode.MIG;
            // Only one of the two MIG buttons is visible. Stop shows while MIG is among the
            // automatic modes, and Start shows when it is not.
            if (_autoMode.HasFlag(Enums.codeMode.MIG))
            {
                toolRobotMIGStart.Visibility = System.Windows.Visibility.Hidden;
                toolRobotMIGStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                toolRobotMIGStart.Visibility = System.Windows.Visibility.Visible;
                toolRobotMIGStop.Visibility = System.Windows.Visibility.Hidden;
            }
            // The buttons of the other three modes are hidden. Each of the four lstModeFill
            // methods does the same for its own mode, so at most one mode's Start/Stop pair is
            // visible at a time.
            toolRobotSTARStart.Visibility = System.Windows.Visibility.Hidden;
            toolRobotSTARStop.Visibility = System.Windows.Visibility.Hidden;
            toolRobotSSPStart.Visibility = System.Windows.Visibility.Hidden;
            toolRobotSSPStop.Visibility = System.Windows.Visibility.Hidden;
            toolRobotFCSMStart.Visibility = System.Windows.Visibility.Hidden;
            toolRobotFCSMStop.Visibility = System.Windows.Visibility.Hidden;
            lstMode.BeginInit();
            // A fresh list is built on each switch, so lstMode never keeps entries from the
            // previously shown mode.
            _lstMode = new System.Collections.Generic.List<Valdeto.Mig.Model.ModeInfo>();
            // Every ModeInfo entry starts with RawDoc, RawTech and RawDocTech at zero. The entries
            // are in display order: Inbox, then its Inbox_ subtypes, then Outbox and its Outbox_
            // subtypes.
            Valdeto.Mig.Model.ModeInfo item = new Valdeto.Mig.Model.ModeInfo
            {
                Name = "Входящие",
                Key = "Inbox",
                RawDoc = 0,
                RawTech = 0,
                RawDocTech = 0
            };
            _lstMode.Add(item);
            item = new Valdeto.Mig.Model.ModeInfo
            {
                Name = "Формат РКИ",
                Key = "Inbox_RKI",
                RawDoc = 0,
                RawTech = 0,
                RawDocTech = 0
            };
            _lstMode.Add(item);
            item = new Valdeto.Mig.Model.ModeInfo
            {
                Name = "Формат Регистраторы-НД-ЦД",
                Key = "Inbox_RND",
                RawDoc = 0,
                RawTech = 0,
                RawDocTech = 0
            };
            _lstMode.Add(item);
            item = new Valdeto.Mig.Model.ModeInfo
            {
                Name = "Формат Приема-передачи реестра",
                Key = "Inbox_TRF",
                RawDoc = 0,
                RawTech = 0,
                RawDocTech = 0
            };
            _lstMode.Add(item);
            item = new Valdeto.Mig.Model.ModeInfo
            {
                Name = "Неформализованные",
                Key = "Inbox_NFD",
                RawDoc = 0,
                RawTech = 0,
                RawDocTech = 0
            };
            _lstMode.Add(item);
            item = new Valdeto.Mig.Model.ModeInfo
            {
                Name = "Исходящие",
                Key = "Outbox",
                RawDoc = 0,
                RawTech = 0,
                RawDocTech = 0
            };
            _lstMode.Add(item);
            // This Name repeats the one used under Inbox, so Key is what tells the Inbox_RKI entry
            // apart from the Outbox_RKI entry.
            item = new Valdeto.Mig.Model.ModeInfo
            {
                Name = "Формат РКИ",
                Key = "Outbox_RKI",
                RawDoc = 0,
                RawTech = 0,
                RawDocTech = 0
            };
            _lstMode.Add(item);
            item = new Valdeto.Mig.Model.ModeInfo
            {
                Name = "Формат Регистраторы-НД-ЦД",
                Key = "Outbox_RND",
                RawDoc = 0,
                RawTech = 0,
                RawDocTech = 0
            };
            _lstMode.Add(item);
            item = new Valdeto.Mig.Model.ModeInfo
            {
                Name = "Формат Приема-передачи реестра",
                Key = "Outbox_TRF",
                RawDoc = 0,
                RawTech = 0,
                RawDocTech = 0
            };
            _lstMode.Add(item);
            item = new Valdeto.Mig.Model.ModeInfo
            {
                Name = "Неформализованные",
                Key = "Outbox_NFD",
                RawDoc = 0,
                RawTech = 0,
                RawDocTech = 0
            };
            _lstMode.Add(item);
            // The list is bound only after all ten entries are added, so the control sees the
            // complete set when EndInit runs.
            lstMode.ItemsSource = _lstMode;
            lstMode.EndInit();
            // With ten entries the count is above zero, so index 0 selects the Inbox entry; this
            // matches the breadcrumb set at the end of the method.
            if (lstMode.Items.Count > 0)
            {
                lstMode.SelectedIndex = 0;
            }
            lstPartner.BeginInit();
            // Only the MIG partner fill is wrapped here. An exception is shown in a message box
            // and the method carries on. If the fill throws after it has reset _lstPartnerMIG to a
            // new empty list, the copy and binding below work with that empty list.
            try
            {
                FillListPartnerMIG();
            }
            catch (System.Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
            // CopyPartners runs after the fill, so _lstFullPartnerMIG holds what was just loaded.
            // The bound list and the copy are kept in separate fields.
            _lstFullPartnerMIG = CopyPartners(_lstPartnerMIG);
            lstPartner.ItemsSource = _lstPartnerMIG;
            if (this._lstPartnerMIG == null || this._lstPartnerMIG.Count == 0)
            {
                txtPartner.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                txtPartner.Visibility = System.Windows.Visibility.Visible;
            }
            lstPartner.EndInit();
            int count = lstPartner.Items.Count;
            // The group list is filled and bound, but both it and its caption are hidden in this
            // mode.
            lstGroup.BeginInit();
            FillListGroupMIG();
            lstGroup.ItemsSource = _lstGroupMIG;
            txtGroup.Visibility = System.Windows.Visibility.Hidden;
            lstGroup.Visibility = System.Windows.Visibility.Hidden;
            lstGroup.EndInit();
            // The breadcrumb names the Inbox entry that was selected above.
            txtPath.Text = "МИГ \\ Входящие";
        }

        //
        // Аннотация:
        //     Загрузка служебные данные для СТАР
        private void lstModeFillSTAR()
        {
            // _mainMode becomes STAR; the button logic below mirrors the MIG case but keys on the
            // STAR flag.
            _mainMode = Enums.codeMode.STAR;
            if (_autoMode.HasFlag(Enums.codeMode.STAR))
            {
                toolRobotSTARStart.Visibility = System.Windows.Visibility.Hidden;
                toolRobotSTARStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                toolRobotSTARStart.Visibility = System.Windows.Visibility.Visible;
                toolRobotSTARStop.Visibility = System.Windows.Visibility.Hidden;
            }
            toolRobotMIGStart.Visibility = System.Windows.Visibility.Hidden;
            toolRobotMIGStop.Visibility = System.Windows.Visibility.Hidden;
            toolRobotSSPStart.Visibility = System.Windows.Visibility.Hidden;
            toolRobotSSPStop.Visibility = System.Windows.Visibility.Hidden;
            toolRobotFCSMStart.Visibility = System.Windows.Visibility.Hidden;
            toolRobotFCSMStop.Visibility = System.Windows.Visibility.Hidden;
            lstMode.BeginInit();
            _lstMode = new System.Collections.Generic.List<Valdeto.Mig.Model.ModeInfo>();
            Valdeto.Mig.Model.ModeInfo item = new Valdeto.Mig.Model.ModeInfo
            {
                Name = "Входящие",
                Key = "Inbox",
                RawDoc = 0,
                RawTech = 0,
                RawDocTech = 0
            };
            _lstMode.Add(item);
            // The STAR mode has two formats per direction, keyed Inbox_STAR and Inbox_ZENITH. The
            // matching Outbox_ keys come after the Outbox entry.
            item = new Valdeto.Mig.Model.ModeInfo
            {
                Name = "Формат СТАР (MELNOVIK)",
                Key = "Inbox_STAR",
                RawDoc = 0,
                RawTech = 0,
                RawDocTech = 0
            };
            _lstMode.Add(item);
            item = new Valdeto.Mig.Model.ModeInfo
            {
                Name = "Формат СТАР (Зенит)",
                Key = "Inbox_ZENITH",
                RawDoc = 0,
                RawTech = 0,
                RawDocTech = 0
            };
            _lstMode.Add(item);
            item = new Valdeto.Mig.Model.ModeInfo
            {
                Name = "Исходящие",
                Key = "Outbox",
                RawDoc = 0,
                RawTech = 0,
                RawDocTech = 0
            };
            _lstMode.Add(item);
            item = new Valdeto.Mig.Model.ModeInfo
            {
                Name = "Формат СТАР (MELNOVIK)",
                Key = "Outbox_STAR",
                RawDoc = 0,
                RawTech = 0,
                RawDocTech = 0
            };
            _lstMode.Add(item);
            item = new Valdeto.Mig.Model.ModeInfo
            {
                Name = "Формат СТАР (Зенит)",
                Key = "Outbox_ZENITH",
                RawDoc = 0,
                RawTech = 0,
                RawDocTech = 0
            };
            _lstMode.Add(item);
            // All six entries are bound in one step before EndInit.
            lstMode.ItemsSource = _lstMode;
            lstMode.EndInit();
            if (lstMode.Items.Count > 0)
            {
                lstMode.SelectedIndex = 0;
            }
            lstPartner.BeginInit();
            // This fill is not wrapped in try/catch, so an exception from it leaves the method
            // here, before the partner list is bound or the group list is filled.
            FillListPartnerSTAR();
            // The copy is taken after the fill, so _lstFullPartnerSTAR matches the list bound on
            // the next line.
            _lstFullPartnerSTAR = CopyPartners(_lstPartnerSTAR);
            lstPartner.ItemsSource = _lstPartnerSTAR;
            if (this._lstPartnerSTAR == null || this._lstPartnerSTAR.Count == 0)
            {
                txtPartner.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                txtPartner.Visibility = System.Windows.Visibility.Visible;
            }
            lstPartner.EndInit();
            int count = lstPartner.Items.Count;
            lstGroup.BeginInit();
            // STAR groups are read from their own DataSet, then bound and kept hidden, as in the
            // MIG case.
            FillListGroupSTAR();
            lstGroup.ItemsSource = _lstGroupSTAR;
            txtGroup.Visibility = System.Windows.Visibility.Hidden;
            lstGroup.Visibility = System.Windows.Visibility.Hidden;
            lstGroup.EndInit();
            // The breadcrumb names the Inbox entry that was selected above.
            txtPath.Text = "СТАР \\ Входящие";
        }

        //
        // Аннотация:
        //     Загрузка служебные данные для СМ
        private void lstModeFillSSP()
        {
            // _mainMode becomes SSP; the Start/Stop choice follows the SSP bit of _autoMode.
            _mainMode = Enums.codeMode.SSP;
            if (_autoMode.HasFlag(Enums.codeMode.SSP))
            {
                toolRobotSSPStart.Visibility = System.Windows.Visibility.Hidden;
                toolRobotSSPStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                toolRobotSSPStart.Visibility = System.Windows.Visibility.Visible;
                toolRobotSSPStop.Visibility = System.Windows.Visibility.Hidden;
            }
            toolRobotMIGStart.Visibility = System.Windows.Visibility.Hidden;
            toolRobotMIGStop.Visibility = System.Windows.Visibility.Hidden;
            toolRobotSTARStart.Visibility = System.Windows.Visibility.Hidden;
            toolRobotSTARStop.Visibility = System.Windows.Visibility.Hidden;
            toolRobotFCSMStart.Visibility = System.Windows.Visibility.Hidden;
            toolRobotFCSMStop.Visibility = System.Windows.Visibility.Hidden;
            lstMode.BeginInit();
            _lstMode = new System.Collections.Generic.List<Valdeto.Mig.Model.ModeInfo>();
            // The SSP mode has only the two top-level entries, Inbox and Outbox, with no format
            // subtypes.
            Valdeto.Mig.Model.ModeInfo item = new Valdeto.Mig.Model.ModeInfo
            {
                Name = "Входящие",
                Key = "Inbox",
                RawDoc = 0,
                RawTech = 0,
                RawDocTech = 0
            };
            _lstMode.Add(item);
            item = new Valdeto.Mig.Model.ModeInfo
            {
                Name = "Исходящие",
                Key = "Outbox",
                RawDoc = 0,
                RawTech = 0,
                RawDocTech = 0
            };
            _lstMode.Add(item);
            lstMode.ItemsSource = _lstMode;
            lstMode.EndInit();
            if (lstMode.Items.Count > 0)
            {
                lstMode.SelectedIndex = 0;
            }
            lstPartner.BeginInit();
            // The SSP partner fill is unguarded; an exception here stops the method before
            // binding.
            FillListPartnerSSP();
            // The full copy is taken after the fill, as in the other modes.
            _lstFullPartnerSSP = CopyPartners(_lstPartnerSSP);
            lstPartner.ItemsSource = _lstPartnerSSP;
            if (this._lstPartnerSSP == null || this._lstPartnerSSP.Count == 0)
            {
                txtPartner.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                txtPartner.Visibility = System.Windows.Visibility.Visible;
            }
            lstPartner.EndInit();
            int count = lstPartner.Items.Count;
            lstGroup.BeginInit();
            // FillListGroupSSP reads no data, so _lstGroupSSP is empty or an earlier list, and the
            // group list stays hidden anyway.
            FillListGroupSSP();
            lstGroup.ItemsSource = _lstGroupSSP;
            txtGroup.Visibility = System.Windows.Visibility.Hidden;
            lstGroup.Visibility = System.Windows.Visibility.Hidden;
            lstGroup.EndInit();
            txtPath.Text = "Судебные приставы \\ Входящие";
        }

        //
        // Аннотация:
        //     Загрузка служебные данные для ФКСМ
        private void lstModeFillFCSM()
        {
            // _mainMode becomes FCSM; only the FCSM Start/Stop pair can be visible after this
            // method.
            _mainMode = Enums.codeMode.FCSM;
            if (_autoMode.HasFlag(Enums.codeMode.FCSM))
            {
                toolRobotFCSMStart.Visibility = System.Windows.Visibility.Hidden;
                toolRobotFCSMStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                toolRobotFCSMStart.Visibility = System.Windows.Visibility.Visible;
                toolRobotFCSMStop.Visibility = System.Windows.Visibility.Hidden;
            }
            toolRobotMIGStart.Visibility = System.Windows.Visibility.Hidden;
            toolRobotMIGStop.Visibility = System.Windows.Visibility.Hidden;
            toolRobotSTARStart.Visibility = System.Windows.Visibility.Hidden;
            toolRobotSTARStop.Visibility = System.Windows.Visibility.Hidden;
            toolRobotSSPStart.Visibility = System.Windows.Visibility.Hidden;
            toolRobotSSPStop.Visibility = System.Windows.Visibility.Hidden;
            lstMode.BeginInit();
            _lstMode = new System.Collections.Generic.List<Valdeto.Mig.Model.ModeInfo>();
            // A single entry with Key "Fcsm" makes up the whole mode list, so there are no Inbox
            // or format entries.
            Valdeto.Mig.Model.ModeInfo item = new Valdeto.Mig.Model.ModeInfo
            {
                Name = "Исходящие",
                Key = "Fcsm",
                RawDoc = 0,
                RawTech = 0,
                RawDocTech = 0
            };
            _lstMode.Add(item);
            lstMode.ItemsSource = _lstMode;
            lstMode.EndInit();
            if (this.lstMode.Items.Count > 0)
            {
                lstMode.SelectedIndex = 0;
            }
            lstPartner.BeginInit();
            // Setting ItemsSource to null empties the partner list. No partner or group fill runs
            // in this mode, so the lists of the previous mode are no longer shown.
            lstPartner.ItemsSource = null;
            lstPartner.EndInit();
            // The partner caption, group caption and group list are all hidden, since this mode
            // has no partner or group data.
            txtPartner.Visibility = System.Windows.Visibility.Hidden;
            txtGroup.Visibility = System.Windows.Visibility.Hidden;
            lstGroup.Visibility = System.Windows.Visibility.Hidden;
            txtPath.Text = "Отчетность в Банк России \\ Исходящие";
        }

        //
        // Аннотация:
        //     Загрузка партнеров для СМ
        private void FillListPartnerSSP()
        {
            System.Data.DataSet dataSet = new System.Data.DataSet();
            // The cached list is rebuilt when it is still null, when _firstRun is false, or when
            // _config is set. For example, with _firstRun true, _config false and a list already
            // built, nothing runs and the earlier list is kept. With _config true, the list is
            // rebuilt every time.
            if (this._lstPartnerSSP == null || !this._firstRun || _config)
            {
                // The list is reset to empty before reading, so a missing DataSet or a table with
                // zero rows leaves an empty list rather than null or stale entries.
                this._lstPartnerSSP = new System.Collections.Generic.List<Valdeto.Mig.Model.UserInfo>();
                string tableName = "PartnerSSP";
                // The DataSet comes from the shared VarsHelper._init object; this method only
                // reads it and builds a new list from it.
                dataSet = Valdeto.Mig.Utilites.VarsHelper._init.DataSetPartnerSSP;
                // Rows are mapped only when the DataSet exists, has at least one table, and the
                // PartnerSSP table has at least one row; otherwise the empty list from above
                // stays.
                if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[tableName].Rows.Count > 0)
                {
                    // Each row becomes one partner. The id, company, certificate, name and email
                    // columns go through CommonHelper conversions. UserGroup is User so
                    // partners can be told apart from group entries, which use Group. Counters
                    // start at zero.
                    this._lstPartnerSSP = dataSet.Tables[tableName].AsEnumerable().Select((System.Data.DataRow row) => new Valdeto.Mig.Model.UserInfo
                    {
                        ID = Valdeto.Mig.Utilites.CommonHelper.ToInt32(row.Field<object>("SN_Users")),
                        CompanyID = Valdeto.Mig.Utilites.CommonHelper.ToInt32(row.Field<object>("SN_Company")),
                        CertID = Valdeto.Mig.Utilites.CommonHelper.ToInt32(row.Field<object>("SN_Certs")),
                        X509 = Valdeto.Mig.Utilites.CommonHelper.ToX509Certificate2(row.Field<object>("szCert")),
                        Name = Valdeto.Mig.Utilites.CommonHelper.ToString(row.Field<object>("szFio")),
                        Company = Valdeto.Mig.Utilites.CommonHelper.ToString(row.Field<object>("szCompany")),
                        Email = Valdeto.Mig.Utilites.CommonHelper.ToString(row.Field<object>("szNoticeEmail")),
                        UserGroup = Valdeto.Mig.Model.codeUserGroup.User,
                        RawDoc = 0,
                        RawTech = 0,
                        RawDocTech = 0
                    }).ToList();
                }
            }
        }

        //
        // Аннотация:
        //     Загрузка партнеров для МИГ
        private void FillListPartnerMIG()
        {
            System.Data.DataSet dataSet = new System.Data.DataSet();
            // Same caching rule as the SSP partner fill: rebuild when the list is null, when
            // _firstRun is false, or when _config is true.
            if (this._lstPartnerMIG == null || !this._firstRun || _config)
            {
                // Reset first, so that with no usable data the result is an empty list. This is
                // the state lstModeFillMIG sees if the code below throws.
                this._lstPartnerMIG = new System.Collections.Generic.List<Valdeto.Mig.Model.UserInfo>();
                string tableName = "PartnerMIG";
                // FillListConfigPartnerMIG reads this same DataSet and PartnerMIG table but builds
                // its own separate list.
                dataSet = Valdeto.Mig.Utilites.VarsHelper._init.DataSetPartnerMIG;
                if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[tableName].Rows.Count > 0)
                {
                    // The mapping matches the SSP partner fill column for column, reading from the
                    // PartnerMIG table instead. Each row yields one UserInfo with UserGroup User
                    // and zeroed counters.
                    this._lstPartnerMIG = dataSet.Tables[tableName].AsEnumerable().Select((System.Data.DataRow row) => new Valdeto.Mig.Model.UserInfo
                    {
                        ID = Valdeto.Mig.Utilites.CommonHelper.ToInt32(row.Field<object>("SN_Users")),
                        CompanyID = Valdeto.Mig.Utilites.CommonHelper.ToInt32(row.Field<object>("SN_Company")),
                        CertID = Valdeto.Mig.Utilites.CommonHelper.ToInt32(row.Field<object>("SN_Certs")),
                        X509 = Valdeto.Mig.Utilites.CommonHelper.ToX509Certificate2(row.Field<object>("szCert")),
                        Name = Valdeto.Mig.Utilites.CommonHelper.ToString(row.Field<object>("szFio")),
                        Company = Valdeto.Mig.Utilites.CommonHelper.ToString(row.Field<object>("szCompany")),
                        Email = Valdeto.Mig.Utilites.CommonHelper.ToString(row.Field<object>("szNoticeEmail")),
                        UserGroup = Valdeto.Mig.Model.codeUserGroup.User,
                        RawDoc = 0,
                        RawTech = 0,
                        RawDocTech = 0
                    }).ToList();
                }
            }
        }

        //
        // Аннотация:
        //     Загрузка партнеров для СТАР
        private void FillListPartnerSTAR()
        {
            System.Data.DataSet dataSet = new System.Data.DataSet();
            // Same caching rule as the other partner fills, applied to _lstPartnerSTAR.
            if (this._lstPartnerSTAR == null || !this._firstRun || _config)
            {
                this._lstPartnerSTAR = new System.Collections.Generic.List<Valdeto.Mig.Model.UserInfo>();
                string tableName = "PartnerSTAR";
                // FillListConfigPartnerSTAR reads this same shared DataSet and PartnerSTAR table,
                // into a separate list.
                dataSet = Valdeto.Mig.Utilites.VarsHelper._init.DataSetPartnerSTAR;
                if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[tableName].Rows.Count > 0)
                {
                    // Rows are mapped with the same columns as the MIG and SSP partner fills, one
                    // UserInfo per row.
                    this._lstPartnerSTAR = dataSet.Tables[tableName].AsEnumerable().Select((System.Data.DataRow row) => new Valdeto.Mig.Model.UserInfo
                    {
                        ID = Valdeto.Mig.Utilites.CommonHelper.ToInt32(row.Field<object>("SN_Users")),
                        CompanyID = Valdeto.Mig.Utilites.CommonHelper.ToInt32(row.Field<object>("SN_Company")),
                        CertID = Valdeto.Mig.Utilites.CommonHelper.ToInt32(row.Field<object>("SN_Certs")),
                        X509 = Valdeto.Mig.Utilites.CommonHelper.ToX509Certificate2(row.Field<object>("szCert")),
                        Name = Valdeto.Mig.Utilites.CommonHelper.ToString(row.Field<object>("szFio")),
                        Company = Valdeto.Mig.Utilites.CommonHelper.ToString(row.Field<object>("szCompany")),
                        Email = Valdeto.Mig.Utilites.CommonHelper.ToString(row.Field<object>("szNoticeEmail")),
                        UserGroup = Valdeto.Mig.Model.codeUserGroup.User,
                        RawDoc = 0,
                        RawTech = 0,
                        RawDocTech = 0
                    }).ToList();
                }
            }
        }

        //
        // Аннотация:
        //     Загрузка групп для СМ
        private void FillListGroupSSP()
        {
            // The same caching rule applies. When it passes, the list becomes empty, since no
            // DataSet is read for SSP groups.
            if (this._lstGroupSSP == null || !this._firstRun || _config)
            {
                // After a rebuild the list has no entries. When the rule skips the rebuild,
                // whatever list was there before is kept.
                this._lstGroupSSP = new System.Collections.Generic.List<Valdeto.Mig.Model.UserInfo>();
            }
        }

        //
        // Аннотация:
        //     Загрузка групп для МИГ
        private void FillListGroupMIG()
        {
            System.Data.DataSet dataSet = new System.Data.DataSet();
            // Same caching rule as the partner fills, applied to _lstGroupMIG.
            if (this._lstGroupMIG == null || !this._firstRun || _config)
            {
                this._lstGroupMIG = new System.Collections.Generic.List<Valdeto.Mig.Model.UserInfo>();
                string tableName = "GroupMIG";
                // Groups come from a DataSet separate from the partners, with the table GroupMIG.
                dataSet = Valdeto.Mig.Utilites.VarsHelper._init.DataSetGroupMIG;
                if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[tableName].Rows.Count > 0)
                {
                    // A group row supplies only SN_Group as ID and szName as Name, and UserGroup
                    // is Group. Company, certificate and email fields are left unset on these
                    // entries.
                    this._lstGroupMIG = dataSet.Tables[tableName].AsEnumerable().Select((System.Data.DataRow row) => new Valdeto.Mig.Model.UserInfo
                    {
                        ID = Valdeto.Mig.Utilites.CommonHelper.ToInt32(row.Field<object>("SN_Group")),
                        Name = Valdeto.Mig.Utilites.CommonHelper.ToString(row.Field<object>("szName")),
                        UserGroup = Valdeto.Mig.Model.codeUserGroup.Group,
                        RawDoc = 0,
                        RawTech = 0,
                        RawDocTech = 0
                    }).ToList();
                }
            }
        }

        //
        // Аннотация:
        //     Загрузка групп для СТАР
        private void FillListGroupSTAR()
        {
            System.Data.DataSet dataSet = new System.Data.DataSet();
            // Same caching rule, applied to _lstGroupSTAR.
            if (this._lstGroupSTAR == null || !this._firstRun || _config)
            {
                this._lstGroupSTAR = new System.Collections.Generic.List<Valdeto.Mig.Model.UserInfo>();
                string tableName = "GroupSTAR";
                dataSet = Valdeto.Mig.Utilites.VarsHelper._init.DataSetGroupSTAR;
                if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[tableName].Rows.Count > 0)
                {
                    // The mapping is the same as for MIG groups, reading from the GroupSTAR table:
                    // ID, Name, UserGroup Group and zeroed counters only.
                    this._lstGroupSTAR = dataSet.Tables[tableName].AsEnumerable().Select((System.Data.DataRow row) => new Valdeto.Mig.Model.UserInfo
                    {
                        ID = Valdeto.Mig.Utilites.CommonHelper.ToInt32(row.Field<object>("SN_Group")),
                        Name = Valdeto.Mig.Utilites.CommonHelper.ToString(row.Field<object>("szName")),
                        UserGroup = Valdeto.Mig.Model.codeUserGroup.Group,
                        RawDoc = 0,
                        RawTech = 0,
                        RawDocTech = 0
                    }).ToList();
                }
            }
        }

        //
        // Аннотация:
        //     Загрузка партнеров в Настройка для МИГ
        private void FillListConfigPartnerMIG()
        {
            System.Data.DataSet dataSet = new System.Data.DataSet();
            // The settings list is cached in its own field with the same rebuild rule, separate
            // from _lstPartnerMIG even though both read the same data.
            if (this._lstConfigPartnerMIG == null || !this._firstRun || _config)
            {
                this._lstConfigPartnerMIG = new System.Collections.Generic.List<Valdeto.Mig.Model.UserInfo>();
                string tableName = "PartnerMIG";
                // The DataSet is the same shared PartnerMIG data the main partner fill reads.
                dataSet = Valdeto.Mig.Utilites.VarsHelper._init.DataSetPartnerMIG;
                if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[tableName].Rows.Count > 0)
                {
                    // This mapping reads fewer columns than the main MIG partner fill. SN_Company
                    // and szNoticeEmail are not read, so CompanyID and Email are left unset on
                    // these entries.
                    this._lstConfigPartnerMIG = dataSet.Tables[tableName].AsEnumerable().Select((System.Data.DataRow row) => new Valdeto.Mig.Model.UserInfo
                    {
                        ID = Valdeto.Mig.Utilites.CommonHelper.ToInt32(row.Field<object>("SN_Users")),
                        CertID = Valdeto.Mig.Utilites.CommonHelper.ToInt32(row.Field<object>("SN_Certs")),
                        X509 = Valdeto.Mig.Utilites.CommonHelper.ToX509Certificate2(row.Field<object>("szCert")),
                        Name = Valdeto.Mig.Utilites.CommonHelper.ToString(row.Field<object>("szFio")),
                        Company = Valdeto.Mig.Utilites.CommonHelper.ToString(row.Field<object>("szCompany")),
                        UserGroup = Valdeto.Mig.Model.codeUserGroup.User,
                        RawDoc = 0,
                        RawTech = 0,
                        RawDocTech = 0
                    }).ToList();
                }
            }
        }

        //
        // Аннотация:
        //     Загрузка партнеров в Настройка для СТАР
        private void FillListConfigPartnerSTAR()
        {
            System.Data.DataSet dataSet = new System.Data.DataSet();
            // Same caching rule as the other fills, applied to _lstConfigPartnerSTAR.
            if (this._lstConfigPartnerSTAR == null || !this._firstRun || _config)
            {
                this._lstConfigPartnerSTAR = new System.Collections.Generic.List<Valdeto.Mig.Model.UserInfo>();
                string tableName = "PartnerSTAR";
                // The same shared PartnerSTAR DataSet is read as in FillListPartnerSTAR.
                dataSet = Valdeto.Mig.Utilites.VarsHelper._init.DataSetPartnerSTAR;
                if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[tableName].Rows.Count > 0)
                {
                    // Compared with the main STAR partner fill, only SN_Company is skipped, so
                    // CompanyID is left unset. Email is still read, unlike the MIG settings list.
                    this._lstConfigPartnerSTAR = dataSet.Tables[tableName].AsEnumerable().Select((System.Data.DataRow row) => new Valdeto.Mig.Model.UserInfo
                    {
                        ID = Valdeto.Mig.Utilites.CommonHelper.ToInt32(row.Field<object>("SN_Users")),
                        CertID = Valdeto.Mig.Utilites.CommonHelper.ToInt32(row.Field<object>("SN_Certs")),
                        X509 = Valdeto.Mig.Utilites.CommonHelper.ToX509Certificate2(row.Field<object>("szCert")),
                        Name = Valdeto.Mig.Utilites.CommonHelper.ToString(row.Field<object>("szFio")),
                        Company = Valdeto.Mig.Utilites.CommonHelper.ToString(row.Field<object>("szCompany")),
                        Email = Valdeto.Mig.Utilites.CommonHelper.ToString(row.Field<object>("szNoticeEmail")),
                        UserGroup = Valdeto.Mig.Model.codeUserGroup.User,
                        RawDoc = 0,
                        RawTech = 0,
                        RawDocTech = 0
                    }).ToList();
                }
            }
        }
    }
}
