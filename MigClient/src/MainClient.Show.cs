/*
 * Loads the inbox, outbox, Fcsm and fraud document lists, their tech record lists, and the partner
 * and group configuration lists of the MainClient window, and binds each to its WPF control. Each
 * Show method opens its control with BeginInit, turns the current UI state (mode, partner or
 * group, filter pickers and combos) into plain IDs and filter values, calls a Fill or Count
 * method, binds the resulting list field as ItemsSource, closes with EndInit and usually selects
 * the first row. Inbox and outbox choose their query by _mainMode, and the tech lists read the row
 * selected in the matching document list, so a document list has to be shown before its tech list.
 * State shared across methods includes labRowCount, VarsHelper._uniformDoc and list fields such as
 * _lstConfigPartnerAllMIG that more than one method writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Valdeto.Mig.Utilites;
using Valdeto.Mig.Model;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows.Input;
using System.Windows.Threading;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography.X509Certificates;

namespace Valdeto.Mig
{
    public partial class MainClient
    {
        /// <summary>
        /// Loads one page of inbox documents into lstDocIn. _page goes unchanged to the fill call.
        /// The mode key becomes a numeric code, the partner becomes an ID, the filter pickers
        /// become filter values, and _mainMode picks which fill method runs.
        /// </summary>
        private void ShowDocIn(int _page)
        {
            #region Режим и Партнер
            // Stays 0 when no mode row is selected, the row is not a ModeInfo, or its key matches
            // no case; 0 is passed on as is.
            int _modeID = 0;

            if (lstMode.SelectedIndex >= 0 && lstMode.SelectedItem is ModeInfo)
            {
                // MIG and SSP share one key table. The numbers are not consecutive (1, 2,
                // 5, 7, 3), so a new key needs its own explicit case.
                if (_mainMode == Enums.codeMode.MIG || _mainMode == Enums.codeMode.SSP)
                {
                    switch ((lstMode.SelectedItem as ModeInfo).Key)
                    {
                        case "Inbox_RKI": _modeID = 1; break;
                        case "Inbox_RND": _modeID = 2; break;
                        case "Inbox_TRF": _modeID = 5; break;//Трансформационные файлы TRF
                        case "Inbox_SSP": _modeID = 7; break;
                        case "Inbox_NFD": _modeID = 3; break;//Notification of Delivery
                    }
                }
                else if (_mainMode == Enums.codeMode.STAR)
                {
                    // In STAR the same numbers 2 and 3 stand for other keys than in the table
                    // above. A code only has meaning together with _mainMode.
                    switch ((lstMode.SelectedItem as ModeInfo).Key)
                    {
                        case "Inbox_STAR": _modeID = 2; break;
                        case "Inbox_ZENITH": _modeID = 3; break;
                    }
                }
            }
            #endregion

            int _partnerID = 0;
            // Only a UserInfo in the User group supplies an ID. A group row or no selection leaves
            // 0. Unlike ShowDocOut, no group ID is read here.
            if (lstPartner.SelectedIndex >= 0 && lstPartner.SelectedItem is UserInfo && (lstPartner.SelectedItem as UserInfo).UserGroup == Model.codeUserGroup.User)
            {
                _partnerID = (lstPartner.SelectedItem as UserInfo).ID;
            }

            // Every step up to EndInit below runs while the control is in its BeginInit state, so
            // binding and count happen as one update.
            lstDocIn.BeginInit();

            int _count = 0;
            // _filter holds the codeFilter value as an int and stays 0 when _filterDocIn is none
            // of All, Date or Status; the date and status values stay null and 0 unless their
            // branch sets them.
            int _filter = 0;
            DateTime? _filterParamStart = null;
            DateTime? _filterParamEnd = null;
            int _filterStatus = 0;
            if (_filterDocIn == Enums.codeFilter.All)
            {
                _filter = (int)Enums.codeFilter.All;
            }
            else if (_filterDocIn == Enums.codeFilter.Date)
            {
                _filter = (int)Enums.codeFilter.Date;
                // Both pickers set: the pair is ordered so the start is never after the end, and
                // equal dates send only a start.
                if (toolPickerDocInShowDateStart.SelectedDate != null && toolPickerDocInShowDateEnd.SelectedDate != null)
                {
                    // Equal dates leave _filterParamEnd null, the same shape the fill call gets
                    // when only one date is chosen.
                    if (toolPickerDocInShowDateStart.SelectedDate == toolPickerDocInShowDateEnd.SelectedDate)
                    {
                        _filterParamStart = toolPickerDocInShowDateStart.SelectedDate;
                    }
                    else
                    {
                        // A reversed range is swapped: a start of day 9 and an end of day 2 go out
                        // as start day 2 and end day 9.
                        if (toolPickerDocInShowDateStart.SelectedDate > toolPickerDocInShowDateEnd.SelectedDate)
                        {
                            _filterParamStart = toolPickerDocInShowDateEnd.SelectedDate;
                            _filterParamEnd = toolPickerDocInShowDateStart.SelectedDate;
                        }
                        else
                        {
                            _filterParamStart = toolPickerDocInShowDateStart.SelectedDate;
                            _filterParamEnd = toolPickerDocInShowDateEnd.SelectedDate;
                        }
                    }
                }
                else if (toolPickerDocInShowDateStart.SelectedDate != null && toolPickerDocInShowDateEnd.SelectedDate == null)
                {
                    // Only the start picker set: it goes out as the start, and the end stays null.
                    _filterParamStart = toolPickerDocInShowDateStart.SelectedDate;
                }
                else if (toolPickerDocInShowDateStart.SelectedDate == null && toolPickerDocInShowDateEnd.SelectedDate != null)
                {
                    // Only the end picker set: its date still goes into the start slot, so the
                    // fill call never gets an end without a start. With neither set, both stay
                    // null while _filter still says Date.
                    _filterParamStart = toolPickerDocInShowDateEnd.SelectedDate;
                }
            }
            else if (_filterDocIn == Enums.codeFilter.Status)
            {
                _filter = (int)Enums.codeFilter.Status;
                // The combo's SelectedIndex is used directly as the status code, so item order in
                // toolComboDocInShowStatus has to match the codes the fill call expects; no
                // selection gives -1, which becomes 0 below.
                _filterStatus = toolComboDocInShowStatus.SelectedIndex;
                if (_filterStatus < 0)
                {
                    _filterStatus = 0;
                }
            }

            // The first argument of FillUniformDocIn selects the exchange: 0 for MIG and 1 for
            // SSP. STAR uses its own method. Any other _mainMode skips loading, and the
            // count stays 0.
            int _pageSize = GetPageSize(toolComboDocInPageSize);

            if (_mainMode == Enums.codeMode.MIG)
            {
                // The returned value becomes _count and is shown in labRowCount.
                _count = FillUniformDocIn(0, _modeID, _partnerID, _page, _pageSize, _filter, _filterParamStart, _filterParamEnd, _filterStatus);
            }
            else if (_mainMode == Enums.codeMode.STAR)
            {
                _count = FillUniformDocInSTAR(_modeID, _partnerID, _page, _pageSize, _filter, _filterParamStart, _filterParamEnd, _filterStatus);
            }
            else if (_mainMode == Enums.codeMode.SSP)
            {
                _count = FillUniformDocIn(1, _modeID, _partnerID, _page, _pageSize, _filter, _filterParamStart, _filterParamEnd, _filterStatus);
            }

            // ShowTechIn and ShowTechOut read this flag: when it is true and _dsTech is not null
            // they load with 0 instead of the selected document's ID.
            VarsHelper._uniformDoc = true;

            // labRowCount is shared by the inbox, outbox and Fcsm lists, so it shows the count
            // from whichever of them ran last.
            labRowCount.Content = _count;

            // _lstDocIn is bound only after the fill call, so the control sees the list as it
            // stands once loading is done.
            lstDocIn.ItemsSource = _lstDocIn;
            lstDocIn.EndInit();
            VarsHelper._uniformDoc = true;

            // Keeps a row selected whenever the list has rows; ShowTechIn needs a selected DocInfo
            // when _uniformDoc is false.
            if (lstDocIn.Items.Count > 0)
            {
                lstDocIn.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Shows the outbox from page 1 for callers that do not keep a page.
        /// </summary>
        private void ShowDocOut()
        {
            ShowDocOut(1);
        }

        /// <summary>
        /// Mirrors ShowDocIn with outbox keys and outbox filter controls, and also passes a group
        /// ID to the fill calls.
        /// </summary>
        private void ShowDocOut(int _page)
        {
            #region Режим и Партнер
            int _modeID = 0;
            int _partnerID = 0;
            // Stays 0 unless lstPartner has no selection and lstGroup has a Group-type UserInfo
            // selected.
            int _groupID = 0;

            if (lstMode.SelectedIndex >= 0 && lstMode.SelectedItem is ModeInfo)
            {
                if (_mainMode == Enums.codeMode.MIG || _mainMode == Enums.codeMode.SSP)
                {
                    switch ((lstMode.SelectedItem as ModeInfo).Key)
                    {
                        case "Outbox_RKI": _modeID = 1; break;
                        case "Outbox_RND": _modeID = 2; break;
                        case "Outbox_TRF": _modeID = 5; break;
                        case "Outbox_SSP": _modeID = 7; break;
                        case "Outbox_NFD": _modeID = 3; break;
                    }
                }
                else if (_mainMode == Enums.codeMode.STAR)
                {
                    switch ((lstMode.SelectedItem as ModeInfo).Key)
                    {
                        case "Outbox_STAR": _modeID = 2; break;
                        case "Outbox_ZENITH": _modeID = 3; break;
                    }
                }
            }

            // A partner selection wins: with any row selected in lstPartner, lstGroup is not read,
            // even if that row is not a User, in which case both IDs stay 0.
            if (lstPartner.SelectedIndex >= 0)
            {
                if (lstPartner.SelectedItem is UserInfo && (lstPartner.SelectedItem as UserInfo).UserGroup == Model.codeUserGroup.User)
                {
                    _partnerID = (lstPartner.SelectedItem as UserInfo).ID;
                }
            }
            else
            {
                if (lstGroup.SelectedIndex >= 0)
                {
                    if (lstGroup.SelectedItem is UserInfo && (lstGroup.SelectedItem as UserInfo).UserGroup == Model.codeUserGroup.Group)
                    {
                        _groupID = (lstGroup.SelectedItem as UserInfo).ID;
                    }
                }
            }
            #endregion

            lstDocOut.BeginInit();

            int _count = 0;

            int _filter = 0;
            DateTime? _filterParamStart = null;
            DateTime? _filterParamEnd = null;
            int _filterStatus = 0;
            // Same filter rules as in ShowDocIn: ordered or swapped date pair, single date into
            // the start slot, status index with -1 clamped to 0.
            if (_filterDocOut == Enums.codeFilter.All)
            {
                _filter = (int)Enums.codeFilter.All;
            }
            else if (_filterDocOut == Enums.codeFilter.Date)
            {
                _filter = (int)Enums.codeFilter.Date;
                if (toolPickerDocOutShowDateStart.SelectedDate != null && toolPickerDocOutShowDateEnd.SelectedDate != null)
                {
                    if (toolPickerDocOutShowDateStart.SelectedDate == toolPickerDocOutShowDateEnd.SelectedDate)
                    {
                        _filterParamStart = toolPickerDocOutShowDateStart.SelectedDate;
                    }
                    else
                    {
                        if (toolPickerDocOutShowDateStart.SelectedDate > toolPickerDocOutShowDateEnd.SelectedDate)
                        {
                            _filterParamStart = toolPickerDocOutShowDateEnd.SelectedDate;
                            _filterParamEnd = toolPickerDocOutShowDateStart.SelectedDate;
                        }
                        else
                        {
                            _filterParamStart = toolPickerDocOutShowDateStart.SelectedDate;
                            _filterParamEnd = toolPickerDocOutShowDateEnd.SelectedDate;
                        }
                    }
                }
                else if (toolPickerDocOutShowDateStart.SelectedDate != null && toolPickerDocOutShowDateEnd.SelectedDate == null)
                {
                    _filterParamStart = toolPickerDocOutShowDateStart.SelectedDate;
                }
                else if (toolPickerDocOutShowDateStart.SelectedDate == null && toolPickerDocOutShowDateEnd.SelectedDate != null)
                {
                    _filterParamStart = toolPickerDocOutShowDateEnd.SelectedDate;
                }
            }
            else if (_filterDocOut == Enums.codeFilter.Status)
            {
                _filter = (int)Enums.codeFilter.Status;
                _filterStatus = toolComboDocOutShowStatus.SelectedIndex;
                if (_filterStatus < 0)
                {
                    _filterStatus = 0;
                }
            }

            int _pageSize = GetPageSize(toolComboDocOutPageSize);

            if (_mainMode == Enums.codeMode.MIG)
            {
                // Same exchange codes as the inbox: 0 for MIG, 1 for SSP, and STAR through its own
                // method; any other _mainMode leaves the count at 0.
                _count = FillUniformDocOut(0, _modeID, _partnerID, _groupID, _page, _pageSize, _filter, _filterParamStart, _filterParamEnd, _filterStatus);
            }
            else if (_mainMode == Enums.codeMode.STAR)
            {
                _count = FillUniformDocOutSTAR(_modeID, _partnerID, _groupID, _page, _pageSize, _filter, _filterParamStart, _filterParamEnd, _filterStatus);

            }
            else if (_mainMode == Enums.codeMode.SSP)
            {
                _count = FillUniformDocOut(1, _modeID, _partnerID, _groupID, _page, _pageSize, _filter, _filterParamStart, _filterParamEnd, _filterStatus);

            }

            VarsHelper._uniformDoc = true;

            labRowCount.Content = _count;

            // _lstDocOut is bound after the fill call returns, as with the inbox.
            lstDocOut.ItemsSource = _lstDocOut;
            lstDocOut.EndInit();
            VarsHelper._uniformDoc = true;

            if (lstDocOut.Items.Count > 0)
            {
                lstDocOut.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Public entry that shows Fcsm documents from page 1.
        /// </summary>
        public void ShowDocFcsm()
        {
            ShowDocFcsm(1);
        }

        /// <summary>
        /// Unlike inbox and outbox, this list has no mode, partner or _mainMode switch: only the
        /// filter shapes the query, and the count comes from a separate call instead of the fill's
        /// return value. It does not touch VarsHelper._uniformDoc.
        /// </summary>
        private void ShowDocFcsm(int _page)
        {
            lstDocFcsm.BeginInit();

            int _count = 0;

            int _filter = 0;
            DateTime? _filterParamStart = null;
            DateTime? _filterParamEnd = null;
            int _filterStatus = 0;
            if (_filterDocFcsm == Enums.codeFilter.All)
            {
                _filter = (int)Enums.codeFilter.All;
            }
            else if (_filterDocFcsm == Enums.codeFilter.Date)
            {
                _filter = (int)Enums.codeFilter.Date;
                if (toolPickerDocFcsmShowDateStart.SelectedDate != null && toolPickerDocFcsmShowDateEnd.SelectedDate != null)
                {
                    if (toolPickerDocFcsmShowDateStart.SelectedDate == toolPickerDocFcsmShowDateEnd.SelectedDate)
                    {
                        _filterParamStart = toolPickerDocFcsmShowDateStart.SelectedDate;
                    }
                    else
                    {
                        if (toolPickerDocFcsmShowDateStart.SelectedDate > toolPickerDocFcsmShowDateEnd.SelectedDate)
                        {
                            _filterParamStart = toolPickerDocFcsmShowDateEnd.SelectedDate;
                            _filterParamEnd = toolPickerDocFcsmShowDateStart.SelectedDate;
                        }
                        else
                        {
                            _filterParamStart = toolPickerDocFcsmShowDateStart.SelectedDate;
                            _filterParamEnd = toolPickerDocFcsmShowDateEnd.SelectedDate;
                        }
                    }
                }
                else if (toolPickerDocFcsmShowDateStart.SelectedDate != null && toolPickerDocFcsmShowDateEnd.SelectedDate == null)
                {
                    _filterParamStart = toolPickerDocFcsmShowDateStart.SelectedDate;
                }
                else if (toolPickerDocFcsmShowDateStart.SelectedDate == null && toolPickerDocFcsmShowDateEnd.SelectedDate != null)
                {
                    _filterParamStart = toolPickerDocFcsmShowDateEnd.SelectedDate;
                }
            }
            else if (_filterDocFcsm == Enums.codeFilter.Status)
            {
                _filter = (int)Enums.codeFilter.Status;

                // Here the status code is the selected VocabularyType's AlternativeID, not the
                // index, so the combo's item order does not matter; any other selection gives 0.
                if (toolComboDocFcsmShowStatus.SelectedItem != null &&
                    toolComboDocFcsmShowStatus.SelectedIndex >= 0 &&
                    toolComboDocFcsmShowStatus.SelectedItem is VocabularyType)
                {
                    _filterStatus = (toolComboDocFcsmShowStatus.SelectedItem as VocabularyType).AlternativeID.ToInt32();
                }
                else
                {
                    _filterStatus = 0;
                }

                // A negative converted value is clamped to 0, the same value as no selection.
                if (_filterStatus < 0)
                {
                    _filterStatus = 0;
                }

            }

            // CountDocFcsm gets the filter but no page or page size, so the count does not depend
            // on which page is shown.
            _count = CountDocFcsm(_filter, _filterParamStart, _filterParamEnd, _filterStatus);

            int _pageSize = GetPageSize(toolComboDocFcsmPageSize);

            // Any return value is not read; the rows are taken from _lstDocFcsm when it is bound
            // below.
            FillDocFcsm(_page, _pageSize, _filter, _filterParamStart, _filterParamEnd, _filterStatus);

            labRowCount.Content = _count;

            lstDocFcsm.ItemsSource = _lstDocFcsm;
            lstDocFcsm.EndInit();

            if (lstDocFcsm.Items.Count > 0)
            {
                lstDocFcsm.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Printing is allowed only when no automatic run is active: no worker, auto mode None and
        /// the timer stopped. The selected item must be a DocInfo whose number does not contain
        /// "НФД".
        /// </summary>
        private void ShowTechIn()
        {
            // Reset first so each call decides anew; if any condition below fails, printing stays
            // disabled.
            toolDocInPrint.IsEnabled = false;

            if (_workerAuto == null &&
                _autoMode == Enums.codeMode.None &&
                !_timerAuto.IsEnabled &&
                lstDocIn.SelectedIndex >= 0 &&
                lstDocIn.SelectedItem is DocInfo &&
                !(lstDocIn.SelectedItem as DocInfo).Number.Contains("НФД"))// Не печатаем уведомления о доставке == NFD
            {
                toolDocInPrint.IsEnabled = true;
            }

            // The tech list is cleared when the inbox is empty, or when _uniformDoc is false and
            // no DocInfo is selected. With _uniformDoc true and rows present, loading goes on even
            // with no DocInfo selected.
            if (lstDocIn.Items.Count == 0 ||
                (
                    !VarsHelper._uniformDoc &&
                    (lstDocIn.SelectedItem == null || !(lstDocIn.SelectedItem is DocInfo))
                )
                )
            {
                // This branch opens and closes its own BeginInit and EndInit pair before the pair
                // for the main path is opened.
                lstTechIn.BeginInit();
                _lstTechIn = new List<TechInfo>();
                lstTechIn.ItemsSource = _lstTechIn;
                lstTechIn.EndInit();
                return;
            }

            lstTechIn.BeginInit();
            if (_mainMode == Enums.codeMode.MIG)
            {
                // With _uniformDoc true and _dsTech not null, FillTechIn gets 0 instead of the
                // selected document's ID; only the string argument changes with _mainMode.
                if (VarsHelper._uniformDoc && _dsTech != null)
                {
                    FillTechIn("TechMIG", 0);
                }
                else if (lstDocIn.SelectedItem is DocInfo)
                {
                    // Otherwise the selected DocInfo's ID is used. If neither case holds the list
                    // is cleared, and EndInit closes the BeginInit opened above, which each early
                    // return here has to do.
                    FillTechIn("TechMIG", (lstDocIn.SelectedItem as DocInfo).ID);
                }
                else
                {
                    _lstTechIn = new List<TechInfo>();
                    lstTechIn.ItemsSource = _lstTechIn;
                    lstTechIn.EndInit();
                    return;
                }
            }
            else if (_mainMode == Enums.codeMode.STAR)
            {
                if (VarsHelper._uniformDoc && _dsTech != null)
                {
                    FillTechIn("TechSTAR", 0);
                }
                else if (lstDocIn.SelectedItem is DocInfo)
                {
                    FillTechIn("TechSTAR", (lstDocIn.SelectedItem as DocInfo).ID);
                }
                else
                {
                    _lstTechIn = new List<TechInfo>();
                    lstTechIn.ItemsSource = _lstTechIn;
                    lstTechIn.EndInit();
                    return;
                }
            }
            else if (_mainMode == Enums.codeMode.SSP)
            {
                if (VarsHelper._uniformDoc && _dsTech != null)
                {
                    FillTechIn("TechSSP", 0);
                }
                else if (lstDocIn.SelectedItem is DocInfo)
                {
                    FillTechIn("TechSSP", (lstDocIn.SelectedItem as DocInfo).ID);
                }
                else
                {
                    _lstTechIn = new List<TechInfo>();
                    lstTechIn.ItemsSource = _lstTechIn;
                    lstTechIn.EndInit();
                    return;
                }
            }

            // Also reached when _mainMode is none of MIG, STAR or SSP; then no fill runs and
            // _lstTechIn is bound again with whatever it already held.
            lstTechIn.ItemsSource = _lstTechIn;
            lstTechIn.EndInit();
            if (lstTechIn.Items.Count > 0)
            {
                lstTechIn.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Tech records for the selected outbox document, chosen the same way as in ShowTechIn but
        /// with no print button. BeginInit is opened before the empty check here, so each early
        /// return only needs EndInit.
        /// </summary>
        private void ShowTechOut()
        {
            lstTechOut.BeginInit();
            if (lstDocOut.Items.Count == 0 ||
                (
                    !VarsHelper._uniformDoc &&
                    (lstDocOut.SelectedItem == null || !(lstDocOut.SelectedItem is DocInfo))
                )
                )
            {
                _lstTechOut = new List<TechInfo>();
                lstTechOut.ItemsSource = _lstTechOut;
                lstTechOut.EndInit();
                return;
            }
            if (_mainMode == Enums.codeMode.MIG)
            {
                // ID 0 when _uniformDoc is set and _dsTech is not null, else the selected
                // DocInfo's ID, with the source string picked by _mainMode.
                if (VarsHelper._uniformDoc && _dsTech != null)
                {
                    FillTechOut("TechMIG", 0);
                }
                else if (lstDocOut.SelectedItem is DocInfo)
                {
                    FillTechOut("TechMIG", (lstDocOut.SelectedItem as DocInfo).ID);
                }
                else
                {
                    _lstTechOut = new List<TechInfo>();
                    lstTechOut.ItemsSource = _lstTechOut;
                    lstTechOut.EndInit();
                    return;
                }
            }
            else if (_mainMode == Enums.codeMode.STAR)
            {
                if (VarsHelper._uniformDoc && _dsTech != null)
                {
                    FillTechOut("TechSTAR", 0);
                }
                else if (lstDocOut.SelectedItem is DocInfo)
                {
                    FillTechOut("TechSTAR", (lstDocOut.SelectedItem as DocInfo).ID);
                }
                else
                {
                    _lstTechOut = new List<TechInfo>();
                    lstTechOut.ItemsSource = _lstTechOut;
                    lstTechOut.EndInit();
                    return;
                }
            }
            else if (_mainMode == Enums.codeMode.SSP)
            {
                if (VarsHelper._uniformDoc && _dsTech != null)
                {
                    FillTechOut("TechSSP", 0);
                }
                else if (lstDocOut.SelectedItem is DocInfo)
                {
                    FillTechOut("TechSSP", (lstDocOut.SelectedItem as DocInfo).ID);
                }
                else
                {
                    _lstTechOut = new List<TechInfo>();
                    lstTechOut.ItemsSource = _lstTechOut;
                    lstTechOut.EndInit();
                    return;
                }
            }

            // As in ShowTechIn, a _mainMode outside the three cases falls through here and rebinds
            // the previous _lstTechOut.
            lstTechOut.ItemsSource = _lstTechOut;
            lstTechOut.EndInit();
            if (lstTechOut.Items.Count > 0)
            {
                lstTechOut.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Loads the records of the selected Fcsm document. It needs a DocFcsmInfo selection and
        /// does not look at _mainMode or _uniformDoc.
        /// </summary>
        private void ShowTechFcsm()
        {
            lstTechFcsm.BeginInit();
            if (lstDocFcsm.Items.Count == 0 || lstDocFcsm.SelectedItem == null || !(lstDocFcsm.SelectedItem is DocFcsmInfo))
            {
                _lstTechFcsm = new List<TechFcsmInfo>();
                lstTechFcsm.ItemsSource = _lstTechFcsm;
                lstTechFcsm.EndInit();
                return;
            }
            FillTechFcsm((lstDocFcsm.SelectedItem as DocFcsmInfo).ID);
            lstTechFcsm.ItemsSource = _lstTechFcsm;
            lstTechFcsm.EndInit();
            if (lstTechFcsm.Items.Count > 0)
            {
                lstTechFcsm.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Same pattern for lstDocFraud: a DocInfo selection is required, and its ID is passed to
        /// FillTechFraud.
        /// </summary>
        private void ShowTechFraud()
        {
            lstTechFraud.BeginInit();
            if (lstDocFraud.Items.Count == 0 || lstDocFraud.SelectedItem == null || !(lstDocFraud.SelectedItem is DocInfo))
            {
                _lstTechFraud = new List<TechInfo>();
                lstTechFraud.ItemsSource = _lstTechFraud;
                lstTechFraud.EndInit();
                return;
            }
            FillTechFraud((lstDocFraud.SelectedItem as DocInfo).ID);
            lstTechFraud.ItemsSource = _lstTechFraud;
            lstTechFraud.EndInit();
            if (lstTechFraud.Items.Count > 0)
            {
                lstTechFraud.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Loads all MIG partners into lstConfigMIGPartnerAll, bound to _lstConfigPartnerAllMIG,
        /// which ShowConfigMIGGroupAllPartner also writes; no row is selected afterwards.
        /// </summary>
        private void ShowConfigMIGPartnerAll()
        {
            lstConfigMIGPartnerAll.BeginInit();
            FillConfigMIGPartnerAll();
            lstConfigMIGPartnerAll.ItemsSource = _lstConfigPartnerAllMIG;
            lstConfigMIGPartnerAll.EndInit();
        }
        private void ShowConfigSTARPartnerAll()
        {
            lstConfigSTARPartnerAll.BeginInit();
            FillConfigSTARPartnerAll();
            lstConfigSTARPartnerAll.ItemsSource = _lstConfigPartnerAllSTAR;
            lstConfigSTARPartnerAll.EndInit();
        }
        private void ShowConfigSSPPartnerAll()
        {
            lstConfigSSPPartnerAll.BeginInit();
            FillConfigSSPPartnerAll();
            lstConfigSSPPartnerAll.ItemsSource = _lstConfigPartnerAllSSP;
            lstConfigSSPPartnerAll.EndInit();
        }

        /// <summary>
        /// Fills and binds the same field _lstConfigGroupAllMIG as ShowConfigMIGGroupAll, so both
        /// controls take their rows from that one field.
        /// </summary>
        private void ShowConfigMIGPartnerAllGroup()
        {
            lstConfigMIGPartnerAllGroup.BeginInit();
            FillConfigMIGGroupAll();
            lstConfigMIGPartnerAllGroup.ItemsSource = _lstConfigGroupAllMIG;
            lstConfigMIGPartnerAllGroup.EndInit();
        }
        private void ShowConfigSTARPartnerAllGroup()
        {
            lstConfigSTARPartnerAllGroup.BeginInit();
            FillConfigSTARGroupAll();
            lstConfigSTARPartnerAllGroup.ItemsSource = _lstConfigGroupAllSTAR;
            lstConfigSTARPartnerAllGroup.EndInit();
        }

        /// <summary>
        /// Shows all MIG groups, selects the first, then loads that group's partners. The partner
        /// call comes after the selection is set so that it reads the first group.
        /// </summary>
        private void ShowConfigMIGGroupAll()
        {
            lstConfigMIGGroupAll.BeginInit();
            FillConfigMIGGroupAll();
            lstConfigMIGGroupAll.ItemsSource = _lstConfigGroupAllMIG;
            lstConfigMIGGroupAll.EndInit();
            if (lstConfigMIGGroupAll.Items.Count > 0)
            {
                lstConfigMIGGroupAll.SelectedIndex = 0;
            }

            ShowConfigMIGGroupAllPartner();
        }
        /// <summary>
        /// STAR counterpart of ShowConfigMIGGroupAll, with the same order: bind, select the first
        /// group, then load its partners.
        /// </summary>
        private void ShowConfigSTARGroupAll()
        {
            lstConfigSTARGroupAll.BeginInit();
            FillConfigSTARGroupAll();
            lstConfigSTARGroupAll.ItemsSource = _lstConfigGroupAllSTAR;
            lstConfigSTARGroupAll.EndInit();
            if (lstConfigSTARGroupAll.Items.Count > 0)
            {
                lstConfigSTARGroupAll.SelectedIndex = 0;
            }

            ShowConfigSTARGroupAllPartner();
        }

        /// <summary>
        /// Loads the partners of the selected MIG group. It writes _lstConfigPartnerAllMIG, the
        /// field that ShowConfigMIGPartnerAll also binds, so after this call that field holds one
        /// group's partners or an empty list.
        /// </summary>
        private void ShowConfigMIGGroupAllPartner()
        {
            // Both buttons are enabled first and turned off only for a blocked group; with no
            // group selected they stay enabled.
            toolConfigMIGGroupAllDelete.IsEnabled = true;
            toolConfigMIGGroupAllPartner.IsEnabled = true;
            lstConfigMIGGroupAllPartner.BeginInit();
            if (lstConfigMIGGroupAll.Items.Count == 0 ||
                lstConfigMIGGroupAll.SelectedItem == null ||
                !(lstConfigMIGGroupAll.SelectedItem is GroupInfo)
                )
            {
                _lstConfigPartnerAllMIG = new List<PartnerInfo>();
                lstConfigMIGGroupAllPartner.ItemsSource = _lstConfigPartnerAllMIG;
            }
            else
            {
                FillConfigMIGGroupAllPartner((lstConfigMIGGroupAll.SelectedItem as GroupInfo).GroupID);
                lstConfigMIGGroupAllPartner.ItemsSource = _lstConfigPartnerAllMIG;

                if ((lstConfigMIGGroupAll.SelectedItem as GroupInfo).Block)
                {
                    toolConfigMIGGroupAllDelete.IsEnabled = false;
                    toolConfigMIGGroupAllPartner.IsEnabled = false;
                }
            }
            lstConfigMIGGroupAllPartner.EndInit();
            if (lstConfigMIGGroupAllPartner.Items.Count > 0)
            {
                lstConfigMIGGroupAllPartner.SelectedIndex = 0;
                // Brings the newly selected first row into view.
                lstConfigMIGGroupAllPartner.ScrollIntoView(lstConfigMIGGroupAllPartner.SelectedItem);
            }
        }
        /// <summary>
        /// STAR version of ShowConfigMIGGroupAllPartner; it writes _lstConfigPartnerAllSTAR, which
        /// ShowConfigSTARPartnerAll also binds.
        /// </summary>
        private void ShowConfigSTARGroupAllPartner()
        {
            toolConfigSTARGroupAllDelete.IsEnabled = true;
            toolConfigSTARGroupAllPartner.IsEnabled = true;
            lstConfigSTARGroupAllPartner.BeginInit();
            if (lstConfigSTARGroupAll.Items.Count == 0 ||
                lstConfigSTARGroupAll.SelectedItem == null ||
                !(lstConfigSTARGroupAll.SelectedItem is GroupInfo)
                )
            {
                _lstConfigPartnerAllSTAR = new List<PartnerInfo>();
                lstConfigSTARGroupAllPartner.ItemsSource = _lstConfigPartnerAllSTAR;
            }
            else
            {
                FillConfigSTARGroupAllPartner((lstConfigSTARGroupAll.SelectedItem as GroupInfo).GroupID);
                lstConfigSTARGroupAllPartner.ItemsSource = _lstConfigPartnerAllSTAR;

                if ((lstConfigSTARGroupAll.SelectedItem as GroupInfo).Block)
                {
                    toolConfigSTARGroupAllDelete.IsEnabled = false;
                    toolConfigSTARGroupAllPartner.IsEnabled = false;
                }
            }
            lstConfigSTARGroupAllPartner.EndInit();
            if (lstConfigSTARGroupAllPartner.Items.Count > 0)
            {
                lstConfigSTARGroupAllPartner.SelectedIndex = 0;
                lstConfigSTARGroupAllPartner.ScrollIntoView(lstConfigSTARGroupAllPartner.SelectedItem);
            }
        }
    }
}
