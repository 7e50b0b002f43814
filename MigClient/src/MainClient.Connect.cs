/*
 * Builds the main window's control tree in code rather than markup. ConnectLayout creates every
 * menu item, toolbar, tab, list, date picker, folder-path block and status-bar element, stores
 * each in a field of the partial MainClient class, and attaches the event handlers, which are
 * defined elsewhere in the class. The small factories below attach a handler only when one is
 * passed, and the folder helpers append caption/path TextBlock pairs to a panel in call order.
 * Apart from the folder stack panels and the four robot panels, nothing here is placed into a
 * parent or given a caption or text. ConnectLayout must therefore run before any code that reads
 * these fields, and it runs once per window, because the Resources.Add calls throw on a repeated
 * key.
 */
using System.Drawing.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Valdeto.Mig.Control;
using WinForms = System.Windows.Forms;

namespace Valdeto.Mig {
  public partial class MainClient : Window, WinForms.IWin32Window {

    #region Разметка окна

    /// <summary>
    /// Assigns all layout fields and wires handlers, in source order. Order matters only where one
    /// object is added to another, as with the folder panels and robot panels. Calling it a second
    /// time would subscribe every handler twice and fail at the first Resources.Add, because the
    /// key already exists in the window's ResourceDictionary.
    /// </summary>
    private void ConnectLayout() {
      // Subscribing does not raise these events. Loaded fires later, once the window is laid out.
      // Activated fires every time the window regains focus, not just once, and SizeChanged and
      // LocationChanged can fire many times during a single drag or resize.
      Closing += Window_Closing;
      Loaded += Window_Loaded;
      SizeChanged += Window_SizeChanged;
      LocationChanged += Window_LocationChanged;
      Activated += Window_Activated;

      // Ресурсы окна
      var menuClear = CreateMenuItem(menuClear_Click);
      // The item is kept as a keyed window resource rather than a field, so it can be found by the
      // "menuClear" key. The dictionary rejects a second Add with the same key.
      Resources.Add("menuClear", menuClear);
      // Uses System.Drawing.Printing from WinForms inside a WPF window. BeginPrint is raised once
      // before the first page, and PrintPage is raised once per page until the handler sets
      // HasMorePages to false.
      var printDocument = new PrintDocument();
      printDocument.BeginPrint += PrintDocument_BeginPrint;
      printDocument.PrintPage += PrintDocument_PrintPage;
      // Stored under the "printDocument" key, so the print code must look it up by that exact
      // string.
      Resources.Add("printDocument", printDocument);

      // Главное меню
      menuMain = new Menu();
      // CreateMenuItem sets no header, icon or parent, so the items are still empty and unattached
      // after this block. Items created with a null handler (menuListPartner, menuSetStatus,
      // menuFraud, menuSignature, menuLog, menuLogOn, menuSetup, menuAnalyzer, menuAnalyzerTime,
      // menuHelp) get no Click subscription from this method.
      menuSTAR = CreateMenuItem(menuSTAR_Click);
      menuMIG = CreateMenuItem(menuMIG_Click);
      menuSSP = CreateMenuItem(menuSSP_Click);
      menuFCSM = CreateMenuItem(menuFCSM_Click);
      menuJournal = CreateMenuItem(menuJournal_Click);
      menuJournalDocInSTAR = CreateMenuItem(menuJournalDocInSTAR_Click);
      menuJournalDocOutSTAR = CreateMenuItem(menuJournalDocOutSTAR_Click);
      // Each separator is a separate instance because a WPF element can have only one logical
      // parent. One Separator object cannot appear at two places in the menu.
      sepJournalDocMIG = new Separator();
      menuJournalDocInMIG = CreateMenuItem(menuJournalDocInMIG_Click);
      menuJournalDocOutMIG = CreateMenuItem(menuJournalDocOutMIG_Click);
      sepJournalDocsSSP = new Separator();
      menuJournalDocInSSP = CreateMenuItem(menuJournalDocInSSP_Click);
      menuJournalDocOutSSP = CreateMenuItem(menuJournalDocOutSSP_Click);
      sepJournalFcsm = new Separator();
      menuJournalFcsm = CreateMenuItem(menuJournalFcsm_Click);
      menuService = CreateMenuItem(menuService_Click);
      // A null handler leaves this item without a Click subscription. CreateMenuItem skips the
      // null rather than passing it to the routed event.
      menuListPartner = CreateMenuItem(null);
      menuListPartnerMIG = CreateMenuItem(menuListPartnerMIG_Click);
      menuListPartnerSTAR = CreateMenuItem(menuListPartnerSTAR_Click);
      menuListPartnerSSP = CreateMenuItem(menuListPartnerSSP_Click);
      menuSetStatus = CreateMenuItem(null);
      sepNotariat = new Separator();
      menuNotariat = CreateMenuItem(menuNotariat_Click);
      menuNotariatBalance = CreateMenuItem(menuNotariatBalance_Click);
      sepFraud = new Separator();
      menuFraud = CreateMenuItem(null);
      sepSign = new Separator();
      menuSignature = CreateMenuItem(null);
      menuSign = CreateMenuItem(menuSign_Click);
      menuDecodeVerify = CreateMenuItem(menuDecodeVerify_Click);
      menuEncode = CreateMenuItem(menuEncode_Click);
      menuDecode = CreateMenuItem(menuDecode_Click);
      menuStamp = CreateMenuItem(menuStamp_Click);
      menuStampView = CreateMenuItem(menuStampView_Click);
      sepValidation = new Separator();
      menuValidation = CreateMenuItem(menuValidation_Click);
      sepLog = new Separator();
      menuLog = CreateMenuItem(null);
      menuLogShow = CreateMenuItem(menuLogShow_Click);
      menuLogSave = CreateMenuItem(menuLogSave_Click);
      menuLogClear = CreateMenuItem(menuLogClear_Click);
      // Like menuLog, this item is created with no Click handler.
      menuLogOn = CreateMenuItem(null);
      sepSetup = new Separator();
      menuSetup = CreateMenuItem(null);
      menuSetupProgramm = CreateMenuItem(menuSetupProgramm_Click);
      sepSetupUser = new Separator();
      menuSetupUserMIG = CreateMenuItem(menuSetupUserMIG_Click);
      menuSetupUserSTAR = CreateMenuItem(menuSetupUserSTAR_Click);
      menuSetupUserSSP = CreateMenuItem(menuSetupUserSSP_Click);
      menuSetupFCSM = CreateMenuItem(menuSetupFCSM_Click);
      sepSetupSave = new Separator();
      menuSetupSave = CreateMenuItem(menuSetupSave_Click);
      menuSetupRestore = CreateMenuItem(menuSetupRestore_Click);
      sepSetupReset = new Separator();
      menuSetupReset = CreateMenuItem(menuSetupReset_Click);
      sepAnalyzer = new Separator();
      menuAnalyzer = CreateMenuItem(null);
      menuAnalyzerTime = CreateMenuItem(null);
      menuHelp = CreateMenuItem(null);
      menuHistory = CreateMenuItem(menuHistory_Click);
      menuAbout = CreateMenuItem(menuAbout_Click);
      menuExit = CreateMenuItem(menuExit_Click);

      // Панели инструментов
      toolMainUser = new ToolBar();
      // The toolbars themselves are created empty. Their buttons are created separately here and
      // must be added to them by other code.
      toolUser = CreateButton(toolUser_Click);
      toolMain = new ToolBar();
      // Start and stop buttons exist for all robots together and for each of the MIG, STAR, SSP
      // and FCSM robots, each bound to its own handler.
      toolRobotStart = CreateButton(toolRobotStart_Click);
      toolRobotStop = CreateButton(toolRobotStop_Click);
      sepRobot = new Separator();
      toolRobotMIGStart = CreateButton(toolRobotMIGStart_Click);
      toolRobotMIGStop = CreateButton(toolRobotMIGStop_Click);
      toolRobotSTARStart = CreateButton(toolRobotSTARStart_Click);
      toolRobotSTARStop = CreateButton(toolRobotSTARStop_Click);
      toolRobotSSPStart = CreateButton(toolRobotSSPStart_Click);
      toolRobotSSPStop = CreateButton(toolRobotSSPStop_Click);
      toolRobotFCSMStart = CreateButton(toolRobotFCSMStart_Click);
      toolRobotFCSMStop = CreateButton(toolRobotFCSMStop_Click);
      sepRefresh = new Separator();
      toolRefresh = CreateButton(toolRefresh_Click);
      sepVisual = new Separator();
      toolVisual = CreateButton(toolVisual_Click);
      toolVisualClose = CreateButton(toolVisualClose_Click);

      // Заголовок
      gridHeader = new Grid();
      // Header blocks are created bare. btnCert and btnUserChange are the only header elements
      // with handlers.
      txtPath = new TextBlock();
      spUser = new StackPanel();
      txtFio = new TextBlock();
      txtCompany = new TextBlock();
      btnCert = CreateButton(btnCert_Click);
      btnUserChange = CreateButton(btnUserChange_Click);
      txtStarter = new TextBlock();

      // Документы
      tabControlMain = new TabControl();
      // tabDocs and the nested tabControlDoc are created without items. The In, Out, FCSM and
      // Fraud tabs built below are separate TabItem objects that still need to be added to a
      // TabControl.
      tabDocs = new TabItem();
      gridLeft = new Grid();
      // Hooking both events lets the handlers see the click before the selection changes.
      // PreviewMouseLeftButtonDown tunnels down and fires before the ListBoxItem handles the
      // press, and SelectionChanged fires only after the selection has moved.
      lstMode = new ListBox();
      lstMode.SelectionChanged += lstMode_SelectionChanged;
      lstMode.PreviewMouseLeftButtonDown += lstMode_PreviewMouseLeftButtonDown;
      txtPartner = new TextBlock();
      txtPartnerSearch = new TextBox();
      // TextBox.SelectionChanged fires when the caret or the selected text moves, not when the
      // text itself changes. PreviewKeyDown fires before the TextBox processes the key, so a
      // handler can mark a key handled and stop the TextBox from acting on it.
      txtPartnerSearch.SelectionChanged += txtPartnerSearch_SelectionChanged;
      txtPartnerSearch.PreviewKeyDown += txtPartnerSearch_PreviewKeyDown;
      btnPartnerOne = CreateButton(btnPartnerOne_Click);
      btnPartnerAll = CreateButton(btnPartnerAll_Click);
      lstPartner = new ListBox();
      // lstPartner and lstGroup use the same two-event pattern as lstMode, so clicks are seen
      // before the selection changes and after it.
      lstPartner.SelectionChanged += lstPartner_SelectionChanged;
      lstPartner.PreviewMouseLeftButtonDown += lstPartner_PreviewMouseLeftButtonDown;
      txtGroup = new TextBlock();
      lstGroup = new ListBox();
      lstGroup.SelectionChanged += lstGroup_SelectionChanged;
      lstGroup.PreviewMouseLeftButtonDown += lstGroup_PreviewMouseLeftButtonDown;
      splitVert = new GridSplitter();
      tabControlDoc = new TabControl();

      // Входящие
      tabDocIn = new TabItem();
      gridContentDocIn = new Grid();
      toolDocIn = new ToolBar();
      toolDocInSave = CreateButton(toolDocInSave_Click);
      // The Checked and Unchecked handlers also run when code sets IsChecked, not only on user
      // clicks. Restoring state into these boxes therefore triggers them.
      toolCheckDocInEncrypt = CreateCheckBox(toolCheckDocInEncrypt_Checked, toolCheckDocInEncrypt_Unchecked);
      toolCheckDocInSign = CreateCheckBox(toolCheckDocInSign_Checked, toolCheckDocInSign_Unchecked);
      toolCheckDocInInit = CreateCheckBox(toolCheckDocInInit_Checked, toolCheckDocInInit_Unchecked);
      toolDocInPrint = CreateButton(toolDocInPrint_Click);
      toolDocInStampSave = CreateButton(toolDocInStampSave_Click);
      toolDocInStamp = CreateButton(toolDocInStamp_Click);
      toolSeparatorDocIn = new Separator();
      // Each processing stage gets its own StackPanel and Image pair, covering receive, decrypt,
      // sign, format and tech. The image is not placed into its panel here.
      toolStackDocInReceive = new StackPanel();
      toolImageDocInReceive = new Image();
      toolStackDocInDecrypt = new StackPanel();
      toolImageDocInDecrypt = new Image();
      toolStackDocInSign = new StackPanel();
      toolImageDocInSign = new Image();
      toolStackDocInFormat = new StackPanel();
      toolImageDocInFormat = new Image();
      toolStackDocInTech = new StackPanel();
      toolImageDocInTech = new Image();
      toolDocInShow = new ToolBar();
      toolDocInShowAll = CreateButton(toolDocInShowAll_Click);
      toolImageDocInShowAll = new Image();
      toolDocInShowDate = CreateButton(toolDocInShowDate_Click);
      toolImageDocInShowDate = new Image();
      // SelectedDateChanged also fires when the date is set from code. Filling the start and end
      // pickers in sequence raises each handler once.
      toolPickerDocInShowDateStart = new DatePicker();
      toolPickerDocInShowDateStart.SelectedDateChanged += toolPickerDocInShowDateStart_SelectedDateChanged;
      toolPickerDocInShowDateEnd = new DatePicker();
      toolPickerDocInShowDateEnd.SelectedDateChanged += toolPickerDocInShowDateEnd_SelectedDateChanged;
      toolDocInShowStatus = CreateButton(toolDocInShowStatus_Click);
      toolImageDocInShowStatus = new Image();
      toolComboDocInShowStatus = new ComboBox();
      toolDocInPage = new ToolBar();
      // DigitBox comes from the Valdeto.Mig.Control namespace. The same type is used for the page
      // number on the In, Out and FCSM tabs.
      toolDocInPageNumber = new DigitBox();
      toolDocInPageFind = CreateButton(toolDocInPageFind_Click);
      toolImageDocInPageFind = new Image();
      // Four navigation buttons cover the first, previous, next and last page, each with its own
      // handler.
      toolDocInPageFirst = CreateButton(toolDocInPageFirst_Click);
      toolDocInPagePrevious = CreateButton(toolDocInPagePrevious_Click);
      toolDocInPageNext = CreateButton(toolDocInPageNext_Click);
      toolDocInPageFinish = CreateButton(toolDocInPageFinish_Click);
      // The page-size combo has a SelectionChanged handler and starts with no items. The selection
      // first changes only when items are added and one is selected, and that raises the handler.
      toolComboDocInPageSize = new ComboBox();
      toolComboDocInPageSize.SelectionChanged += toolComboDocInPageSize_SelectionChanged;
      // lstDocIn has both the selection and preview-click handlers, like the left-hand lists.
      lstDocIn = new ListView();
      lstDocIn.SelectionChanged += lstDocIn_SelectionChanged;
      lstDocIn.PreviewMouseLeftButtonDown += lstDocIn_PreviewMouseLeftButtonDown;
      toolTechIn = new ToolBar();
      toolTechInSave = CreateButton(toolTechInSave_Click);
      toolTechInStampSave = CreateButton(toolTechInStampSave_Click);
      toolTechInStamp = CreateButton(toolTechInStamp_Click);
      toolSeparatorTechIn = new Separator();
      toolStackTechInReceive = new StackPanel();
      toolImageTechInReceive = new Image();
      toolStackTechInSign = new StackPanel();
      toolImageTechInSign = new Image();
      toolStackTechInFormat = new StackPanel();
      toolImageTechInFormat = new Image();
      // Unlike lstDocIn, the technical list gets only the preview-click handler, so a change of
      // selection here runs no handler from this method.
      lstTechIn = new ListView();
      lstTechIn.PreviewMouseLeftButtonDown += lstTechIn_PreviewMouseLeftButtonDown;

      // Исходящие
      tabDocOut = new TabItem();
      // The outgoing tab mirrors the incoming one. Its stage indicators are pretest, format, sign,
      // encrypt, send, db and tech, and it has a file picker and a send button instead of the
      // encrypt, sign and init checkboxes.
      gridContentDocOut = new Grid();
      toolDocOut = new ToolBar();
      toolDocOutName = new TextBlock();
      // Despite the Text prefix this field is a ComboBox, so code reading it must use ComboBox
      // members.
      toolTextDocOutName = new ComboBox();
      sepDocOutName = new Separator();
      toolDocOutFile = CreateButton(toolDocOutFile_Click);
      toolTextDocOutFile = new TextBox();
      sepDocOutFile = new Separator();
      toolDocOutSend = CreateButton(toolDocOutSend_Click);
      sepDocOutSend = new Separator();
      toolDocOutStampSave = CreateButton(toolDocOutStampSave_Click);
      toolDocOutStamp = CreateButton(toolDocOutStamp_Click);
      toolSeparatorDocOut = new Separator();
      toolStackDocOutPretest = new StackPanel();
      toolImageDocOutPretest = new Image();
      toolStackDocOutFormat = new StackPanel();
      toolImageDocOutFormat = new Image();
      toolStackDocOutSign = new StackPanel();
      toolImageDocOutSign = new Image();
      toolStackDocOutEncrypt = new StackPanel();
      toolImageDocOutEncrypt = new Image();
      toolStackDocOutSend = new StackPanel();
      toolImageDocOutSend = new Image();
      toolStackDocOutDb = new StackPanel();
      toolImageDocOutDb = new Image();
      toolStackDocOutTech = new StackPanel();
      toolImageDocOutTech = new Image();
      toolDocOutShow = new ToolBar();
      toolDocOutShowAll = CreateButton(toolDocOutShowAll_Click);
      toolImageDocOutShowAll = new Image();
      toolDocOutShowDate = CreateButton(toolDocOutShowDate_Click);
      toolImageDocOutShowDate = new Image();
      toolPickerDocOutShowDateStart = new DatePicker();
      toolPickerDocOutShowDateStart.SelectedDateChanged += toolPickerDocOutShowDateStart_SelectedDateChanged;
      toolPickerDocOutShowDateEnd = new DatePicker();
      toolPickerDocOutShowDateEnd.SelectedDateChanged += toolPickerDocOutShowDateEnd_SelectedDateChanged;
      toolDocOutShowStatus = CreateButton(toolDocOutShowStatus_Click);
      toolImageDocOutShowStatus = new Image();
      toolComboDocOutShowStatus = new ComboBox();
      toolDocOutPage = new ToolBar();
      toolDocOutPageNumber = new DigitBox();
      toolDocOutPageFind = CreateButton(toolDocOutPageFind_Click);
      toolImageDocOutPageFind = new Image();
      toolDocOutPageFirst = CreateButton(toolDocOutPageFirst_Click);
      toolDocOutPagePrevious = CreateButton(toolDocOutPagePrevious_Click);
      toolDocOutPageNext = CreateButton(toolDocOutPageNext_Click);
      toolDocOutPageFinish = CreateButton(toolDocOutPageFinish_Click);
      toolComboDocOutPageSize = new ComboBox();
      toolComboDocOutPageSize.SelectionChanged += toolComboDocOutPageSize_SelectionChanged;
      lstDocOut = new ListView();
      lstDocOut.SelectionChanged += lstDocOut_SelectionChanged;
      lstDocOut.PreviewMouseLeftButtonDown += lstDocOut_PreviewMouseLeftButtonDown;
      toolTechOut = new ToolBar();
      toolTechOutSave = CreateButton(toolTechOutSave_Click);
      toolTechOutStampSave = CreateButton(toolTechOutStampSave_Click);
      toolTechOutStamp = CreateButton(toolTechOutStamp_Click);
      toolSeparatorTechOut = new Separator();
      toolStackTechOutReceive = new StackPanel();
      toolImageTechOutReceive = new Image();
      toolStackTechOutSign = new StackPanel();
      toolImageTechOutSign = new Image();
      toolStackTechOutFormat = new StackPanel();
      toolImageTechOutFormat = new Image();
      // Like lstTechIn, lstTechOut has only the preview-click handler.
      lstTechOut = new ListView();
      lstTechOut.PreviewMouseLeftButtonDown += lstTechOut_PreviewMouseLeftButtonDown;

      // ФКЦБ
      tabDocFcsm = new TabItem();
      // The FCSM tab follows the Out tab's layout. It adds a note button on the technical toolbar
      // and nine stage indicators, five of them for the technical reply.
      gridContentFcsm = new Grid();
      toolDocFcsm = new ToolBar();
      toolDocFcsmFile = CreateButton(toolDocFcsmFile_Click);
      toolTextDocFcsmFile = new TextBox();
      // This checkbox is created with plain new CheckBox, so it gets no Checked or Unchecked
      // handlers. Toggling it runs no code from here, unlike the DocIn checkboxes built with
      // CreateCheckBox.
      toolFcsmEncrypt = new CheckBox();
      toolDocFcsmSend = CreateButton(toolDocFcsmSend_Click);
      toolSeparatorDocFcsm = new Separator();
      toolStackDocFcsmFormat = new StackPanel();
      toolImageDocFcsmFormat = new Image();
      toolStackDocFcsmSign = new StackPanel();
      toolImageDocFcsmSign = new Image();
      toolStackDocFcsmSend = new StackPanel();
      toolImageDocFcsmSend = new Image();
      toolStackDocFcsmDb = new StackPanel();
      toolImageDocFcsmDb = new Image();
      toolStackDocFcsmTechReceive = new StackPanel();
      toolImageDocFcsmTechReceive = new Image();
      toolStackDocFcsmTechFormat = new StackPanel();
      toolImageDocFcsmTechFormat = new Image();
      toolStackDocFcsmTechSign = new StackPanel();
      toolImageDocFcsmTechSign = new Image();
      toolStackDocFcsmTechStamp = new StackPanel();
      toolImageDocFcsmTechStamp = new Image();
      toolStackDocFcsmTechDb = new StackPanel();
      toolImageDocFcsmTechDb = new Image();
      toolDocFcsmShow = new ToolBar();
      toolDocFcsmShowAll = CreateButton(toolDocFcsmShowAll_Click);
      toolImageDocFcsmShowAll = new Image();
      toolDocFcsmShowDate = CreateButton(toolDocFcsmShowDate_Click);
      toolImageDocFcsmShowDate = new Image();
      toolPickerDocFcsmShowDateStart = new DatePicker();
      toolPickerDocFcsmShowDateStart.SelectedDateChanged += toolPickerDocFcsmShowDateStart_SelectedDateChanged;
      toolPickerDocFcsmShowDateEnd = new DatePicker();
      toolPickerDocFcsmShowDateEnd.SelectedDateChanged += toolPickerDocFcsmShowDateEnd_SelectedDateChanged;
      toolDocFcsmShowStatus = CreateButton(toolDocFcsmShowStatus_Click);
      toolImageDocFcsmShowStatus = new Image();
      toolComboDocFcsmShowStatus = new ComboBox();
      toolDocFcsmPage = new ToolBar();
      toolDocFcsmPageNumber = new DigitBox();
      toolDocFcsmPageFind = CreateButton(toolDocFcsmPageFind_Click);
      toolImageDocFcsmPageFind = new Image();
      toolDocFcsmPageFirst = CreateButton(toolDocFcsmPageFirst_Click);
      toolDocFcsmPagePrevious = CreateButton(toolDocFcsmPagePrevious_Click);
      toolDocFcsmPageNext = CreateButton(toolDocFcsmPageNext_Click);
      toolDocFcsmPageFinish = CreateButton(toolDocFcsmPageFinish_Click);
      toolComboDocFcsmPageSize = new ComboBox();
      toolComboDocFcsmPageSize.SelectionChanged += toolComboDocFcsmPageSize_SelectionChanged;
      lstDocFcsm = new ListView();
      lstDocFcsm.SelectionChanged += lstDocFcsm_SelectionChanged;
      lstDocFcsm.PreviewMouseLeftButtonDown += lstDocFcsm_PreviewMouseLeftButtonDown;
      toolTechFcsm = new ToolBar();
      toolTechFcsmSave = CreateButton(toolTechFcsmSave_Click);
      toolTechFcsmStampSave = CreateButton(toolTechFcsmStampSave_Click);
      toolTechFcsmStamp = CreateButton(toolTechFcsmStamp_Click);
      toolTechFcsmNote = CreateButton(toolTechFcsmNote_Click);
      toolSeparatorTechFcsm = new Separator();
      toolStackTechFcsmReceive = new StackPanel();
      toolImageTechFcsmReceive = new Image();
      // lstTechFcsm also gets SelectionChanged, unlike lstTechIn and lstTechOut, which only hook
      // the preview click.
      lstTechFcsm = new ListView();
      lstTechFcsm.SelectionChanged += lstTechFcsm_SelectionChanged;
      lstTechFcsm.PreviewMouseLeftButtonDown += lstTechFcsm_PreviewMouseLeftButtonDown;

      // Fraud
      tabDocFraud = new TabItem();
      gridContentFraud = new Grid();
      toolDocFraud = new ToolBar();
      // The Fraud file and send buttons, and toolTechFraudSave below, receive null and so have no
      // Click handler. The stamp buttons on the same tab are wired.
      toolDocFraudFile = CreateButton(null);
      toolTextDocFraudFile = new TextBox();
      toolDocFraudSend = CreateButton(null);
      toolDocFraudStampSave = CreateButton(toolDocFraudStampSave_Click);
      toolDocFraudStamp = CreateButton(toolDocFraudStamp_Click);
      toolSeparatorDocFraud = new Separator();
      toolStackDocFraudFormat = new StackPanel();
      toolImageDocFraudFormat = new Image();
      toolStackDocFraudSign = new StackPanel();
      toolImageDocFraudSign = new Image();
      toolStackDocFraudEncrypt = new StackPanel();
      toolImageDocFraudEncrypt = new Image();
      toolStackDocFraudSend = new StackPanel();
      toolImageDocFraudSend = new Image();
      // lstDocFraud has only SelectionChanged, without the preview-click handler the other
      // document lists use.
      lstDocFraud = new ListView();
      lstDocFraud.SelectionChanged += lstDocFraud_SelectionChanged;
      toolTechFraud = new ToolBar();
      toolTechFraudSave = CreateButton(null);
      toolTechFraudStampSave = CreateButton(toolTechFraudStampSave_Click);
      toolTechFraudStamp = CreateButton(toolTechFraudStamp_Click);
      toolSeparatorTechFraud = new Separator();
      toolStackTechFraudReceive = new StackPanel();
      toolImageTechFraudReceive = new Image();
      toolStackTechFraudSign = new StackPanel();
      toolImageTechFraudSign = new Image();
      toolStackTechFraudFormat = new StackPanel();
      toolImageTechFraudFormat = new Image();
      // lstTechFraud gets no handlers at all.
      lstTechFraud = new ListView();

      // Настройка MIG
      tabConfigMIG = new TabItem();
      // The MIG settings tab has a mode list, a partner list and a group list on the left. Each
      // hooks only SelectionChanged, with no preview-click handler.
      gridLeftConfigMIG = new Grid();
      lstModeConfigMIG = new ListBox();
      lstModeConfigMIG.SelectionChanged += lstModeConfigMIG_SelectionChanged;
      txtConfigMIGPartner = new TextBlock();
      lstConfigMIGPartner = new ListBox();
      lstConfigMIGPartner.SelectionChanged += lstConfigMIGPartner_SelectionChanged;
      txtConfigMIGGroup = new TextBlock();
      lstConfigMIGGroup = new ListBox();
      lstConfigMIGGroup.SelectionChanged += lstConfigMIGGroup_SelectionChanged;
      splitVertConfigMIG = new GridSplitter();
      tabControlConfigMIG = new TabControl();
      tabConfigMIGPartnerAll = new TabItem();
      gridContentConfigMIGPartnerAll = new Grid();
      toolConfigMIGPartnerAll = new ToolBar();
      toolConfigMIGPartnerAllSave = CreateButton(toolConfigMIGPartnerAllSave_Click);
      toolConfigMIGPartnerAllSelectCompany = CreateButton(toolConfigMIGPartnerAllSelectCompany_Click);
      toolConfigMIGPartnerAllSelectAll = CreateButton(toolConfigMIGPartnerAllSelectAll_Click);
      toolConfigMIGPartnerAllUnselect = CreateButton(toolConfigMIGPartnerAllUnselect_Click);
      // Both partner views are plain ListViews with no handlers. lstConfigMIGGroupAll below is the
      // only settings ListView here with SelectionChanged.
      lstConfigMIGPartnerAll = new ListView();
      lstConfigMIGPartnerAllGroup = new ListView();
      tabConfigMIGGroupAll = new TabItem();
      gridContentConfigMIGGroupAll = new Grid();
      toolConfigMIGGroupAll = new ToolBar();
      toolTextConfigMIGGroupAll = new TextBox();
      toolConfigMIGGroupAllAdd = CreateButton(toolConfigMIGGroupAllAdd_Click);
      toolConfigMIGGroupAllDelete = CreateButton(toolConfigMIGGroupAllDelete_Click);
      lstConfigMIGGroupAll = new ListView();
      lstConfigMIGGroupAll.SelectionChanged += lstConfigMIGGroupAll_SelectionChanged;
      toolConfigMIGGroupAllPartner = new ToolBar();
      toolConfigMIGGroupAllPartnerSave = CreateButton(toolConfigMIGGroupAllPartnerSave_Click);
      toolConfigMIGGroupAllPartnerSelectCompany = CreateButton(toolConfigMIGGroupAllPartnerSelectCompany_Click);
      toolConfigMIGGroupAllPartnerSelectAll = CreateButton(toolConfigMIGGroupAllPartnerSelectAll_Click);
      toolConfigMIGGroupAllPartnerUnselect = CreateButton(toolConfigMIGGroupAllPartnerUnselect_Click);
      lstConfigMIGGroupAllPartner = new ListView();
      tabConfigMIGFolder = new TabItem();
      // The Save, Clear and sample export and import buttons apply to the folder tab as a whole,
      // while the per-exchange folder blocks follow below.
      toolConfigMIGFolderSave = CreateButton(toolConfigMIGFolderSave_Click);
      toolConfigMIGFolderClear = CreateButton(toolConfigMIGFolderClear_Click);
      toolConfigMIGFolderSampleExport = CreateButton(toolConfigMIGFolderSampleExport_Click);
      toolConfigMIGFolderSampleImport = CreateButton(toolConfigMIGFolderSampleImport_Click);
      txtConfigMIGFolder = new TextBox();

      // Each folder panel's Children end up as the checkbox at index 0, followed by caption/path
      // pairs from AddFolderPath. Pair k holds its caption at 1+2k and its path at 2+2k. The
      // fields keep only the path blocks, so captions are reachable only through Children.
      spConfigMIGFolderRKI = new StackPanel();
      checkConfigMIGFolderRKI = new CheckBox();
      spConfigMIGFolderRKI.Children.Add(checkConfigMIGFolderRKI);
      // The call order fixes positions. rki_init_out is pair 0 (path at index 2), and rki_service,
      // the twelfth call, is pair 11 (path at index 24), giving 25 children.
      rki_init_out = AddFolderPath(spConfigMIGFolderRKI);
      rki_sign_out = AddFolderPath(spConfigMIGFolderRKI);
      rki_encrypt_out = AddFolderPath(spConfigMIGFolderRKI);
      rki_send_out = AddFolderPath(spConfigMIGFolderRKI);
      rki_unwork_format = AddFolderPath(spConfigMIGFolderRKI);
      rki_unwork_sign = AddFolderPath(spConfigMIGFolderRKI);
      rki_unwork_encrypt = AddFolderPath(spConfigMIGFolderRKI);
      rki_unwork_other = AddFolderPath(spConfigMIGFolderRKI);
      rki_init_in = AddFolderPath(spConfigMIGFolderRKI);
      rki_sign_in = AddFolderPath(spConfigMIGFolderRKI);
      rki_encrypt_in = AddFolderPath(spConfigMIGFolderRKI);
      rki_service = AddFolderPath(spConfigMIGFolderRKI);

      // The RND panel has the same twelve slots in the same order as RKI, so its indices match one
      // for one.
      spConfigMIGFolderRND = new StackPanel();
      checkConfigMIGFolderRND = new CheckBox();
      spConfigMIGFolderRND.Children.Add(checkConfigMIGFolderRND);
      rnd_init_out = AddFolderPath(spConfigMIGFolderRND);
      rnd_sign_out = AddFolderPath(spConfigMIGFolderRND);
      rnd_encrypt_out = AddFolderPath(spConfigMIGFolderRND);
      rnd_send_out = AddFolderPath(spConfigMIGFolderRND);
      rnd_unwork_format = AddFolderPath(spConfigMIGFolderRND);
      rnd_unwork_sign = AddFolderPath(spConfigMIGFolderRND);
      rnd_unwork_encrypt = AddFolderPath(spConfigMIGFolderRND);
      rnd_unwork_other = AddFolderPath(spConfigMIGFolderRND);
      rnd_init_in = AddFolderPath(spConfigMIGFolderRND);
      rnd_sign_in = AddFolderPath(spConfigMIGFolderRND);
      rnd_encrypt_in = AddFolderPath(spConfigMIGFolderRND);
      rnd_service = AddFolderPath(spConfigMIGFolderRND);

      // The TRF panel also has twelve slots in the RKI order.
      spConfigMIGFolderTRF = new StackPanel();
      checkConfigMIGFolderTRF = new CheckBox();
      spConfigMIGFolderTRF.Children.Add(checkConfigMIGFolderTRF);
      trf_init_out = AddFolderPath(spConfigMIGFolderTRF);
      trf_sign_out = AddFolderPath(spConfigMIGFolderTRF);
      trf_encrypt_out = AddFolderPath(spConfigMIGFolderTRF);
      trf_send_out = AddFolderPath(spConfigMIGFolderTRF);
      trf_unwork_format = AddFolderPath(spConfigMIGFolderTRF);
      trf_unwork_sign = AddFolderPath(spConfigMIGFolderTRF);
      trf_unwork_encrypt = AddFolderPath(spConfigMIGFolderTRF);
      trf_unwork_other = AddFolderPath(spConfigMIGFolderTRF);
      trf_init_in = AddFolderPath(spConfigMIGFolderTRF);
      trf_sign_in = AddFolderPath(spConfigMIGFolderTRF);
      trf_encrypt_in = AddFolderPath(spConfigMIGFolderTRF);
      trf_service = AddFolderPath(spConfigMIGFolderTRF);

      // The NFD panel has no unwork_format slot, so it holds eleven pairs and 23 children. Every
      // entry from nfd_unwork_sign onward sits one pair earlier than in RKI: nfd_unwork_sign is
      // pair 4 (path index 10), while rki_unwork_sign is pair 5 (index 12).
      spConfigMIGFolderNFD = new StackPanel();
      checkConfigMIGFolderNFD = new CheckBox();
      spConfigMIGFolderNFD.Children.Add(checkConfigMIGFolderNFD);
      nfd_init_out = AddFolderPath(spConfigMIGFolderNFD);
      nfd_sign_out = AddFolderPath(spConfigMIGFolderNFD);
      nfd_encrypt_out = AddFolderPath(spConfigMIGFolderNFD);
      nfd_send_out = AddFolderPath(spConfigMIGFolderNFD);
      nfd_unwork_sign = AddFolderPath(spConfigMIGFolderNFD);
      nfd_unwork_encrypt = AddFolderPath(spConfigMIGFolderNFD);
      nfd_unwork_other = AddFolderPath(spConfigMIGFolderNFD);
      nfd_init_in = AddFolderPath(spConfigMIGFolderNFD);
      nfd_sign_in = AddFolderPath(spConfigMIGFolderNFD);
      nfd_encrypt_in = AddFolderPath(spConfigMIGFolderNFD);
      nfd_service = AddFolderPath(spConfigMIGFolderNFD);
      // tabConfigMIGFolderEmpty is created as a separate TabItem with no content set here.
      tabConfigMIGFolderEmpty = new TabItem();

      // Настройка STAR
      tabConfigSTAR = new TabItem();
      // The STAR settings tab repeats the MIG structure field for field: mode, partner and group
      // lists, partner-all and group-all tabs, and a folder tab.
      gridLeftConfigSTAR = new Grid();
      lstModeConfigSTAR = new ListBox();
      lstModeConfigSTAR.SelectionChanged += lstModeConfigSTAR_SelectionChanged;
      txtConfigSTARPartner = new TextBlock();
      lstConfigSTARPartner = new ListBox();
      lstConfigSTARPartner.SelectionChanged += lstConfigSTARPartner_SelectionChanged;
      txtConfigSTARGroup = new TextBlock();
      lstConfigSTARGroup = new ListBox();
      lstConfigSTARGroup.SelectionChanged += lstConfigSTARGroup_SelectionChanged;
      splitVertConfigSTAR = new GridSplitter();
      tabControlConfigSTAR = new TabControl();
      tabConfigSTARPartnerAll = new TabItem();
      gridContentConfigSTARPartnerAll = new Grid();
      toolConfigSTARPartnerAll = new ToolBar();
      toolConfigSTARPartnerAllSave = CreateButton(toolConfigSTARPartnerAllSave_Click);
      toolConfigSTARPartnerAllSelectCompany = CreateButton(toolConfigSTARPartnerAllSelectCompany_Click);
      toolConfigSTARPartnerAllSelectAll = CreateButton(toolConfigSTARPartnerAllSelectAll_Click);
      toolConfigSTARPartnerAllUnselect = CreateButton(toolConfigSTARPartnerAllUnselect_Click);
      lstConfigSTARPartnerAll = new ListView();
      lstConfigSTARPartnerAllGroup = new ListView();
      tabConfigSTARGroupAll = new TabItem();
      gridContentConfigSTARGroupAll = new Grid();
      toolConfigSTARGroupAll = new ToolBar();
      toolTextConfigSTARGroupAll = new TextBox();
      toolConfigSTARGroupAllAdd = CreateButton(toolConfigSTARGroupAllAdd_Click);
      toolConfigSTARGroupAllDelete = CreateButton(toolConfigSTARGroupAllDelete_Click);
      lstConfigSTARGroupAll = new ListView();
      lstConfigSTARGroupAll.SelectionChanged += lstConfigSTARGroupAll_SelectionChanged;
      toolConfigSTARGroupAllPartner = new ToolBar();
      toolConfigSTARGroupAllPartnerSave = CreateButton(toolConfigSTARGroupAllPartnerSave_Click);
      toolConfigSTARGroupAllPartnerSelectCompany = CreateButton(toolConfigSTARGroupAllPartnerSelectCompany_Click);
      toolConfigSTARGroupAllPartnerSelectAll = CreateButton(toolConfigSTARGroupAllPartnerSelectAll_Click);
      toolConfigSTARGroupAllPartnerUnselect = CreateButton(toolConfigSTARGroupAllPartnerUnselect_Click);
      lstConfigSTARGroupAllPartner = new ListView();
      tabConfigSTARFolder = new TabItem();
      toolConfigSTARFolderSave = CreateButton(toolConfigSTARFolderSave_Click);
      toolConfigSTARFolderClear = CreateButton(toolConfigSTARFolderClear_Click);
      toolConfigSTARFolderSampleExport = CreateButton(toolConfigSTARFolderSampleExport_Click);
      toolConfigSTARFolderSampleImport = CreateButton(toolConfigSTARFolderSampleImport_Click);
      txtConfigSTARFolder = new TextBox();

      // The STAR folder panel has twelve slots in the same order as RKI, so path k is again at
      // index 2+2k.
      spConfigSTARFolderSTAR = new StackPanel();
      checkConfigSTARFolderSTAR = new CheckBox();
      spConfigSTARFolderSTAR.Children.Add(checkConfigSTARFolderSTAR);
      star_init_out = AddFolderPath(spConfigSTARFolderSTAR);
      star_sign_out = AddFolderPath(spConfigSTARFolderSTAR);
      star_encrypt_out = AddFolderPath(spConfigSTARFolderSTAR);
      star_send_out = AddFolderPath(spConfigSTARFolderSTAR);
      star_unwork_format = AddFolderPath(spConfigSTARFolderSTAR);
      star_unwork_sign = AddFolderPath(spConfigSTARFolderSTAR);
      star_unwork_encrypt = AddFolderPath(spConfigSTARFolderSTAR);
      star_unwork_other = AddFolderPath(spConfigSTARFolderSTAR);
      star_init_in = AddFolderPath(spConfigSTARFolderSTAR);
      star_sign_in = AddFolderPath(spConfigSTARFolderSTAR);
      star_encrypt_in = AddFolderPath(spConfigSTARFolderSTAR);
      star_service = AddFolderPath(spConfigSTARFolderSTAR);

      // The STARZenith panel uses the same twelve-slot layout, ending with starzenith_service at
      // index 24.
      spConfigSTARFolderSTARZenith = new StackPanel();
      checkConfigSTARFolderSTARZenith = new CheckBox();
      spConfigSTARFolderSTARZenith.Children.Add(checkConfigSTARFolderSTARZenith);
      starzenith_init_out = AddFolderPath(spConfigSTARFolderSTARZenith);
      starzenith_sign_out = AddFolderPath(spConfigSTARFolderSTARZenith);
      starzenith_encrypt_out = AddFolderPath(spConfigSTARFolderSTARZenith);
      starzenith_send_out = AddFolderPath(spConfigSTARFolderSTARZenith);
      starzenith_unwork_format = AddFolderPath(spConfigSTARFolderSTARZenith);
      starzenith_unwork_sign = AddFolderPath(spConfigSTARFolderSTARZenith);
      starzenith_unwork_encrypt = AddFolderPath(spConfigSTARFolderSTARZenith);
      starzenith_unwork_other = AddFolderPath(spConfigSTARFolderSTARZenith);
      starzenith_init_in = AddFolderPath(spConfigSTARFolderSTARZenith);
      starzenith_sign_in = AddFolderPath(spConfigSTARFolderSTARZenith);
      starzenith_encrypt_in = AddFolderPath(spConfigSTARFolderSTARZenith);
      starzenith_service = AddFolderPath(spConfigSTARFolderSTARZenith);
      tabConfigSTARFolderEmpty = new TabItem();

      // Настройка SSP
      tabConfigSSP = new TabItem();
      // The SSP settings tab has a mode list and a partner list but no group list or group-all
      // tab, so it has fewer controls than the MIG and STAR tabs.
      gridLeftConfigSSP = new Grid();
      lstModeConfigSSP = new ListBox();
      lstModeConfigSSP.SelectionChanged += lstModeConfigSSP_SelectionChanged;
      txtConfigSSPPartner = new TextBlock();
      lstConfigSSPPartner = new ListBox();
      lstConfigSSPPartner.SelectionChanged += lstConfigSSPPartner_SelectionChanged;
      splitVertConfigSSP = new GridSplitter();
      tabControlConfigSSP = new TabControl();
      tabConfigSSPPartnerAll = new TabItem();
      gridContentConfigSSPPartnerAll = new Grid();
      toolConfigSSPPartnerAll = new ToolBar();
      toolConfigSSPPartnerAllSave = CreateButton(toolConfigSSPPartnerAllSave_Click);
      toolConfigSSPPartnerAllSelectCompany = CreateButton(toolConfigSSPPartnerAllSelectCompany_Click);
      toolConfigSSPPartnerAllSelectAll = CreateButton(toolConfigSSPPartnerAllSelectAll_Click);
      toolConfigSSPPartnerAllUnselect = CreateButton(toolConfigSSPPartnerAllUnselect_Click);
      lstConfigSSPPartnerAll = new ListView();
      tabConfigSSPFolder = new TabItem();
      toolConfigSSPFolderSave = CreateButton(toolConfigSSPFolderSave_Click);
      toolConfigSSPFolderClear = CreateButton(toolConfigSSPFolderClear_Click);
      toolConfigSSPFolderSampleExport = CreateButton(toolConfigSSPFolderSampleExport_Click);
      toolConfigSSPFolderSampleImport = CreateButton(toolConfigSSPFolderSampleImport_Click);
      txtConfigSSPFolder = new TextBox();

      // The SSP folder panel again has twelve slots in the RKI order.
      spConfigSSPFolderSSP = new StackPanel();
      checkConfigSSPFolderSSP = new CheckBox();
      spConfigSSPFolderSSP.Children.Add(checkConfigSSPFolderSSP);
      ssp_init_out = AddFolderPath(spConfigSSPFolderSSP);
      ssp_sign_out = AddFolderPath(spConfigSSPFolderSSP);
      ssp_encrypt_out = AddFolderPath(spConfigSSPFolderSSP);
      ssp_send_out = AddFolderPath(spConfigSSPFolderSSP);
      ssp_unwork_format = AddFolderPath(spConfigSSPFolderSSP);
      ssp_unwork_sign = AddFolderPath(spConfigSSPFolderSSP);
      ssp_unwork_encrypt = AddFolderPath(spConfigSSPFolderSSP);
      ssp_unwork_other = AddFolderPath(spConfigSSPFolderSSP);
      ssp_init_in = AddFolderPath(spConfigSSPFolderSSP);
      ssp_sign_in = AddFolderPath(spConfigSSPFolderSSP);
      ssp_encrypt_in = AddFolderPath(spConfigSSPFolderSSP);
      ssp_service = AddFolderPath(spConfigSSPFolderSSP);
      tabConfigSSPFolderEmpty = new TabItem();

      // Настройка ФКЦБ
      tabConfigFCSM = new TabItem();
      // The FCSM settings tab has only a mode list and a folder tab, with no partner or group
      // lists.
      gridLeftConfigFCSM = new Grid();
      lstModeConfigFCSM = new ListBox();
      lstModeConfigFCSM.SelectionChanged += lstModeConfigFCSM_SelectionChanged;
      splitVertConfigFCSM = new GridSplitter();
      tabControlConfigFCSM = new TabControl();
      tabConfigFCSMFolder = new TabItem();
      // The FCSM folder save button gets no Click handler, unlike the save buttons on the other
      // folder tabs.
      toolConfigFCSMFolderSave = CreateButton(null);
      spConfigFCSMFolderFCSM = new StackPanel();
      checkConfigFCSMFolderFCSM = new CheckBox();
      spConfigFCSMFolderFCSM.Children.Add(checkConfigFCSMFolderFCSM);
      // Only captions are added, with no path TextBlocks, and their return values are discarded.
      // The panel ends up with 12 children, the checkbox plus 11 captions, and no fields point at
      // them. Each caption still gets Path_PreviewMouseDown.
      for(int i = 0; i < 11; i++)
        AddFolderCaption(spConfigFCSMFolderFCSM);

      // Нотариат
      tabNotary = new TabItem();
      // The notary toolbar has view, clear, report and test buttons, each with its own handler.
      toolNotary = new ToolBar();
      toolNotaryView = CreateButton(NotaryView_Click);
      toolNotaryClear = CreateButton(NotaryClear_Click);
      toolNotaryReport = CreateButton(NotaryReport_Click);
      toolNotaryTest = CreateButton(NotaryTest_Click);
      gbDoc = new GroupBox();
      cbType = new ComboBox();
      pickerDate = new DatePicker();
      // pickerDate is the only notary input with a handler. The text boxes and cbType below have
      // none attached here.
      pickerDate.SelectedDateChanged += pickerDate_SelectedDateChanged;
      txtReestr = new TextBox();
      gbNotarius = new GroupBox();
      txtNotariusF = new TextBox();
      txtNotariusN = new TextBox();
      txtNotariusO = new TextBox();
      gbVrio = new GroupBox();
      txtVrioF = new TextBox();
      txtVrioN = new TextBox();
      txtVrioO = new TextBox();
      gbBlank = new GroupBox();
      txtSeries = new TextBox();
      txtNumber = new TextBox();
      gbSample = new GroupBox();
      checkSignature = new CheckBox();
      checkStamp = new CheckBox();
      gbResult = new GroupBox();
      // Each result area, covering info, result, notarius, vrio and blank, gets its own stack
      // panel plus an Image and description TextBox. None are nested into their panels here.
      spInfo = new StackPanel();
      txtInfo = new TextBox();
      spResult = new StackPanel();
      imgResult = new Image();
      txtResultDescription = new TextBox();
      spNotarius = new StackPanel();
      imgNotarius = new Image();
      txtNotariusDescription = new TextBox();
      spVRIO = new StackPanel();
      imgVrio = new Image();
      txtVrioDescription = new TextBox();
      spBlank = new StackPanel();
      imgBlank = new Image();
      txtBlankDescription = new TextBox();
      spStamp = new StackPanel();
      // The field is named Signature, unlike the other buttons' tool or btn prefixes, and is wired
      // to Signature_Click.
      Signature = CreateButton(Signature_Click);
      this.Stamp = CreateButton(Stamp_Click);

      // Визуализация
      tabVisualSTAR = new TabItem();
      // tabVisualSTAR and ctrlVisualStar are created separately. Putting the control into the tab
      // is left to other code.
      ctrlVisualStar = new VisualStar();
      tabEmpty = new TabItem();

      // Строка состояния
      statusMain = new StatusBar();
      // statusInfo is the only status-bar button wired here, and statusInfoImg is created without
      // a parent.
      statusInfo = CreateButton(statusInfo_Click);
      statusInfoImg = new Image();
      // The general progress item and bar are created unconnected. Unlike the per-robot items
      // below, they get no robot panel as content.
      _progressAuto = new StatusBarItem();
      _progressBar = new ProgressBar();

      // Each robot gets its own StatusBarItem, ProgressBar and nine counter labels. Fields keep
      // direct references to the labels so they can be updated without walking the panel.
      AutoMIG = new StatusBarItem();
      _progressBarMIG = new ProgressBar();
      AutoInDraftMIG = new Label();
      AutoOutDraftMIG = new Label();
      AutoTechDraftMIG = new Label();
      AutoInGoodMIG = new Label();
      AutoOutGoodMIG = new Label();
      AutoTechGoodMIG = new Label();
      AutoInBadMIG = new Label();
      AutoOutBadMIG = new Label();
      AutoTechBadMIG = new Label();
      // Arguments go into the panel left to right: stop button at index 0, progress bar at 1, then
      // the counters at 2 to 10, in the order In/Out/Tech draft, then good, then bad. The stop
      // button CreateRobotPanel makes is stored in no field and is reachable only as Children[0].
      AutoMIG.Content = CreateRobotPanel(toolRobotMIGStop_Click, _progressBarMIG,
        AutoInDraftMIG, AutoOutDraftMIG, AutoTechDraftMIG,
        AutoInGoodMIG, AutoOutGoodMIG, AutoTechGoodMIG,
        AutoInBadMIG, AutoOutBadMIG, AutoTechBadMIG);

      // The STAR status panel mirrors MIG's layout and stops through toolRobotSTARStop_Click, the
      // same handler as the toolbar button.
      AutoSTAR = new StatusBarItem();
      _progressBarSTAR = new ProgressBar();
      AutoInDraftSTAR = new Label();
      AutoOutDraftSTAR = new Label();
      AutoTechDraftSTAR = new Label();
      AutoInGoodSTAR = new Label();
      AutoOutGoodSTAR = new Label();
      AutoTechGoodSTAR = new Label();
      AutoInBadSTAR = new Label();
      AutoOutBadSTAR = new Label();
      AutoTechBadSTAR = new Label();
      AutoSTAR.Content = CreateRobotPanel(toolRobotSTARStop_Click, _progressBarSTAR,
        AutoInDraftSTAR, AutoOutDraftSTAR, AutoTechDraftSTAR,
        AutoInGoodSTAR, AutoOutGoodSTAR, AutoTechGoodSTAR,
        AutoInBadSTAR, AutoOutBadSTAR, AutoTechBadSTAR);

      // The SSP status panel has the same layout, with its stop button sharing
      // toolRobotSSPStop_Click.
      AutoSSP = new StatusBarItem();
      _progressBarSSP = new ProgressBar();
      AutoInDraftSSP = new Label();
      AutoOutDraftSSP = new Label();
      AutoTechDraftSSP = new Label();
      AutoInGoodSSP = new Label();
      AutoOutGoodSSP = new Label();
      AutoTechGoodSSP = new Label();
      AutoInBadSSP = new Label();
      AutoOutBadSSP = new Label();
      AutoTechBadSSP = new Label();
      AutoSSP.Content = CreateRobotPanel(toolRobotSSPStop_Click, _progressBarSSP,
        AutoInDraftSSP, AutoOutDraftSSP, AutoTechDraftSSP,
        AutoInGoodSSP, AutoOutGoodSSP, AutoTechGoodSSP,
        AutoInBadSSP, AutoOutBadSSP, AutoTechBadSSP);

      // The FCSM status panel has the same layout, with its stop button sharing
      // toolRobotFCSMStop_Click.
      AutoFCSM = new StatusBarItem();
      _progressBarFCSM = new ProgressBar();
      AutoInDraftFCSM = new Label();
      AutoOutDraftFCSM = new Label();
      AutoTechDraftFCSM = new Label();
      AutoInGoodFCSM = new Label();
      AutoOutGoodFCSM = new Label();
      AutoTechGoodFCSM = new Label();
      AutoInBadFCSM = new Label();
      AutoOutBadFCSM = new Label();
      AutoTechBadFCSM = new Label();
      AutoFCSM.Content = CreateRobotPanel(toolRobotFCSMStop_Click, _progressBarFCSM,
        AutoInDraftFCSM, AutoOutDraftFCSM, AutoTechDraftFCSM,
        AutoInGoodFCSM, AutoOutGoodFCSM, AutoTechGoodFCSM,
        AutoInBadFCSM, AutoOutBadFCSM, AutoTechBadFCSM);

      // These two labels are created last and left unparented, like most of the elements above.
      labStatus = new Label();
      labRowCount = new Label();
    }

