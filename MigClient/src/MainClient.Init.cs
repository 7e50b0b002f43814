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
    /// Запуск окна и члены MainClient, которые вызывает код остальных частей окна.
    /// </summary>
    public partial class MainClient
    {
        #region Запуск окна

        /// <summary>
        /// Окно строится кодом: разметки XAML у него нет.
        /// </summary>
        public MainClient()
        {
            InitializeComponent();
        }

        private bool _contentLoaded;

        /// <summary>
        /// Создает элементы окна и подписывает обработчики (ConnectLayout), затем размещает их в
        /// окне (PlaceControls). Выполняется один раз: ConnectLayout добавляет ресурсы окна по ключу.
        /// </summary>
        public void InitializeComponent()
        {
            if (_contentLoaded) { return; }
            _contentLoaded = true;

            ConnectLayout();
            PlaceControls();
        }

        /// <summary>
        /// Разметки нет, подключать нечего: элементы создает и подписывает ConnectLayout.
        /// </summary>
        void IComponentConnector.Connect(int connectionId, object target)
        {
        }

        void IStyleConnector.Connect(int connectionId, object target)
        {
        }

        /// <summary>
        /// Дескриптор окна: диалоги Windows Forms принимают окно владельцем.
        /// </summary>
        IntPtr System.Windows.Forms.IWin32Window.Handle
        {
            get { return new WindowInteropHelper(this).Handle; }
        }

        #endregion

        #region Журналы документов

        private void lstDocIn_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SetStatusText("");
            SetVerifyAllCollapse();
            SetTimerManual(true);
        }

        private void lstDocOut_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SetStatusText("");
            SetVerifyAllCollapse();
            SetTimerManual(true);
        }

        /// <summary>
        /// Текст строки состояния. Вызывается и из фоновых потоков (отправка, прием, робот),
        /// поэтому запись идет через Dispatcher.
        /// </summary>
        private void SetStatusText(string _text)
        {
            labStatus.Dispatcher.Invoke(new Action(() =>
            {
                labStatus.Content = _text;
            }));
        }

        /// <summary>
        /// На время ручной операции (false) меню, списки и панели документов недоступны и
        /// показана общая полоса ожидания; true все возвращает. Главную панель инструментов и
        /// заголовок вызывающий код включает сам.
        /// </summary>
        private void SetDocVisible(bool _enabled)
        {
            menuMain.IsEnabled = _enabled;
            menuJournal.IsEnabled = _enabled;
            menuService.IsEnabled = _enabled;
            menuAbout.IsEnabled = _enabled;
            menuHelp.IsEnabled = _enabled;
            menuExit.IsEnabled = _enabled;

            toolVisual.IsEnabled = _enabled;

            gridLeft.IsEnabled = _enabled;

            tabControlDoc.IsEnabled = _enabled;

            toolDocIn.IsEnabled = _enabled;
            toolDocInShow.IsEnabled = _enabled;
            toolTechIn.IsEnabled = _enabled;
            toolDocOut.IsEnabled = _enabled;
            toolDocOutShow.IsEnabled = _enabled;
            toolTechOut.IsEnabled = _enabled;
            toolDocFcsm.IsEnabled = _enabled;
            toolFcsmEncrypt.IsEnabled = _enabled;
            toolDocFcsmShow.IsEnabled = _enabled;
            toolTechFcsm.IsEnabled = _enabled;

            _progressAuto.Visibility = _enabled ? Visibility.Collapsed : Visibility.Visible;
            _progressBar.IsIndeterminate = !_enabled;
        }

        /// <summary>
        /// Размер страницы журнала по выбранному значению списка (строка или ComboBoxItem с
        /// числом). Без выбора или при значении не больше нуля - размер по умолчанию.
        /// </summary>
        private int GetPageSize(ComboBox _combo)
        {
            int _pageSize = 0;

            object _item = _combo.SelectedItem;
            if (_item is ComboBoxItem) { _item = (_item as ComboBoxItem).Content; }

            if (_item == null || !int.TryParse(_item.ToString(), out _pageSize) || _pageSize <= 0)
            {
                _pageSize = _pageSizeDefault;
            }

            return _pageSize;
        }

        private const int _pageSizeDefault = 50;

        #endregion
    }
}
