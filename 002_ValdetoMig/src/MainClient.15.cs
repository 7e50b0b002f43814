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
    /// Нотариат; подпись, шифрование и штампы.
    /// </summary>
    public partial class MainClient
    {
        #region Нотариат

        private void WorkerNotary_DoWork(object sender, DoWorkEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void WorkerNotary_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void WorkerNotary_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void NotaryReport_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuNotariatBalance_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        public string NotaryBalance(string _dateStart, string _dateEnd, bool _company)
        {
            throw new NotImplementedException();
        }

        private void InsertNotary()
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Подпись и шифрование

        private void menuEncode_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuDecode_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuStamp_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuStampView_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void menuValidation_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
