/*
 * Handles the settings screens of the main window for the MIG, STAR, SSP and Bank of Russia
 * sections. Each menu item enters a section through EnterConfig, which switches to the section's
 * tab and fills a mode list; selecting a mode opens its partner, group or folder tab. Partner and
 * group data are read from the server by SqlSelect requests keyed by table name and carrying the
 * current user's ID, edited as check marks in list views and written back through SqlChange, after
 * which RefreshInitConfig reloads VarsHelper._init and the left lists. Folder settings are kept
 * locally in UserSettings, in the current client's ConfigInfo, under keys "format/folder" that map
 * onto TextBlocks located by child position in each format panel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml;
using Valdeto.Mig.Enums;
using Valdeto.Mig.Model;
using Valdeto.Mig.Utilites;

namespace Valdeto.Mig
{
    /// <summary>
    /// Настройки каналов: папки, контрагенты, группы; меню настроек.
    /// </summary>
    public partial class MainClient
    {
        #region Меню настроек

        //Настройки программы: параметры прокси-сервера для файла настроек программы
        private void menuSetupProgramm_Click(object sender, RoutedEventArgs e)
        {
            // Clears any previous status message before the modal proxy dialog opens.
            SetStatusText("");

            // The dialog is modal and owned by this window, so the main window stays blocked until
            // it closes.
            Proxy _dlg = new Proxy();
            _dlg.Owner = this;
            _dlg.ShowDialog();
        }

        //Настройки МИГ
        private void menuSetupUserMIG_Click(object sender, RoutedEventArgs e)
        {
            // The lambda runs inside EnterConfig while the timer is paused: left lists first, then
            // the mode list, whose first item is selected and so opens the partner tab.
            EnterConfig(tabConfigMIG, () =>
            {
                lstModeFillConfigMIGUpdate();
                // The returned list is kept in _lstModeConfigMIG; the key order here sets the
                // order of the items, and the first key becomes the selected one.
                _lstModeConfigMIG = lstModeFillConfig(lstModeConfigMIG, "Partner", "Group", "Folder");
            });
        }

        //Настройки СТАР
        private void menuSetupUserSTAR_Click(object sender, RoutedEventArgs e)
        {
            EnterConfig(tabConfigSTAR, () =>
            {
                lstModeFillConfigSTARUpdate();
                // Same sequence as the MIG section, with STAR lists, fields and tabs.
                _lstModeConfigSTAR = lstModeFillConfig(lstModeConfigSTAR, "Partner", "Group", "Folder");
            });
        }

        //Настройки судебных приставов (групп у ССП нет)
        private void menuSetupUserSSP_Click(object sender, RoutedEventArgs e)
        {
            // Only "Partner" and "Folder" are passed here, so the SSP mode list has no group item
            // and the SSP switch has no "Group" case.
            EnterConfig(tabConfigSSP, () =>
            {
                lstModeFillConfigSSPUpdate();
                _lstModeConfigSSP = lstModeFillConfig(lstModeConfigSSP, "Partner", "Folder");
            });
        }

        /// <summary>
        /// Настройки отчетности в Банк России: вкладка папок и учетная запись Банка России. Логин
        /// и пароль хранятся так, как их читает CheckTechFCSM: Base64 от UTF-8 зашифрованного
        /// текста; отказ от ввода оставляет прежние.
        /// </summary>
        private void menuSetupFCSM_Click(object sender, RoutedEventArgs e)
        {
            // The folder tab is entered first; the account dialog below opens only afterwards,
            // while the section's tab is already shown.
            EnterConfig(tabConfigFCSM, lstModeFillConfigFCSM);

            // When InitConfig returns false there is no ConfigInfo to read or write, so the
            // account dialog is not shown.
            if (!InitConfig()) { return; }

            // Settings are kept per client: the entry for VarsHelper._clientID is read, and it is
            // also the one changed and saved below.
            ConfigInfo _config = UserSettings.Default.ConfigList[VarsHelper._clientID];
            System.Text.Encoding _encb = System.Text.Encoding.UTF8;

            string _login = string.Empty;
            string _password = string.Empty;
            // Stored values are reversed in the opposite order to how they are written below:
            // Base64 to bytes, bytes to a UTF-8 string, then CryptHelper.Decrypt with the same
            // key.
            try
            {
                // An empty stored value is skipped and leaves the field blank, so a first-time
                // user sees empty boxes.
                if (_config.FcsmLogin.Length > 0)
                {
                    _login = CryptHelper.Decrypt(_encb.GetString(Convert.FromBase64String(_config.FcsmLogin)), "<crypt-key>");
                }
                if (_config.FcsmPassword.Length > 0)
                {
                    _password = CryptHelper.Decrypt(_encb.GetString(Convert.FromBase64String(_config.FcsmPassword)), "<crypt-key>");
                }
            }
            catch (Exception err)
            {
                // A value that fails to decode is only logged. The dialog still opens, with blank
                // fields from that point on, so the user can enter the account again.
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, err);
            }

            // If the dialog is cancelled, nothing is written and the stored login and password
            // stay as they were.
            if (!ShowFcsmLogin(ref _login, ref _password)) { return; }

            // The written form is Encrypt, then UTF-8 bytes, then Base64, which is exactly what
            // the decoding above expects. An empty login is still encrypted and stored.
            _config.FcsmLogin = Convert.ToBase64String(_encb.GetBytes(CryptHelper.Encrypt(_login, "<crypt-key>")));
            _config.FcsmPassword = Convert.ToBase64String(_encb.GetBytes(CryptHelper.Encrypt(_password, "<crypt-key>")));
            // The account is saved at once, without waiting for the Save settings menu item.
            UserSettings.Default.Save();

            SetStatusText("Учетная запись Банка России сохранена ...");
        }

        //Сохранить настройки
        private void menuSetupSave_Click(object sender, RoutedEventArgs e)
        {
            // Writes every in-memory change to UserSettings, including folder fields already
            // stored by SaveConfigFolder.
            UserSettings.Default.Save();
            SetStatusText("Настройки сохранены ...");
        }

        //Восстановить настройки: последние сохраненные
        private void menuSetupRestore_Click(object sender, RoutedEventArgs e)
        {
            // Reload drops any unsaved in-memory changes and returns to the last saved state;
            // InitConfig then rebuilds the entry for the current client, and its result is not
            // checked.
            UserSettings.Default.Reload();
            // Calls InitConfig again after Reload so the current client's settings entry is
            // prepared from the reloaded data.
            InitConfig();
            SetStatusText("Настройки восстановлены ...");
        }

        //Сбросить настройки пользователя
        private void menuSetupReset_Click(object sender, RoutedEventArgs e)
        {
            // The reset stops without asking if InitConfig returns false.
            if (!InitConfig()) { return; }

            if (MessageBox.Show("Сбросить настройки пользователя?", "Настройки", MessageBoxButton.YesNo) != MessageBoxResult.Yes) { return; }

            // Only the current client's entry is replaced by a new ConfigInfo; entries of other
            // clients stay. The change is saved straight away and cannot be undone with Restore.
            UserSettings.Default.ConfigList[VarsHelper._clientID] = new ConfigInfo();
            UserSettings.Default.Save();
            SetStatusText("Настройки сброшены ...");
        }

        /// <summary>
        /// Вход в настройки раздела (как в нотариат): панель документов скрыта, вкладка раздела,
        /// ее списки заполняет _fill.
        /// </summary>
        private void EnterConfig(TabItem _tab, Action _fill)
        {
            // The timer is paused while the section's lists load and is turned back on after _fill
            // returns.
            SetTimerManual(false);
            SetStatusText("");
            SetVerifyAllCollapse();

            // The main document toolbar is hidden while a settings tab is shown.
            toolMain.Visibility = Visibility.Collapsed;
            tabControlMain.SelectedItem = _tab;

            // _fill runs after the tab is selected, so a first-item selection it sets lands on the
            // visible tab's mode list.
            _fill();

            SetTimerManual(true);
        }

        /// <summary>
        /// Окно ввода логина и пароля Банка России; false - ввод отменен.
        /// </summary>
        private bool ShowFcsmLogin(ref string _login, ref string _password)
        {
            // The fields start with the current login and password, so confirming without edits
            // keeps the old account.
            TextBox _txtLogin = new TextBox { Text = _login, Width = 250, Margin = new Thickness(0, 0, 0, 5) };
            // Uses a PasswordBox so the password is masked; its value is read from the Password
            // property.
            PasswordBox _txtPassword = new PasswordBox { Password = _password, Width = 250, Margin = new Thickness(0, 0, 0, 5) };
            Button _ok = new Button { Content = "OK", IsDefault = true, Width = 90, Margin = new Thickness(0, 0, 5, 0) };
            // IsCancel makes the Cancel button and the Esc key close the dialog with a false
            // DialogResult, so it needs no handler.
            Button _cancel = new Button { Content = "Отмена", IsCancel = true, Width = 90 };

            StackPanel _buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            _buttons.Children.Add(_ok);
            _buttons.Children.Add(_cancel);

            StackPanel _form = new StackPanel { Margin = new Thickness(8) };
            _form.Children.Add(new TextBlock { Text = "Логин:" });
            _form.Children.Add(_txtLogin);
            _form.Children.Add(new TextBlock { Text = "Пароль:" });
            _form.Children.Add(_txtPassword);
            _form.Children.Add(_buttons);

            Window _dlg = new Window
            {
                Title = "Учетная запись Банка России",
                Content = _form,
                Owner = this,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            // IsDefault only connects Enter to the button; the dialog closes with a true result
            // only because this handler sets DialogResult.
            _ok.Click += (s, a) => { _dlg.DialogResult = true; };

            // A null result (window closed) is treated the same as a cancel.
            if (_dlg.ShowDialog() != true) { return false; }

            // The login is trimmed, but the password is kept exactly as typed.
            _login = _txtLogin.Text.Trim();
            _password = _txtPassword.Password;
            return true;
        }

        #endregion

        #region Режимы настроек

        /// <summary>
        /// Пункты настроек раздела по ключам: "Partner" - участники ЭДО (все), "Group" - группы,
        /// "Folder" - настройка папок. Выбор первого пункта показывает его вкладку.
        /// </summary>
        private List<ModeConfig> lstModeFillConfig(ListBox _modes, params string[] _keys)
        {
            // Builds one ModeConfig per key, in the order the keys are passed.
            List<ModeConfig> _list = new List<ModeConfig>();
            foreach (string _key in _keys)
            {
                // Any key other than "Partner" or "Group" is shown with the folder-settings
                // caption, so "Folder" relies on this fallback.
                ModeConfig item = new ModeConfig
                {
                    Name = _key == "Partner" ? "Участники ЭДО (все)" : _key == "Group" ? "Группы" : "Настройка папок",
                    Key = _key
                };
                _list.Add(item);
            }

            // ItemsSource is replaced inside BeginInit/EndInit so the list updates in one step.
            _modes.BeginInit();
            _modes.ItemsSource = _list;
            _modes.EndInit();
            // Setting SelectedIndex to 0 raises the section's SelectionChanged handler, which
            // switches to the first mode's tab. With no keys, the list stays unselected.
            if (_modes.Items.Count > 0)
            {
                _modes.SelectedIndex = 0;
            }

            // The caller keeps this list in its _lstModeConfig* field.
            return _list;
        }

        /// <summary>
        /// Ключ выбранного пункта настроек ("" - не выбран); путь показывает раздел и пункт.
        /// </summary>
        private string GetModeConfigKey(ListBox _modes, string _title)
        {
            // With nothing selected, "" matches no case in the section switches, so the status and
            // path are left as they were.
            if (!(_modes.SelectedItem is ModeConfig)) { return ""; }

            SetStatusText("");
            // Builds the breadcrumb in the path field, for example "Настройки МИГ \ Группы" when
            // the Group item is selected.
            txtPath.Text = _title + " \\ " + (_modes.SelectedItem as ModeConfig).Name;
            return (_modes.SelectedItem as ModeConfig).Key;
        }

        private void lstModeConfigMIG_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Each case first switches the inner tab and then fills it, so the lists are loaded
            // into the tab that is now shown.
            switch (GetModeConfigKey(lstModeConfigMIG, "Настройки МИГ"))
            {
                case "Partner":
                    // The partner mode fills two lists: all partners and, next to them, the groups
                    // that belong to the user's list.
                    tabControlConfigMIG.SelectedItem = tabConfigMIGPartnerAll;
                    ShowConfigMIGPartnerAll();
                    ShowConfigMIGPartnerAllGroup();
                    break;
                case "Group":
                    tabControlConfigMIG.SelectedItem = tabConfigMIGGroupAll;
                    ShowConfigMIGGroupAll();
                    break;
                case "Folder":
                    tabControlConfigMIG.SelectedItem = tabConfigMIGFolder;
                    ShowConfigFolder(codeMode.MIG, txtConfigMIGFolder);
                    break;
            }
        }

        private void lstModeConfigSTAR_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Mirrors the MIG switch for STAR, with its own tabs and fill methods.
            switch (GetModeConfigKey(lstModeConfigSTAR, "Настройки СТАР"))
            {
                case "Partner":
                    tabControlConfigSTAR.SelectedItem = tabConfigSTARPartnerAll;
                    ShowConfigSTARPartnerAll();
                    ShowConfigSTARPartnerAllGroup();
                    break;
                case "Group":
                    tabControlConfigSTAR.SelectedItem = tabConfigSTARGroupAll;
                    ShowConfigSTARGroupAll();
                    break;
                case "Folder":
                    tabControlConfigSTAR.SelectedItem = tabConfigSTARFolder;
                    ShowConfigFolder(codeMode.STAR, txtConfigSTARFolder);
                    break;
            }
        }

        private void lstModeConfigSSP_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SSP has no groups, so only the partner and folder cases exist.
            switch (GetModeConfigKey(lstModeConfigSSP, "Настройки судебных приставов"))
            {
                case "Partner":
                    tabControlConfigSSP.SelectedItem = tabConfigSSPPartnerAll;
                    ShowConfigSSPPartnerAll();
                    break;
                case "Folder":
                    tabControlConfigSSP.SelectedItem = tabConfigSSPFolder;
                    ShowConfigFolder(codeMode.SSP, txtConfigSSPFolder);
                    break;
            }
        }

        private void lstModeConfigFCSM_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //у Банка России один пункт - настройка папок
            if (GetModeConfigKey(lstModeConfigFCSM, "Отчетность в Банк России") == "Folder")
            {
                // Only the inner tab is switched here; the folder fields for this section are
                // filled by lstModeFillConfigFCSM through EnterConfig.
                tabControlConfigFCSM.SelectedItem = tabConfigFCSMFolder;
            }
        }

        #endregion

        #region Контрагенты и группы слева

        //Загрузка контрагентов и групп в настройки МИГ
        private void lstModeFillConfigMIGUpdate()
        {
            // Loads from the user's data first and then binds, so FillConfigLeft gets the lists
            // built just before it.
            FillListConfigPartnerMIG();
            FillListConfigGroupMIG();
            // Binds the partner list and its caption; the group list and caption follow with the
            // same helper.
            FillConfigLeft(lstConfigMIGPartner, txtConfigMIGPartner, _lstConfigPartnerMIG);
            FillConfigLeft(lstConfigMIGGroup, txtConfigMIGGroup, _lstConfigGroupMIG);
        }

        //Загрузка контрагентов и групп в настройки СТАР
        private void lstModeFillConfigSTARUpdate()
        {
            FillListConfigPartnerSTAR();
            FillListConfigGroupSTAR();
            FillConfigLeft(lstConfigSTARPartner, txtConfigSTARPartner, _lstConfigPartnerSTAR);
            FillConfigLeft(lstConfigSTARGroup, txtConfigSTARGroup, _lstConfigGroupSTAR);
        }

        /// <summary>
        /// Список слева, как в lstModeFillConfigSSPUpdate: подпись видна при непустом списке,
        /// выбор сбрасывается под _configMode.
        /// </summary>
        private void FillConfigLeft(ListBox _list, TextBlock _caption, List<UserInfo> _items)
        {
            // The whole rebind happens inside BeginInit/EndInit.
            _list.BeginInit();
            _list.ItemsSource = _items;
            // The caption is Hidden, not Collapsed, when the list is null or empty, so the layout
            // keeps its space.
            _caption.Visibility = (_items == null || _items.Count == 0) ? Visibility.Hidden : Visibility.Visible;
            _list.EndInit();

            // While _configMode is true the left-list SelectionChanged handlers return at once, so
            // clearing the selection does not jump to the partner or group tab.
            _configMode = true;
            _list.SelectedIndex = -1;
            _configMode = false;
        }

        /// <summary>
        /// Контрагенты и группы пользователя (данные входа VarsHelper._init) перечитываются с
        /// сервера под теми же именами таблиц, чтобы списки каналов показали изменения.
        /// </summary>
        private void RefreshInitConfig(params string[] _names)
        {
            // All requested tables go in one request, each under its own name and each with the
            // same UserID parameter.
            SqlRequest _request = new SqlRequest();
            foreach (string _name in _names)
            {
                // Uses the default SQL operation of GetSqlParam, since this is a read.
                _request.Request.Add(_name, GetSqlParam(GetConfigParameter()));
            }

            // If the whole request fails, VarsHelper._init keeps its previous data sets.
            SqlResponse resp = SqlSelect(_request);
            if (resp == null) { return; }

            foreach (string _name in _names)
            {
                // A name that is missing from the response, or whose table cannot be found, is
                // skipped, and only that data set keeps its old value.
                DataTable _table = resp.Response[_name] == null ? null : GetTable(resp.Response[_name].DataSet, _name);
                if (_table == null) { continue; }
                // The table is renamed to the request key before its DataSet is stored, so the
                // stored set holds it under the same name as the request.
                _table.TableName = _name;

                // Only these five names are stored; any other name passed in is fetched and then
                // dropped.
                switch (_name)
                {
                    case "PartnerMIG": VarsHelper._init.DataSetPartnerMIG = _table.DataSet; break;
                    case "GroupMIG": VarsHelper._init.DataSetGroupMIG = _table.DataSet; break;
                    case "PartnerSTAR": VarsHelper._init.DataSetPartnerSTAR = _table.DataSet; break;
                    case "GroupSTAR": VarsHelper._init.DataSetGroupSTAR = _table.DataSet; break;
                    case "PartnerSSP": VarsHelper._init.DataSetPartnerSSP = _table.DataSet; break;
                }
            }
        }

        private void RefreshConfigMIG()
        {
            // Reloads the server data before rebuilding the left lists, since
            // lstModeFillConfigMIGUpdate builds its lists from VarsHelper._init.
            RefreshInitConfig("PartnerMIG", "GroupMIG");
            lstModeFillConfigMIGUpdate();
        }

        private void RefreshConfigSTAR()
        {
            RefreshInitConfig("PartnerSTAR", "GroupSTAR");
            lstModeFillConfigSTARUpdate();
        }

        /// <summary>
        /// Выбор слева: пункт настроек _key и в его списке строка, для которой _match - true.
        /// </summary>
        private void ShowConfigItem(ListBox _modes, string _key, ListView _list, Func<object, bool> _match)
        {
            // Selects the mode item with this key. The mode list's SelectionChanged handler then
            // switches the tab and fills _list before the search below.
            foreach (object _mode in _modes.Items)
            {
                if (_mode is ModeConfig && (_mode as ModeConfig).Key == _key) { _modes.SelectedItem = _mode; }
            }

            // Only the first match is selected and scrolled into view. If nothing matches, the
            // list selection is left unchanged.
            foreach (object _item in _list.Items)
            {
                if (_match(_item))
                {
                    _list.SelectedItem = _item;
                    _list.ScrollIntoView(_item);
                    break;
                }
            }
        }

        private void lstConfigMIGPartner_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skipped while FillConfigLeft resets the selection, and when the selected item is not
            // a UserInfo (for example, after the reset to -1).
            if (_configMode || !(lstConfigMIGPartner.SelectedItem is UserInfo)) { return; }
            int _id = (lstConfigMIGPartner.SelectedItem as UserInfo).ID;
            // The left item's ID is matched against PartnerInfo.ID in the all-partners list. For
            // example, selecting a left partner with ID 12 selects the row whose ID is 12.
            ShowConfigItem(lstModeConfigMIG, "Partner", lstConfigMIGPartnerAll, _item => _item is PartnerInfo && (_item as PartnerInfo).ID == _id);
        }

        private void lstConfigSTARPartner_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_configMode || !(lstConfigSTARPartner.SelectedItem is UserInfo)) { return; }
            int _id = (lstConfigSTARPartner.SelectedItem as UserInfo).ID;
            ShowConfigItem(lstModeConfigSTAR, "Partner", lstConfigSTARPartnerAll, _item => _item is PartnerInfo && (_item as PartnerInfo).ID == _id);
        }

        private void lstConfigSSPPartner_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_configMode || !(lstConfigSSPPartner.SelectedItem is UserInfo)) { return; }
            int _id = (lstConfigSSPPartner.SelectedItem as UserInfo).ID;
            ShowConfigItem(lstModeConfigSSP, "Partner", lstConfigSSPPartnerAll, _item => _item is PartnerInfo && (_item as PartnerInfo).ID == _id);
        }

        private void lstConfigMIGGroup_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_configMode || !(lstConfigMIGGroup.SelectedItem is UserInfo)) { return; }
            int _id = (lstConfigMIGGroup.SelectedItem as UserInfo).ID;
            // Groups are matched on GroupInfo.GroupID, not on ID.
            ShowConfigItem(lstModeConfigMIG, "Group", lstConfigMIGGroupAll, _item => _item is GroupInfo && (_item as GroupInfo).GroupID == _id);
        }

        private void lstConfigSTARGroup_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_configMode || !(lstConfigSTARGroup.SelectedItem is UserInfo)) { return; }
            int _id = (lstConfigSTARGroup.SelectedItem as UserInfo).ID;
            ShowConfigItem(lstModeConfigSTAR, "Group", lstConfigSTARGroupAll, _item => _item is GroupInfo && (_item as GroupInfo).GroupID == _id);
        }

        #endregion

        #region Участники ЭДО (все) и группы

        /// <summary>
        /// Параметры запросов настроек: пользователь.
        /// </summary>
        private Dictionary<string, object> GetConfigParameter()
        {
            // Every settings request carries the user ID; callers add their own keys to this new
            // dictionary, which is built fresh on each call.
            Dictionary<string, object> _parameter = new Dictionary<string, object>();
            _parameter.Add("UserID", VarsHelper._clientID);
            return _parameter;
        }

        /// <summary>
        /// Участники ЭДО канала (ключ _name) с отметкой btSelect: в списке пользователя или, с
        /// _groupID > 0, в группе.
        /// </summary>
        private List<PartnerInfo> GetConfigPartner(string _name, int _groupID)
        {
            Dictionary<string, object> _parameter = GetConfigParameter();
            // A group ID of 0 or less adds no GroupID parameter, which is how the PartnerAll*
            // reads call it.
            if (_groupID > 0) { _parameter.Add("GroupID", _groupID); }

            SqlRequest _request = new SqlRequest();
            _request.Request.Add(_name, GetSqlParam(_parameter));

            SqlResponse resp = SqlSelect(_request);
            // A failed request or a missing table gives an empty list, not null, so the list views
            // always get a bindable source.
            if (resp == null || resp.Response[_name] == null) { return new List<PartnerInfo>(); }

            DataTable _table = GetTable(resp.Response[_name].DataSet, _name);
            if (_table == null) { return new List<PartnerInfo>(); }

            // Each row becomes one PartnerInfo. btSelect greater than 0 marks the partner as
            // checked, so 1 becomes true and 0 becomes false.
            return
                (from row in _table.AsEnumerable()
                 select new PartnerInfo()
                 {
                     ID = CommonHelper.ToInt32(GetValue(row, "SN_Users")),
                     CompanyID = CommonHelper.ToInt32(GetValue(row, "SN_Company")),
                     Name = CommonHelper.ToString(GetValue(row, "szFio")),
                     Company = CommonHelper.ToString(GetValue(row, "szCompany")),
                     Select = CommonHelper.ToInt32(GetValue(row, "btSelect")) > 0
                 }).ToList();
        }

        /// <summary>
        /// Группы канала (ключ _name): btBlock - группа заблокирована, btSelect - в списке
        /// пользователя.
        /// </summary>
        private List<GroupInfo> GetConfigGroup(string _name)
        {
            SqlRequest _request = new SqlRequest();
            _request.Request.Add(_name, GetSqlParam(GetConfigParameter()));

            SqlResponse resp = SqlSelect(_request);
            if (resp == null || resp.Response[_name] == null) { return new List<GroupInfo>(); }

            DataTable _table = GetTable(resp.Response[_name].DataSet, _name);
            if (_table == null) { return new List<GroupInfo>(); }

            return
                (from row in _table.AsEnumerable()
                 select new GroupInfo()
                 {
                     // Block and Select use the same rule, where a value greater than 0 means
                     // true.
                     GroupID = CommonHelper.ToInt32(GetValue(row, "SN_Group")),
                     Name = CommonHelper.ToString(GetValue(row, "szName")),
                     Block = CommonHelper.ToInt32(GetValue(row, "btBlock")) > 0,
                     Select = CommonHelper.ToInt32(GetValue(row, "btSelect")) > 0
                 }).ToList();
        }

        private void FillConfigMIGPartnerAll()
        {
            // Both the all-partners read and the group-members read write into
            // _lstConfigPartnerAllMIG, so the field holds whichever list was loaded last.
            _lstConfigPartnerAllMIG = GetConfigPartner("PartnerAllMIG", 0);
        }

        private void FillConfigSTARPartnerAll()
        {
            _lstConfigPartnerAllSTAR = GetConfigPartner("PartnerAllSTAR", 0);
        }

        private void FillConfigSSPPartnerAll()
        {
            _lstConfigPartnerAllSSP = GetConfigPartner("PartnerAllSSP", 0);
        }

        private void FillConfigMIGGroupAll()
        {
            _lstConfigGroupAllMIG = GetConfigGroup("GroupAllMIG");
        }

        private void FillConfigSTARGroupAll()
        {
            _lstConfigGroupAllSTAR = GetConfigGroup("GroupAllSTAR");
        }

        private void FillConfigMIGGroupAllPartner(int _groupID)
        {
            // Shares the field with FillConfigMIGPartnerAll; members are read only when the group
            // ID is positive.
            _lstConfigPartnerAllMIG = GetConfigPartner("GroupPartnerMIG", _groupID);
        }

        private void FillConfigSTARGroupAllPartner(int _groupID)
        {
            _lstConfigPartnerAllSTAR = GetConfigPartner("GroupPartnerSTAR", _groupID);
        }

        /// <summary>
        /// Изменение данных на сервере одним запросом; ответ без ключа или с ошибкой - сообщение
        /// и false.
        /// </summary>
        private bool SqlChange(SqlRequest _request)
        {
            // All keys are sent in one request, but every key is checked on its own.
            SqlResponse resp = SqlSelect(_request);
            foreach (string _key in _request.Request.Keys)
            {
                // Any key that is missing or carries a non-empty Error fails the whole change.
                // Keys that succeeded are not rolled back here.
                if (resp == null || resp.Response[_key] == null || !string.IsNullOrEmpty(resp.Response[_key].Error))
                {
                    MessageBox.Show("Изменения не сохранены на сервере ...");
                    return false;
                }
            }

            SetStatusText("Изменения сохранены ...");
            return true;
        }

        /// <summary>
        /// Отмеченные участники списка через запятую (их SN_Users) - значение параметра запроса.
        /// Список берется из самого представления: _lstConfigPartnerAll* общий у двух вкладок.
        /// </summary>
        private static string GetSelectPartner(ListView _list)
        {
            List<PartnerInfo> _items = _list.ItemsSource as List<PartnerInfo> ?? new List<PartnerInfo>();
            // Joins the IDs of checked rows; for example, rows 5, 7 and 9 with 5 and 9 checked
            // give "5,9". With none checked, or with no list bound, the result is "".
            return string.Join(",", _items.Where(p => p.Select).Select(p => p.ID));
        }

        /// <summary>
        /// Сохранение отмеченных участников ЭДО (ключ _name) и, если есть, отмеченных групп
        /// (ключ _groupName) как списков пользователя.
        /// </summary>
        private bool SaveConfigPartnerAll(string _name, ListView _partners, string _groupName, ListView _groups)
        {
            SqlRequest _request = new SqlRequest();

            Dictionary<string, object> _parameter = GetConfigParameter();
            // Partners are sent as the full list of checked IDs, with the Update operation.
            _parameter.Add("Partners", GetSelectPartner(_partners));
            _request.Request.Add(_name, GetSqlParam(_parameter, codeSql.Update));

            // With groups present, both lists go in one request, so SqlChange reports failure if
            // either part fails.
            if (_groups != null)
            {
                List<GroupInfo> _items = _groups.ItemsSource as List<GroupInfo> ?? new List<GroupInfo>();
                Dictionary<string, object> _parameterGroup = GetConfigParameter();
                _parameterGroup.Add("Groups", string.Join(",", _items.Where(g => g.Select).Select(g => g.GroupID)));
                _request.Request.Add(_groupName, GetSqlParam(_parameterGroup, codeSql.Update));
            }

            // Returns true only when every key in the request succeeded; the callers then refresh
            // their views.
            return SqlChange(_request);
        }

        /// <summary>
        /// Сохранение состава выбранной группы (ключ _name).
        /// </summary>
        private bool SaveConfigGroupPartner(string _name, ListView _groups, ListView _partners)
        {
            // The group comes from the selected row of the group list, not from the member list.
            if (!(_groups.SelectedItem is GroupInfo))
            {
                MessageBox.Show("Не выбрана группа ...");
                return false;
            }

            Dictionary<string, object> _parameter = GetConfigParameter();
            // The group's whole member list is sent as the checked IDs from _partners.
            _parameter.Add("GroupID", (_groups.SelectedItem as GroupInfo).GroupID);
            _parameter.Add("Partners", GetSelectPartner(_partners));

            SqlRequest _request = new SqlRequest();
            _request.Request.Add(_name, GetSqlParam(_parameter, codeSql.Update));
            return SqlChange(_request);
        }

        /// <summary>
        /// Новая группа (ключ _name) с названием из поля _text.
        /// </summary>
        private bool AddConfigGroup(string _name, TextBox _text)
        {
            // A name made only of spaces counts as empty.
            if (_text.Text.Trim().Length == 0)
            {
                MessageBox.Show("Не указано название группы ...");
                return false;
            }

            Dictionary<string, object> _parameter = GetConfigParameter();
            // The name is sent trimmed, with the Insert operation.
            _parameter.Add("Name", _text.Text.Trim());

            SqlRequest _request = new SqlRequest();
            _request.Request.Add(_name, GetSqlParam(_parameter, codeSql.Insert));
            if (!SqlChange(_request)) { return false; }

            // The text box is cleared only after the server confirms, so a failed name stays in
            // the box to try again.
            _text.Text = "";
            return true;
        }

        /// <summary>
        /// Удаление выбранной группы (ключ _name) после подтверждения.
        /// </summary>
        private bool DeleteConfigGroup(string _name, ListView _groups)
        {
            GroupInfo _group = _groups.SelectedItem as GroupInfo;
            if (_group == null)
            {
                MessageBox.Show("Не выбрана группа ...");
                return false;
            }

            // The confirmation shows the group name; any answer except Yes leaves the group in
            // place.
            if (MessageBox.Show("Удалить группу [" + _group.Name + "]?", "Группы", MessageBoxButton.YesNo) != MessageBoxResult.Yes) { return false; }

            Dictionary<string, object> _parameter = GetConfigParameter();
            _parameter.Add("GroupID", _group.GroupID);

            SqlRequest _request = new SqlRequest();
            _request.Request.Add(_name, GetSqlParam(_parameter, codeSql.Delete));
            return SqlChange(_request);
        }

        /// <summary>
        /// Отметки списка участников: всех (_select = true), ни одного (_select = false) или, с
        /// _company, всех из организации выбранного участника.
        /// </summary>
        private void SetSelectPartner(ListView _list, bool _select, bool _company)
        {
            // Works directly on the bound PartnerInfo objects, so the marks change in place and
            // are sent later by the save methods.
            List<PartnerInfo> _items = _list.ItemsSource as List<PartnerInfo>;
            if (_items == null) { return; }

            PartnerInfo _current = _list.SelectedItem as PartnerInfo;
            // Company mode needs a selected row, since its CompanyID decides which rows get
            // marked.
            if (_company && _current == null)
            {
                MessageBox.Show("Не выбран участник ЭДО ...");
                return;
            }

            foreach (PartnerInfo _item in _items)
            {
                // In company mode, rows of the same company are only marked and other marks are
                // kept. For example, with CompanyID 3 selected, every company-3 row becomes
                // checked and the rest stay as they were.
                if (!_company) { _item.Select = _select; }
                else if (_item.CompanyID == _current.CompanyID) { _item.Select = true; }
            }
        }

        private void toolConfigMIGPartnerAllSave_Click(object sender, RoutedEventArgs e)
        {
            // The left lists are refreshed only after a save that succeeded.
            if (SaveConfigPartnerAll("PartnerAllMIG", lstConfigMIGPartnerAll, "GroupAllMIG", lstConfigMIGPartnerAllGroup)) { RefreshConfigMIG(); }
        }

        private void toolConfigSTARPartnerAllSave_Click(object sender, RoutedEventArgs e)
        {
            if (SaveConfigPartnerAll("PartnerAllSTAR", lstConfigSTARPartnerAll, "GroupAllSTAR", lstConfigSTARPartnerAllGroup)) { RefreshConfigSTAR(); }
        }

        private void toolConfigSSPPartnerAllSave_Click(object sender, RoutedEventArgs e)
        {
            // SSP saves partners only; passing null for the groups leaves the group part out of
            // the request.
            if (SaveConfigPartnerAll("PartnerAllSSP", lstConfigSSPPartnerAll, null, null))
            {
                // Reloads only the SSP partner data set and rebuilds the SSP left list.
                RefreshInitConfig("PartnerSSP");
                lstModeFillConfigSSPUpdate();
            }
        }

        private void toolConfigMIGPartnerAllSelectAll_Click(object sender, RoutedEventArgs e)
        {
            SetSelectPartner(lstConfigMIGPartnerAll, true, false);
        }

        private void toolConfigSTARPartnerAllSelectAll_Click(object sender, RoutedEventArgs e)
        {
            SetSelectPartner(lstConfigSTARPartnerAll, true, false);
        }

        private void toolConfigSSPPartnerAllSelectAll_Click(object sender, RoutedEventArgs e)
        {
            SetSelectPartner(lstConfigSSPPartnerAll, true, false);
        }

        private void toolConfigMIGPartnerAllSelectCompany_Click(object sender, RoutedEventArgs e)
        {
            // true, true gives company mode; the _select argument is not used in that branch.
            SetSelectPartner(lstConfigMIGPartnerAll, true, true);
        }

        private void toolConfigSTARPartnerAllSelectCompany_Click(object sender, RoutedEventArgs e)
        {
            SetSelectPartner(lstConfigSTARPartnerAll, true, true);
        }

        private void toolConfigSSPPartnerAllSelectCompany_Click(object sender, RoutedEventArgs e)
        {
            SetSelectPartner(lstConfigSSPPartnerAll, true, true);
        }

        private void toolConfigMIGPartnerAllUnselect_Click(object sender, RoutedEventArgs e)
        {
            SetSelectPartner(lstConfigMIGPartnerAll, false, false);
        }

        private void toolConfigSTARPartnerAllUnselect_Click(object sender, RoutedEventArgs e)
        {
            SetSelectPartner(lstConfigSTARPartnerAll, false, false);
        }

        private void toolConfigSSPPartnerAllUnselect_Click(object sender, RoutedEventArgs e)
        {
            SetSelectPartner(lstConfigSSPPartnerAll, false, false);
        }

        private void lstConfigMIGGroupAll_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Any change of the selected group reloads the member list on the right.
            ShowConfigMIGGroupAllPartner();
        }

        private void lstConfigSTARGroupAll_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ShowConfigSTARGroupAllPartner();
        }

        private void toolConfigMIGGroupAllAdd_Click(object sender, RoutedEventArgs e)
        {
            if (AddConfigGroup("GroupAllMIG", toolTextConfigMIGGroupAll))
            {
                // The group list is redrawn first; the left lists are then reloaded from the
                // server so they include the new group.
                ShowConfigMIGGroupAll();
                RefreshConfigMIG();
            }
        }

        private void toolConfigSTARGroupAllAdd_Click(object sender, RoutedEventArgs e)
        {
            if (AddConfigGroup("GroupAllSTAR", toolTextConfigSTARGroupAll))
            {
                ShowConfigSTARGroupAll();
                RefreshConfigSTAR();
            }
        }

        private void toolConfigMIGGroupAllDelete_Click(object sender, RoutedEventArgs e)
        {
            if (DeleteConfigGroup("GroupAllMIG", lstConfigMIGGroupAll))
            {
                ShowConfigMIGGroupAll();
                RefreshConfigMIG();
            }
        }

        private void toolConfigSTARGroupAllDelete_Click(object sender, RoutedEventArgs e)
        {
            if (DeleteConfigGroup("GroupAllSTAR", lstConfigSTARGroupAll))
            {
                ShowConfigSTARGroupAll();
                RefreshConfigSTAR();
            }
        }

        private void toolConfigMIGGroupAllPartnerSave_Click(object sender, RoutedEventArgs e)
        {
            // After saving, the member list is read again from the server.
            if (SaveConfigGroupPartner("GroupPartnerMIG", lstConfigMIGGroupAll, lstConfigMIGGroupAllPartner)) { ShowConfigMIGGroupAllPartner(); }
        }

        private void toolConfigSTARGroupAllPartnerSave_Click(object sender, RoutedEventArgs e)
        {
            if (SaveConfigGroupPartner("GroupPartnerSTAR", lstConfigSTARGroupAll, lstConfigSTARGroupAllPartner)) { ShowConfigSTARGroupAllPartner(); }
        }

        private void toolConfigMIGGroupAllPartnerSelectAll_Click(object sender, RoutedEventArgs e)
        {
            SetSelectPartner(lstConfigMIGGroupAllPartner, true, false);
        }

        private void toolConfigSTARGroupAllPartnerSelectAll_Click(object sender, RoutedEventArgs e)
        {
            SetSelectPartner(lstConfigSTARGroupAllPartner, true, false);
        }

        private void toolConfigMIGGroupAllPartnerSelectCompany_Click(object sender, RoutedEventArgs e)
        {
            SetSelectPartner(lstConfigMIGGroupAllPartner, true, true);
        }

        private void toolConfigSTARGroupAllPartnerSelectCompany_Click(object sender, RoutedEventArgs e)
        {
            SetSelectPartner(lstConfigSTARGroupAllPartner, true, true);
        }

        private void toolConfigMIGGroupAllPartnerUnselect_Click(object sender, RoutedEventArgs e)
        {
            SetSelectPartner(lstConfigMIGGroupAllPartner, false, false);
        }

        private void toolConfigSTARGroupAllPartnerUnselect_Click(object sender, RoutedEventArgs e)
        {
            SetSelectPartner(lstConfigSTARGroupAllPartner, false, false);
        }

        #endregion

        #region Настройка папок

        /// <summary>
        /// Папки этапа в панели формата, по порядку подписей (как названия в образце настройки
        /// папок). У неформализованных (NFD) нет папки ошибки формата.
        /// </summary>
        private static readonly string[] _folderKeys = {
            "init_out", "sign_out", "encrypt_out", "send_out",
            "unwork_format", "unwork_sign", "unwork_encrypt", "unwork_other",
            "init_in", "sign_in", "encrypt_in", "service" };

        /// <summary>
        /// The NFD panel has one fewer folder, so its 11 keys map onto different child positions
        /// than the 12 keys of the other formats.
        /// </summary>
        private static readonly string[] _folderKeysNFD = _folderKeys.Where(k => k != "unwork_format").ToArray();

        /// <summary>
        /// Поля путей вкладки папок раздела по ключам "формат/папка" (например, "rki/init_out").
        /// </summary>
        private Dictionary<string, TextBlock> GetConfigFolderPaths(codeMode _mode)
        {
            // The map is built fresh on each call from the current panels, so it always points at
            // the live TextBlocks.
            Dictionary<string, TextBlock> _paths = new Dictionary<string, TextBlock>();
            if (_mode == codeMode.MIG)
            {
                // Each format is read with the same key list, under its own prefix; for example,
                // "rki/init_out" or "trf/service".
                AddConfigFolderPaths(_paths, "rki", spConfigMIGFolderRKI, _folderKeys);
                AddConfigFolderPaths(_paths, "rnd", spConfigMIGFolderRND, _folderKeys);
                AddConfigFolderPaths(_paths, "trf", spConfigMIGFolderTRF, _folderKeys);
                // NFD uses the shortened list, so it has no "nfd/unwork_format" key.
                AddConfigFolderPaths(_paths, "nfd", spConfigMIGFolderNFD, _folderKeysNFD);
            }
            else if (_mode == codeMode.STAR)
            {
                AddConfigFolderPaths(_paths, "star", spConfigSTARFolderSTAR, _folderKeys);
                // STAR has two format panels, with prefixes "star" and "starzenith".
                AddConfigFolderPaths(_paths, "starzenith", spConfigSTARFolderSTARZenith, _folderKeys);
            }
            else if (_mode == codeMode.SSP)
            {
                AddConfigFolderPaths(_paths, "ssp", spConfigSSPFolderSSP, _folderKeys);
            }
            return _paths;
        }

        private static void AddConfigFolderPaths(Dictionary<string, TextBlock> _paths, string _format, StackPanel _panel, string[] _keys)
        {
            //после флажка формата: подпись папки k - ребенок 1 + 2k, путь - 2 + 2k
            for (int k = 0; k < _keys.Length; k++)
            {
                // The path is at child 2 + 2k; for example, k = 3 ("send_out") is child 8. In the
                // NFD panel, k = 4 is "unwork_sign", at child 10.
                _paths.Add(_format + "/" + _keys[k], (TextBlock)_panel.Children[2 + 2 * k]);
            }
        }

        /// <summary>
        /// Вкладка папок из настроек пользователя: корневая папка и папки этапов форматов.
        /// </summary>
        private void ShowConfigFolder(codeMode _mode, TextBox _folder)
        {
            // Nothing is shown when InitConfig returns false.
            if (!InitConfig()) { return; }

            ConfigInfo _config = UserSettings.Default.ConfigList[VarsHelper._clientID];
            // There is one Root per client, so the MIG, STAR and SSP tabs all show and save the
            // same root folder.
            _folder.Text = _config.Root;
            foreach (KeyValuePair<string, TextBlock> _path in GetConfigFolderPaths(_mode))
            {
                string _value;
                // A key missing from Paths, or a null Paths dictionary, shows an empty path.
                _path.Value.Text = _config.Paths != null && _config.Paths.TryGetValue(_path.Key, out _value) ? _value : "";
            }
        }

        /// <summary>
        /// Сохранение вкладки папок в настройках пользователя; без корневой папки - сообщение.
        /// </summary>
        private void SaveConfigFolder(codeMode _mode, TextBox _folder)
        {
            if (!InitConfig()) { return; }

            // Nothing is written unless the root folder is given; a blank or spaces-only root
            // stops the save.
            if (_folder.Text.Trim().Length == 0)
            {
                MessageBox.Show("Не указана папка ...");
                return;
            }

            ConfigInfo _config = UserSettings.Default.ConfigList[VarsHelper._clientID];
            // An older entry may have no Paths dictionary, so one is created before it is written
            // to.
            if (_config.Paths == null) { _config.Paths = new Dictionary<string, string>(); }

            // Saving any section overwrites the shared root with this tab's value.
            _config.Root = _folder.Text.Trim();
            // Only this section's keys are overwritten; keys of other sections stay in Paths.
            foreach (KeyValuePair<string, TextBlock> _path in GetConfigFolderPaths(_mode))
            {
                _config.Paths[_path.Key] = _path.Value.Text;
            }
            // Saved at once to UserSettings, so the menu Save is not needed for folders.
            UserSettings.Default.Save();

            SetStatusText("Настройка папок сохранена ...");
        }

        private void ClearConfigFolder(codeMode _mode)
        {
            // Only the displayed fields are cleared; the stored Paths and the root folder stay
            // until Save is pressed.
            foreach (TextBlock _path in GetConfigFolderPaths(_mode).Values)
            {
                _path.Text = "";
            }
            SetStatusText("Папки очищены: для изменения настроек нажмите \"Сохранить\" ...");
        }

        /// <summary>
        /// Образец настройки папок: XML-файл, элемент формата и в нем элементы папок, например
        /// &lt;Folders&gt;&lt;rki&gt;&lt;init_out&gt;путь&lt;/init_out&gt;...&lt;/rki&gt;...&lt;/Folders&gt;.
        /// </summary>
        private void ExportConfigFolder(codeMode _mode)
        {
            using (System.Windows.Forms.SaveFileDialog _dialog = new System.Windows.Forms.SaveFileDialog())
            {
                // The suggested name includes the section; for example, "Folders_MIG.xml".
                _dialog.FileName = "Folders_" + _mode + ".xml";
                _dialog.Filter = "Образец настройки папок (*.xml)|*.xml";
                if (_dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) { return; }

                try
                {
                    // The file holds a UTF-8 declaration and one Folders root element.
                    XmlDocument _xml = new XmlDocument();
                    _xml.AppendChild(_xml.CreateXmlDeclaration("1.0", "UTF-8", null));
                    XmlElement _root = _xml.CreateElement("Folders");
                    _xml.AppendChild(_root);

                    foreach (KeyValuePair<string, TextBlock> _path in GetConfigFolderPaths(_mode))
                    {
                        // Key "rki/init_out" splits into the format element name "rki" and the
                        // folder element name "init_out".
                        string[] _key = _path.Key.Split('/');
                        // The format element is created on its first key and then reused, so all
                        // folders of one format sit under one element.
                        XmlElement _format = _root[_key[0]] ?? (XmlElement)_root.AppendChild(_xml.CreateElement(_key[0]));
                        // Each folder element holds the path as currently shown, including unsaved
                        // edits, and an empty path gives an empty element.
                        _format.AppendChild(_xml.CreateElement(_key[1])).InnerText = _path.Value.Text;
                    }

                    // Any failure while building or writing the file is caught below, logged and
                    // shown with its message.
                    _xml.Save(_dialog.FileName);
                    SetStatusText("Образец настройки папок выгружен ...");
                }
                catch (Exception err)
                {
                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, err);
                    MessageBox.Show("Образец настройки папок не выгружен ..." + Environment.NewLine + err.Message);
                }
            }
        }

        /// <summary>
        /// Загрузка образца: пути структуры (alPath, FillPath / FindPath) по ключам папок
        /// показываются на вкладке; сохраняет их кнопка "Сохранить".
        /// </summary>
        private void ImportConfigFolder(codeMode _mode)
        {
            using (System.Windows.Forms.OpenFileDialog _dialog = new System.Windows.Forms.OpenFileDialog())
            {
                _dialog.Filter = "Образец настройки папок (*.xml)|*.xml";
                _dialog.RestoreDirectory = true;
                if (_dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) { return; }

                try
                {
                    XmlDocument _xml = new XmlDocument();
                    // Without a resolver, the document's external references are not fetched while
                    // it loads.
                    _xml.XmlResolver = null;
                    _xml.Load(_dialog.FileName);

                    // alPath is cleared once before the loop, so nothing from an earlier import is
                    // left in it.
                    alPath.Clear();
                    Dictionary<string, TextBlock> _paths = GetConfigFolderPaths(_mode);
                    foreach (KeyValuePair<string, TextBlock> _path in _paths)
                    {
                        // For each key, FillPath is called on the root element before FindPath
                        // reads the result for that same key.
                        FillPath(_xml.DocumentElement, _path.Key);
                        // Only the displayed fields change here; the settings stay as they are
                        // until the section's Save button is pressed.
                        _path.Value.Text = FindPath(_path.Key);
                    }

                    SetStatusText("Образец настройки папок загружен: для изменения настроек нажмите \"Сохранить\" ...");
                }
                catch (Exception err)
                {
                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, err);
                    MessageBox.Show("Образец настройки папок не загружен ..." + Environment.NewLine + err.Message);
                }
            }
        }

        /// <summary>
        /// Щелчок по подписи папки: выбор папки в путь рядом с подписью (у панели Банка России
        /// путей нет).
        /// </summary>
        private void Path_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            TextBlock _caption = sender as TextBlock;
            // Works only for a caption whose parent is a StackPanel, which is how the format
            // panels are built.
            StackPanel _panel = _caption == null ? null : _caption.Parent as StackPanel;
            if (_panel == null) { return; }

            // The path field is the caption's next sibling; for example, caption child 7 gives
            // path child 8.
            int _index = _panel.Children.IndexOf(_caption) + 1;
            TextBlock _path = _index < _panel.Children.Count ? _panel.Children[_index] as TextBlock : null;
            // The click is ignored unless that sibling is a path field of the MIG, STAR or SSP
            // maps, which keeps captions in other panels from opening the folder dialog.
            if (_path == null || !new[] { codeMode.MIG, codeMode.STAR, codeMode.SSP }.Any(m => GetConfigFolderPaths(m).ContainsValue(_path))) { return; }

            using (System.Windows.Forms.FolderBrowserDialog _dialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                // The dialog shows the folder caption and starts at the current path.
                _dialog.Description = _caption.Text;
                _dialog.SelectedPath = _path.Text;
                // On cancel, the path is left unchanged; a chosen folder is only shown until Save
                // stores it.
                if (_dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    _path.Text = _dialog.SelectedPath;
                }
            }
        }

        private void toolConfigMIGFolderSave_Click(object sender, RoutedEventArgs e)
        {
            // Each section's buttons call the shared helpers with its own mode and root field.
            SaveConfigFolder(codeMode.MIG, txtConfigMIGFolder);
        }

        private void toolConfigSTARFolderSave_Click(object sender, RoutedEventArgs e)
        {
            SaveConfigFolder(codeMode.STAR, txtConfigSTARFolder);
        }

        private void toolConfigSSPFolderSave_Click(object sender, RoutedEventArgs e)
        {
            SaveConfigFolder(codeMode.SSP, txtConfigSSPFolder);
        }

        private void toolConfigMIGFolderClear_Click(object sender, RoutedEventArgs e)
        {
            ClearConfigFolder(codeMode.MIG);
        }

        private void toolConfigSTARFolderClear_Click(object sender, RoutedEventArgs e)
        {
            ClearConfigFolder(codeMode.STAR);
        }

        private void toolConfigSSPFolderClear_Click(object sender, RoutedEventArgs e)
        {
            ClearConfigFolder(codeMode.SSP);
        }

        /// <summary>
        /// Export and import work on the fields as currently shown, not on the saved settings.
        /// </summary>
        private void toolConfigMIGFolderSampleExport_Click(object sender, RoutedEventArgs e)
        {
            ExportConfigFolder(codeMode.MIG);
        }

        private void toolConfigSTARFolderSampleExport_Click(object sender, RoutedEventArgs e)
        {
            ExportConfigFolder(codeMode.STAR);
        }

        private void toolConfigSSPFolderSampleExport_Click(object sender, RoutedEventArgs e)
        {
            ExportConfigFolder(codeMode.SSP);
        }

        private void toolConfigMIGFolderSampleImport_Click(object sender, RoutedEventArgs e)
        {
            ImportConfigFolder(codeMode.MIG);
        }

        private void toolConfigSTARFolderSampleImport_Click(object sender, RoutedEventArgs e)
        {
            ImportConfigFolder(codeMode.STAR);
        }

        private void toolConfigSSPFolderSampleImport_Click(object sender, RoutedEventArgs e)
        {
            ImportConfigFolder(codeMode.SSP);
        }

        #endregion
    }
}
