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
    /// Списки контрагентов, отчет по журналам, протокол, справка.
    /// </summary>
    public partial class MainClient
    {
        #region Списки контрагентов, журналы, протокол, справка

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
