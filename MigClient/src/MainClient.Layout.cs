/*
 * Builds the main window's visual tree in code. PlaceControls sets the window size, calls one
 * Place* method per area, then hangs the finished areas into a DockPanel. Each Place* method takes
 * controls that are already members, gives them captions, tooltips, widths and list columns, and
 * nests them in panels, grids, tool bar trays and tab items. It does this through small static
 * helpers that change the passed control and often return it, so calls can be nested inline. Tab
 * headers are collapsed and an empty tab is selected, so the window starts blank until other code
 * selects a tab. Several helpers index children by position, so they depend on how the passed
 * panels were filled beforehand.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Valdeto.Mig {
  public partial class MainClient : Window {

    #region Размещение элементов окна

    /// <summary>
    /// Размещает в окне элементы, созданные ConnectLayout(), и задает им подписи и подсказки.
    /// Вызывается один раз, сразу после ConnectLayout(). Заголовки вкладок главного окна, документов
    /// и настроек скрыты: нужную вкладку выбирает код (меню, список режимов, список настроек), а путь
    /// к ней показывает txtPath.
    /// </summary>
    private void PlaceControls() {
      // The window opens at 1200 by 800 pixels, centred on the screen. MinWidth and MinHeight stop
      // the user from shrinking it below 800 by 600.
      Title = "Клиент МИГ";
      Width = 1200;
      Height = 800;
      MinWidth = 800;
      MinHeight = 600;
      WindowStartupLocation = WindowStartupLocation.CenterScreen;

      // Each call below fills one area. The four document tab builders run before PlaceDocs, which
      // places their tabs into tabControlDoc. PlaceDocs also runs before the SetTab call for
      // tabDocs further down. That call passes null content, so it keeps the split grid that
      // PlaceDocs put into the tab.
      PlaceMenu();
      PlaceToolBars();
      PlaceHeader();
      PlaceDocIn();
      PlaceDocOut();
      PlaceDocFcsm();
      PlaceDocFraud();
      PlaceDocs();
      PlaceConfigMIG();
      PlaceConfigSTAR();
      PlaceConfigSSP();
      PlaceConfigFCSM();
      PlaceNotary();
      PlaceStatus();

      // Главная вкладка: документы, настройки разделов, нотариат, визуализация СТАР
      SetTab(tabDocs, "Документы", null);
      // Only the visualization tab gets content here. tabDocs keeps the content PlaceDocs gave it,
      // and tabEmpty has none, so selecting tabEmpty shows an empty area.
      SetTab(tabVisualSTAR, "Визуализация СТАР", ctrlVisualStar);
      SetTab(tabEmpty, "", null);
      // Every area the code can switch to lives in this one TabControl. SetTab collapsed each
      // header, so the header strip stays empty and only SelectedItem decides what is shown.
      AddTabs(tabControlMain, tabDocs, tabConfigMIG, tabConfigSTAR, tabConfigSSP, tabConfigFCSM, tabNotary, tabVisualSTAR, tabEmpty);
      // До выбора раздела окно пусто
      tabControlMain.SelectedItem = tabEmpty;

      // Окно: меню, панели инструментов и заголовок сверху, строка состояния снизу, вкладки между ними
      var tray = new ToolBarTray();
      // toolMainUser is added first, so in the tray's single band it stands to the left of
      // toolMain.
      tray.ToolBars.Add(toolMainUser);
      tray.ToolBars.Add(toolMain);
      // DockPanel docks children in the order they are added. The menu, tray and header stack from
      // the top in that order, and the status bar takes the bottom. tabControlMain is added last
      // and has no dock set, so it fills what remains, because LastChildFill is on by default.
      var root = new DockPanel();
      DockPanel.SetDock(menuMain, Dock.Top);
      DockPanel.SetDock(tray, Dock.Top);
      DockPanel.SetDock(gridHeader, Dock.Top);
      DockPanel.SetDock(statusMain, Dock.Bottom);
      root.Children.Add(menuMain);
      root.Children.Add(tray);
      root.Children.Add(gridHeader);
      root.Children.Add(statusMain);
      root.Children.Add(tabControlMain);
      Content = root;
    }

    /// <summary>
    /// SetMenu sets a header, appends its remaining arguments and returns the same item. Nested
    /// calls therefore build each submenu from the inside out before the parent adds it. Separators
    /// are passed as ready objects and land between the items in argument order.
    /// </summary>
    private void PlaceMenu() {
      // Журналы документов
      SetMenu(menuJournal, "Журнал",
        SetMenu(menuJournalDocInSTAR, "СТАР: входящие"),
        SetMenu(menuJournalDocOutSTAR, "СТАР: исходящие"),
        sepJournalDocMIG,
        SetMenu(menuJournalDocInMIG, "МИГ: входящие"),
        SetMenu(menuJournalDocOutMIG, "МИГ: исходящие"),
        sepJournalDocsSSP,
        SetMenu(menuJournalDocInSSP, "Судебные приставы: входящие"),
        SetMenu(menuJournalDocOutSSP, "Судебные приставы: исходящие"),
        sepJournalFcsm,
        SetMenu(menuJournalFcsm, "Отчетность в Банк России"));

      // Сервис
      menuLogOn.IsCheckable = true;
      // Лог and Настройки are third-level menus, for example Сервис > Настройки > Сохранить
      // настройки. menuLogOn was made checkable just before, so clicking Вести лог toggles its
      // IsChecked state.
      SetMenu(menuService, "Сервис",
        SetMenu(menuListPartner, "Список контрагентов",
          SetMenu(menuListPartnerMIG, "МИГ"),
          SetMenu(menuListPartnerSTAR, "СТАР"),
          SetMenu(menuListPartnerSSP, "Судебные приставы")),
        SetMenu(menuSetStatus, "Установка статуса документа"),
        sepNotariat,
        SetMenu(menuNotariat, "Проверка нотариальных доверенностей"),
        SetMenu(menuNotariatBalance, "Баланс запросов к нотариату"),
        sepFraud,
        SetMenu(menuFraud, "Мошеннические операции (Fraud)"),
        sepSign,
        SetMenu(menuSignature, "Электронная подпись",
          SetMenu(menuSign, "Подписать файл"),
          SetMenu(menuDecodeVerify, "Проверить подписанный файл"),
          SetMenu(menuEncode, "Зашифровать файл"),
          SetMenu(menuDecode, "Расшифровать файл"),
          SetMenu(menuStamp, "Получить штамп времени"),
          SetMenu(menuStampView, "Просмотреть штамп времени")),
        sepValidation,
        SetMenu(menuValidation, "Проверка формата документа"),
        sepLog,
        SetMenu(menuLog, "Лог",
          SetMenu(menuLogShow, "Показать"),
          SetMenu(menuLogSave, "Сохранить"),
          SetMenu(menuLogClear, "Очистить"),
          SetMenu(menuLogOn, "Вести лог")),
        sepSetup,
        SetMenu(menuSetup, "Настройки",
          SetMenu(menuSetupProgramm, "Настройки программы"),
          sepSetupUser,
          SetMenu(menuSetupUserMIG, "Настройки МИГ"),
          SetMenu(menuSetupUserSTAR, "Настройки СТАР"),
          SetMenu(menuSetupUserSSP, "Настройки судебных приставов"),
          SetMenu(menuSetupFCSM, "Настройки отчетности в Банк России"),
          sepSetupSave,
          SetMenu(menuSetupSave, "Сохранить настройки"),
          SetMenu(menuSetupRestore, "Восстановить настройки"),
          sepSetupReset,
          SetMenu(menuSetupReset, "Сбросить настройки")),
        sepAnalyzer,
        SetMenu(menuAnalyzer, "Анализ",
          SetMenu(menuAnalyzerTime, "Время обработки")));

      // Справка
      SetMenu(menuHelp, "Справка",
        SetMenu(menuHistory, "История версий"),
        SetMenu(menuAbout, "О программе"));

      // Разделы - пункты верхнего уровня, как и журнал, сервис, справка и выход
      menuMain.Items.Add(SetMenu(menuSTAR, "СТАР"));
      // The section items get no child items here. Журнал, Сервис and Справка carry the submenus
      // built above, and all eight appear on the bar in the order added.
      menuMain.Items.Add(SetMenu(menuMIG, "МИГ"));
      menuMain.Items.Add(SetMenu(menuSSP, "Судебные приставы"));
      menuMain.Items.Add(SetMenu(menuFCSM, "Отчетность в Банк России"));
      menuMain.Items.Add(menuJournal);
      menuMain.Items.Add(menuService);
      menuMain.Items.Add(menuHelp);
      // menuExit is added last, so it ends the row of top-level items.
      menuMain.Items.Add(SetMenu(menuExit, "Выход"));

      // Пункт "Очистить" контекстного меню полей ввода (menuClear_Click очищает поле, открывшее меню)
      var menuClear = (MenuItem)Resources["menuClear"];
      // The item is looked up in the window's resources by the key menuClear. The cast throws if
      // that key holds anything other than a MenuItem.
      menuClear.Header = "Очистить";
      // One ContextMenu instance is shared by all ten fields. WPF sets its PlacementTarget to
      // whichever field opened it, which is what lets a single item serve every field.
      var clearMenu = new ContextMenu();
      clearMenu.Items.Add(menuClear);
      // The list covers the partner search box and every free-text field of the notary form,
      // including series and number of the blank. cbType and pickerDate get no clear menu.
      foreach(var text in new[] { txtPartnerSearch, txtReestr, txtNotariusF, txtNotariusN, txtNotariusO, txtVrioF, txtVrioN, txtVrioO, txtSeries, txtNumber })
        text.ContextMenu = clearMenu;
    }

    /// <summary>
    /// toolMainUser holds only the user button. toolMain holds, in order, the robot controls,
    /// refresh, then the visualization buttons.
    /// </summary>
    private void PlaceToolBars() {
      // Пользователь
      SetButton(toolUser, "Пользователь", "Выбрать сертификат пользователя");
      toolMainUser.Items.Add(toolUser);

      // Роботы: общий запуск и остановка, затем пара кнопок раздела, выбранного в меню
      SetButton(toolRobotStart, "Запустить робота", "Запустить робота по всем разделам");
      // Start and stop for all sections share the bar. The stop button starts collapsed, so only
      // start shows at first.
      SetButton(toolRobotStop, "Остановить робота", "Остановить робота по всем разделам");
      toolRobotStop.Visibility = Visibility.Collapsed;
      // Видна не более чем одна кнопка раздела (lstModeFill* прячет остальные), поэтому все восемь
      // лежат в одной ячейке и не оставляют пустых мест на панели
      var robotCell = new Grid();
      // SetButton returns each button, so the eight are configured inline in the array. None of
      // them sets a row or column, so all stack in the same single Grid cell.
      foreach(var robot in new[] {
        SetButton(toolRobotMIGStart, "Запустить робота МИГ", "Запустить робота МИГ"),
        SetButton(toolRobotMIGStop, "Остановить робота МИГ", "Остановить робота МИГ"),
        SetButton(toolRobotSTARStart, "Запустить робота СТАР", "Запустить робота СТАР"),
        SetButton(toolRobotSTARStop, "Остановить робота СТАР", "Остановить робота СТАР"),
        SetButton(toolRobotSSPStart, "Запустить робота ССП", "Запустить робота судебных приставов"),
        SetButton(toolRobotSSPStop, "Остановить робота ССП", "Остановить робота судебных приставов"),
        SetButton(toolRobotFCSMStart, "Запустить робота Банка России", "Запустить робота отчетности в Банк России"),
        SetButton(toolRobotFCSMStop, "Остановить робота Банка России", "Остановить робота отчетности в Банк России") }) {
        // ToolBar applies its button style only to its direct items. Buttons nested inside
        // robotCell need ToolBar.ButtonStyleKey set explicitly to look like the other tool bar
        // buttons. SetResourceReference keeps the style following resource changes.
        robot.SetResourceReference(StyleProperty, ToolBar.ButtonStyleKey);
        // Hidden, unlike Collapsed, keeps each button's size in layout. The cell therefore stays
        // as wide as the widest of the eight whether or not one is shown, and the items after it
        // never shift.
        robot.Visibility = Visibility.Hidden;
        robotCell.Children.Add(robot);
      }
      // sepRobot, sepRefresh and sepVisual split the bar into robot, refresh and visualization
      // groups. toolVisual and toolVisualClose sit side by side after the last separator.
      AddTools(toolMain, toolRobotStart, toolRobotStop, sepRobot, robotCell,
        sepRefresh, SetButton(toolRefresh, "Обновить", "Обновить список документов"),
        sepVisual, SetButton(toolVisual, "Визуализация СТАР", "Показать визуализацию СТАР"),
        SetButton(toolVisualClose, "Закрыть визуализацию", "Закрыть визуализацию СТАР"));
    }

    /// <summary>
    /// gridHeader gets three columns. The path is in a star column that absorbs all spare width;
    /// the starter text and the user panel are sized to their content. The user block always keeps
    /// its full width and the path gets what remains.
    /// </summary>
    private void PlaceHeader() {
      // Путь (раздел \ режим), отметка о запуске и пользователь
      txtPath.FontSize = 16;
      // The path is 16 point bold. The name below is bold too, while the company and starter texts
      // keep the default weight.
      txtPath.FontWeight = FontWeights.Bold;
      txtPath.Margin = new Thickness(5);
      txtPath.VerticalAlignment = VerticalAlignment.Center;
      txtStarter.Margin = new Thickness(5);
      txtStarter.VerticalAlignment = VerticalAlignment.Center;
      txtFio.FontWeight = FontWeights.Bold;
      txtFio.Margin = new Thickness(5, 0, 5, 0);
      txtFio.VerticalAlignment = VerticalAlignment.Center;
      txtCompany.Margin = new Thickness(5, 0, 5, 0);
      txtCompany.VerticalAlignment = VerticalAlignment.Center;
      SetButton(btnCert, "Сертификат", "Сертификат пользователя");
      SetButton(btnUserChange, "Сменить пользователя", "Выбрать другой сертификат и подключиться заново");
      btnCert.Margin = new Thickness(2);
      btnUserChange.Margin = new Thickness(2);
      // spUser lines up name, company, certificate button and change-user button from left to
      // right. The buttons get a 2-pixel margin so they do not touch.
      spUser.Orientation = Orientation.Horizontal;
      spUser.Children.Add(txtFio);
      spUser.Children.Add(txtCompany);
      spUser.Children.Add(btnCert);
      spUser.Children.Add(btnUserChange);
      AddColumn(gridHeader, txtPath, new GridLength(1, GridUnitType.Star));
      AddColumn(gridHeader, txtStarter, GridLength.Auto);
      AddColumn(gridHeader, spUser, GridLength.Auto);
    }

    /// <summary>
    /// The left panel is a six-row grid. Auto rows take their content's size, and the two lists
    /// share the rest 2 to 1. With 300 spare pixels, for example, lstPartner gets 200 and lstGroup
    /// 100.
    /// </summary>
    private void PlaceDocs() {
      // Левая панель: режимы раздела, поиск контрагента, контрагенты, группы
      lstMode.DisplayMemberPath = "Name";
      // txtPartner and txtGroup are caption TextBlocks. Their 5-pixel top margin separates them
      // from the block above.
      txtPartner.Text = "Контрагенты";
      txtPartner.Margin = new Thickness(2, 5, 2, 2);
      txtPartnerSearch.ToolTip = "Поиск контрагента";
      SetButton(btnPartnerOne, "Найти", "Показать документы первого найденного контрагента");
      SetButton(btnPartnerAll, "Все", "Показать всех контрагентов");
      var search = new DockPanel();
      // Both buttons dock right in the order added, so btnPartnerAll ends at the far right and
      // btnPartnerOne sits left of it. The search box is added last and fills the remainder.
      DockPanel.SetDock(btnPartnerAll, Dock.Right);
      DockPanel.SetDock(btnPartnerOne, Dock.Right);
      search.Children.Add(btnPartnerAll);
      search.Children.Add(btnPartnerOne);
      search.Children.Add(txtPartnerSearch);
      // Each partner row shows Company in bold above Name, using the template CreateTemplate
      // builds from the two paths.
      lstPartner.ItemTemplate = CreateTemplate("Company", "Name");
      txtGroup.Text = "Группы";
      txtGroup.Margin = new Thickness(2, 5, 2, 2);
      lstGroup.DisplayMemberPath = "Name";
      AddRow(gridLeft, lstMode, GridLength.Auto);
      AddRow(gridLeft, txtPartner, GridLength.Auto);
      AddRow(gridLeft, search, GridLength.Auto);
      AddRow(gridLeft, lstPartner, new GridLength(2, GridUnitType.Star));
      AddRow(gridLeft, txtGroup, GridLength.Auto);
      AddRow(gridLeft, lstGroup, new GridLength(1, GridUnitType.Star));

      // Вкладки документов; нужную выбирает режим из lstMode
      AddTabs(tabControlDoc, tabDocIn, tabDocOut, tabDocFcsm, tabDocFraud);
      // tabDocIn is the default document tab. Like every tab here its header is collapsed by
      // SetTab, so code switches between the four.
      tabControlDoc.SelectedItem = tabDocIn;
      // The left grid, the splitter and the document tabs become the content of tabDocs.
      // PlaceControls later calls SetTab for tabDocs with null content, so this value stays.
      tabDocs.Content = CreateSplit(gridLeft, splitVert, tabControlDoc);
    }

    private void PlaceDocIn() {
      // Входящие: прием, печать, штампы, ход проверки
      SetButton(toolDocInSave, "Сохранить", "Принять и сохранить документ");
      SetCheck(toolCheckDocInEncrypt, "Зашифрованный", "Сохранять зашифрованный файл");
      SetCheck(toolCheckDocInSign, "Подписанный", "Сохранять подписанный файл");
      SetCheck(toolCheckDocInInit, "Исходный", "Сохранять исходный файл");
      // по умолчанию прием (и робот) сохраняет все три файла
      toolCheckDocInEncrypt.IsChecked = toolCheckDocInSign.IsChecked = toolCheckDocInInit.IsChecked = true;
      SetButton(toolDocInPrint, "Печать", "Принять и напечатать документ");
      SetButton(toolDocInStampSave, "Сохранить штамп", "Сохранить штамп времени документа");
      SetButton(toolDocInStamp, "Штамп", "Просмотреть штамп времени документа");
      // The stage panels follow in processing order, from receiving through the technical message.
      // SetVerify leaves each collapsed, so until code reveals a stage the bar shows only the
      // buttons.
      AddTools(toolDocIn, toolDocInSave, toolCheckDocInEncrypt, toolCheckDocInSign, toolCheckDocInInit,
        toolDocInPrint, toolDocInStampSave, toolDocInStamp, toolSeparatorDocIn,
        SetVerify(toolStackDocInReceive, toolImageDocInReceive, "Получение с сервера"),
        SetVerify(toolStackDocInDecrypt, toolImageDocInDecrypt, "Расшифровка"),
        SetVerify(toolStackDocInSign, toolImageDocInSign, "Проверка ЭП"),
        SetVerify(toolStackDocInFormat, toolImageDocInFormat, "Проверка формата"),
        SetVerify(toolStackDocInTech, toolImageDocInTech, "Техническое сообщение"));
      // PlaceShow adds the Все, За период and По статусу filters with their pickers to
      // toolDocInShow. PlaceStatusList then fills the status combo with its four fixed entries.
      PlaceShow(toolDocInShow, toolDocInShowAll, toolImageDocInShowAll, toolDocInShowDate, toolImageDocInShowDate,
        toolPickerDocInShowDateStart, toolPickerDocInShowDateEnd, toolDocInShowStatus, toolImageDocInShowStatus, toolComboDocInShowStatus);
      PlaceStatusList(toolComboDocInShowStatus);
      // PlacePage fills toolDocInPage and preselects a page size of 50.
      PlacePage(toolDocInPage, toolDocInPageNumber, toolDocInPageFind, toolImageDocInPageFind, toolDocInPageFirst,
        toolDocInPagePrevious, toolDocInPageNext, toolDocInPageFinish, toolComboDocInPageSize);
      // lstDocIn gets the seven document columns, and lstTechIn below gets the four technical
      // message columns.
      SetDocColumns(lstDocIn);

      // Технические сообщения входящего документа
      SetButton(toolTechInSave, "Сохранить", "Сохранить техническое сообщение");
      SetButton(toolTechInStampSave, "Сохранить штамп", "Сохранить штамп времени технического сообщения");
      SetButton(toolTechInStamp, "Штамп", "Просмотреть штамп времени технического сообщения");
      AddTools(toolTechIn, toolTechInSave, toolTechInStampSave, toolTechInStamp, toolSeparatorTechIn,
        SetVerify(toolStackTechInReceive, toolImageTechInReceive, "Получение"),
        SetVerify(toolStackTechInSign, toolImageTechInSign, "Проверка ЭП"),
        SetVerify(toolStackTechInFormat, toolImageTechInFormat, "Проверка формата"));
      SetTechColumns(lstTechIn);

      // CreateTray puts toolDocIn on the first band and the filter and page bars together on the
      // second. PlaceDocGrid then stacks that tray, the documents, the technical tray and the
      // technical messages.
      PlaceDocGrid(gridContentDocIn, CreateTray(toolDocIn, toolDocInShow, toolDocInPage), lstDocIn, CreateTray(toolTechIn), lstTechIn);
      SetTab(tabDocIn, "Входящие", gridContentDocIn);
    }

    private void PlaceDocOut() {
      // Исходящие: название и файл документа, отправка, штампы, ход отправки
      toolDocOutName.Text = "Название:";
      toolDocOutName.VerticalAlignment = VerticalAlignment.Center;
      // toolTextDocOutName is an editable ComboBox, so the user can type a name or pick one of its
      // items. Its width is fixed at 250.
      toolTextDocOutName.IsEditable = true;
      toolTextDocOutName.Width = 250;
      toolTextDocOutName.ToolTip = "Название документа";
      SetButton(toolDocOutFile, "Файл...", "Выбрать файл документа");
      // Подсказку поля файла не задаем: в ней код хранит полный путь к выбранному файлу
      toolTextDocOutFile.IsReadOnly = true;
      toolTextDocOutFile.Width = 200;
      SetButton(toolDocOutSend, "Отправить", "Подписать, зашифровать и отправить документ");
      SetButton(toolDocOutStampSave, "Сохранить штамп", "Сохранить штамп времени документа");
      SetButton(toolDocOutStamp, "Штамп", "Просмотреть штамп времени документа");
      // sepDocOutName, sepDocOutFile and sepDocOutSend split the name, file, send and stamp
      // groups. toolSeparatorDocOut then precedes the stage indicators, ordered from pretest to
      // the technical message.
      AddTools(toolDocOut, toolDocOutName, toolTextDocOutName, sepDocOutName, toolDocOutFile, toolTextDocOutFile, sepDocOutFile,
        toolDocOutSend, sepDocOutSend, toolDocOutStampSave, toolDocOutStamp, toolSeparatorDocOut,
        SetVerify(toolStackDocOutPretest, toolImageDocOutPretest, "Предварительная проверка"),
        SetVerify(toolStackDocOutFormat, toolImageDocOutFormat, "Проверка формата"),
        SetVerify(toolStackDocOutSign, toolImageDocOutSign, "Подписание ЭП"),
        SetVerify(toolStackDocOutEncrypt, toolImageDocOutEncrypt, "Шифрование"),
        SetVerify(toolStackDocOutSend, toolImageDocOutSend, "Отправка на сервер"),
        SetVerify(toolStackDocOutDb, toolImageDocOutDb, "Запись в БД"),
        SetVerify(toolStackDocOutTech, toolImageDocOutTech, "Техническое сообщение"));
      PlaceShow(toolDocOutShow, toolDocOutShowAll, toolImageDocOutShowAll, toolDocOutShowDate, toolImageDocOutShowDate,
        toolPickerDocOutShowDateStart, toolPickerDocOutShowDateEnd, toolDocOutShowStatus, toolImageDocOutShowStatus, toolComboDocOutShowStatus);
      PlaceStatusList(toolComboDocOutShowStatus);
      PlacePage(toolDocOutPage, toolDocOutPageNumber, toolDocOutPageFind, toolImageDocOutPageFind, toolDocOutPageFirst,
        toolDocOutPagePrevious, toolDocOutPageNext, toolDocOutPageFinish, toolComboDocOutPageSize);
      SetDocColumns(lstDocOut);

      // Технические сообщения исходящего документа
      SetButton(toolTechOutSave, "Сохранить", "Сохранить техническое сообщение");
      SetButton(toolTechOutStampSave, "Сохранить штамп", "Сохранить штамп времени технического сообщения");
      SetButton(toolTechOutStamp, "Штамп", "Просмотреть штамп времени технического сообщения");
      AddTools(toolTechOut, toolTechOutSave, toolTechOutStampSave, toolTechOutStamp, toolSeparatorTechOut,
        SetVerify(toolStackTechOutReceive, toolImageTechOutReceive, "Получение"),
        SetVerify(toolStackTechOutSign, toolImageTechOutSign, "Проверка ЭП"),
        SetVerify(toolStackTechOutFormat, toolImageTechOutFormat, "Проверка формата"));
      SetTechColumns(lstTechOut);

      // Same arrangement as incoming: document, filter and page bars in one tray, then the list,
      // then the technical bar and list.
      PlaceDocGrid(gridContentDocOut, CreateTray(toolDocOut, toolDocOutShow, toolDocOutPage), lstDocOut, CreateTray(toolTechOut), lstTechOut);
      SetTab(tabDocOut, "Исходящие", gridContentDocOut);
    }

    private void PlaceDocFcsm() {
      // Отчетность в Банк России: файл отчета, шифрование, отправка, ход отправки и приема уведомлений
      SetButton(toolDocFcsmFile, "Отчет...", "Подготовить файл отчета");
      // Подсказку поля файла не задаем: в ней код хранит полный путь к файлу отчета
      toolTextDocFcsmFile.IsReadOnly = true;
      toolTextDocFcsmFile.Width = 200;
      // toolFcsmEncrypt gets no IsChecked value here, so it starts unchecked, the CheckBox
      // default.
      SetCheck(toolFcsmEncrypt, "Шифровать", "Зашифровать отчет сертификатом Банка России");
      SetButton(toolDocFcsmSend, "Отправить", "Отправить отчет в Банк России");
      // The first four stages track the report being sent, and the last five track the notice
      // received back for it.
      AddTools(toolDocFcsm, toolDocFcsmFile, toolTextDocFcsmFile, toolFcsmEncrypt, toolDocFcsmSend, toolSeparatorDocFcsm,
        SetVerify(toolStackDocFcsmFormat, toolImageDocFcsmFormat, "Проверка формата"),
        SetVerify(toolStackDocFcsmSign, toolImageDocFcsmSign, "Подписание ЭП"),
        SetVerify(toolStackDocFcsmSend, toolImageDocFcsmSend, "Отправка в Банк России"),
        SetVerify(toolStackDocFcsmDb, toolImageDocFcsmDb, "Запись в БД"),
        SetVerify(toolStackDocFcsmTechReceive, toolImageDocFcsmTechReceive, "Прием уведомления"),
        SetVerify(toolStackDocFcsmTechFormat, toolImageDocFcsmTechFormat, "Проверка уведомления"),
        SetVerify(toolStackDocFcsmTechSign, toolImageDocFcsmTechSign, "ЭП уведомления"),
        SetVerify(toolStackDocFcsmTechStamp, toolImageDocFcsmTechStamp, "Штамп времени"),
        SetVerify(toolStackDocFcsmTechDb, toolImageDocFcsmTechDb, "Запись уведомления в БД"));
      PlaceShow(toolDocFcsmShow, toolDocFcsmShowAll, toolImageDocFcsmShowAll, toolDocFcsmShowDate, toolImageDocFcsmShowDate,
        toolPickerDocFcsmShowDateStart, toolPickerDocFcsmShowDateEnd, toolDocFcsmShowStatus, toolImageDocFcsmShowStatus, toolComboDocFcsmShowStatus);
      // Статусы пакетов - словарь VocabularyType (фильтр отправляет AlternativeID выбранного)
      toolComboDocFcsmShowStatus.DisplayMemberPath = "Title";
      // Paging works as on the other tabs, with the same five size choices and 50 preselected.
      PlacePage(toolDocFcsmPage, toolDocFcsmPageNumber, toolDocFcsmPageFind, toolImageDocFcsmPageFind, toolDocFcsmPageFirst,
        toolDocFcsmPagePrevious, toolDocFcsmPageNext, toolDocFcsmPageFinish, toolComboDocFcsmPageSize);
      // The package list shows nine columns. Date carries the time to the second, while DateIn and
      // DateOut show day, month and year only. StringFormat takes effect only when the bound value
      // is formattable, such as a DateTime.
      SetColumns(lstDocFcsm,
        TextColumn("№", "ID", null),
        TextColumn("Дата", "Date", "dd.MM.yyyy HH:mm:ss"),
        TextColumn("Наименование пакета", "Name", null),
        TextColumn("Файл", "FileName", null),
        TextColumn("Статус", "StatusInfo", null),
        TextColumn("Входящий номер", "NumberIn", null),
        TextColumn("Дата входящего номера", "DateIn", "dd.MM.yyyy"),
        TextColumn("Исходящий номер", "NumberOut", null),
        TextColumn("Дата исходящего номера", "DateOut", "dd.MM.yyyy"));

      // Уведомления Банка России по пакету
      SetButton(toolTechFcsmSave, "Сохранить", "Сохранить уведомление");
      SetButton(toolTechFcsmStampSave, "Сохранить штамп", "Сохранить штамп времени уведомления");
      SetButton(toolTechFcsmStamp, "Штамп", "Просмотреть штамп времени уведомления");
      // toolTechFcsmNote is the extra button on this bar. It goes with the Note column at the end
      // of the notice list.
      SetButton(toolTechFcsmNote, "Примечание", "Примечание к уведомлению");
      AddTools(toolTechFcsm, toolTechFcsmSave, toolTechFcsmStampSave, toolTechFcsmStamp, toolTechFcsmNote, toolSeparatorTechFcsm,
        SetVerify(toolStackTechFcsmReceive, toolImageTechFcsmReceive, "Прием уведомления"));
      SetColumns(lstTechFcsm,
        TextColumn("Дата", "Date", "dd.MM.yyyy HH:mm:ss"),
        TextColumn("Статус", "StatusInfo", null),
        TextColumn("Входящий номер", "NumberIn", null),
        TextColumn("Дата входящего номера", "DateIn", "dd.MM.yyyy"),
        TextColumn("Исходящий номер", "NumberOut", null),
        TextColumn("Дата исходящего номера", "DateOut", "dd.MM.yyyy"),
        TextColumn("Примечание", "Note", null));

      // The report tab reuses PlaceDocGrid, so its proportions match the other document tabs: the
      // package list gets two thirds of the spare height.
      PlaceDocGrid(gridContentFcsm, CreateTray(toolDocFcsm, toolDocFcsmShow, toolDocFcsmPage), lstDocFcsm, CreateTray(toolTechFcsm), lstTechFcsm);
      SetTab(tabDocFcsm, "Отчетность в Банк России", gridContentFcsm);
    }

    private void PlaceDocFraud() {
      // Fraud: файл, отправка, штампы, ход отправки
      SetButton(toolDocFraudFile, "Файл...", "Выбрать файл документа");
      // Like the other file boxes, this one is read-only and 200 pixels wide.
      toolTextDocFraudFile.IsReadOnly = true;
      toolTextDocFraudFile.Width = 200;
      SetButton(toolDocFraudSend, "Отправить", "Отправить документ");
      SetButton(toolDocFraudStampSave, "Сохранить штамп", "Сохранить штамп времени документа");
      SetButton(toolDocFraudStamp, "Штамп", "Просмотреть штамп времени документа");
      AddTools(toolDocFraud, toolDocFraudFile, toolTextDocFraudFile, toolDocFraudSend, toolDocFraudStampSave, toolDocFraudStamp, toolSeparatorDocFraud,
        SetVerify(toolStackDocFraudFormat, toolImageDocFraudFormat, "Проверка формата"),
        SetVerify(toolStackDocFraudSign, toolImageDocFraudSign, "Подписание ЭП"),
        SetVerify(toolStackDocFraudEncrypt, toolImageDocFraudEncrypt, "Шифрование"),
        SetVerify(toolStackDocFraudSend, toolImageDocFraudSend, "Отправка на сервер"));
      SetDocColumns(lstDocFraud);

      SetButton(toolTechFraudSave, "Сохранить", "Сохранить техническое сообщение");
      SetButton(toolTechFraudStampSave, "Сохранить штамп", "Сохранить штамп времени технического сообщения");
      SetButton(toolTechFraudStamp, "Штамп", "Просмотреть штамп времени технического сообщения");
      AddTools(toolTechFraud, toolTechFraudSave, toolTechFraudStampSave, toolTechFraudStamp, toolSeparatorTechFraud,
        SetVerify(toolStackTechFraudReceive, toolImageTechFraudReceive, "Получение"),
        SetVerify(toolStackTechFraudSign, toolImageTechFraudSign, "Проверка ЭП"),
        SetVerify(toolStackTechFraudFormat, toolImageTechFraudFormat, "Проверка формата"));
      SetTechColumns(lstTechFraud);

      // A single-bar tray is passed for documents, so its list starts right below one band rather
      // than two.
      PlaceDocGrid(gridContentFraud, CreateTray(toolDocFraud), lstDocFraud, CreateTray(toolTechFraud), lstTechFraud);
      SetTab(tabDocFraud, "Мошеннические операции (Fraud)", gridContentFraud);
    }

    private void PlaceConfigMIG() {
      // Левая панель настроек МИГ
      lstModeConfigMIG.DisplayMemberPath = "Name";
      txtConfigMIGPartner.Text = "Контрагенты";
      lstConfigMIGPartner.ItemTemplate = CreateTemplate("Company", "Name");
      txtConfigMIGGroup.Text = "Группы";
      lstConfigMIGGroup.DisplayMemberPath = "Name";
      // PlaceConfigLeft builds the left grid. Because partners and groups are both given here, the
      // mode list sizes to content and the two lists share the rest 2 to 1.
      PlaceConfigLeft(gridLeftConfigMIG, lstModeConfigMIG, txtConfigMIGPartner, lstConfigMIGPartner, txtConfigMIGGroup, lstConfigMIGGroup);

      // Участники ЭДО (все) и группы, в которые они входят
      PlaceSelectTools(toolConfigMIGPartnerAll, toolConfigMIGPartnerAllSave, toolConfigMIGPartnerAllSelectCompany,
        toolConfigMIGPartnerAllSelectAll, toolConfigMIGPartnerAllUnselect);
      // The all-partners list gets a checkbox column bound to Select. The groups under it also get
      // one because select is true, while the list in the groups tab does not.
      SetPartnerColumns(lstConfigMIGPartnerAll);
      SetGroupColumns(lstConfigMIGPartnerAllGroup, true);
      PlacePartnerAll(gridContentConfigMIGPartnerAll, toolConfigMIGPartnerAll, lstConfigMIGPartnerAll, lstConfigMIGPartnerAllGroup);
      SetTab(tabConfigMIGPartnerAll, "Участники ЭДО (все)", gridContentConfigMIGPartnerAll);

      // Группы и их состав
      PlaceGroupTools(toolConfigMIGGroupAll, toolTextConfigMIGGroupAll, toolConfigMIGGroupAllAdd, toolConfigMIGGroupAllDelete);
      SetGroupColumns(lstConfigMIGGroupAll, false);
      PlaceSelectTools(toolConfigMIGGroupAllPartner, toolConfigMIGGroupAllPartnerSave, toolConfigMIGGroupAllPartnerSelectCompany,
        toolConfigMIGGroupAllPartnerSelectAll, toolConfigMIGGroupAllPartnerUnselect);
      SetPartnerColumns(lstConfigMIGGroupAllPartner);
      // PlaceGroupAll puts the group list with its add and delete bar on the left and the chosen
      // group's members with their select bar on the right.
      PlaceGroupAll(gridContentConfigMIGGroupAll, toolConfigMIGGroupAll, lstConfigMIGGroupAll, toolConfigMIGGroupAllPartner, lstConfigMIGGroupAllPartner);
      SetTab(tabConfigMIGGroupAll, "Группы", gridContentConfigMIGGroupAll);

      // Настройка папок по форматам
      SetFolderCaptions(spConfigMIGFolderRKI, checkConfigMIGFolderRKI, "Формат РКИ", 2, _folderCaptions);
      // Step 2 tells SetFolderCaptions that each caption TextBlock is followed by a path
      // TextBlock. RKI, RND and TRF take all twelve captions, and the unformalized panel takes the
      // eleven NFD ones without the format error folder.
      SetFolderCaptions(spConfigMIGFolderRND, checkConfigMIGFolderRND, "Формат Регистраторы-НД-ЦД", 2, _folderCaptions);
      SetFolderCaptions(spConfigMIGFolderTRF, checkConfigMIGFolderTRF, "Формат Приема-передачи реестра", 2, _folderCaptions);
      SetFolderCaptions(spConfigMIGFolderNFD, checkConfigMIGFolderNFD, "Неформализованные", 2, _folderCaptionsNFD);
      // All four folder buttons are passed, so the bar shows save, clear, sample export and sample
      // import. txtConfigMIGFolder fills the Папка: line above the format panels.
      SetTab(tabConfigMIGFolder, "Настройка папок", CreateFolderView(txtConfigMIGFolder,
        new[] { toolConfigMIGFolderSave, toolConfigMIGFolderClear, toolConfigMIGFolderSampleExport, toolConfigMIGFolderSampleImport },
        spConfigMIGFolderRKI, spConfigMIGFolderRND, spConfigMIGFolderTRF, spConfigMIGFolderNFD));
      SetTab(tabConfigMIGFolderEmpty, "", null);

      AddTabs(tabControlConfigMIG, tabConfigMIGPartnerAll, tabConfigMIGGroupAll, tabConfigMIGFolder, tabConfigMIGFolderEmpty);
      // The empty tab is selected, so the right side stays blank until code picks a tab.
      tabControlConfigMIG.SelectedItem = tabConfigMIGFolderEmpty;
      // CreateSplit gives the left panel its fixed 260 pixels and the settings tabs the remaining
      // width.
      SetTab(tabConfigMIG, "Настройки МИГ", CreateSplit(gridLeftConfigMIG, splitVertConfigMIG, tabControlConfigMIG));
    }

    private void PlaceConfigSTAR() {
      // Левая панель настроек СТАР
      lstModeConfigSTAR.DisplayMemberPath = "Name";
      txtConfigSTARPartner.Text = "Контрагенты";
      lstConfigSTARPartner.ItemTemplate = CreateTemplate("Company", "Name");
      txtConfigSTARGroup.Text = "Группы";
      lstConfigSTARGroup.DisplayMemberPath = "Name";
      PlaceConfigLeft(gridLeftConfigSTAR, lstModeConfigSTAR, txtConfigSTARPartner, lstConfigSTARPartner, txtConfigSTARGroup, lstConfigSTARGroup);

      // Участники ЭДО (все) и группы, в которые они входят
      PlaceSelectTools(toolConfigSTARPartnerAll, toolConfigSTARPartnerAllSave, toolConfigSTARPartnerAllSelectCompany,
        toolConfigSTARPartnerAllSelectAll, toolConfigSTARPartnerAllUnselect);
      SetPartnerColumns(lstConfigSTARPartnerAll);
      SetGroupColumns(lstConfigSTARPartnerAllGroup, true);
      PlacePartnerAll(gridContentConfigSTARPartnerAll, toolConfigSTARPartnerAll, lstConfigSTARPartnerAll, lstConfigSTARPartnerAllGroup);
      SetTab(tabConfigSTARPartnerAll, "Участники ЭДО (все)", gridContentConfigSTARPartnerAll);

      // Группы и их состав
      PlaceGroupTools(toolConfigSTARGroupAll, toolTextConfigSTARGroupAll, toolConfigSTARGroupAllAdd, toolConfigSTARGroupAllDelete);
      SetGroupColumns(lstConfigSTARGroupAll, false);
      PlaceSelectTools(toolConfigSTARGroupAllPartner, toolConfigSTARGroupAllPartnerSave, toolConfigSTARGroupAllPartnerSelectCompany,
        toolConfigSTARGroupAllPartnerSelectAll, toolConfigSTARGroupAllPartnerUnselect);
      SetPartnerColumns(lstConfigSTARGroupAllPartner);
      PlaceGroupAll(gridContentConfigSTARGroupAll, toolConfigSTARGroupAll, lstConfigSTARGroupAll, toolConfigSTARGroupAllPartner, lstConfigSTARGroupAllPartner);
      SetTab(tabConfigSTARGroupAll, "Группы", gridContentConfigSTARGroupAll);

      // Настройка папок по форматам
      SetFolderCaptions(spConfigSTARFolderSTAR, checkConfigSTARFolderSTAR, "Формат СТАР (MELNOVIK)", 2, _folderCaptions);
      // The second STAR format panel uses the same step and captions as the first.
      SetFolderCaptions(spConfigSTARFolderSTARZenith, checkConfigSTARFolderSTARZenith, "Формат СТАР (Зенит)", 2, _folderCaptions);
      SetTab(tabConfigSTARFolder, "Настройка папок", CreateFolderView(txtConfigSTARFolder,
        new[] { toolConfigSTARFolderSave, toolConfigSTARFolderClear, toolConfigSTARFolderSampleExport, toolConfigSTARFolderSampleImport },
        spConfigSTARFolderSTAR, spConfigSTARFolderSTARZenith));
      SetTab(tabConfigSTARFolderEmpty, "", null);

      AddTabs(tabControlConfigSTAR, tabConfigSTARPartnerAll, tabConfigSTARGroupAll, tabConfigSTARFolder, tabConfigSTARFolderEmpty);
      // As in MIG settings, the right side starts on the empty tab.
      tabControlConfigSTAR.SelectedItem = tabConfigSTARFolderEmpty;
      SetTab(tabConfigSTAR, "Настройки СТАР", CreateSplit(gridLeftConfigSTAR, splitVertConfigSTAR, tabControlConfigSTAR));
    }

    private void PlaceConfigSSP() {
      // Левая панель настроек судебных приставов (групп у ССП нет)
      lstModeConfigSSP.DisplayMemberPath = "Name";
      txtConfigSSPPartner.Text = "Контрагенты";
      lstConfigSSPPartner.ItemTemplate = CreateTemplate("Company", "Name");
      // With partners given but groups null, the left grid has three rows: modes, the partner
      // caption and the partner list.
      PlaceConfigLeft(gridLeftConfigSSP, lstModeConfigSSP, txtConfigSSPPartner, lstConfigSSPPartner, null, null);

      // Участники ЭДО (все)
      PlaceSelectTools(toolConfigSSPPartnerAll, toolConfigSSPPartnerAllSave, toolConfigSSPPartnerAllSelectCompany,
        toolConfigSSPPartnerAllSelectAll, toolConfigSSPPartnerAllUnselect);
      SetPartnerColumns(lstConfigSSPPartnerAll);
      // Passing null groups leaves the partner list as the only star row, so it takes all height
      // under its tray.
      PlacePartnerAll(gridContentConfigSSPPartnerAll, toolConfigSSPPartnerAll, lstConfigSSPPartnerAll, null);
      SetTab(tabConfigSSPPartnerAll, "Участники ЭДО (все)", gridContentConfigSSPPartnerAll);

      // Настройка папок
      SetFolderCaptions(spConfigSSPFolderSSP, checkConfigSSPFolderSSP, "Судебные приставы", 2, _folderCaptions);
      SetTab(tabConfigSSPFolder, "Настройка папок", CreateFolderView(txtConfigSSPFolder,
        new[] { toolConfigSSPFolderSave, toolConfigSSPFolderClear, toolConfigSSPFolderSampleExport, toolConfigSSPFolderSampleImport },
        spConfigSSPFolderSSP));
      SetTab(tabConfigSSPFolderEmpty, "", null);

      // tabControlConfigSSP holds three tabs: partners, folders and the empty one that is
      // selected.
      AddTabs(tabControlConfigSSP, tabConfigSSPPartnerAll, tabConfigSSPFolder, tabConfigSSPFolderEmpty);
      tabControlConfigSSP.SelectedItem = tabConfigSSPFolderEmpty;
      SetTab(tabConfigSSP, "Настройки судебных приставов", CreateSplit(gridLeftConfigSSP, splitVertConfigSSP, tabControlConfigSSP));
    }

    private void PlaceConfigFCSM() {
      // Отчетность в Банк России: только настройка папок (у панели нет путей, только подписи)
      lstModeConfigFCSM.DisplayMemberPath = "Name";
      PlaceConfigLeft(gridLeftConfigFCSM, lstModeConfigFCSM, null, null, null, null);
      // Step 1 means the panel holds captions only, with caption k at child 1 + k. The eleven NFD
      // captions are used.
      SetFolderCaptions(spConfigFCSMFolderFCSM, checkConfigFCSMFolderFCSM, "Отчетность в Банк России", 1, _folderCaptionsNFD);
      // A null folder skips the Папка: line. A single tool means only the first caption,
      // Сохранить, and its tip are taken from CreateFolderView's tables.
      SetTab(tabConfigFCSMFolder, "Настройка папок", CreateFolderView(null, new[] { toolConfigFCSMFolderSave }, spConfigFCSMFolderFCSM));
      // This settings tab control gets only the folder tab and, unlike the others, no empty tab.
      AddTabs(tabControlConfigFCSM, tabConfigFCSMFolder);
      SetTab(tabConfigFCSM, "Настройки отчетности в Банк России", CreateSplit(gridLeftConfigFCSM, splitVertConfigFCSM, tabControlConfigFCSM));
    }

    private void PlaceNotary() {
      // Панель инструментов проверки
      SetButton(toolNotaryView, "Проверить", "Проверить доверенность");
      SetButton(toolNotaryClear, "Очистить", "Очистить поля формы");
      SetButton(toolNotaryReport, "Отчет", "Отчет о проверке");
      SetButton(toolNotaryTest, "Пример", "Заполнить форму примером");
      AddTools(toolNotary, toolNotaryView, toolNotaryClear, toolNotaryReport, toolNotaryTest);

      // Сведения о доверенности
      cbType.Width = 250;
      // The list shows each item's Title, while SelectedValue yields the chosen item's
      // AlternativeID.
      cbType.DisplayMemberPath = "Title";
      cbType.SelectedValuePath = "AlternativeID";
      pickerDate.Width = 150;
      // CreateForm pairs each caption with the field at the same index, so the three captions
      // match cbType, pickerDate and txtReestr in that order. Text boxes get width 250, while
      // cbType and pickerDate keep the widths set just above.
      SetGroup(gbDoc, "Документ", CreateForm(new[] { "Вид документа:", "Дата:", "Номер в реестре:" }, cbType, pickerDate, txtReestr));
      SetGroup(gbNotarius, "Нотариус", CreateForm(new[] { "Фамилия:", "Имя:", "Отчество:" }, txtNotariusF, txtNotariusN, txtNotariusO));
      SetGroup(gbVrio, "Временно исполняющий обязанности нотариуса", CreateForm(new[] { "Фамилия:", "Имя:", "Отчество:" }, txtVrioF, txtVrioN, txtVrioO));
      SetGroup(gbBlank, "Бланк", CreateForm(new[] { "Серия:", "Номер:" }, txtSeries, txtNumber));
      // The two sample checkboxes go into their own group box below the blank fields.
      SetCheck(checkSignature, "Образец подписи нотариуса", "Запросить образец подписи нотариуса");
      SetCheck(checkStamp, "Образец печати нотариуса", "Запросить образец печати нотариуса");
      var sample = new StackPanel();
      sample.Children.Add(checkSignature);
      sample.Children.Add(checkStamp);
      SetGroup(gbSample, "Образцы", sample);
      var form = new StackPanel();
      form.Children.Add(gbDoc);
      form.Children.Add(gbNotarius);
      form.Children.Add(gbVrio);
      form.Children.Add(gbBlank);
      form.Children.Add(gbSample);

      // Результат проверки: ошибка, общий итог, нотариус, ВРИО, бланк, сохранение образцов
      SetResult(spInfo, null, txtInfo);
      // spInfo gets no image, because SetResult with a null image adds only the description. The
      // other four rows each pair a 16-pixel result image with their text.
      SetResult(spResult, imgResult, txtResultDescription);
      SetResult(spNotarius, imgNotarius, txtNotariusDescription);
      SetResult(spVRIO, imgVrio, txtVrioDescription);
      SetResult(spBlank, imgBlank, txtBlankDescription);
      // The two save buttons for the requested samples get 2-pixel margins and sit side by side in
      // spStamp, the last row of the result list.
      SetButton(Signature, "Сохранить подпись", "Сохранить образец подписи нотариуса");
      SetButton(this.Stamp, "Сохранить печать", "Сохранить образец печати нотариуса");
      Signature.Margin = new Thickness(2);
      this.Stamp.Margin = new Thickness(2);
      spStamp.Orientation = Orientation.Horizontal;
      spStamp.Children.Add(Signature);
      spStamp.Children.Add(this.Stamp);
      // The six result rows stack vertically in the order listed: info, overall result, notary,
      // acting notary, blank and sample buttons.
      var result = new StackPanel();
      foreach(var panel in new[] { spInfo, spResult, spNotarius, spVRIO, spBlank, spStamp })
        result.Children.Add(panel);
      // The whole result column scrolls as one. Each description has a fixed width of 520 and
      // wraps, so long texts grow downward.
      SetGroup(gbResult, "Результат проверки", new ScrollViewer { Content = result });

      // The form column is fixed at 400 pixels and the result column takes the rest.
      var grid = new Grid();
      AddColumn(grid, form, new GridLength(400));
      AddColumn(grid, gbResult, new GridLength(1, GridUnitType.Star));
      var notary = new DockPanel();
      DockPanel.SetDock(toolNotary, Dock.Top);
      notary.Children.Add(toolNotary);
      notary.Children.Add(grid);
      SetTab(tabNotary, "Проверка нотариальных доверенностей", notary);
    }

    private void PlaceStatus() {
      // Сведения, текст состояния, роботы, общий индикатор, количество документов
      statusInfoImg.Source = new BitmapImage(new Uri("/MigClient;component/Images/info.gif", UriKind.Relative));
      statusInfoImg.Width = 16;
      statusInfoImg.Height = 16;
      statusInfo.Content = statusInfoImg;
      statusInfo.ToolTip = "Сведения";
      // The info item is not docked right, so it takes the default left dock and stays at the left
      // edge.
      statusMain.Items.Add(new StatusBarItem { Content = statusInfo });

      labRowCount.ToolTip = "Количество документов";
      var rowCount = new StatusBarItem { Content = labRowCount };
      // StatusBar lays its items out in a DockPanel. Items docked right are placed from the right
      // edge inward in the order added. Row count ends rightmost, then the shared progress
      // indicator, then the FCSM, SSP, STAR and MIG robot panels, with MIG nearest the status
      // text.
      DockPanel.SetDock(rowCount, Dock.Right);
      statusMain.Items.Add(rowCount);
      _progressBar.Width = 100;
      _progressBar.Height = 14;
      _progressAuto.Content = _progressBar;
      // _progressAuto starts collapsed and takes no room until code shows it.
      _progressAuto.Visibility = Visibility.Collapsed;
      DockPanel.SetDock(_progressAuto, Dock.Right);
      statusMain.Items.Add(_progressAuto);
      // The nine counters are passed grouped by state: waiting for incoming, outgoing and
      // technical, then processed, then failed. This matches the index arithmetic in
      // SetRobotPanel.
      SetRobotPanel(AutoFCSM, "Банка России", _progressBarFCSM, AutoInDraftFCSM, AutoOutDraftFCSM, AutoTechDraftFCSM,
        AutoInGoodFCSM, AutoOutGoodFCSM, AutoTechGoodFCSM, AutoInBadFCSM, AutoOutBadFCSM, AutoTechBadFCSM);
      SetRobotPanel(AutoSSP, "ССП", _progressBarSSP, AutoInDraftSSP, AutoOutDraftSSP, AutoTechDraftSSP,
        AutoInGoodSSP, AutoOutGoodSSP, AutoTechGoodSSP, AutoInBadSSP, AutoOutBadSSP, AutoTechBadSSP);
      SetRobotPanel(AutoSTAR, "СТАР", _progressBarSTAR, AutoInDraftSTAR, AutoOutDraftSTAR, AutoTechDraftSTAR,
        AutoInGoodSTAR, AutoOutGoodSTAR, AutoTechGoodSTAR, AutoInBadSTAR, AutoOutBadSTAR, AutoTechBadSTAR);
      SetRobotPanel(AutoMIG, "МИГ", _progressBarMIG, AutoInDraftMIG, AutoOutDraftMIG, AutoTechDraftMIG,
        AutoInGoodMIG, AutoOutGoodMIG, AutoTechGoodMIG, AutoInBadMIG, AutoOutBadMIG, AutoTechBadMIG);
      foreach(var auto in new[] { AutoFCSM, AutoSSP, AutoSTAR, AutoMIG })
        statusMain.Items.Add(auto);
      // Текст состояния - последним: он занимает оставшееся место
      statusMain.Items.Add(new StatusBarItem { Content = labStatus });
    }

    #endregion

    #region Вспомогательные функции размещения

    /// <summary>
    /// Подписи папок в порядке ConnectLayout: init, sign, encrypt и send out; unwork format, sign,
    /// encrypt и other; init, sign и encrypt in; service.
    /// </summary>
    private static readonly string[] _folderCaptions = {
      "Исходящие: исходные файлы", "Исходящие: подписанные", "Исходящие: зашифрованные", "Исходящие: отправленные",
      "Необработанные: ошибка формата", "Необработанные: ошибка подписи", "Необработанные: ошибка шифрования", "Необработанные: прочие",
      "Входящие: исходные файлы", "Входящие: подписанные", "Входящие: зашифрованные", "Технические сообщения" };

    /// <summary>
    /// Те же папки без "ошибка формата" (у NFD и у отчетности в Банк России по одиннадцать подписей).
    /// </summary>
    private static readonly string[] _folderCaptionsNFD = {
      "Исходящие: исходные файлы", "Исходящие: подписанные", "Исходящие: зашифрованные", "Исходящие: отправленные",
      "Необработанные: ошибка подписи", "Необработанные: ошибка шифрования", "Необработанные: прочие",
      "Входящие: исходные файлы", "Входящие: подписанные", "Входящие: зашифрованные", "Технические сообщения" };

    /// <summary>
    /// Returns the same item so calls can nest. Items are appended, never replaced, so calling it
    /// twice on one menu would list its children twice.
    /// </summary>
    private static MenuItem SetMenu(MenuItem menu, string header, params object[] items) {
      menu.Header = header;
      foreach(var item in items)
        menu.Items.Add(item);
      return menu;
    }

    /// <summary>
    /// Sets the text content and tooltip and returns the button, so it can be used inline in
    /// AddTools calls and arrays.
    /// </summary>
    private static Button SetButton(Button button, string caption, string toolTip) {
      button.Content = caption;
      button.ToolTip = toolTip;
      return button;
    }

    private static void SetCheck(CheckBox check, string caption, string toolTip) {
      // Vertical centring keeps the checkbox level with the buttons on a tool bar row.
      check.Content = caption;
      check.ToolTip = toolTip;
      check.VerticalAlignment = VerticalAlignment.Center;
    }

    /// <summary>
    /// Кнопка с рисунком и подписью. Рисунок остается пустым, пока код не задаст ему Source.
    /// </summary>
    private static Button SetButton(Button button, Image image, string caption, string toolTip) {
      // The image is fixed at 16 by 16 and precedes the caption with a 2-pixel gap. Any earlier
      // button content is replaced.
      image.Width = 16;
      image.Height = 16;
      var content = new StackPanel { Orientation = Orientation.Horizontal };
      content.Children.Add(image);
      content.Children.Add(new TextBlock { Text = caption, Margin = new Thickness(2, 0, 0, 0) });
      button.Content = content;
      button.ToolTip = toolTip;
      return button;
    }

    /// <summary>
    /// Этап проверки на панели: рисунок результата и подпись. Свернут, пока код его не покажет
    /// (SetVerifyAllCollapse сворачивает этапы снова).
    /// </summary>
    private static StackPanel SetVerify(StackPanel stack, Image image, string caption) {
      // Each call appends image and caption to stack, so the stack must be empty beforehand. It
      // returns stack so the call can sit inline in AddTools.
      image.Width = 16;
      image.Height = 16;
      stack.Orientation = Orientation.Horizontal;
      stack.Children.Add(image);
      stack.Children.Add(new TextBlock { Text = caption, Margin = new Thickness(2, 0, 6, 0), VerticalAlignment = VerticalAlignment.Center });
      stack.Visibility = Visibility.Collapsed;
      return stack;
    }

    private static void AddTools(ToolBar bar, params object[] items) {
      // Items go onto the bar in argument order; controls, separators and panels are all added as
      // they are.
      foreach(var item in items)
        bar.Items.Add(item);
    }

    /// <summary>
    /// Панель фильтров журнала: все документы, за период, по статусу.
    /// </summary>
    private static void PlaceShow(ToolBar bar, Button all, Image allImage, Button date, Image dateImage, DatePicker start, DatePicker end,
      Button status, Image statusImage, ComboBox statusList) {
      // Both date pickers are 110 pixels wide and the status combo 130. The combo's entries come
      // from PlaceStatusList, or only a display path for the report tab.
      start.Width = 110;
      start.ToolTip = "Начало периода";
      end.Width = 110;
      end.ToolTip = "Конец периода";
      statusList.Width = 130;
      statusList.ToolTip = "Статус";
      AddTools(bar, SetButton(all, allImage, "Все", "Показать все документы"),
        SetButton(date, dateImage, "За период", "Показать документы за период"), start, end,
        SetButton(status, statusImage, "По статусу", "Показать документы с выбранным статусом"), statusList);
    }

    /// <summary>
    /// Статусы документа: фильтр отправляет индекс выбранного пункта, поэтому порядок пунктов -
    /// порядок кодов codeStatus (All = 0, Send = 1, Recieve = 2, Unwork = 3).
    /// </summary>
    private static void PlaceStatusList(ComboBox statusList) {
      // Calling this twice on one combo would repeat the four entries. SelectedIndex 0 starts the
      // filter on Все.
      foreach(var status in new[] { "Все", "Отправлен", "Получен", "Не обработан" })
        statusList.Items.Add(status);
      statusList.SelectedIndex = 0;
    }

    /// <summary>
    /// Панель страниц журнала. Размер страницы - число (int) в списке toolComboDoc*PageSize.
    /// </summary>
    private static void PlacePage(ToolBar bar, TextBox number, Button find, Image findImage, Button first, Button previous,
      Button next, Button finish, ComboBox pageSize) {
      // Items are boxed ints, so SelectedItem must be unboxed as int. Index 0 picks 50, and the
      // choices grow up to 1000.
      number.Width = 50;
      number.ToolTip = "Номер страницы";
      pageSize.Width = 60;
      pageSize.ToolTip = "Документов на странице";
      foreach(var size in new[] { 50, 100, 200, 500, 1000 })
        pageSize.Items.Add(size);
      // Обработчик смены размера до входа в раздел журнал не загружает
      pageSize.SelectedIndex = 0;
      // The page number box comes first, followed by Перейти and the four navigation buttons,
      // which use plain text arrows; the size combo ends the bar.
      AddTools(bar, number, SetButton(find, findImage, "Перейти", "Перейти на страницу"),
        SetButton(first, "|<", "Первая страница"), SetButton(previous, "<", "Предыдущая страница"),
        SetButton(next, ">", "Следующая страница"), SetButton(finish, ">|", "Последняя страница"), pageSize);
    }

    private static ToolBarTray CreateTray(ToolBar first, params ToolBar[] second) {
      // The first bar stays on band 0, and each further bar goes to band 1, the tray's second row,
      // in the order given. For example, toolDocIn, toolDocInShow and toolDocInPage give toolDocIn
      // alone on top and the filter and page bars side by side below.
      var tray = new ToolBarTray();
      tray.ToolBars.Add(first);
      foreach(var bar in second) {
        bar.Band = 1;
        tray.ToolBars.Add(bar);
      }
      return tray;
    }

    /// <summary>
    /// Вкладка документов: панели документа, список документов, панель и список технических
    /// сообщений выбранного документа.
    /// </summary>
    private static void PlaceDocGrid(Grid grid, ToolBarTray docTools, ListView docs, ToolBarTray techTools, ListView techs) {
      // The tray rows are Auto, and the lists split the leftover height 2 to 1. With 600 spare
      // pixels the documents get 400 and the messages 200.
      AddRow(grid, docTools, GridLength.Auto);
      AddRow(grid, docs, new GridLength(2, GridUnitType.Star));
      AddRow(grid, techTools, GridLength.Auto);
      AddRow(grid, techs, new GridLength(1, GridUnitType.Star));
    }

    /// <summary>
    /// Левая панель, разделитель и правая часть в три колонки.
    /// </summary>
    private static Grid CreateSplit(UIElement left, GridSplitter split, UIElement right) {
      // The left column is fixed at 260 pixels, the splitter column is Auto around the 5-pixel
      // splitter, and the right column is star, so it takes the remaining width.
      var grid = new Grid();
      split.Width = 5;
      split.HorizontalAlignment = HorizontalAlignment.Stretch;
      AddColumn(grid, left, new GridLength(260));
      AddColumn(grid, split, GridLength.Auto);
      AddColumn(grid, right, new GridLength(1, GridUnitType.Star));
      return grid;
    }

    private static void PlaceConfigLeft(Grid grid, ListBox modes, TextBlock partnerCaption, ListBox partners, TextBlock groupCaption, ListBox groups) {
      // The mode list gets a star row when there are no partners, so it fills the panel; otherwise
      // it sizes to content. partnerCaption and groupCaption are used only when their lists are
      // not null, and must then be non-null themselves.
      AddRow(grid, modes, partners == null ? new GridLength(1, GridUnitType.Star) : GridLength.Auto);
      if(partners != null) {
        partnerCaption.Margin = new Thickness(2, 5, 2, 2);
        AddRow(grid, partnerCaption, GridLength.Auto);
        AddRow(grid, partners, new GridLength(2, GridUnitType.Star));
      }
      if(groups != null) {
        groupCaption.Margin = new Thickness(2, 5, 2, 2);
        AddRow(grid, groupCaption, GridLength.Auto);
        AddRow(grid, groups, new GridLength(1, GridUnitType.Star));
      }
    }

    private static void PlaceSelectTools(ToolBar bar, Button save, Button selectCompany, Button selectAll, Button unselect) {
      // The four selection buttons are added in the order save, select organisation, select all,
      // clear selection.
      AddTools(bar, SetButton(save, "Сохранить", "Сохранить отмеченных участников ЭДО"),
        SetButton(selectCompany, "Выбрать организацию", "Отметить участников организации выбранного участника"),
        SetButton(selectAll, "Выбрать всех", "Отметить всех участников"),
        SetButton(unselect, "Снять выбор", "Снять все отметки"));
    }

    private static void PlaceGroupTools(ToolBar bar, TextBox name, Button add, Button delete) {
      // The new-group name box is 200 pixels wide and comes before the add and delete buttons.
      name.Width = 200;
      name.ToolTip = "Название новой группы";
      AddTools(bar, name, SetButton(add, "Добавить", "Добавить группу"), SetButton(delete, "Удалить", "Удалить выбранную группу"));
    }

    /// <summary>
    /// Участники ЭДО (все) сверху, группы (если есть) снизу.
    /// </summary>
    private static void PlacePartnerAll(Grid grid, ToolBar bar, ListView partners, ListView groups) {
      // The tool bar gets its own tray. With groups null only two rows are added, and the partner
      // list takes all the star height.
      AddRow(grid, CreateTray(bar), GridLength.Auto);
      AddRow(grid, partners, new GridLength(2, GridUnitType.Star));
      if(groups != null)
        AddRow(grid, groups, new GridLength(1, GridUnitType.Star));
    }

    /// <summary>
    /// Группы слева, состав выбранной группы справа.
    /// </summary>
    private static void PlaceGroupAll(Grid grid, ToolBar groupBar, ListView groups, ToolBar partnerBar, ListView partners) {
      // Each side is a DockPanel with its tray docked on top and its list, added last, filling the
      // rest. The columns split the width 1 to 2, giving the members twice the group list's width.
      var left = new DockPanel();
      var right = new DockPanel();
      var groupTray = CreateTray(groupBar);
      var partnerTray = CreateTray(partnerBar);
      DockPanel.SetDock(groupTray, Dock.Top);
      DockPanel.SetDock(partnerTray, Dock.Top);
      left.Children.Add(groupTray);
      left.Children.Add(groups);
      right.Children.Add(partnerTray);
      right.Children.Add(partners);
      AddColumn(grid, left, new GridLength(1, GridUnitType.Star));
      AddColumn(grid, right, new GridLength(2, GridUnitType.Star));
    }

    /// <summary>
    /// Подписи панели папок: флажок с названием формата, затем подписи папок. В панелях с путями
    /// подпись папки k - ребенок 1 + 2k, путь - 2 + 2k (step = 2); в панели отчетности в Банк
    /// России путей нет (step = 1).
    /// </summary>
    private static void SetFolderCaptions(StackPanel panel, CheckBox check, string title, int step, string[] captions) {
      // The checkbox title is bold with an 8-pixel top margin, marking the start of each format
      // block.
      check.Content = title;
      check.FontWeight = FontWeights.Bold;
      check.Margin = new Thickness(0, 8, 0, 2);
      // With step 2 and k = 3, the caption goes to child 7 and its path to child 8; with step 1
      // and k = 3 the caption is child 4. The loop ends at whichever runs out first, captions or
      // children, and the casts throw if a counted child is not a TextBlock.
      for(int k = 0; k < captions.Length && 1 + step * k < panel.Children.Count; k++) {
        var caption = (TextBlock)panel.Children[1 + step * k];
        caption.Text = captions[k];
        // Captions are indented 16 pixels and paths 32, so each path sits under its caption.
        caption.Margin = new Thickness(16, 2, 0, 0);
        if(step == 2)
          ((TextBlock)panel.Children[2 + step * k]).Margin = new Thickness(32, 0, 0, 0);
      }
    }

    /// <summary>
    /// Вкладка настройки папок: кнопки, папка раздела (если есть), панели форматов с прокруткой.
    /// </summary>
    private static DockPanel CreateFolderView(TextBox folder, Button[] tools, params StackPanel[] panels) {
      // Captions and tips are taken by index, so tools must hold at most four buttons, ordered
      // save, clear, export, import. The FCSM view passes one and gets only Сохранить.
      string[] captions = { "Сохранить", "Очистить", "Выгрузить образец", "Загрузить образец" };
      string[] tips = { "Сохранить настройку папок", "Очистить настройку папок",
        "Выгрузить образец настройки папок в файл", "Загрузить настройку папок из файла образца" };
      var bar = new ToolBar();
      for(int i = 0; i < tools.Length; i++)
        bar.Items.Add(SetButton(tools[i], captions[i], tips[i]));
      var view = new DockPanel();
      DockPanel.SetDock(bar, Dock.Top);
      view.Children.Add(bar);
      // With folder null no Папка: line is built, and the format panels start right under the bar.
      if(folder != null) {
        var line = new DockPanel { Margin = new Thickness(2) };
        var caption = new TextBlock { Text = "Папка:", Margin = new Thickness(0, 0, 5, 0), VerticalAlignment = VerticalAlignment.Center };
        DockPanel.SetDock(caption, Dock.Left);
        line.Children.Add(caption);
        line.Children.Add(folder);
        DockPanel.SetDock(line, Dock.Top);
        view.Children.Add(line);
      }
      // The format panels stack vertically inside a ScrollViewer. It is added last, so it fills
      // the space under the docked bar and folder line.
      var list = new StackPanel { Margin = new Thickness(5) };
      foreach(var panel in panels)
        list.Children.Add(panel);
      view.Children.Add(new ScrollViewer { Content = list });
      return view;
    }

    private static void SetGroup(GroupBox group, string header, UIElement content) {
      // Sets the header and content and a 2-pixel margin that keeps adjacent group boxes apart.
      group.Header = header;
      group.Content = content;
      group.Margin = new Thickness(2);
    }

    /// <summary>
    /// Форма из подписей и полей в две колонки.
    /// </summary>
    private static Grid CreateForm(string[] captions, params FrameworkElement[] fields) {
      // The first column is sized to the widest caption and the second takes the rest. captions
      // must be at least as long as fields, and row i holds captions[i] and fields[i]. Only
      // TextBox fields get width 250, and every field is left-aligned, so it does not stretch
      // across the star column.
      var form = new Grid();
      form.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
      form.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
      for(int i = 0; i < fields.Length; i++) {
        form.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        var caption = new TextBlock { Text = captions[i], Margin = new Thickness(2), VerticalAlignment = VerticalAlignment.Center };
        Grid.SetRow(caption, i);
        Grid.SetRow(fields[i], i);
        Grid.SetColumn(fields[i], 1);
        fields[i].Margin = new Thickness(2);
        fields[i].HorizontalAlignment = HorizontalAlignment.Left;
        if(fields[i] is TextBox)
          fields[i].Width = 250;
        form.Children.Add(caption);
        form.Children.Add(fields[i]);
      }
      return form;
    }

    private static void SetResult(StackPanel panel, Image image, TextBox description) {
      // The description is a read-only, wrapping TextBox of fixed width 520 after a 4-pixel gap.
      // When an image is given it is 16 by 16 and top-aligned, so it stays beside the first line
      // of long text.
      panel.Orientation = Orientation.Horizontal;
      panel.Margin = new Thickness(2);
      if(image != null) {
        image.Width = 16;
        image.Height = 16;
        image.VerticalAlignment = VerticalAlignment.Top;
        panel.Children.Add(image);
      }
      description.IsReadOnly = true;
      description.TextWrapping = TextWrapping.Wrap;
      description.Width = 520;
      description.Margin = new Thickness(4, 0, 0, 0);
      panel.Children.Add(description);
    }

    /// <summary>
    /// Панель робота в строке состояния (собрана CreateRobotPanel): кнопка остановки, индикатор и
    /// счетчики - входящие, исходящие, технические сообщения: ожидают, обработано, с ошибками.
    /// Скрыта, пока робот не запущен.
    /// </summary>
    private static void SetRobotPanel(StatusBarItem item, string name, ProgressBar progress, params Label[] counters) {
      // Counter i gets tips[i % 3] and states[i / 3]. For example, i = 4 gives Исходящие:
      // обработано and i = 8 gives Технические сообщения: с ошибками. At most nine counters fit
      // the two tables.
      string[] tips = { "Входящие", "Исходящие", "Технические сообщения" };
      string[] states = { "ожидают обработки", "обработано", "с ошибками" };
      // item.Content must be a Panel whose first child is a Button, or the casts throw. That
      // button becomes the Стоп button for this robot.
      SetButton((Button)((Panel)item.Content).Children[0], "Стоп", "Остановить робота " + name);
      progress.Width = 60;
      progress.Height = 14;
      for(int i = 0; i < counters.Length; i++) {
        counters[i].Content = "0";
        counters[i].Padding = new Thickness(3, 0, 3, 0);
        counters[i].ToolTip = tips[i % 3] + ": " + states[i / 3];
      }
      item.ToolTip = "Робот " + name;
      // The panel starts collapsed and is docked right like the other right-side status items.
      item.Visibility = Visibility.Collapsed;
      DockPanel.SetDock(item, Dock.Right);
    }

    /// <summary>
    /// Заголовок вкладки скрыт: вкладку выбирает код.
    /// </summary>
    private static void SetTab(TabItem tab, string header, object content) {
      // With null content the tab's existing Content is left as it is, which keeps content
      // assigned earlier. Collapsing the TabItem hides only its header; the tab can still be
      // selected and its content shown.
      tab.Header = header;
      if(content != null)
        tab.Content = content;
      tab.Visibility = Visibility.Collapsed;
    }

    private static void AddTabs(TabControl tabs, params TabItem[] items) {
      // Tabs are appended in argument order, so the first one passed becomes index 0 of the
      // control.
      foreach(var item in items)
        tabs.Items.Add(item);
    }

    private static void AddRow(Grid grid, UIElement element, GridLength height) {
      // Each call appends a row definition and puts the element in it, so rows follow call order.
      // The third call, for example, places its element in row 2.
      grid.RowDefinitions.Add(new RowDefinition { Height = height });
      Grid.SetRow(element, grid.RowDefinitions.Count - 1);
      grid.Children.Add(element);
    }

    private static void AddColumn(Grid grid, UIElement element, GridLength width) {
      // Works like AddRow for columns: the element lands in the column just appended, so columns
      // follow call order from left to right.
      grid.ColumnDefinitions.Add(new ColumnDefinition { Width = width });
      Grid.SetColumn(element, grid.ColumnDefinitions.Count - 1);
      grid.Children.Add(element);
    }

    /// <summary>
    /// Строка списка из полей одна под другой, первое - полужирным (организация, затем ФИО).
    /// </summary>
    private static DataTemplate CreateTemplate(params string[] paths) {
      // Builds the template with FrameworkElementFactory as a vertical StackPanel with one bound
      // TextBlock per path. Bold is chosen by comparing each path's value with paths[0], so the
      // same string repeated later would be bold too.
      var panel = new FrameworkElementFactory(typeof(StackPanel));
      foreach(var path in paths) {
        var text = new FrameworkElementFactory(typeof(TextBlock));
        text.SetBinding(TextBlock.TextProperty, new Binding(path));
        if(path == paths[0])
          text.SetValue(TextBlock.FontWeightProperty, FontWeights.Bold);
        panel.AppendChild(text);
      }
      return new DataTemplate { VisualTree = panel };
    }

    private static GridViewColumn TextColumn(string header, string path, string format) {
      // With format null the binding shows the value's default text. Otherwise StringFormat is
      // applied, for example dd.MM.yyyy for the DateIn columns.
      var binding = new Binding(path);
      if(format != null)
        binding.StringFormat = format;
      return new GridViewColumn { Header = header, DisplayMemberBinding = binding };
    }

    /// <summary>
    /// Колонка с флажком, связанным со свойством строки в обе стороны.
    /// </summary>
    private static GridViewColumn CheckColumn(string header, string path) {
      var check = new FrameworkElementFactory(typeof(CheckBox));
      // TwoWay with PropertyChanged writes each click back to the row's property at once, rather
      // than when focus leaves the cell.
      check.SetBinding(ToggleButton.IsCheckedProperty, new Binding(path) { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
      return new GridViewColumn { Header = header, CellTemplate = new DataTemplate { VisualTree = check } };
    }

    private static void SetColumns(ListView list, params GridViewColumn[] columns) {
      // Each call builds a new GridView and assigns it to list.View, dropping any columns set
      // before.
      var view = new GridView();
      foreach(var column in columns)
        view.Columns.Add(column);
      list.View = view;
    }

    /// <summary>
    /// Документ (DocInfo).
    /// </summary>
    private static void SetDocColumns(ListView list) {
      // Seven columns in display order. Only Date is formatted, with time to the second; FileSize
      // shows its raw value.
      SetColumns(list,
        TextColumn("Дата", "Date", "dd.MM.yyyy HH:mm:ss"),
        TextColumn("Номер", "Number", null),
        TextColumn("Документ", "Name", null),
        TextColumn("Контрагент", "Fio", null),
        TextColumn("Организация", "Company", null),
        TextColumn("Статус", "StatusInfo", null),
        TextColumn("Размер", "FileSize", null));
    }

    /// <summary>
    /// Техническое сообщение (TechInfo).
    /// </summary>
    private static void SetTechColumns(ListView list) {
      // Four columns, the same date format as the document list, with Наименование in place of the
      // document name.
      SetColumns(list,
        TextColumn("Дата", "Date", "dd.MM.yyyy HH:mm:ss"),
        TextColumn("Номер", "Number", null),
        TextColumn("Наименование", "Name", null),
        TextColumn("Статус", "StatusInfo", null));
    }

    /// <summary>
    /// Участник ЭДО в настройках (PartnerInfo): отметка, ФИО, организация.
    /// </summary>
    private static void SetPartnerColumns(ListView list) {
      // Select comes first, so the checkbox is the leftmost column of each participant row.
      SetColumns(list,
        CheckColumn("Выбор", "Select"),
        TextColumn("Участник ЭДО", "Name", null),
        TextColumn("Организация", "Company", null));
    }

    /// <summary>
    /// Группа в настройках (GroupInfo); у групп участника - еще и отметка.
    /// </summary>
    private static void SetGroupColumns(ListView list, bool select) {
      // select = true adds the leading checkbox column used in a participant's group list. false
      // gives the single name column of the groups tab.
      if(select)
        SetColumns(list, CheckColumn("Выбор", "Select"), TextColumn("Группа", "Name", null));
      else
        SetColumns(list, TextColumn("Группа", "Name", null));
    }

    #endregion
  }
}
