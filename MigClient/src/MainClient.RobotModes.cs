using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Valdeto.Mig.Enums;
using Valdeto.Mig.Utilites;

namespace Valdeto.Mig
{
    public partial class MainClient
    {
        #region ROBOT
        //запуск робота на вкладке МИГ
        private void toolRobotMIGStart_Click(object sender, RoutedEventArgs e)
        {
            //признак обработки - все по отдельности
            VarsHelper._uniformDoc = false;
            //останавливаем таймер
            SetTimerManual(false);
            //статус очистить
            SetStatusText("");
            //сворачиваем представление проверок
            SetVerifyAllCollapse();
            //Начало работы робота (блокировки и файл старта)
            if (!RobotTest())
            {
                SetTimerManual(true);
                return;
            }
            if (!_autoMode.HasFlag(_mainMode)) _autoMode |= _mainMode;
            //обнуляем переменные
            AutoZero(codeMode.MIG);
            //СТАРТ робота
            RobotStart(false);
            //обновляем доступность
            RefreshEnabled();
        }

        //остановка работы робота
        private void toolRobotMIGStop_Click(object sender, RoutedEventArgs e)
        {
            //статус очистить
            SetStatusText("");
            //останавливаем при необходиммости отдельных ботов
            RobotStop(codeMode.MIG);
            //обновляем доступность
            RefreshEnabled();
            //запускаем таймер
            SetTimerManual(true);
        }

        //запуск робота на вкладке СТАР
        private void toolRobotSTARStart_Click(object sender, RoutedEventArgs e)
        {
            //признак обработки - все по отдельности
            VarsHelper._uniformDoc = false;
            //останавливаем таймер
            SetTimerManual(false);
            //статус очистить
            SetStatusText("");
            //сворачиваем представление проверок
            SetVerifyAllCollapse();
            //Начало работы робота (блокировки и файл старта)
            if (!RobotTest())
            {
                SetTimerManual(true);
                return;
            }
            if (!_autoMode.HasFlag(_mainMode)) _autoMode |= _mainMode;
            //обнуляем переменные
            AutoZero(codeMode.STAR);
            //СТАРТ робота
            RobotStart(false);
            //обновляем доступность
            RefreshEnabled();
        }

        //остановка работы робота
        private void toolRobotSTARStop_Click(object sender, RoutedEventArgs e)
        {
            //статус очистить
            SetStatusText("");
            //останавливаем при необходиммости отдельных ботов
            RobotStop(codeMode.STAR);
            //обновляем доступность
            RefreshEnabled();
            //запускаем таймер
            SetTimerManual(true);
        }

        //запуск робота на вкладке ССП
        private void toolRobotSSPStart_Click(object sender, RoutedEventArgs e)
        {
            //признак обработки - все по отдельности
            VarsHelper._uniformDoc = false;
            //останавливаем таймер
            SetTimerManual(false);
            //статус очистить
            SetStatusText("");
            //сворачиваем представление проверок
            SetVerifyAllCollapse();
            //Начало работы робота (блокировки и файл старта)
            if (!RobotTest())
            {
                SetTimerManual(true);
                return;
            }
            if (!_autoMode.HasFlag(_mainMode)) _autoMode |= _mainMode;
            //обнуляем переменные
            AutoZero(codeMode.SSP);
            //СТАРТ робота
            RobotStart(false);
            //обновляем доступность
            RefreshEnabled();
        }

        //остановка работы робота
        private void toolRobotSSPStop_Click(object sender, RoutedEventArgs e)
        {
            //статус очистить
            SetStatusText("");
            //останавливаем при необходиммости отдельных ботов
            RobotStop(codeMode.SSP);
            //обновляем доступность
            RefreshEnabled();
            //запускаем таймер
            SetTimerManual(true);
        }

        //запуск робота на вкладке ФЦСМ
        private void toolRobotFCSMStart_Click(object sender, RoutedEventArgs e)
        {
            //признак обработки - все по отдельности
            VarsHelper._uniformDoc = false;
            //останавливаем таймер
            SetTimerManual(false);
            //статус очистить
            SetStatusText("");
            //сворачиваем представление проверок
            SetVerifyAllCollapse();
            //Начало работы робота (блокировки и файл старта)
            if (!RobotTest())
            {
                SetTimerManual(true);
                return;
            }
            if (!_autoMode.HasFlag(_mainMode)) _autoMode |= _mainMode;
            //обнуляем переменные
            AutoZero(codeMode.FCSM);
            //СТАРТ робота
            RobotStart(false);
            //обновляем доступность
            RefreshEnabled();
        }

