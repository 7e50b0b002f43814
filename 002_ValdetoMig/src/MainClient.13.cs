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
    /// Робот: автоматический обмен по каналам.
    /// </summary>
    public partial class MainClient
    {
        #region Робот

        private void toolRobotStart_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        private void toolRobotStop_Click(object sender, RoutedEventArgs e)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Таймер ручного режима: false - остановить (на время операции), true - начать отсчет
        /// заново (любое действие пользователя). По истечении интервала без действий журнал
        /// перечитывается (TimerManual_Tick). Пока работает робот, таймер не запускается.
        /// </summary>
        private void SetTimerManual(bool _start)
        {
            //таймеры создаются при загрузке окна
            if (_timerManual == null) { return; }

            _timerManual.Stop();

            if (!_start) { return; }

            //работает робот: выбран хотя бы один канал или ждет следующий запуск
            if (_autoMode != codeMode.None || _timerAuto.IsEnabled) { return; }

            _timerManual.Start();
        }

        /// <summary>
        /// Пользователь не работал с окном интервал таймера: журнал выбранного режима
        /// перечитывается, как кнопкой "Обновить" (она же запускает таймер снова). Без сеанса, во
        /// время операции, работы робота канала и не на вкладке документов таймер остается
        /// остановленным до следующего действия пользователя.
        /// </summary>
        private void TimerManual_Tick(object sender, EventArgs e)
        {
            _timerManual.Stop();

            if (!toolRefresh.IsEnabled || !tabControlDoc.IsEnabled || tabControlMain.SelectedItem != tabDocs) { return; }

            toolRefresh_Click(toolRefresh, new RoutedEventArgs());
        }

        private void SetTimerAuto()
        {
            throw new NotImplementedException();
        }

        private bool RobotTest()
        {
            throw new NotImplementedException();
        }

        private void AutoZero(codeMode _mode)
        {
            throw new NotImplementedException();
        }

        private void RobotStart(bool _all)
        {
            throw new NotImplementedException();
        }

        private void RobotStop(codeMode _mode)
        {
            throw new NotImplementedException();
        }

        private int RobotCount()
        {
            throw new NotImplementedException();
        }

        private void RequestListPartner(codeMode _mode)
        {
            throw new NotImplementedException();
        }

        private List<DocInfo> NewDocIn(string _name)
        {
            throw new NotImplementedException();
        }

        private List<UserFileInfo> NewDocOut(codeMode _mode)
        {
            throw new NotImplementedException();
        }

        private DataSet GetTechRequireUpdate(string _name)
        {
            throw new NotImplementedException();
        }

        private DataSet GetRefreshFcsm(string _name)
        {
            throw new NotImplementedException();
        }


        private List<TechInfo> GetTechIn(string _name, long _docID)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
