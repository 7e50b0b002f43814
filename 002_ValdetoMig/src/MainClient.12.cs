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
    /// Прием, сохранение и печать документа; квитанции и штампы.
    /// </summary>
    public partial class MainClient
    {
        #region Прием, сохранение и печать документа; квитанции и штампы

        private void toolDocInSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolDocInPrint_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private byte[] ReceiveFileFromServer(BackgroundWorker _worker, bool _robot, long _docID, string _number, int _techID, bool _statusMustBeChanged, bool _print)
        {
            throw new NotImplementedException();
        }

        private void PrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolTechInSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolTechOutSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void TechSave(DocInfo _doc, TechInfo _tech, bool _robot)
        {
            throw new NotImplementedException();
        }

        private void toolDocFraudStampSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolDocFraudStamp_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolDocInStampSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolDocInStamp_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolDocOutStampSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolDocOutStamp_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolTechFraudStampSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolTechFraudStamp_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolTechInStampSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolTechInStamp_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolTechOutStampSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolTechOutStamp_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolCheckDocInEncrypt_Checked(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolCheckDocInEncrypt_Unchecked(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolCheckDocInInit_Checked(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolCheckDocInInit_Unchecked(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolCheckDocInSign_Checked(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolCheckDocInSign_Unchecked(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
