using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media.Imaging;
using Valdeto.Mig.Enums;
using Valdeto.Mig.Model;
using Valdeto.Mig.Utilites;

namespace Valdeto.Mig
{
    /// <summary>
    /// Настройки, контрагенты, журналы, протокол, справка.
    /// </summary>
    public partial class MainClient
    {
        #region Настройки, контрагенты, журналы, протокол, справка

        private void lstModeConfigFCSM_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void lstModeConfigMIG_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void lstModeConfigSSP_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void lstModeConfigSTAR_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void lstConfigMIGGroupAll_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void lstConfigMIGGroup_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void lstConfigMIGPartner_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void lstConfigSSPPartner_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void lstConfigSTARGroupAll_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void lstConfigSTARGroup_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void lstConfigSTARPartner_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigMIGFolderClear_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigMIGFolderSampleExport_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigMIGFolderSampleImport_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigMIGFolderSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigMIGGroupAllAdd_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigMIGGroupAllDelete_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigMIGGroupAllPartnerSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigMIGGroupAllPartnerSelectAll_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigMIGGroupAllPartnerSelectCompany_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigMIGGroupAllPartnerUnselect_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigMIGPartnerAllSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigMIGPartnerAllSelectAll_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigMIGPartnerAllSelectCompany_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigMIGPartnerAllUnselect_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSSPFolderClear_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSSPFolderSampleExport_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSSPFolderSampleImport_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSSPFolderSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSSPPartnerAllSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSSPPartnerAllSelectAll_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSSPPartnerAllSelectCompany_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSSPPartnerAllUnselect_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSTARFolderClear_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSTARFolderSampleExport_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSTARFolderSampleImport_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSTARFolderSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSTARGroupAllAdd_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSTARGroupAllDelete_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSTARGroupAllPartnerSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSTARGroupAllPartnerSelectAll_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSTARGroupAllPartnerSelectCompany_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSTARGroupAllPartnerUnselect_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSTARPartnerAllSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSTARPartnerAllSelectAll_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSTARPartnerAllSelectCompany_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolConfigSTARPartnerAllUnselect_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void FillConfigMIGPartnerAll()
        {
            throw new NotImplementedException();
        }

        private void FillConfigSTARPartnerAll()
        {
            throw new NotImplementedException();
        }

        private void FillConfigSSPPartnerAll()
        {
            throw new NotImplementedException();
        }

        private void FillConfigMIGGroupAll()
        {
            throw new NotImplementedException();
        }

        private void FillConfigSTARGroupAll()
        {
            throw new NotImplementedException();
        }

        private void FillConfigMIGGroupAllPartner(int _groupID)
        {
            throw new NotImplementedException();
        }

        private void FillConfigSTARGroupAllPartner(int _groupID)
        {
            throw new NotImplementedException();
        }

        private void Path_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuSetupFCSM_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuSetupProgramm_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuSetupReset_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuSetupRestore_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuSetupSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuSetupUserMIG_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuSetupUserSSP_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuSetupUserSTAR_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuListPartnerMIG_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuListPartnerSSP_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuListPartnerSTAR_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuJournalDocInMIG_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuJournalDocInSSP_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuJournalDocInSTAR_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuJournalDocOutMIG_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuJournalDocOutSSP_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuJournalDocOutSTAR_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuJournalFcsm_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Заголовок подменю: щелчок приходит сюда от каждого пункта журналов после его
        /// обработчика; это действие пользователя - таймер ручного режима начинает отсчет заново.
        /// </summary>
        private void menuJournal_Click(object sender, RoutedEventArgs e)
        {
            SetTimerManual(true);
        }

        private void menuLogClear_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuLogSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuLogShow_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Заголовок подменю: щелчок приходит сюда от каждого пункта сервиса (и от пунктов без
        /// своего обработчика) после его обработчика; таймер ручного режима начинает отсчет заново.
        /// </summary>
        private void menuService_Click(object sender, RoutedEventArgs e)
        {
            SetTimerManual(true);
        }

        private void statusInfo_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolVisual_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolVisualClose_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuExit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }


        private DataSet GetDocIn(int _ssp, string _name, int _modeID, int _partnerID, int _page, int _pageSize, int _filter, DateTime? _dateStart, DateTime? _dateEnd, int _status)
        {
            throw new NotImplementedException();
        }

        private DataSet GetDocInSTAR(string _name, int _modeID, int _partnerID, int _page, int _pageSize, int _filter, DateTime? _dateStart, DateTime? _dateEnd, int _status)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
