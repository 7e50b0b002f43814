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
    /// Настройки каналов: папки, контрагенты, группы; меню настроек.
    /// </summary>
    public partial class MainClient
    {
        #region Настройки каналов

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

        #endregion
    }
}