    #endregion

    #region Вспомогательные функции разметки

    /// <summary>
    /// Static, and touches no window state. A null click yields an item with no Click subscription,
    /// because routed-event add rejects a null handler.
    /// </summary>
    private static MenuItem CreateMenuItem(RoutedEventHandler click) {
      var item = new MenuItem();
      if(click != null)
        item.Click += click;
      return item;
    }

    /// <summary>
    /// The null check matters because adding a null handler to a routed event such as Click throws
    /// ArgumentNullException. Callers rely on this to create buttons with no handler.
    /// </summary>
    private static Button CreateButton(RoutedEventHandler click) {
      var button = new Button();
      if(click != null)
        button.Click += click;
      return button;
    }

    /// <summary>
    /// Unlike the other factories, this one has no null check. Both handlers must be non-null,
    /// since Checked and Unchecked are routed events whose add throws on a null handler.
    /// </summary>
    private static CheckBox CreateCheckBox(RoutedEventHandler isChecked, RoutedEventHandler isUnchecked) {
      var check = new CheckBox();
      check.Checked += isChecked;
      check.Unchecked += isUnchecked;
      return check;
    }

    /// <summary>
    /// Every caption from every folder panel shares the one Path_PreviewMouseDown handler. The
    /// handler cannot tell captions apart by field and must work from the sender or its position in
    /// the panel.
    /// </summary>
    private TextBlock AddFolderCaption(Panel panel) {
      var caption = new TextBlock();
      caption.PreviewMouseDown += Path_PreviewMouseDown;
      panel.Children.Add(caption);
      return caption;
    }

    /// <summary>
    /// Adds the caption first and the path second, which fixes the odd and even index pattern the
    /// folder panels rely on. Only the path block is returned and it has no handler, so clicks are
    /// handled through the caption.
    /// </summary>
    private TextBlock AddFolderPath(Panel panel) {
      AddFolderCaption(panel);
      var path = new TextBlock();
      panel.Children.Add(path);
      return path;
    }

    /// <summary>
    /// Children are added in argument order, stop button, then progress bar, then counters, in a
    /// horizontal row. A null stop produces a button with no handler. The progress bar must not
    /// already have a parent, since adding an element that belongs to another panel throws
    /// InvalidOperationException.
    /// </summary>
    private static StackPanel CreateRobotPanel(RoutedEventHandler stop, ProgressBar progress, params Label[] counters) {
      var panel = new StackPanel();
      panel.Orientation = Orientation.Horizontal;
      panel.Children.Add(CreateButton(stop));
      panel.Children.Add(progress);
      foreach(var counter in counters)
        panel.Children.Add(counter);
      return panel;
    }

    #endregion
  }
}
