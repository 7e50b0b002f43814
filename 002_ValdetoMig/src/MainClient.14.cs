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
    /// Банк России (ФЦСМ): отправка отчета, уведомления.
    /// </summary>
    public partial class MainClient
    {
        #region Банк России (ФЦСМ)

        /// <summary>
        /// Новый поток отправки отчета в Банк России на каждый запуск (как InitWorkerNotary).
        /// </summary>
        private void InitWorkerDocFcsm()
        {
            _workerDocFcsm = new BackgroundWorker();
            _workerDocFcsm.WorkerReportsProgress = true;
            _workerDocFcsm.WorkerSupportsCancellation = true;
            _workerDocFcsm.DoWork += new DoWorkEventHandler(WorkerDocFcsm_DoWork);
            _workerDocFcsm.ProgressChanged += new ProgressChangedEventHandler(WorkerDocFcsm_ProgressChanged);
            _workerDocFcsm.RunWorkerCompleted += new RunWorkerCompletedEventHandler(WorkerDocFcsm_RunWorkerCompleted);
        }

        private bool SendToFcsm(bool _robot, BackgroundWorker _worker, string _fileFullPath)
        {
            throw new NotImplementedException();
        }

        private void TechSaveFCSM(DocFcsmInfo _doc, TechFcsmInfo _tech, bool _robot)
        {
            throw new NotImplementedException();
        }

        private void InsertTechFCSM(int _docID, string _status, string _dateChange, string _numberIn, string _dateIn, string _numberOut, string _dateOut, string _file, string _fileZip, string _serialNumber, string _dateSign, string _comment)
        {
            throw new NotImplementedException();
        }

        private void UpdateFCSM(int _docID, string _status, string _name, string _dateChange, string _numberIn, string _dateIn, string _numberOut, string _dateOut)
        {
            throw new NotImplementedException();
        }

        private void toolTechFcsmNote_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolTechFcsmStampSave_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolTechFcsmStamp_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
