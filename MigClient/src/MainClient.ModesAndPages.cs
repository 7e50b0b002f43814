/*
 * Runs the document journals of the main window. Choosing a channel fills its modes, partners and
 * groups, and choosing a mode shows the incoming, outgoing or Bank of Russia journal from its
 * first page. Partner search filters a per-channel full list into the shown list. Changes of
 * partner, group, filter, date or page size each end in lstMode_Click or a ShowPageDoc* call,
 * which reloads one page. Each page load is one SqlRequest with several keys (page, count,
 * receipts) sent through SqlSelect, which returns null on failure and fills in any requested key
 * the response lacks. The flags _lstModeFirstClickOnEnterMode and _partnerSearchFill are set
 * around programmatic changes to the lists and the search box, so the selection handlers do not
 * reload the journal halfway through.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Valdeto.Mig.Enums;
using Valdeto.Mig.Model;
using Valdeto.Mig.Utilites;

namespace Valdeto.Mig
{
    public partial class MainClient
    {
        #region [ Журналы: поля ]

        /// <summary>
        /// Текущая страница каждого журнала. Номер в поле страницы может быть изменен
        /// пользователем, поэтому показанная страница хранится отдельно.
        /// </summary>
        private int _pageDocIn = 1;
        /// <summary>
        /// Each starts at 1 and is only assigned from GetPage, which keeps it between 1 and the
        /// page count, so Previous and Next can add or subtract 1 without checking.
        /// </summary>
        private int _pageDocOut = 1;
        private int _pageDocFcsm = 1;

        /// <summary>
        /// Признак перезаполнения списка контрагентов поиском: смена выбора в это время не
        /// обрабатывается.
        /// </summary>
        private bool _partnerSearchFill;

        #endregion

        #region Каналы

        //МИГ
        private void menuMIG_Click(object sender, RoutedEventArgs e)
        {
            // Each channel item passes only its fill routine. EnterMode does the shared timer,
            // status, filling and reload steps around it.
            EnterMode(lstModeFillMIG);
        }

        //СТАР
        private void menuSTAR_Click(object sender, RoutedEventArgs e)
        {
            EnterMode(lstModeFillSTAR);
        }

        //Судебные приставы
        private void menuSSP_Click(object sender, RoutedEventArgs e)
        {
            EnterMode(lstModeFillSSP);
        }

        //Отчетность в Банк России
        private void menuFCSM_Click(object sender, RoutedEventArgs e)
        {
            EnterMode(lstModeFillFCSM);
        }

        /// <summary>
        /// Вход в канал: режимы, контрагенты и группы канала, затем журнал первого режима.
        /// </summary>
        private void EnterMode(Action _fill)
        {
            //останавливаем таймер
            SetTimerManual(false);
            //статус очистить
            SetStatusText("");
            //сворачиваем представление проверок
            SetVerifyAllCollapse();

            //панель инструментов и вкладка документов
            toolMain.Visibility = Visibility.Visible;
            tabControlMain.SelectedItem = tabDocs;

            //выбор первого режима при заполнении не обрабатываем: журнал показывается ниже,
            //когда контрагенты канала уже в списке
            _lstModeFirstClickOnEnterMode = true;
            // The flag is cleared in finally, so a failing fill routine cannot leave every
            // selection handler switched off for the rest of the session.
            try
            {
                _fill();
            }
            finally
            {
                _lstModeFirstClickOnEnterMode = false;
            }

            //поиск контрагента, сохраненный для канала
            _partnerSearchFill = true;
            // The text is set under _partnerSearchFill so the text box handler does not search on
            // it. The search then runs once, explicitly, with that text.
            txtPartnerSearch.Text = GetSearchPartner();
            _partnerSearchFill = false;
            // Filtering partners before lstMode_Click means the first journal of the channel is
            // read with the restored search already applied to the partner list.
            PartnerSearch(txtPartnerSearch.Text);

            //обновляем доступность
            RefreshEnabled();
            //журнал режима
            lstMode_Click();
            //запускаем таймер
            SetTimerManual(true);
        }

        #endregion

        #region Режимы

        private void lstMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //заполнение списка режимов при входе в канал
            if (_lstModeFirstClickOnEnterMode) return;

            // Only a real ModeInfo selection reloads. Deselection (SelectedItem null) leaves the
            // journal as it is.
            if (lstMode.SelectedItem is ModeInfo)
            {
                lstMode_Click();
            }
        }

        private void lstMode_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SetStatusText("");
            SetVerifyAllCollapse();

            //щелчок по уже выбранному режиму выбор не меняет: журнал обновляется здесь
            if (e.OriginalSource is DependencyObject)
            {
                // ContainerFromElement walks up from the clicked element to its ListBoxItem. The
                // result is null when the click is not on an item, for example on empty space or
                // the scrollbar.
                ListBoxItem _item = ItemsControl.ContainerFromElement(lstMode, e.OriginalSource as DependencyObject) as ListBoxItem;
                // Clicking an item that is not yet selected is left to lstMode_SelectionChanged,
                // so the journal is not read twice.
                if (_item != null && _item.IsSelected)
                {
                    lstMode_Click();
                }
            }

            // The timer is restarted after every press in the mode list, whether or not anything
            // was reloaded.
            SetTimerManual(true);
        }

        /// <summary>
        /// Показ журнала выбранного режима: "Inbox*" - входящие, "Outbox*" - исходящие,
        /// "Fcsm" - пакеты Банка России. Журнал открывается с первой страницы.
        /// </summary>
        private void lstMode_Click()
        {
            // With no selection or a non-ModeInfo item nothing is changed: the path, tabs and
            // journal stay as they were.
            if (lstMode.SelectedIndex < 0 || !(lstMode.SelectedItem is ModeInfo)) return;

            ModeInfo _mode = lstMode.SelectedItem as ModeInfo;
            // A null key counts as empty. The path then ends in the outgoing label, and none of
            // the three journal branches below runs.
            string _key = _mode.Key ?? string.Empty;

            #region Путь
            string _path = string.Empty;
            // The path is built from channel, direction and format. For example, MIG with key
            // "Inbox_RKI" and mode name N gives "МИГ \ Входящие \ N". A plain "Inbox" key stops
            // after "Входящие".
            if (_mainMode == codeMode.MIG) _path = "МИГ";
            else if (_mainMode == codeMode.STAR) _path = "СТАР";
            else if (_mainMode == codeMode.SSP) _path = "Судебные приставы";
            else if (_mainMode == codeMode.FCSM) _path = "Отчетность в Банк России";

            // Any key not starting with "Inbox", including "Fcsm...", gets the outgoing label.
            if (_key.StartsWith("Inbox"))
            {
                _path += " \\ Входящие";
            }
            else
            {
                _path += " \\ Исходящие";
            }
            //формат ("Inbox_RKI", "Outbox_STAR", ...)
            if (_key.Contains("_"))
            {
                _path += " \\ " + _mode.Name;
            }
            txtPath.Text = _path;
            #endregion

            if (_key.StartsWith("Inbox"))
            {
                // _mainForm records the direction of the shown journal. Fcsm keys below also set
                // Outbox.
                _mainForm = codeForm.Inbox;

                //группы нужны только для исходящих
                txtGroup.Visibility = Visibility.Hidden;
                lstGroup.Visibility = Visibility.Hidden;

                tabDocIn.Visibility = Visibility.Visible;
                tabDocOut.Visibility = Visibility.Collapsed;
                tabDocFcsm.Visibility = Visibility.Collapsed;
                tabControlDoc.SelectedItem = tabDocIn;

                // Each branch shows exactly one document tab, hides the other two, and opens its
                // journal from page 1.
                ShowPageDocIn(1);
            }
            else if (_key.StartsWith("Outbox"))
            {
                _mainForm = codeForm.Outbox;

                //отправка группе есть в МИГ и СТАР
                if (_mainMode == codeMode.MIG || _mainMode == codeMode.STAR)
                {
                    txtGroup.Visibility = Visibility.Visible;
                    lstGroup.Visibility = Visibility.Visible;
                }
                else
                {
                    txtGroup.Visibility = Visibility.Hidden;
                    lstGroup.Visibility = Visibility.Hidden;
                }

                tabDocIn.Visibility = Visibility.Collapsed;
                tabDocOut.Visibility = Visibility.Visible;
                tabDocFcsm.Visibility = Visibility.Collapsed;
                tabControlDoc.SelectedItem = tabDocOut;

                ShowPageDocOut(1);
            }
            else if (_key.StartsWith("Fcsm"))
            {
                // This branch does not change the group controls, so they keep the visibility left
                // by the previous mode.
                _mainForm = codeForm.Outbox;

                tabDocIn.Visibility = Visibility.Collapsed;
                tabDocOut.Visibility = Visibility.Collapsed;
                tabDocFcsm.Visibility = Visibility.Visible;
                tabControlDoc.SelectedItem = tabDocFcsm;

                // The status list is filled before the first page is read, so the status filter
                // combo has items when ShowPageDocFcsm reads it.
                FillFcsmStatus();
                ShowPageDocFcsm(1);
            }
        }

        /// <summary>
        /// Выбран ли режим с ключом, начинающимся с _prefix ("Inbox", "Outbox", "Fcsm").
        /// </summary>
        private bool IsModeShown(string _prefix)
        {
            // Each condition guards the next, so an empty list, a foreign item or a null key all
            // give false rather than throwing.
            return lstMode.SelectedIndex >= 0 &&
                   lstMode.SelectedItem is ModeInfo &&
                   (lstMode.SelectedItem as ModeInfo).Key != null &&
                   (lstMode.SelectedItem as ModeInfo).Key.StartsWith(_prefix);
        }

        private void toolRefresh_Click(object sender, RoutedEventArgs e)
        {
            //останавливаем таймер
            SetTimerManual(false);
            //статус очистить
            SetStatusText("");
            //сворачиваем представление проверок
            SetVerifyAllCollapse();

            //текущая страница журнала выбранного режима
            if (IsModeShown("Inbox"))
            {
                // The stored page number is reloaded, not the page text box, so a number typed but
                // not applied is ignored. GetPage clamps it again in case the row count has
                // shrunk.
                ShowPageDocIn(_pageDocIn);
            }
            else if (IsModeShown("Outbox"))
            {
                ShowPageDocOut(_pageDocOut);
            }
            else if (IsModeShown("Fcsm"))
            {
                ShowPageDocFcsm(_pageDocFcsm);
            }

            //запускаем таймер
            SetTimerManual(true);
        }

        #endregion

        #region Контрагенты

        /// <summary>
        /// Копия списка контрагентов: новый список с теми же контрагентами, так что поиск,
        /// заменяя показанный список, не меняет полный.
        /// </summary>
        private List<UserInfo> CopyPartners(List<UserInfo> _list)
        {
            // A null source gives an empty list, so callers never receive null. The new list holds
            // the same UserInfo objects.
            if (_list == null)
            {
                return new List<UserInfo>();
            }
            return new List<UserInfo>(_list);
        }

        /// <summary>
        /// Строка поиска контрагента текущего канала.
        /// </summary>
        private string GetSearchPartner()
        {
            // FCSM keeps no partner search, so it and any other channel get an empty string.
            string _search = null;
            if (_mainMode == codeMode.MIG) _search = _searchPartnerMIG;
            else if (_mainMode == codeMode.STAR) _search = _searchPartnerSTAR;
            else if (_mainMode == codeMode.SSP) _search = _searchPartnerSSP;
            return _search ?? string.Empty;
        }

        /// <summary>
        /// Отбор контрагентов текущего канала из полного списка по части ФИО или организации
        /// (без учета регистра); пустая строка дает весь список. Выбранный контрагент остается
        /// выбранным, если он найден; иначе журнал показывается по всем контрагентам.
        /// </summary>
        private void PartnerSearch(string _text)
        {
            List<UserInfo> _full = null;
            if (_mainMode == codeMode.MIG) _full = _lstFullPartnerMIG;
            else if (_mainMode == codeMode.STAR) _full = _lstFullPartnerSTAR;
            else if (_mainMode == codeMode.SSP) _full = _lstFullPartnerSSP;
            // Channels without a full partner list, such as FCSM, return here, leaving the shown
            // list, the stored search and the journal unchanged.
            if (_full == null) return;

            // The trimmed text is what gets stored below, so GetSearchPartner and the text box
            // handler compare against the trimmed form.
            _text = (_text ?? string.Empty).Trim();

            // A partner matches when either field contains the text, with null fields treated as
            // empty. For example, "ab" matches Name "xAbc" ignoring case; an empty text keeps
            // every partner.
            List<UserInfo> _found = _full.Where(p =>
                _text.Length == 0 ||
                (p.Name ?? string.Empty).IndexOf(_text, StringComparison.OrdinalIgnoreCase) >= 0 ||
                (p.Company ?? string.Empty).IndexOf(_text, StringComparison.OrdinalIgnoreCase) >= 0).ToList();

            // The filtered list and its search are stored per channel, so switching channels and
            // back restores both.
            if (_mainMode == codeMode.MIG) { _lstPartnerMIG = _found; _searchPartnerMIG = _text; }
            else if (_mainMode == codeMode.STAR) { _lstPartnerSTAR = _found; _searchPartnerSTAR = _text; }
            else if (_mainMode == codeMode.SSP) { _lstPartnerSSP = _found; _searchPartnerSSP = _text; }

            // The selection is captured before ItemsSource is replaced, because the replacement
            // clears the list's selection.
            UserInfo _selected = lstPartner.SelectedItem as UserInfo;

            // The selection events caused by swapping the source and restoring the selection are
            // swallowed by the flag, so the journal is not reloaded here.
            _partnerSearchFill = true;
            lstPartner.BeginInit();
            lstPartner.ItemsSource = _found;
            lstPartner.EndInit();
            // The old selection is restored only if the same object is in the new list, which is
            // the case when it passed the filter, because _found holds objects from the full list.
            if (_selected != null && _found.Contains(_selected))
            {
                lstPartner.SelectedItem = _selected;
            }
            _partnerSearchFill = false;

            //выбранный контрагент не прошел отбор
            if (_selected != null && !_found.Contains(_selected))
            {
                lstMode_Click();
            }
        }

        private void txtPartnerSearch_SelectionChanged(object sender, RoutedEventArgs e)
        {
            if (_partnerSearchFill || _lstModeFirstClickOnEnterMode) return;

            //событие приходит и при движении курсора: отбор только при смене текста
            string _text = (txtPartnerSearch.Text ?? string.Empty).Trim();
            // SelectionChanged also fires on caret moves and text selection. Comparing with the
            // stored trimmed search skips those, and also edits that only add spaces.
            if (_text == GetSearchPartner()) return;

            PartnerSearch(_text);
        }

        private void txtPartnerSearch_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            //Enter - первый найденный контрагент, Esc - все контрагенты
            if (e.Key == Key.Enter)
            {
                btnPartnerOne_Click(sender, e);
                // Marking the key handled keeps Enter and Esc from going on to the text box or the
                // window.
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                btnPartnerAll_Click(sender, e);
                e.Handled = true;
            }
        }

        //документы первого найденного контрагента
        private void btnPartnerOne_Click(object sender, RoutedEventArgs e)
        {
            //статус очистить
            SetStatusText("");
            //сворачиваем представление проверок
            SetVerifyAllCollapse();

            // The search is rerun with the current text in case the handler has not yet applied
            // it.
            PartnerSearch(txtPartnerSearch.Text);

            // With no match the journal is left as it was and only the status tells the user.
            if (lstPartner.Items.Count == 0)
            {
                SetStatusText("Контрагент не найден ...");
                SetTimerManual(true);
                return;
            }

            //контрагент и группа выбираются порознь
            lstGroup.SelectedIndex = -1;
            // Selecting the first partner fires lstPartner_SelectionChanged, which is what reloads
            // the journal for that partner.
            lstPartner.SelectedIndex = 0;
            lstPartner.ScrollIntoView(lstPartner.SelectedItem);

            SetTimerManual(true);
        }

        //документы всех контрагентов
        private void btnPartnerAll_Click(object sender, RoutedEventArgs e)
        {
            //статус очистить
            SetStatusText("");
            //сворачиваем представление проверок
            SetVerifyAllCollapse();

            _partnerSearchFill = true;
            // The text box is cleared under the flag, so the search runs once, explicitly, on the
            // next line.
            txtPartnerSearch.Text = string.Empty;
            _partnerSearchFill = false;
            PartnerSearch(string.Empty);

            _partnerSearchFill = true;
            // Both selections are cleared under the flag so neither handler reloads. The single
            // explicit lstMode_Click then reads the journal for all partners.
            lstPartner.SelectedIndex = -1;
            lstGroup.SelectedIndex = -1;
            _partnerSearchFill = false;

            lstMode_Click();

            SetTimerManual(true);
        }

        private void lstPartner_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_partnerSearchFill || _lstModeFirstClickOnEnterMode) return;

            //снятие выбора (выбрана группа, смена списка) журнал не перечитывает
            if (e.AddedItems.Count == 0) return;

            lstMode_Click();
        }

        private void lstGroup_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_partnerSearchFill || _lstModeFirstClickOnEnterMode) return;

            // As for partners, only choosing a group rereads the journal, not deselecting one.
            if (e.AddedItems.Count == 0) return;

            lstMode_Click();
        }

        #endregion

        #region Документы и квитанции

        private void lstDocIn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Each journal's selection change redraws its own receipt view.
            ShowTechIn();
        }

        private void lstDocOut_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ShowTechOut();
        }

        private void lstDocFcsm_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ShowTechFcsm();
        }

        private void lstDocFraud_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ShowTechFraud();
        }

        /// <summary>
        /// Квитанции входящего документа. _docID = 0: квитанции выбранного документа из
        /// _dsTech, полученного вместе со страницей журнала; иначе запрос к серверу по ключу
        /// _name ("TechMIG", "TechSTAR", "TechSSP").
        /// </summary>
        private void FillTechIn(string _name, long _docID)
        {
            // The selected incoming document is passed so that, with _docID 0, its receipts can be
            // taken from the page data.
            _lstTechIn = FillTech(_name, _docID, lstDocIn.SelectedItem as DocInfo);
        }

        /// <summary>
        /// Квитанции исходящего документа, так же как FillTechIn.
        /// </summary>
        private void FillTechOut(string _name, long _docID)
        {
            _lstTechOut = FillTech(_name, _docID, lstDocOut.SelectedItem as DocInfo);
        }

        /// <summary>
        /// Квитанции документа по ключу "TechFraud".
        /// </summary>
        private void FillTechFraud(long _docID)
        {
            // No document is passed, so a _docID of 0 here always gives an empty list.
            _lstTechFraud = FillTech("TechFraud", _docID, null);
        }

        private List<TechInfo> FillTech(string _name, long _docID, DocInfo _doc)
        {
            DataSet ds = null;

            // _docID 0 uses the receipts that came with the journal page in _dsTech, with no
            // server call. A nonzero id queries the server with the key _name.
            if (_docID == 0)
            {
                //квитанции страницы журнала
                if (_doc == null) return new List<TechInfo>();
                _docID = _doc.ID;
                ds = _dsTech;
            }
            else
            {
                SqlRequest _request = new SqlRequest();
                Dictionary<string, object> _parameter = new Dictionary<string, object>();
                _parameter.Add("UserID", VarsHelper._clientID);
                _parameter.Add("DocID", _docID);
                _request.Request.Add(_name, GetSqlParam(_parameter));

                // A failed request leaves ds null, and GetTable then gives null, so failure yields
                // an empty list.
                SqlResponse resp = SqlSelect(_request);
                if (resp != null && resp.Response[_name] != null)
                {
                    ds = resp.Response[_name].DataSet;
                }
            }

            DataTable _table = GetTable(ds, _name);
            if (_table == null) return new List<TechInfo>();

            // Rows are filtered by SN_Document on both paths. _dsTech holds receipts for all
            // documents of the page; for document 42, only rows with SN_Document 42 are kept.
            return
                (from row in _table.AsEnumerable()
                 where CommonHelper.ToInt64(GetValue(row, "SN_Document")) == _docID
                 select new TechInfo()
                 {
                     // Columns are read through GetValue, so a column missing from the server
                     // table becomes null and is passed to the converter, rather than throwing.
                     ID = CommonHelper.ToInt32(GetValue(row, "SN")),
                     DocID = CommonHelper.ToInt32(GetValue(row, "SN_Document")),
                     StatusID = CommonHelper.ToInt32(GetValue(row, "SN_Status")),
                     Name = CommonHelper.ToString(GetValue(row, "szName")),
                     Number = CommonHelper.ToString(GetValue(row, "szNumber")),
                     Date = CommonHelper.ToDateTime(GetValue(row, "dDateTime")),
                     Status = CommonClientHelper.StatusToCode(CommonHelper.ToInt32(GetValue(row, "SN_Status"))),
                     StatusInfo = CommonClientHelper.StatusToString(CommonHelper.ToInt32(GetValue(row, "SN_Status"))),
                     ReceiveUser = CommonHelper.ToInt32(GetValue(row, "btReceiveUsers")),
                     ReceiveRecipient = CommonHelper.ToInt32(GetValue(row, "btReceiveRecipient")),
                     File = CommonHelper.ToString(GetValue(row, "szFile")),
                     Cades = CommonHelper.ToString(GetValue(row, "szCades")),
                     CadesVersion = CommonHelper.ToInt32(GetValue(row, "nCadesVersion"))
                 }).ToList();
        }

        /// <summary>
        /// Уведомления Банка России по пакету (ключ "TechFcsm").
        /// </summary>
        private void FillTechFcsm(long _docID)
        {
            // The list is reset first, so any early return leaves an empty list instead of the
            // previous package's notices.
            _lstTechFcsm = new List<TechFcsmInfo>();

            string name = "TechFcsm";
            SqlRequest _request = new SqlRequest();
            Dictionary<string, object> _parameter = new Dictionary<string, object>();
            _parameter.Add("UserID", VarsHelper._clientID);
            _parameter.Add("DocID", _docID);
            _request.Request.Add(name, GetSqlParam(_parameter));

            SqlResponse resp = SqlSelect(_request);
            if (resp == null || resp.Response[name] == null) return;

            DataTable _table = GetTable(resp.Response[name].DataSet, name);
            if (_table == null) return;

            // Unlike FillTech, rows are not filtered by document here. The list holds every row
            // the server returned for the DocID parameter.
            _lstTechFcsm =
                (from row in _table.AsEnumerable()
                 select new TechFcsmInfo()
                 {
                     ID = CommonHelper.ToInt32(GetValue(row, "SN")),
                     DocID = CommonHelper.ToInt32(GetValue(row, "SN_Fcsm")),
                     StatusID = CommonHelper.ToInt32(GetValue(row, "SN_FcsmStatus")),
                     Status = CommonClientHelper.GetFcsmStatusIDOnAlternativeID(CommonHelper.ToInt32(GetValue(row, "SN_FcsmStatus"))),
                     StatusInfo = CommonHelper.ToString(GetValue(row, "szStatus")),
                     Date = CommonHelper.ToDateTime(GetValue(row, "dDateTime")),
                     NumberOut = CommonHelper.ToString(GetValue(row, "szNumberOut")),
                     DateOut = CommonHelper.ToDateTime(GetValue(row, "dDateOut")),
                     NumberIn = CommonHelper.ToString(GetValue(row, "szNumberIn")),
                     DateIn = CommonHelper.ToDateTime(GetValue(row, "dDateIn")),
                     DateZip = CommonHelper.ToDateTime(GetValue(row, "dDateZip")),
                     Note = CommonHelper.ToString(GetValue(row, "szNote")),
                     File = CommonHelper.ToString(GetValue(row, "szFile")),
                     Cades = CommonHelper.ToString(GetValue(row, "szCades")),
                     CertSerialNumber = CommonHelper.ToString(GetValue(row, "szCertSerialNumber")),
                     CadesVersion = CommonHelper.ToInt32(GetValue(row, "nCadesVersion"))
                 }).ToList();
        }

        #endregion

        #region Фильтры и страницы

        #region Входящие

        private void toolDocInShowAll_Click(object sender, RoutedEventArgs e)
        {
            SetStatusText("");
            SetVerifyAllCollapse();
            // Changing any filter restarts from page 1, because the previous page number refers to
            // a different set of rows.
            _filterDocIn = codeFilter.All;
            ShowPageDocIn(1);
            SetTimerManual(true);
        }

        private void toolDocInShowDate_Click(object sender, RoutedEventArgs e)
        {
            SetStatusText("");
            SetVerifyAllCollapse();
            //без дат - за сегодня (дата ставится до смены фильтра, чтобы журнал читался один раз)
            if (toolPickerDocInShowDateStart.SelectedDate == null && toolPickerDocInShowDateEnd.SelectedDate == null)
            {
                toolPickerDocInShowDateStart.SelectedDate = DateTime.Today;
            }
            // If the filter was not Date before, the date set above did not trigger the picker
            // handler, so this is the only load.
            _filterDocIn = codeFilter.Date;
            ShowPageDocIn(1);
            SetTimerManual(true);
        }

        private void toolDocInShowStatus_Click(object sender, RoutedEventArgs e)
        {
            SetStatusText("");
            SetVerifyAllCollapse();
            _filterDocIn = codeFilter.Status;
            ShowPageDocIn(1);
            SetTimerManual(true);
        }

        private void toolPickerDocInShowDateStart_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            // A date change reloads only while the date filter is active and the incoming journal
            // is shown. Otherwise the date is only kept for later.
            if (_filterDocIn == codeFilter.Date && IsModeShown("Inbox")) ShowPageDocIn(1);
        }

        private void toolPickerDocInShowDateEnd_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_filterDocIn == codeFilter.Date && IsModeShown("Inbox")) ShowPageDocIn(1);
        }

        private void toolDocInPageFind_Click(object sender, RoutedEventArgs e)
        {
            SetStatusText("");
            // The typed number is converted and then clamped by GetPage, so out-of-range entries
            // land on the first or last page.
            ShowPageDocIn(CommonHelper.ToInt32(toolDocInPageNumber.Text));
        }

        private void toolDocInPageFirst_Click(object sender, RoutedEventArgs e)
        {
            SetStatusText("");
            ShowPageDocIn(1);
        }

        private void toolDocInPagePrevious_Click(object sender, RoutedEventArgs e)
        {
            SetStatusText("");
            // On page 1 this asks for page 0, which GetPage raises back to 1.
            ShowPageDocIn(_pageDocIn - 1);
        }

        private void toolDocInPageNext_Click(object sender, RoutedEventArgs e)
        {
            SetStatusText("");
            // On the last page this asks for one more, which GetPage lowers back to the last page.
            ShowPageDocIn(_pageDocIn + 1);
        }

        private void toolDocInPageFinish_Click(object sender, RoutedEventArgs e)
        {
            SetStatusText("");
            // int.MaxValue is clamped by GetPage to the page count, so this always lands on the
            // last page.
            ShowPageDocIn(int.MaxValue);
        }

        private void toolComboDocInPageSize_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //список размеров заполняется до входа в канал
            if (IsModeShown("Inbox")) ShowPageDocIn(1);
        }

        private void ShowPageDocIn(int _page)
        {
            // The clamp uses the count currently in labRowCount, before ShowDocIn reads the page.
            _pageDocIn = GetPage(_page, toolComboDocInPageSize);
            // The clamped number is written back so the box shows the page actually loaded,
            // replacing whatever the user typed.
            toolDocInPageNumber.Text = _pageDocIn.ToString();
            ShowDocIn(_pageDocIn);
        }

        #endregion

        #region Исходящие

        private void toolDocOutShowAll_Click(object sender, RoutedEventArgs e)
        {
            SetStatusText("");
            SetVerifyAllCollapse();
            _filterDocOut = codeFilter.All;
            ShowPageDocOut(1);
            SetTimerManual(true);
        }

        private void toolDocOutShowDate_Click(object sender, RoutedEventArgs e)
        {
            SetStatusText("");
            SetVerifyAllCollapse();
            // As for incoming: with no dates, today is set as the start date before the filter
            // changes, so the journal is read once.
            if (toolPickerDocOutShowDateStart.SelectedDate == null && toolPickerDocOutShowDateEnd.SelectedDate == null)
            {
                toolPickerDocOutShowDateStart.SelectedDate = DateTime.Today;
            }
            _filterDocOut = codeFilter.Date;
            ShowPageDocOut(1);
            SetTimerManual(true);
        }

        private void toolDocOutShowStatus_Click(object sender, RoutedEventArgs e)
        {
            SetStatusText("");
            SetVerifyAllCollapse();
            _filterDocOut = codeFilter.Status;
            ShowPageDocOut(1);
            SetTimerManual(true);
        }

        private void toolPickerDocOutShowDateStart_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reloads only while the outgoing journal is shown with the date filter active.
            if (_filterDocOut == codeFilter.Date && IsModeShown("Outbox")) ShowPageDocOut(1);
        }

        private void toolPickerDocOutShowDateEnd_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_filterDocOut == codeFilter.Date && IsModeShown("Outbox")) ShowPageDocOut(1);
        }

        private void toolDocOutPageFind_Click(object sender, RoutedEventArgs e)
        {
            SetStatusText("");
            ShowPageDocOut(CommonHelper.ToInt32(toolDocOutPageNumber.Text));
        }

        private void toolDocOutPageFirst_Click(object sender, RoutedEventArgs e)
        {
            SetStatusText("");
            ShowPageDocOut(1);
        }

        private void toolDocOutPagePrevious_Click(object sender, RoutedEventArgs e)
        {
            SetStatusText("");
            ShowPageDocOut(_pageDocOut - 1);
        }

        private void toolDocOutPageNext_Click(object sender, RoutedEventArgs e)
        {
            SetStatusText("");
            ShowPageDocOut(_pageDocOut + 1);
        }

        private void toolDocOutPageFinish_Click(object sender, RoutedEventArgs e)
        {
            SetStatusText("");
            ShowPageDocOut(int.MaxValue);
        }

        private void toolComboDocOutPageSize_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Page size changes outside the outgoing journal are kept without reloading.
            if (IsModeShown("Outbox")) ShowPageDocOut(1);
        }

        private void ShowPageDocOut(int _page)
        {
            // Same clamp-then-show order as ShowPageDocIn, for the outgoing journal.
            _pageDocOut = GetPage(_page, toolComboDocOutPageSize);
            toolDocOutPageNumber.Text = _pageDocOut.ToString();
            ShowDocOut(_pageDocOut);
        }

        #endregion

        #region Банк России

        private void toolDocFcsmShowAll_Click(object sender, RoutedEventArgs e)
        {
            SetStatusText("");
            SetVerifyAllCollapse();
            _filterDocFcsm = codeFilter.All;
            ShowPageDocFcsm(1);
            SetTimerManual(true);
        }

        private void toolDocFcsmShowDate_Click(object sender, RoutedEventArgs e)
        {
            SetStatusText("");
            SetVerifyAllCollapse();
            // With neither date set, today becomes the start date before the filter switches to
            // Date.
            if (toolPickerDocFcsmShowDateStart.SelectedDate == null && toolPickerDocFcsmShowDateEnd.SelectedDate == null)
            {
                toolPickerDocFcsmShowDateStart.SelectedDate = DateTime.Today;
            }
            _filterDocFcsm = codeFilter.Date;
            ShowPageDocFcsm(1);
            SetTimerManual(true);
        }

        private void toolDocFcsmShowStatus_Click(object sender, RoutedEventArgs e)
        {
            SetStatusText("");
            SetVerifyAllCollapse();
            _filterDocFcsm = codeFilter.Status;
            ShowPageDocFcsm(1);
            SetTimerManual(true);
        }

        private void toolPickerDocFcsmShowDateStart_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reloads only while the Bank of Russia journal is shown with the date filter active.
            if (_filterDocFcsm == codeFilter.Date && IsModeShown("Fcsm")) ShowPageDocFcsm(1);
        }

        private void toolPickerDocFcsmShowDateEnd_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_filterDocFcsm == codeFilter.Date && IsModeShown("Fcsm")) ShowPageDocFcsm(1);
        }

        private void toolDocFcsmPageFind_Click(object sender, RoutedEventArgs e)
        {
            SetStatusText("");
            ShowPageDocFcsm(CommonHelper.ToInt32(toolDocFcsmPageNumber.Text));
        }

        private void toolDocFcsmPageFirst_Click(object sender, RoutedEventArgs e)
        {
            SetStatusText("");
            ShowPageDocFcsm(1);
        }

        private void toolDocFcsmPagePrevious_Click(object sender, RoutedEventArgs e)
        {
            SetStatusText("");
            ShowPageDocFcsm(_pageDocFcsm - 1);
        }

        private void toolDocFcsmPageNext_Click(object sender, RoutedEventArgs e)
        {
            SetStatusText("");
            ShowPageDocFcsm(_pageDocFcsm + 1);
        }

        private void toolDocFcsmPageFinish_Click(object sender, RoutedEventArgs e)
        {
            SetStatusText("");
            ShowPageDocFcsm(int.MaxValue);
        }

        private void toolComboDocFcsmPageSize_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Restarts the Bank of Russia journal at page 1 after a page size change, only while
            // it is shown.
            if (IsModeShown("Fcsm")) ShowPageDocFcsm(1);
        }

        private void ShowPageDocFcsm(int _page)
        {
            // Same clamp-then-show order as ShowPageDocIn, for the Bank of Russia journal.
            _pageDocFcsm = GetPage(_page, toolComboDocFcsmPageSize);
            toolDocFcsmPageNumber.Text = _pageDocFcsm.ToString();
            ShowDocFcsm(_pageDocFcsm);
        }

        #endregion

        /// <summary>
        /// Номер страницы в пределах 1 .. число страниц показанного журнала (labRowCount строк
        /// по GetPageSize на странице). Например, 230 строк по 50: страниц 5, номер 9 дает 5.
        /// </summary>
        private int GetPage(int _page, ComboBox _comboPageSize)
        {
            int _pageSize = GetPageSize(_comboPageSize);
            int _rowsCount = CommonHelper.ToInt32(labRowCount.Content);
            int _pageCount = 1;
            // With no rows or no page size the count stays 1, so every request becomes page 1.
            if (_pageSize > 0 && _rowsCount > 0)
            {
                // Ceiling division: (230 + 50 - 1) / 50 = 279 / 50 = 5. 250 rows give exactly 5,
                // and 251 give 6.
                _pageCount = (_rowsCount + _pageSize - 1) / _pageSize;
            }
            // The upper clamp runs before the lower one, so even when the page count is 1 the
            // result is at least 1.
            if (_page > _pageCount) _page = _pageCount;
            if (_page < 1) _page = 1;
            return _page;
        }

        #endregion

        #region Данные

        /// <summary>
        /// Страница входящих документов МИГ (_ssp = 0) или судебных приставов (_ssp = 1) одним
        /// запросом: _name ("DocIn"), "Count" + _name и квитанции страницы "TechMIG"/"TechSSP".
        /// </summary>
        private SqlResponse GetUniformDocIn(int _ssp, string _name, int _modeID, int _partnerID, int _page, int _pageSize, int _filter, DateTime? _dateStart, DateTime? _dateEnd, int _status)
        {
            Dictionary<string, object> _parameter = GetDocParameter(_modeID, _partnerID, _filter, _dateStart, _dateEnd, _status);
            // SSP is added after GetDocParameter. Dictionary.Add throws on a duplicate key, so the
            // base parameters must not already contain it.
            _parameter.Add("SSP", _ssp);
            // _ssp 0 takes MIG receipts and any other value takes SSP receipts.
            return GetUniformDoc(_name, _ssp == 0 ? "TechMIG" : "TechSSP", _parameter, _page, _pageSize);
        }

        /// <summary>
        /// Страница входящих документов СТАР: _name ("DocInSTAR"), "Count" + _name и "TechSTAR".
        /// </summary>
        private SqlResponse GetUniformDocInSTAR(string _name, int _modeID, int _partnerID, int _page, int _pageSize, int _filter, DateTime? _dateStart, DateTime? _dateEnd, int _status)
        {
            // STAR incoming pages send no SSP key, only the common parameters.
            Dictionary<string, object> _parameter = GetDocParameter(_modeID, _partnerID, _filter, _dateStart, _dateEnd, _status);
            return GetUniformDoc(_name, "TechSTAR", _parameter, _page, _pageSize);
        }

        /// <summary>
        /// Страница исходящих документов МИГ (_ssp = 0) или судебных приставов (_ssp = 1) в
        /// _lstDocOut, квитанции страницы в _dsTech. Возвращает число строк по всем страницам.
        /// </summary>
        private int FillUniformDocOut(int _ssp, int _modeID, int _partnerID, int _groupID, int _page, int _pageSize, int _filter, DateTime? _dateStart, DateTime? _dateEnd, int _status)
        {
            Dictionary<string, object> _parameter = GetDocParameter(_modeID, _partnerID, _filter, _dateStart, _dateEnd, _status);
            // Outgoing journals also filter by group.
            _parameter.Add("GroupID", _groupID);
            _parameter.Add("SSP", _ssp);
            // Both MIG and SSP outgoing pages use the key "DocOut". Only the SSP parameter and the
            // receipt key differ.
            return FillUniformDocOut("DocOut", _ssp == 0 ? "TechMIG" : "TechSSP", _parameter, _page, _pageSize);
        }

        /// <summary>
        /// Страница исходящих документов СТАР ("DocOutSTAR", "TechSTAR").
        /// </summary>
        private int FillUniformDocOutSTAR(int _modeID, int _partnerID, int _groupID, int _page, int _pageSize, int _filter, DateTime? _dateStart, DateTime? _dateEnd, int _status)
        {
            Dictionary<string, object> _parameter = GetDocParameter(_modeID, _partnerID, _filter, _dateStart, _dateEnd, _status);
            _parameter.Add("GroupID", _groupID);
            // STAR has its own page and receipt keys, with no SSP parameter.
            return FillUniformDocOut("DocOutSTAR", "TechSTAR", _parameter, _page, _pageSize);
        }

        private int FillUniformDocOut(string name, string _nameTech, Dictionary<string, object> _parameter, int _page, int _pageSize)
        {
            // _dsTech and _lstDocOut are cleared before the request, so a failed load leaves an
            // empty journal and no stale receipts, and returns 0 rows.
            int RowsCount = 0;
            DataSet ds = new DataSet();
            _dsTech = null;
            _lstDocOut = new List<DocInfo>();

            SqlResponse resp = GetUniformDoc(name, _nameTech, _parameter, _page, _pageSize);

            if (resp != null && resp.Response[name] != null)
            {
                ds = resp.Response[name].DataSet;

                // Each check guards the next. An empty table keeps the empty list set above.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[name] != null && ds.Tables[name].Rows.Count > 0)
                {
                    _lstDocOut =
                        (from row in ds.Tables[name].AsEnumerable()
                         select new DocInfo()
                         {
                             // Columns are read with Field directly, not GetValue, so each named
                             // column must be present in the server table.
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

            //квитанции страницы
            if (resp != null && resp.Response[_nameTech] != null)
            {
                // This page's receipts are kept for FillTech, which selects one document's rows
                // from them when called with _docID 0.
                _dsTech = resp.Response[_nameTech].DataSet;
            }

            //число строк по всем страницам
            if (resp != null && resp.Response["Count" + name] != null)
            {
                ds = resp.Response["Count" + name].DataSet;

                if (ds != null && ds.Tables.Count > 0 && ds.Tables["Count" + name] != null && ds.Tables["Count" + name].Rows.Count > 0)
                {
                    // The total across all pages comes from the first row's RowsCount. If the
                    // count key is missing, the result stays 0.
                    RowsCount = CommonHelper.ToInt32(ds.Tables["Count" + name].Rows[0]["RowsCount"]);
                }
            }

            return RowsCount;
        }

        /// <summary>
        /// Число пакетов Банка России по фильтру (ключ "CountDocFcsm", столбец RowsCount).
        /// </summary>
        private int CountDocFcsm(int _filter, DateTime? _dateStart, DateTime? _dateEnd, int _status)
        {
            string name = "CountDocFcsm";
            SqlRequest _request = new SqlRequest();
            // The count uses the same filter parameters as FillDocFcsm but sends no page or size.
            _request.Request.Add(name, GetSqlParam(GetFcsmParameter(_filter, _dateStart, _dateEnd, _status)));

            SqlResponse resp = SqlSelect(_request);
            if (resp != null && resp.Response[name] != null)
            {
                DataSet ds = resp.Response[name].DataSet;

                if (ds != null && ds.Tables.Count > 0 && ds.Tables[name] != null && ds.Tables[name].Rows.Count > 0)
                {
                    // Only the first row's RowsCount is used. Any failure gives 0.
                    return CommonHelper.ToInt32(ds.Tables[name].Rows[0]["RowsCount"]);
                }
            }
            return 0;
        }

        /// <summary>
        /// Страница пакетов Банка России (ключ "DocFcsm") в _lstDocFcsm. Имя файла - szFileName,
        /// как в пакетах робота (RefreshFCSM); статус, номера и даты - как в уведомлениях (TechFcsm).
        /// </summary>
        private void FillDocFcsm(int _page, int _pageSize, int _filter, DateTime? _dateStart, DateTime? _dateEnd, int _status)
        {
            // Reset first, so a failed request leaves an empty journal.
            _lstDocFcsm = new List<DocFcsmInfo>();

            string name = "DocFcsm";
            Dictionary<string, object> _parameter = GetFcsmParameter(_filter, _dateStart, _dateEnd, _status);
            _parameter.Add("Page", _page);
            _parameter.Add("PageSize", _pageSize);
            SqlRequest _request = new SqlRequest();
            _request.Request.Add(name, GetSqlParam(_parameter));

            SqlResponse resp = SqlSelect(_request);
            // A null response or a missing key ends here with the empty list.
            if (resp == null || resp.Response[name] == null) return;

            DataSet ds = resp.Response[name].DataSet;
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[name] != null && ds.Tables[name].Rows.Count > 0)
            {
                _lstDocFcsm =
                    (from row in ds.Tables[name].AsEnumerable()
                     select new DocFcsmInfo()
                     {
                         // SN is read with Field directly, so that column must be present. The
                         // other columns go through GetValue and may be absent.
                         ID = CommonHelper.ToInt32(row.Field<Object>("SN")),
                         Date = CommonHelper.ToDateTime(GetValue(row, "dDateTime")),
                         Name = CommonHelper.ToString(GetValue(row, "szName")),
                         FileName = CommonHelper.ToString(GetValue(row, "szFileName")),
                         StatusInfo = CommonHelper.ToString(GetValue(row, "szStatus")),
                         NumberIn = CommonHelper.ToString(GetValue(row, "szNumberIn")),
                         DateIn = CommonHelper.ToDateTime(GetValue(row, "dDateIn")),
                         NumberOut = CommonHelper.ToString(GetValue(row, "szNumberOut")),
                         DateOut = CommonHelper.ToDateTime(GetValue(row, "dDateOut"))
                     }).ToList();
            }
        }

        /// <summary>
        /// Статусы пакетов Банка России для фильтра журнала (ключ "FcsmStatus"): "Все" (статус 0),
        /// затем статусы БД - SN (значение SN_FcsmStatus, его отправляет фильтр) и szStatus.
        /// Список читается один раз, при первом показе журнала.
        /// </summary>
        private void FillFcsmStatus()
        {
            // Any item already in the combo means it was filled before, so the server is asked
            // only once.
            if (toolComboDocFcsmShowStatus.Items.Count > 0) return;

            List<VocabularyType> _list = GetVocabulary("FcsmStatus", "szStatus");
            // On failure the combo stays empty, so the next show of the journal tries again.
            if (_list == null) return;

            // The "Все" entry is inserted first, with status 0, and is selected below as the
            // default.
            _list.Insert(0, new VocabularyType() { AlternativeID = "0", Title = "Все" });

            toolComboDocFcsmShowStatus.ItemsSource = _list;
            toolComboDocFcsmShowStatus.SelectedIndex = 0;
        }

        /// <summary>
        /// Словарь сервера (ключ _name): SN - значение (AlternativeID), столбец _title -
        /// наименование. null - ответа нет.
        /// </summary>
        private List<VocabularyType> GetVocabulary(string _name, string _title)
        {
            Dictionary<string, object> _parameter = new Dictionary<string, object>();
            _parameter.Add("UserID", VarsHelper._clientID);
            SqlRequest _request = new SqlRequest();
            _request.Request.Add(_name, GetSqlParam(_parameter));

            SqlResponse resp = SqlSelect(_request);
            if (resp == null || resp.Response[_name] == null) return null;

            DataTable _table = GetTable(resp.Response[_name].DataSet, _name);
            if (_table == null) return null;

            return
                (from row in _table.AsEnumerable()
                 select new VocabularyType()
                 {
                     // SN is converted to int and then to text, so SN 3 becomes "3".
                     AlternativeID = CommonHelper.ToInt32(GetValue(row, "SN")).ToString(),
                     Title = CommonHelper.ToString(GetValue(row, _title))
                 }).ToList();
        }

        /// <summary>
        /// Один запрос страницы журнала: _name (страница), "Count" + _name (число строк без
        /// страницы) и _nameTech (квитанции документов страницы, параметр "Doc" = _name).
        /// </summary>
        private SqlResponse GetUniformDoc(string _name, string _nameTech, Dictionary<string, object> _parameter, int _page, int _pageSize)
        {
            SqlRequest _request = new SqlRequest();

            // The count request gets the filter parameters without Page and PageSize, so it counts
            // the whole filtered journal.
            _request.Request.Add("Count" + _name, GetSqlParam(_parameter));

            // The paging keys go on a copy, so the caller's dictionary and the count request gain
            // no Page keys.
            Dictionary<string, object> _parameterPage = new Dictionary<string, object>(_parameter);
            _parameterPage.Add("Page", _page);
            _parameterPage.Add("PageSize", _pageSize);
            _request.Request.Add(_name, GetSqlParam(_parameterPage));

            // The receipt request has the same filter and page as the document page, plus the page
            // key in "Doc", so it returns receipts only for that page's documents.
            Dictionary<string, object> _parameterTech = new Dictionary<string, object>(_parameterPage);
            _parameterTech.Add("Doc", _name);
            _request.Request.Add(_nameTech, GetSqlParam(_parameterTech));

            return SqlSelect(_request);
        }

        /// <summary>
        /// Параметры отбора документов журнала: пользователь, формат (ModeID, 0 - все),
        /// контрагент (0 - все), фильтр (0 - нет, 1 - дата, 2 - статус), даты и статус.
        /// </summary>
        private Dictionary<string, object> GetDocParameter(int _modeID, int _partnerID, int _filter, DateTime? _dateStart, DateTime? _dateEnd, int _status)
        {
            // Dictionary.Add throws on duplicate keys, so callers may add only keys not set here
            // (such as SSP and GroupID).
            Dictionary<string, object> _parameter = new Dictionary<string, object>();
            _parameter.Add("UserID", VarsHelper._clientID);
            _parameter.Add("ModeID", _modeID);
            _parameter.Add("PartnerID", _partnerID);
            _parameter.Add("Filter", _filter);
            _parameter.Add("DateStart", _dateStart);
            _parameter.Add("DateEnd", _dateEnd);
            _parameter.Add("Status", _status);
            return _parameter;
        }

        private Dictionary<string, object> GetFcsmParameter(int _filter, DateTime? _dateStart, DateTime? _dateEnd, int _status)
        {
            // The Bank of Russia journals send no mode, partner or group, only the user and the
            // filter fields.
            Dictionary<string, object> _parameter = new Dictionary<string, object>();
            _parameter.Add("UserID", VarsHelper._clientID);
            _parameter.Add("Filter", _filter);
            _parameter.Add("DateStart", _dateStart);
            _parameter.Add("DateEnd", _dateEnd);
            _parameter.Add("Status", _status);
            return _parameter;
        }

        /// <summary>
        /// Набор параметров запроса; _type - выбор (по умолчанию), изменение или добавление данных.
        /// </summary>
        private SqlParam GetSqlParam(Dictionary<string, object> _parameter, codeSql _type = codeSql.Select)
        {
            SqlParam _param = new SqlParam();
            _param.Type = _type;
            // The dictionary is copied, so later changes to the caller's dictionary do not change
            // a request already built.
            _param.Parameter = new Dictionary<string, object>(_parameter);
            return _param;
        }

        /// <summary>
        /// Запрос к БД сервера через VarsHelper._client.SqlExecute. Ответ с ошибкой - null;
        /// ключ запроса, на который нет ответа, появляется в ответе со значением null, так что
        /// читающий код проверяет resp.Response[key] != null.
        /// </summary>
        private SqlResponse SqlSelect(SqlRequest _request)
        {
            // With no server client, every query returns null and callers fall back to their empty
            // results.
            if (VarsHelper._client == null) return null;

            //пока робот включен, ошибка только в лог: сообщение не останавливает обработку
            SqlResponse _response = VarsHelper._client.SqlExecute(_autoMode == codeMode.None && _workerAuto == null ? this : null, _request);
            // Null responses pass through unchanged, and callers treat them as no data.
            if (_response == null) return null;

            //ошибка ответа уже записана в лог клиентом сервера
            if (!string.IsNullOrEmpty(_response.Error))
            {
                // A whole-response error sets the status text and returns null, so callers behave
                // exactly as with no response.
                SetStatusText("Ошибка запроса к БД сервера ...");
                return null;
            }

            // Only keys this request asked for are checked.
            foreach (string _key in _request.Request.Keys)
            {
                if (!_response.Response.ContainsKey(_key))
                {
                    // Missing keys are added with null, so callers can index resp.Response[key]
                    // without a missing-key exception and check it for null instead.
                    _response.Response.Add(_key, null);
                }
                else if (_response.Response[_key] != null && !string.IsNullOrEmpty(_response.Response[_key].Error))
                {
                    // A per-key error is only logged. The entry is kept, and the caller reads
                    // whatever DataSet it carries.
                    LogHelper.addLog(MethodBase.GetCurrentMethod().Name, "Ошибка запроса к БД сервера [" + _key + "]: " + _response.Response[_key].Error);
                }
            }

            return _response;
        }

        /// <summary>
        /// Таблица _name набора, а если ее нет - первая таблица.
        /// </summary>
        private DataTable GetTable(DataSet _ds, string _name)
        {
            // A null set or one with no tables gives null, which callers turn into an empty
            // result.
            if (_ds == null || _ds.Tables.Count == 0) return null;
            if (_ds.Tables[_name] != null) return _ds.Tables[_name];
            // If no table has the requested name, the first table is used.
            return _ds.Tables[0];
        }

        /// <summary>
        /// Значение столбца, null если такого столбца нет.
        /// </summary>
        private object GetValue(DataRow _row, string _column)
        {
            // A missing column gives null instead of an exception, so rows from older server
            // tables still map.
            if (!_row.Table.Columns.Contains(_column)) return null;
            return _row[_column];
        }

        #endregion
    }
}