        //остановка работы робота
        private void toolRobotFCSMStop_Click(object sender, RoutedEventArgs e)
        {
            //статус очистить
            SetStatusText("");
            //останавливаем при необходиммости отдельных ботов
            RobotStop(codeMode.FCSM);
            //обновляем доступность
            RefreshEnabled();
            //запускаем таймер
            SetTimerManual(true);
        }
        #endregion

        //подписание документов
        private void menuSign_Click(object sender, RoutedEventArgs e)
        {
            //останавливаем таймер
            SetTimerManual(false);
            //статус очистить
            SetStatusText("");
            //новое окно создать
            var w = new Sign {Owner = this};
            //показать окно
            w.ShowDialog();
            //запускаем таймер
            SetTimerManual(true);
        }

        //проверка подписанных документов
        private void menuDecodeVerify_Click(object sender, RoutedEventArgs e)
        {
            //останавливаем таймер
            SetTimerManual(false);
            //статус очистить
            SetStatusText("");
            //новое окно создать
            var w = new SignView {Owner = this};
            //показать окно
            w.ShowDialog();
            //запускаем таймер
            SetTimerManual(true);
        }

        //подготовка отчета ФЦСМ
        private void toolDocFcsmFile_Click(object sender, RoutedEventArgs e)
        {
            //останавливаем таймер
            SetTimerManual(false);
            //статус очистить
            SetStatusText("");
            //сворачиваем представление проверок
            SetVerifyAllCollapse();
            //переменные очистить
            _fcsmReport = "";
            toolTextDocFcsmFile.Text = "";
            toolTextDocFcsmFile.ToolTip = "";
            //новое окно создать
            var w = new FcsmFile2018 {Owner = this};
            //показать окно
            w.ShowDialog();
            //если отчет есть
            if (_fcsmReport.Length > 0 && File.Exists(_fcsmReport))
            {
                //отобразить путь
                toolTextDocFcsmFile.Text = Path.GetFileName(_fcsmReport);
                toolTextDocFcsmFile.ToolTip = _fcsmReport;
            }
            //запускаем таймер
            SetTimerManual(true);
        }

        //отправка в ФЦСМ
        private void toolDocFcsmSend_Click(object sender, RoutedEventArgs e)
        {
            //останавливаем таймер
            SetTimerManual(false);
            //статус очистить
            SetStatusText("");
            //сворачиваем представление проверок
            SetVerifyAllCollapse();
            //если файл отчета не указан
            if (toolTextDocFcsmFile.ToolTip == null || ((string) toolTextDocFcsmFile.ToolTip).Length == 0 ||
                !File.Exists((string) toolTextDocFcsmFile.ToolTip))
            {
                System.Windows.MessageBox.Show("Не указан файл отчета ...");
                //запускаем таймер
                SetTimerManual(true);
                return;
            }

            //признак шифрования
            VarsHelper._isFcsmEncrypt = false;
            if (toolFcsmEncrypt.IsChecked == true)
            {
                VarsHelper._isFcsmEncrypt = true;
                if (VarsHelper._fcsmX509 == null || VarsHelper._fcsmX509.Handle == IntPtr.Zero)
                {
                    System.Windows.MessageBox.Show(
                        "Укажите файл сертификата Банка России для шифрования файла отчетности ...");
                    //выбор файла сертификата
                    using (var sfd = new OpenFileDialog())
                    {
                        sfd.Filter = "Сертификат (*.cer)|*.cer";
                        sfd.RestoreDirectory = true;
                        if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK && sfd.FileName.Length > 0 &&
                            Path.GetExtension(sfd.FileName) == ".cer")
                        {
                            try
                            {
                                VarsHelper._fcsmX509 = new X509Certificate2(sfd.FileName);
                            }
                            catch (Exception ex)
                            {
                                System.Windows.MessageBox.Show(ex.Message);
                            }
                        }
                    }
                    if (VarsHelper._fcsmX509 == null || VarsHelper._fcsmX509.Handle == IntPtr.Zero)
                    {
                        System.Windows.MessageBox.Show("Не указан файл сертификата ...");
                        //запускаем таймер
                        SetTimerManual(true);
                        return;
                    }
                }
            }

            //меняем доступность элементов
            toolMain.IsEnabled = false;
            gridHeader.IsEnabled = false;
            //панель загрузки
            SetDocVisible(false);
            //инициализируем поток
            InitWorkerDocFcsm();
            //запускаем действие
            _workerDocFcsm.RunWorkerAsync(toolTextDocFcsmFile.ToolTip);
            //запускаем таймер
            SetTimerManual(true);
        }
    }
}
