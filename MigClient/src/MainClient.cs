/*
 * Declares the shared state of the client's main WPF window: timeouts, size limits, certificates,
 * mode and format choices, the loaded partner, configuration, document and technical lists,
 * per-tab filters and date ranges, and a field for each named control. Background work is split
 * between BackgroundWorker fields, whose DoWork runs on a thread-pool thread, and DispatcherTimer
 * fields, whose Tick runs on the window's own thread. Printing uses Windows Forms dialogs and a
 * PrintDocument, and the class implements IWin32Window so the window itself can be passed to those
 * dialogs as their owner. Most fields are public or internal, so any code in the assembly can read
 * and change them, and no change notification is raised when it does.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using Valdeto.Mig.Control;
using Valdeto.Mig.Enums;
using Valdeto.Mig.Model;
using Valdeto.Mig.Utilites;

namespace Valdeto.Mig
{
    public partial class MainClient : Window, System.Windows.Forms.IWin32Window
    {
        #region [ Fields ]

        /// <summary>
        /// 65536 bytes is 64 KiB, a power of two, so whole buffers line up with stream block sizes;
        /// a value of zero or less cannot be used as a buffer length.
        /// </summary>
        private const int _bufferSize = 65536;
        /// <summary>
        /// Being an int field, _taskTimeout starts at 0 until assigned and can hold at most
        /// int.MaxValue (2,147,483,647); the field itself fixes no unit.
        /// </summary>
        public int _taskTimeout;

        /// <summary>
        /// Таймаут Запросов к ЛНСП 
        /// </summary>
        public int _taskNotaryTimeout;

        /// <summary>
        /// _activate is private, so only MainClient can change it, while the internal _fcsmReport
        /// string is reachable from the whole assembly and stays null until a value is set.
        /// </summary>
        private bool _activate;
        internal string _fcsmReport;

        /// <summary>
        /// Like every bool field, _loadError and _goodStatus start as false, so a check that reads
        /// them before any load has run sees neither an error nor a good status.
        /// </summary>
        public bool _loadError;
        public bool _goodStatus;

        /// <summary>
        /// The enabled and auto selections are two separate codeMode fields, so assigning one
        /// leaves the other unchanged; both hold their type's default value until assigned.
        /// </summary>
        public codeMode _enabledMode;
        public codeMode _autoMode;

        /// <summary>
        /// _Excel is public and listExcel below is private, so outside code can reach the helper
        /// but not the list kept beside it.
        /// </summary>
        public ExcelHelper _Excel;

        private ArrayList listExcel;

        public bool _lstModeFirstClickOnEnterMode;
        /// <summary>
        /// Each BackgroundWorker runs DoWork on a thread-pool thread and raises ProgressChanged and
        /// RunWorkerCompleted on the synchronization context captured when RunWorkerAsync was
        /// called, so when a worker is started from the window's thread those two handlers may
        /// touch controls but DoWork may not. Calling RunWorkerAsync again while IsBusy is true
        /// throws InvalidOperationException, so having one worker field per job lets the five jobs
        /// run at the same time without that conflict.
        /// </summary>
        private BackgroundWorker _workerDoc;
        private BackgroundWorker _workerDocFcsm;
        private BackgroundWorker _workerRefreshFcsm;
        private BackgroundWorker _workerAuto;
        private BackgroundWorker _workerNotary;

        /// <summary>
        /// A private reference that stays null until assigned, so reading any of its members before
        /// then throws NullReferenceException.
        /// </summary>
        private PartnerGroupInfo _mainPartnerGroup;

        public codeSenderGroup senderGroup;
        /// <summary>
        /// sXMLEditFileName is null until assigned, so code that builds a path from it must test
        /// for null first; Path.Combine, for example, throws ArgumentNullException when given a
        /// null argument.
        /// </summary>
        public string sXMLEditFileName;

        /// <summary>
        /// The limits are long rather than int, so values above int.MaxValue fit: if they count
        /// bytes, 3 GiB is 3,221,225,472, which overflows an int but fits easily in a long. Each
        /// limit has its own message string. Both numbers are 0 until assigned, so a test such as
        /// size &gt; _maxSize is true for any positive size before they are set.
        /// </summary>
        public long _maxSize;
        public string _maxSizeMess;
        public long _maxSizeTest;
        public string _maxSizeTestMess;

        /// <summary>
        /// _visual is private and _firstRun is public; both begin as false, so _firstRun does not
        /// report a first run until some code sets it to true.
        /// </summary>
        private bool _visual;
        public bool _firstRun;

        /// <summary>
        /// The certificate is held as X509Certificate2, which keeps the private key link, where
        /// present, together with the public certificate.
        /// </summary>
        public X509Certificate2 IssuerX509;
        /// <summary>
        /// ServerX509 is a separate field from IssuerX509, so either certificate can be replaced
        /// without touching the other; both start as null and must be checked before reading
        /// properties such as NotAfter or HasPrivateKey.
        /// </summary>
        public X509Certificate2 ServerX509;

        /// <summary>
        /// The form, mode, document mode and four format selections are plain public fields with no
        /// change notification, so a control showing one of them does not update on its own when
        /// the field is assigned. WPF data binding reads properties, not fields, so these fields
        /// cannot serve as binding sources either.
        /// </summary>
        public codeForm _mainForm;
        public codeMode _mainMode;
        public codeDocMode _mainDocMode;
        public codeFormatMIG _formatMIG;
        public codeFormatSTAR _formatSTAR;
        public codeFormatSSP _formatSSP;
        public codeFormatINFO _formatINFO;

        /// <summary>
        /// A DispatcherTimer raises Tick on the window's Dispatcher thread, so its handlers can
        /// touch controls directly, but a slow handler freezes the window and delays the next tick.
        /// Tick fires only after Start is called and stops after Stop. The four timers are
        /// independent, so stopping one leaves the others running.
        /// </summary>
        public DispatcherTimer _timerTest;
        public DispatcherTimer _timerAuto;
        public DispatcherTimer _timerManual;
        public DispatcherTimer timerLogin;
        /// <summary>
        /// DateTime is a value type, so this field holds DateTime.MinValue until it is assigned,
        /// never null.
        /// </summary>
        public DateTime dtCertValid;

        /// <summary>
        /// _config and _configMode are two independent flags, both false at start, so setting one
        /// has no effect on the value of the other.
        /// </summary>
        public bool _config;
        public bool _configMode;

        public XmlEdit.XmlEdit xmlEdit;

        /// <summary>
        /// rtfPrint and rtf are private, so only this class reaches the print control and the RTF
        /// helper; both stay null until assigned.
        /// </summary>
        private RichTextBoxPrintCtrl rtfPrint;
        /// <summary>
        /// Windows Forms printing types are used next to WPF controls, so these dialogs run through
        /// the Windows Forms message loop and need this window as owner.
        /// </summary>
        private System.Windows.Forms.PrintDialog _printDialog;

        /// <summary>
        /// PrintDocument raises PrintPage once per page and asks for another page only while the
        /// handler sets HasMorePages to true, so any page counter must live in a field to keep its
        /// value between those calls. The preview dialog shows pages by driving whatever
        /// PrintDocument is assigned to its Document property.
        /// </summary>
        private System.Drawing.Printing.PrintDocument _printDocument;
        private System.Windows.Forms.PrintPreviewDialog _printPreviewDialog;
        /// <summary>
        /// myInch is a public const double, so its value is copied into every place that uses it at
        /// compile time; another assembly that reads it keeps the old number until that assembly is
        /// rebuilt.
        /// </summary>
        public const double myInch = 39.5;
        /// <summary>
        /// The page number is unsigned, so decrementing it below zero wraps to uint.MaxValue
        /// instead of going negative.
        /// </summary>
        private uint m_PrintPageNumber;
        /// <summary>
        /// checkPrint is a signed int that starts at 0, so unlike the unsigned page counter above
        /// it can go below zero without wrapping.
        /// </summary>
        private int checkPrint;

        private RtfHelper rtf;

        #endregion

        #region [ Filter ]

        /// <summary>
        /// Each filter is its own field, so the incoming, outgoing and FCSM document lists can be
        /// filtered differently at the same time; the three filters cover only those three lists.
        /// </summary>
        public codeFilter _filterDocIn;
        public codeFilter _filterDocOut;
        public codeFilter _filterDocFcsm;

        #endregion

        #region [ Lists ]

        /// <summary>
        /// This list and the lists below start as null until assigned, so code reading them before
        /// loading must allow for null.
        /// </summary>
        public List<ModeInfo> _lstMode;

        /// <summary>
        /// Each channel keeps a full partner list, a search string and a second partner list, so
        /// the search can be applied again to the full list without reloading it.
        /// </summary>
        public List<UserInfo> _lstFullPartnerMIG;
        /// <summary>
        /// Each of the three search strings starts as null, so comparing or trimming one before the
        /// first search needs a null check; string.IsNullOrEmpty treats null and an empty string
        /// alike.
        /// </summary>
        public string _searchPartnerMIG;
        public List<UserInfo> _lstPartnerMIG;
        /// <summary>
        /// Group lists use the same UserInfo element type as partner lists, so a group entry and a
        /// partner entry cannot be told apart by type alone; they are kept apart only by which list
        /// holds them.
        /// </summary>
        public List<UserInfo> _lstGroupMIG;

        public List<UserInfo> _lstFullPartnerSTAR;
        public string _searchPartnerSTAR;
        public List<UserInfo> _lstPartnerSTAR;
        public List<UserInfo> _lstGroupSTAR;

        public List<UserInfo> _lstFullPartnerSSP;
        public string _searchPartnerSSP;
        public List<UserInfo> _lstPartnerSSP;
        /// <summary>
        /// SSP has a group list here, although the configuration fields below give SSP no group
        /// list.
        /// </summary>
        public List<UserInfo> _lstGroupSSP;

        /// <summary>
        /// There is one ModeConfig list per channel, four in all, so replacing or clearing one list
        /// leaves the other three unchanged.
        /// </summary>
        public List<ModeConfig> _lstModeConfigMIG;
        public List<ModeConfig> _lstModeConfigSTAR;
        public List<ModeConfig> _lstModeConfigSSP;
        public List<ModeConfig> _lstModeConfigFCSM;

        /// <summary>
        /// MIG and STAR have four configuration lists each: two of UserInfo, one of PartnerInfo and
        /// one of GroupInfo. SSP has two and FCSM has one, which matches the smaller SSP and FCSM
        /// configuration tabs among the controls.
        /// </summary>
        public List<UserInfo> _lstConfigPartnerMIG;
        public List<UserInfo> _lstConfigGroupMIG;
        public List<PartnerInfo> _lstConfigPartnerAllMIG;
        public List<GroupInfo> _lstConfigGroupAllMIG;

        public List<UserInfo> _lstConfigPartnerSTAR;
        public List<UserInfo> _lstConfigGroupSTAR;
        public List<PartnerInfo> _lstConfigPartnerAllSTAR;
        public List<GroupInfo> _lstConfigGroupAllSTAR;

        public List<UserInfo> _lstConfigPartnerSSP;
        public List<PartnerInfo> _lstConfigPartnerAllSSP;

        public List<UserInfo> _lstConfigPartnerFCSM;

        /// <summary>
        /// Every document list uses DocInfo except the FCSM one, which uses DocFcsmInfo, and the
        /// technical lists split the same way between TechInfo and TechFcsmInfo, so code that
        /// handles all four tabs cannot process the FCSM pair through the same element type.
        /// </summary>
        public List<DocInfo> _lstDocIn;
        public List<DocInfo> _lstDocOut;
        public List<DocFcsmInfo> _lstDocFcsm;
        public List<DocInfo> _lstDocFraud;

        /// <summary>
        /// List&lt;T&gt; has no locking of its own, so a list filled in a worker's DoWork while the
        /// window reads it is not synchronized; enumerating a List&lt;T&gt; throws
        /// InvalidOperationException if the list changes during the enumeration.
        /// </summary>
        public List<TechInfo> _lstTechIn;
        public List<TechInfo> _lstTechOut;
        public List<TechFcsmInfo> _lstTechFcsm;
        public List<TechInfo> _lstTechFraud;

        /// <summary>
        /// A DataSet can hold several related tables, so one instance can carry more than one kind
        /// of row at a time.
        /// </summary>
        public DataSet _dsTech;

        /// <summary>
        /// The six journal and company flags are independent bools, all false at start, so each
        /// option is off until set, and turning one on does not change the others.
        /// </summary>
        public bool _journal;
        public bool _journalDate;
        public bool _journalCompany;
        public bool _journalPerson;
        public bool _journalExtended;
        public bool _company;
        /// <summary>
        /// The journal date bounds are nullable, so either bound may be left unset; code using them
        /// must check HasValue before reading Value.
        /// </summary>
        public DateTime? _dateJournalStart;
        /// <summary>
        /// Lifted comparisons on DateTime? return false when either side is null: with
        /// _dateJournalEnd null, d &lt;= _dateJournalEnd is false for every d, so a filter written
        /// that way drops every row instead of ignoring the missing bound.
        /// </summary>
        public DateTime? _dateJournalEnd;

        /// <summary>
        /// _listPersonInit and _listPersonSelect are separate fields of the same type. Assigning
        /// one to the other makes both refer to one List object, so a change made through either
        /// shows in both, whereas new List&lt;CompanyInfo&gt;(source) makes an independent list
        /// holding the same element references.
        /// </summary>
        public List<CompanyInfo> _listPersonInit;

        public List<CompanyInfo> _listPersonSelect;
        /// <summary>
        /// Each document list keeps its own pair of nullable date bounds, so changing the range on
        /// one tab leaves the other tabs unchanged.
        /// </summary>
        private DateTime? _docInDateStart;
        /// <summary>
        /// If a start is set one day after its end, a test written as start &lt;= d &amp;&amp; d
        /// &lt;= end matches no date at all, so the range yields an empty result rather than an
        /// error.
        /// </summary>
        private DateTime? _docInDateEnd;
        private DateTime? _docOutDateStart;
        private DateTime? _docOutDateEnd;
        private DateTime? _docFcsmDateStart;
        private DateTime? _docFcsmDateEnd;

        #endregion

        #region [ AutoRefresh ]

        /// <summary>
        /// A public bool that starts as false, so automatic refresh stays off until some code sets
        /// it to true.
        /// </summary>
        public bool _autoRefresh;

        #endregion

        #region [ Test ]

        /// <summary>
        /// ArrayList stores items as object, so every read needs a cast, and an item of the wrong
        /// type fails only at that cast.
        /// </summary>
        public ArrayList alPath;

        #endregion

        #region [ Controls ]

        /// <summary>
        /// These control fields are filled from the window markup during InitializeComponent, so
        /// they are null until it has run.
        /// </summary>
        internal Menu menuMain;
        /// <summary>
        /// Separators are declared as named fields just like the menu items, so code can reach each
        /// one by name, for instance to change its Visibility together with the items next to it.
        /// </summary>
        internal MenuItem menuSTAR;
        internal MenuItem menuMIG;
        internal MenuItem menuSSP;
        internal MenuItem menuFCSM;
        internal MenuItem menuJournal;
        internal MenuItem menuJournalDocInSTAR;
        internal MenuItem menuJournalDocOutSTAR;
        internal Separator sepJournalDocMIG;
        internal MenuItem menuJournalDocInMIG;
        internal MenuItem menuJournalDocOutMIG;
        internal Separator sepJournalDocsSSP;
        internal MenuItem menuJournalDocInSSP;
        internal MenuItem menuJournalDocOutSSP;
        internal Separator sepJournalFcsm;
        internal MenuItem menuJournalFcsm;
        internal MenuItem menuService;
        internal MenuItem menuListPartner;
        internal MenuItem menuListPartnerMIG;
        internal MenuItem menuListPartnerSTAR;
        internal MenuItem menuListPartnerSSP;
        internal MenuItem menuSetStatus;
        internal Separator sepNotariat;
        internal MenuItem menuNotariat;
        internal MenuItem menuNotariatBalance;
        internal Separator sepFraud;
        internal MenuItem menuFraud;
        internal Separator sepSign;
        internal MenuItem menuSignature;
        internal MenuItem menuSign;
        internal MenuItem menuDecodeVerify;
        internal MenuItem menuEncode;
        internal MenuItem menuDecode;
        internal MenuItem menuStamp;
        internal MenuItem menuStampView;
        internal Separator sepValidation;
        internal MenuItem menuValidation;
        internal Separator sepLog;
        internal MenuItem menuLog;
        internal MenuItem menuLogShow;
        internal MenuItem menuLogSave;
        internal MenuItem menuLogClear;
        internal MenuItem menuLogOn;
        internal Separator sepSetup;
        internal MenuItem menuSetup;
        internal MenuItem menuSetupProgramm;
        internal Separator sepSetupUser;
        internal MenuItem menuSetupUserMIG;
        internal MenuItem menuSetupUserSTAR;
        internal MenuItem menuSetupUserSSP;
        internal MenuItem menuSetupFCSM;
        internal Separator sepSetupSave;
        internal MenuItem menuSetupSave;
        internal MenuItem menuSetupRestore;
        internal Separator sepSetupReset;
        internal MenuItem menuSetupReset;
        internal Separator sepAnalyzer;
        internal MenuItem menuAnalyzer;
        internal MenuItem menuAnalyzerTime;
        internal MenuItem menuHelp;
        internal MenuItem menuHistory;
        internal MenuItem menuAbout;
        internal MenuItem menuExit;
        internal ToolBar toolMainUser;
        internal Button toolUser;
        internal ToolBar toolMain;
        /// <summary>
        /// The toolbar has a Start and a Stop button for the whole robot and a pair for each of the
        /// four channels, ten robot buttons in all.
        /// </summary>
        internal Button toolRobotStart;
        internal Button toolRobotStop;
        internal Separator sepRobot;
        internal Button toolRobotMIGStart;
        internal Button toolRobotMIGStop;
        internal Button toolRobotSTARStart;
        internal Button toolRobotSTARStop;
        internal Button toolRobotSSPStart;
        internal Button toolRobotSSPStop;
        internal Button toolRobotFCSMStart;
        internal Button toolRobotFCSMStop;
        internal Separator sepRefresh;
        internal Button toolRefresh;
        internal Separator sepVisual;
        internal Button toolVisual;
        internal Button toolVisualClose;
        internal Grid gridHeader;
        internal TextBlock txtPath;
        internal StackPanel spUser;
        internal TextBlock txtFio;
        internal TextBlock txtCompany;
        internal Button btnCert;
        internal Button btnUserChange;
        internal TextBlock txtStarter;
        /// <summary>
        /// A TabControl shows only the content of the selected TabItem, but the named controls on
        /// the other tabs are still created and assigned to their fields, so they can be reached
        /// from code before their tab is ever shown.
        /// </summary>
        internal TabControl tabControlMain;
        internal TabItem tabDocs;
        internal Grid gridLeft;
        /// <summary>
        /// When nothing is chosen, SelectedItem on a ListBox is null and SelectedIndex is -1, so
        /// code that reads lstMode, lstPartner or lstGroup must allow for an empty selection.
        /// </summary>
        internal ListBox lstMode;
        internal TextBlock txtPartner;
        internal TextBox txtPartnerSearch;
        internal Button btnPartnerOne;
        internal Button btnPartnerAll;
        internal ListBox lstPartner;
        internal TextBlock txtGroup;
        internal ListBox lstGroup;
        /// <summary>
        /// A GridSplitter lets the user resize the grid columns on either side of it, so the width
        /// of the left panel can change at run time.
        /// </summary>
        internal GridSplitter splitVert;
        internal TabControl tabControlDoc;
        internal TabItem tabDocIn;
        internal Grid gridContentDocIn;
        internal ToolBar toolDocIn;
        internal Button toolDocInSave;
        /// <summary>
        /// CheckBox.IsChecked is a bool?, so reading it needs == true or GetValueOrDefault(); with
        /// IsThreeState off a click only toggles between true and false, but code can still set it
        /// to null.
        /// </summary>
        internal CheckBox toolCheckDocInEncrypt;
        internal CheckBox toolCheckDocInSign;
        internal CheckBox toolCheckDocInInit;
        internal Button toolDocInPrint;
        internal Button toolDocInStampSave;
        internal Button toolDocInStamp;
        internal Separator toolSeparatorDocIn;
        /// <summary>
        /// The incoming flow has five stage pairs (Receive, Decrypt, Sign, Format and Tech), each a
        /// StackPanel with its own Image field, so a stage's panel and its picture are reached
        /// separately.
        /// </summary>
        internal StackPanel toolStackDocInReceive;
        internal Image toolImageDocInReceive;
        internal StackPanel toolStackDocInDecrypt;
        internal Image toolImageDocInDecrypt;
        internal StackPanel toolStackDocInSign;
        internal Image toolImageDocInSign;
        internal StackPanel toolStackDocInFormat;
        internal Image toolImageDocInFormat;
        internal StackPanel toolStackDocInTech;
        internal Image toolImageDocInTech;
        internal ToolBar toolDocInShow;
        internal Button toolDocInShowAll;
        internal Image toolImageDocInShowAll;
        internal Button toolDocInShowDate;
        internal Image toolImageDocInShowDate;
        /// <summary>
        /// DatePicker.SelectedDate is a DateTime? that is null when no date is picked, matching the
        /// nullable date range fields above; the start and end pickers are separate controls, and
        /// nothing here stops the start from being later than the end.
        /// </summary>
        internal DatePicker toolPickerDocInShowDateStart;
        internal DatePicker toolPickerDocInShowDateEnd;
        internal Button toolDocInShowStatus;
        internal Image toolImageDocInShowStatus;
        /// <summary>
        /// A ComboBox with no selection has SelectedIndex -1 and SelectedItem null, so the status
        /// and page size choices must be checked before their values are used.
        /// </summary>
        internal ComboBox toolComboDocInShowStatus;
        internal ToolBar toolDocInPage;
        /// <summary>
        /// Each document tab has its own page number box, page buttons and page size box, so paging
        /// state is kept per tab and not shared.
        /// </summary>
        internal DigitBox toolDocInPageNumber;
        internal Button toolDocInPageFind;
        internal Image toolImageDocInPageFind;
        internal Button toolDocInPageFirst;
        internal Button toolDocInPagePrevious;
        internal Button toolDocInPageNext;
        internal Button toolDocInPageFinish;
        internal ComboBox toolComboDocInPageSize;
        /// <summary>
        /// ListView shows the items from its ItemsSource; a plain List&lt;T&gt; raises no change
        /// notification, so after the list changes the view stays stale until ItemsSource is
        /// assigned again or Items.Refresh is called.
        /// </summary>
        internal ListView lstDocIn;
        /// <summary>
        /// The technical section has its own toolbar and list and three stage pairs (Receive, Sign
        /// and Format), compared with five in the document section above it.
        /// </summary>
        internal ToolBar toolTechIn;
        internal Button toolTechInSave;
        internal Button toolTechInStampSave;
        internal Button toolTechInStamp;
        internal Separator toolSeparatorTechIn;
        internal StackPanel toolStackTechInReceive;
        internal Image toolImageTechInReceive;
        internal StackPanel toolStackTechInSign;
        internal Image toolImageTechInSign;
        internal StackPanel toolStackTechInFormat;
        internal Image toolImageTechInFormat;
        internal ListView lstTechIn;
        internal TabItem tabDocOut;
        internal Grid gridContentDocOut;
        internal ToolBar toolDocOut;
        /// <summary>
        /// toolDocOutName is a TextBlock label, while toolTextDocOutName beside it is a ComboBox
        /// and toolTextDocOutFile is a TextBox, so the toolText prefix alone does not tell which
        /// type a control has.
        /// </summary>
        internal TextBlock toolDocOutName;
        internal ComboBox toolTextDocOutName;
        internal Separator sepDocOutName;
        internal Button toolDocOutFile;
        internal TextBox toolTextDocOutFile;
        internal Separator sepDocOutFile;
        internal Button toolDocOutSend;
        internal Separator sepDocOutSend;
        internal Button toolDocOutStampSave;
        internal Button toolDocOutStamp;
        internal Separator toolSeparatorDocOut;
        /// <summary>
        /// The outgoing flow has seven stage pairs (Pretest, Format, Sign, Encrypt, Send, Db and
        /// Tech). No collection ties them together, so adding a stage needs new fields and markup.
        /// </summary>
        internal StackPanel toolStackDocOutPretest;
        internal Image toolImageDocOutPretest;
        internal StackPanel toolStackDocOutFormat;
        internal Image toolImageDocOutFormat;
        internal StackPanel toolStackDocOutSign;
        internal Image toolImageDocOutSign;
        internal StackPanel toolStackDocOutEncrypt;
        internal Image toolImageDocOutEncrypt;
        internal StackPanel toolStackDocOutSend;
        internal Image toolImageDocOutSend;
        internal StackPanel toolStackDocOutDb;
        internal Image toolImageDocOutDb;
        internal StackPanel toolStackDocOutTech;
        internal Image toolImageDocOutTech;
        internal ToolBar toolDocOutShow;
        internal Button toolDocOutShowAll;
        internal Image toolImageDocOutShowAll;
        internal Button toolDocOutShowDate;
        internal Image toolImageDocOutShowDate;
        internal DatePicker toolPickerDocOutShowDateStart;
        internal DatePicker toolPickerDocOutShowDateEnd;
        internal Button toolDocOutShowStatus;
        internal Image toolImageDocOutShowStatus;
        internal ComboBox toolComboDocOutShowStatus;
        internal ToolBar toolDocOutPage;
        internal DigitBox toolDocOutPageNumber;
        internal Button toolDocOutPageFind;
        internal Image toolImageDocOutPageFind;
        internal Button toolDocOutPageFirst;
        internal Button toolDocOutPagePrevious;
        internal Button toolDocOutPageNext;
        internal Button toolDocOutPageFinish;
        internal ComboBox toolComboDocOutPageSize;
        internal ListView lstDocOut;
        internal ToolBar toolTechOut;
        internal Button toolTechOutSave;
        internal Button toolTechOutStampSave;
        internal Button toolTechOutStamp;
        internal Separator toolSeparatorTechOut;
        internal StackPanel toolStackTechOutReceive;
        internal Image toolImageTechOutReceive;
        internal StackPanel toolStackTechOutSign;
        internal Image toolImageTechOutSign;
        internal StackPanel toolStackTechOutFormat;
        internal Image toolImageTechOutFormat;
        internal ListView lstTechOut;
        /// <summary>
        /// The FCSM document tab has nine stage pairs, four for the document (Format, Sign, Send
        /// and Db) and five for its technical part (Receive, Format, Sign, Stamp and Db), plus a
        /// toolFcsmEncrypt CheckBox whose IsChecked is bool? like the others.
        /// </summary>
        internal TabItem tabDocFcsm;
        internal Grid gridContentFcsm;
        internal ToolBar toolDocFcsm;
        internal Button toolDocFcsmFile;
        internal TextBox toolTextDocFcsmFile;
        internal CheckBox toolFcsmEncrypt;
        internal Button toolDocFcsmSend;
        internal Separator toolSeparatorDocFcsm;
        internal StackPanel toolStackDocFcsmFormat;
        internal Image toolImageDocFcsmFormat;
        internal StackPanel toolStackDocFcsmSign;
        internal Image toolImageDocFcsmSign;
        internal StackPanel toolStackDocFcsmSend;
        internal Image toolImageDocFcsmSend;
        internal StackPanel toolStackDocFcsmDb;
        internal Image toolImageDocFcsmDb;
        internal StackPanel toolStackDocFcsmTechReceive;
        internal Image toolImageDocFcsmTechReceive;
        internal StackPanel toolStackDocFcsmTechFormat;
        internal Image toolImageDocFcsmTechFormat;
        internal StackPanel toolStackDocFcsmTechSign;
        internal Image toolImageDocFcsmTechSign;
        internal StackPanel toolStackDocFcsmTechStamp;
        internal Image toolImageDocFcsmTechStamp;
        internal StackPanel toolStackDocFcsmTechDb;
        internal Image toolImageDocFcsmTechDb;
        internal ToolBar toolDocFcsmShow;
        internal Button toolDocFcsmShowAll;
        internal Image toolImageDocFcsmShowAll;
        internal Button toolDocFcsmShowDate;
        internal Image toolImageDocFcsmShowDate;
        internal DatePicker toolPickerDocFcsmShowDateStart;
        internal DatePicker toolPickerDocFcsmShowDateEnd;
        internal Button toolDocFcsmShowStatus;
        internal Image toolImageDocFcsmShowStatus;
        internal ComboBox toolComboDocFcsmShowStatus;
        internal ToolBar toolDocFcsmPage;
        internal DigitBox toolDocFcsmPageNumber;
        internal Button toolDocFcsmPageFind;
        internal Image toolImageDocFcsmPageFind;
        internal Button toolDocFcsmPageFirst;
        internal Button toolDocFcsmPagePrevious;
        internal Button toolDocFcsmPageNext;
        internal Button toolDocFcsmPageFinish;
        internal ComboBox toolComboDocFcsmPageSize;
        internal ListView lstDocFcsm;
        /// <summary>
        /// The FCSM technical toolbar has a fourth button, toolTechFcsmNote, and a single stage
        /// pair, Receive, where the other technical toolbars have three.
        /// </summary>
        internal ToolBar toolTechFcsm;
        internal Button toolTechFcsmSave;
        internal Button toolTechFcsmStampSave;
        internal Button toolTechFcsmStamp;
        internal Button toolTechFcsmNote;
        internal Separator toolSeparatorTechFcsm;
        internal StackPanel toolStackTechFcsmReceive;
        internal Image toolImageTechFcsmReceive;
        internal ListView lstTechFcsm;
        /// <summary>
        /// Like the outgoing tab, the fraud tab has a file box and a send button; it has four stage
        /// pairs (Format, Sign, Encrypt and Send).
        /// </summary>
        internal TabItem tabDocFraud;
        internal Grid gridContentFraud;
        internal ToolBar toolDocFraud;
        internal Button toolDocFraudFile;
        internal TextBox toolTextDocFraudFile;
        internal Button toolDocFraudSend;
        internal Button toolDocFraudStampSave;
        internal Button toolDocFraudStamp;
        internal Separator toolSeparatorDocFraud;
        internal StackPanel toolStackDocFraudFormat;
        internal Image toolImageDocFraudFormat;
        internal StackPanel toolStackDocFraudSign;
        internal Image toolImageDocFraudSign;
        internal StackPanel toolStackDocFraudEncrypt;
        internal Image toolImageDocFraudEncrypt;
        internal StackPanel toolStackDocFraudSend;
        internal Image toolImageDocFraudSend;
        internal ListView lstDocFraud;
        internal ToolBar toolTechFraud;
        internal Button toolTechFraudSave;
        internal Button toolTechFraudStampSave;
        internal Button toolTechFraudStamp;
        internal Separator toolSeparatorTechFraud;
        internal StackPanel toolStackTechFraudReceive;
        internal Image toolImageTechFraudReceive;
        internal StackPanel toolStackTechFraudSign;
        internal Image toolImageTechFraudSign;
        internal StackPanel toolStackTechFraudFormat;
        internal Image toolImageTechFraudFormat;
        internal ListView lstTechFraud;
        /// <summary>
        /// Each channel's configuration tab follows one layout: a mode list, partner and group
        /// lists in a left grid beside a GridSplitter, and tabs for all partners, all groups and
        /// folders. STAR repeats it exactly, SSP leaves out the group parts, and FCSM keeps only
        /// the mode list and a folder tab.
        /// </summary>
        internal TabItem tabConfigMIG;
        internal Grid gridLeftConfigMIG;
        internal ListBox lstModeConfigMIG;
        internal TextBlock txtConfigMIGPartner;
        internal ListBox lstConfigMIGPartner;
        internal TextBlock txtConfigMIGGroup;
        internal ListBox lstConfigMIGGroup;
        internal GridSplitter splitVertConfigMIG;
        internal TabControl tabControlConfigMIG;
        internal TabItem tabConfigMIGPartnerAll;
        internal Grid gridContentConfigMIGPartnerAll;
        internal ToolBar toolConfigMIGPartnerAll;
        internal Button toolConfigMIGPartnerAllSave;
        internal Button toolConfigMIGPartnerAllSelectCompany;
        internal Button toolConfigMIGPartnerAllSelectAll;
        internal Button toolConfigMIGPartnerAllUnselect;
        /// <summary>
        /// ListView.SelectedItems is a live list, so changing the selection while enumerating it
        /// throws InvalidOperationException; copying it first, for example with
        /// Cast&lt;object&gt;().ToList(), avoids that.
        /// </summary>
        internal ListView lstConfigMIGPartnerAll;
        internal ListView lstConfigMIGPartnerAllGroup;
        internal TabItem tabConfigMIGGroupAll;
        internal Grid gridContentConfigMIGGroupAll;
        internal ToolBar toolConfigMIGGroupAll;
        /// <summary>
        /// The Text of this box can be empty or only spaces; string.IsNullOrWhiteSpace catches both
        /// cases before the text is used as a group name.
        /// </summary>
        internal TextBox toolTextConfigMIGGroupAll;
        internal Button toolConfigMIGGroupAllAdd;
        internal Button toolConfigMIGGroupAllDelete;
        internal ListView lstConfigMIGGroupAll;
        internal ToolBar toolConfigMIGGroupAllPartner;
        internal Button toolConfigMIGGroupAllPartnerSave;
        internal Button toolConfigMIGGroupAllPartnerSelectCompany;
        internal Button toolConfigMIGGroupAllPartnerSelectAll;
        internal Button toolConfigMIGGroupAllPartnerUnselect;
        internal ListView lstConfigMIGGroupAllPartner;
        internal TabItem tabConfigMIGFolder;
        internal Button toolConfigMIGFolderSave;
        internal Button toolConfigMIGFolderClear;
        internal Button toolConfigMIGFolderSampleExport;
        internal Button toolConfigMIGFolderSampleImport;
        internal TextBox txtConfigMIGFolder;
        /// <summary>
        /// Each folder block is a StackPanel with a CheckBox and TextBlocks named by a prefix and a
        /// stage. RKI, RND and TRF have twelve TextBlocks each, while NFD has eleven and has no
        /// unwork_format entry.
        /// </summary>
        internal StackPanel spConfigMIGFolderRKI;
        internal CheckBox checkConfigMIGFolderRKI;
        /// <summary>
        /// A TextBlock displays text and cannot be edited by the user, so these stage fields show
        /// values rather than take input.
        /// </summary>
        internal TextBlock rki_init_out;
        internal TextBlock rki_sign_out;
        internal TextBlock rki_encrypt_out;
        internal TextBlock rki_send_out;
        internal TextBlock rki_unwork_format;
        internal TextBlock rki_unwork_sign;
        internal TextBlock rki_unwork_encrypt;
        internal TextBlock rki_unwork_other;
        internal TextBlock rki_init_in;
        internal TextBlock rki_sign_in;
        internal TextBlock rki_encrypt_in;
        internal TextBlock rki_service;
        internal StackPanel spConfigMIGFolderRND;
        internal CheckBox checkConfigMIGFolderRND;
        internal TextBlock rnd_init_out;
        internal TextBlock rnd_sign_out;
        internal TextBlock rnd_encrypt_out;
        internal TextBlock rnd_send_out;
        internal TextBlock rnd_unwork_format;
        internal TextBlock rnd_unwork_sign;
        internal TextBlock rnd_unwork_encrypt;
        internal TextBlock rnd_unwork_other;
        internal TextBlock rnd_init_in;
        internal TextBlock rnd_sign_in;
        internal TextBlock rnd_encrypt_in;
        internal TextBlock rnd_service;
        internal StackPanel spConfigMIGFolderTRF;
        internal CheckBox checkConfigMIGFolderTRF;
        internal TextBlock trf_init_out;
        internal TextBlock trf_sign_out;
        internal TextBlock trf_encrypt_out;
        internal TextBlock trf_send_out;
        internal TextBlock trf_unwork_format;
        internal TextBlock trf_unwork_sign;
        internal TextBlock trf_unwork_encrypt;
        internal TextBlock trf_unwork_other;
        internal TextBlock trf_init_in;
        internal TextBlock trf_sign_in;
        internal TextBlock trf_encrypt_in;
        internal TextBlock trf_service;
        internal StackPanel spConfigMIGFolderNFD;
        internal CheckBox checkConfigMIGFolderNFD;
        internal TextBlock nfd_init_out;
        internal TextBlock nfd_sign_out;
        internal TextBlock nfd_encrypt_out;
        internal TextBlock nfd_send_out;
        internal TextBlock nfd_unwork_sign;
        internal TextBlock nfd_unwork_encrypt;
        internal TextBlock nfd_unwork_other;
        internal TextBlock nfd_init_in;
        internal TextBlock nfd_sign_in;
        internal TextBlock nfd_encrypt_in;
        internal TextBlock nfd_service;
        internal TabItem tabConfigMIGFolderEmpty;
        internal TabItem tabConfigSTAR;
        internal Grid gridLeftConfigSTAR;
        internal ListBox lstModeConfigSTAR;
        internal TextBlock txtConfigSTARPartner;
        internal ListBox lstConfigSTARPartner;
        internal TextBlock txtConfigSTARGroup;
        internal ListBox lstConfigSTARGroup;
        internal GridSplitter splitVertConfigSTAR;
        internal TabControl tabControlConfigSTAR;
        internal TabItem tabConfigSTARPartnerAll;
        internal Grid gridContentConfigSTARPartnerAll;
        internal ToolBar toolConfigSTARPartnerAll;
        internal Button toolConfigSTARPartnerAllSave;
        internal Button toolConfigSTARPartnerAllSelectCompany;
        internal Button toolConfigSTARPartnerAllSelectAll;
        internal Button toolConfigSTARPartnerAllUnselect;
        internal ListView lstConfigSTARPartnerAll;
        internal ListView lstConfigSTARPartnerAllGroup;
        internal TabItem tabConfigSTARGroupAll;
        internal Grid gridContentConfigSTARGroupAll;
        internal ToolBar toolConfigSTARGroupAll;
        internal TextBox toolTextConfigSTARGroupAll;
        internal Button toolConfigSTARGroupAllAdd;
        internal Button toolConfigSTARGroupAllDelete;
        internal ListView lstConfigSTARGroupAll;
        internal ToolBar toolConfigSTARGroupAllPartner;
        internal Button toolConfigSTARGroupAllPartnerSave;
        internal Button toolConfigSTARGroupAllPartnerSelectCompany;
        internal Button toolConfigSTARGroupAllPartnerSelectAll;
        internal Button toolConfigSTARGroupAllPartnerUnselect;
        internal ListView lstConfigSTARGroupAllPartner;
        internal TabItem tabConfigSTARFolder;
        internal Button toolConfigSTARFolderSave;
        internal Button toolConfigSTARFolderClear;
        internal Button toolConfigSTARFolderSampleExport;
        internal Button toolConfigSTARFolderSampleImport;
        internal TextBox txtConfigSTARFolder;
        /// <summary>
        /// STAR has two folder blocks, STAR and STARZenith, each with the same twelve stage
        /// TextBlocks as the RKI block.
        /// </summary>
        internal StackPanel spConfigSTARFolderSTAR;
        internal CheckBox checkConfigSTARFolderSTAR;
        internal TextBlock star_init_out;
        internal TextBlock star_sign_out;
        internal TextBlock star_encrypt_out;
        internal TextBlock star_send_out;
        internal TextBlock star_unwork_format;
        internal TextBlock star_unwork_sign;
        internal TextBlock star_unwork_encrypt;
        internal TextBlock star_unwork_other;
        internal TextBlock star_init_in;
        internal TextBlock star_sign_in;
        internal TextBlock star_encrypt_in;
        internal TextBlock star_service;
        internal StackPanel spConfigSTARFolderSTARZenith;
        internal CheckBox checkConfigSTARFolderSTARZenith;
        internal TextBlock starzenith_init_out;
        internal TextBlock starzenith_sign_out;
        internal TextBlock starzenith_encrypt_out;
        internal TextBlock starzenith_send_out;
        internal TextBlock starzenith_unwork_format;
        internal TextBlock starzenith_unwork_sign;
        internal TextBlock starzenith_unwork_encrypt;
        internal TextBlock starzenith_unwork_other;
        internal TextBlock starzenith_init_in;
        internal TextBlock starzenith_sign_in;
        internal TextBlock starzenith_encrypt_in;
        internal TextBlock starzenith_service;
        internal TabItem tabConfigSTARFolderEmpty;
        internal TabItem tabConfigSSP;
        internal Grid gridLeftConfigSSP;
        internal ListBox lstModeConfigSSP;
        internal TextBlock txtConfigSSPPartner;
        internal ListBox lstConfigSSPPartner;
        internal GridSplitter splitVertConfigSSP;
        internal TabControl tabControlConfigSSP;
        internal TabItem tabConfigSSPPartnerAll;
        internal Grid gridContentConfigSSPPartnerAll;
        internal ToolBar toolConfigSSPPartnerAll;
        internal Button toolConfigSSPPartnerAllSave;
        internal Button toolConfigSSPPartnerAllSelectCompany;
        internal Button toolConfigSSPPartnerAllSelectAll;
        internal Button toolConfigSSPPartnerAllUnselect;
        internal ListView lstConfigSSPPartnerAll;
        internal TabItem tabConfigSSPFolder;
        internal Button toolConfigSSPFolderSave;
        internal Button toolConfigSSPFolderClear;
        internal Button toolConfigSSPFolderSampleExport;
        internal Button toolConfigSSPFolderSampleImport;
        internal TextBox txtConfigSSPFolder;
        /// <summary>
        /// SSP has one folder block with the full set of twelve stage TextBlocks.
        /// </summary>
        internal StackPanel spConfigSSPFolderSSP;
        internal CheckBox checkConfigSSPFolderSSP;
        internal TextBlock ssp_init_out;
        internal TextBlock ssp_sign_out;
        internal TextBlock ssp_encrypt_out;
        internal TextBlock ssp_send_out;
        internal TextBlock ssp_unwork_format;
        internal TextBlock ssp_unwork_sign;
        internal TextBlock ssp_unwork_encrypt;
        internal TextBlock ssp_unwork_other;
        internal TextBlock ssp_init_in;
        internal TextBlock ssp_sign_in;
        internal TextBlock ssp_encrypt_in;
        internal TextBlock ssp_service;
        internal TabItem tabConfigSSPFolderEmpty;
        internal TabItem tabConfigFCSM;
        internal Grid gridLeftConfigFCSM;
        internal ListBox lstModeConfigFCSM;
        internal GridSplitter splitVertConfigFCSM;
        internal TabControl tabControlConfigFCSM;
        internal TabItem tabConfigFCSMFolder;
        internal Button toolConfigFCSMFolderSave;
        /// <summary>
        /// The FCSM folder block holds only its StackPanel and CheckBox, with no stage TextBlocks,
        /// and its tab has only a Save button.
        /// </summary>
        internal StackPanel spConfigFCSMFolderFCSM;
        internal CheckBox checkConfigFCSMFolderFCSM;
        /// <summary>
        /// The notary inputs sit in GroupBoxes: document type, date and register; two sets of three
        /// name boxes; a blank series and number; and two sample check boxes. The result area has
        /// four StackPanels that each pair an Image with a description TextBox, plus an info box
        /// and the Signature and Stamp buttons.
        /// </summary>
        internal TabItem tabNotary;
        internal ToolBar toolNotary;
        internal Button toolNotaryView;
        internal Button toolNotaryClear;
        internal Button toolNotaryReport;
        internal Button toolNotaryTest;
        internal GroupBox gbDoc;
        internal ComboBox cbType;
        internal DatePicker pickerDate;
        internal TextBox txtReestr;
        internal GroupBox gbNotarius;
        internal TextBox txtNotariusF;
        internal TextBox txtNotariusN;
        internal TextBox txtNotariusO;
        internal GroupBox gbVrio;
        internal TextBox txtVrioF;
        internal TextBox txtVrioN;
        internal TextBox txtVrioO;
        internal GroupBox gbBlank;
        internal TextBox txtSeries;
        /// <summary>
        /// txtSeries and txtNumber are TextBoxes, so their Text is a string even when it holds only
        /// digits; int.TryParse turns it into a number and returns false, rather than throwing, for
        /// letters or an empty box.
        /// </summary>
        internal TextBox txtNumber;
        internal GroupBox gbSample;
        internal CheckBox checkSignature;
        internal CheckBox checkStamp;
        internal GroupBox gbResult;
        internal StackPanel spInfo;
        internal TextBox txtInfo;
        internal StackPanel spResult;
        internal Image imgResult;
        internal TextBox txtResultDescription;
        internal StackPanel spNotarius;
        internal Image imgNotarius;
        internal TextBox txtNotariusDescription;
        internal StackPanel spVRIO;
        internal Image imgVrio;
        internal TextBox txtVrioDescription;
        internal StackPanel spBlank;
        internal Image imgBlank;
        internal TextBox txtBlankDescription;
        internal StackPanel spStamp;
        internal Button Signature;
        internal Button Stamp;
        internal TabItem tabVisualSTAR;
        internal VisualStar ctrlVisualStar;
        internal TabItem tabEmpty;
        /// <summary>
        /// statusInfo is a Button and statusInfoImg is a separate Image field, so the picture can
        /// be replaced without touching the button.
        /// </summary>
        internal StatusBar statusMain;
        internal Button statusInfo;
        internal Image statusInfoImg;
        /// <summary>
        /// The status bar has one progress bar for the overall run plus one per channel, each with
        /// Draft, Good and Bad counters for the incoming, outgoing and technical flows.
        /// </summary>
        internal StatusBarItem _progressAuto;
        /// <summary>
        /// WPF ProgressBar coerces Value into the range Minimum to Maximum, which is 0 to 100
        /// unless changed, so 150 shows a full bar and -5 an empty one. To show 30 of 120 items as
        /// a quarter, either set Maximum to 120 and Value to 30, or set Value to 30 * 100 / 120 =
        /// 25.
        /// </summary>
        internal ProgressBar _progressBar;
        internal StatusBarItem AutoMIG;
        internal ProgressBar _progressBarMIG;
        /// <summary>
        /// Label.Content is typed as object, so a counter shown here is whatever object is assigned
        /// and a number appears through its ToString(); reading it back as a number needs a cast or
        /// a parse.
        /// </summary>
        internal Label AutoInDraftMIG;
        internal Label AutoOutDraftMIG;
        internal Label AutoTechDraftMIG;
        internal Label AutoInGoodMIG;
        internal Label AutoOutGoodMIG;
        internal Label AutoTechGoodMIG;
        internal Label AutoInBadMIG;
        internal Label AutoOutBadMIG;
        internal Label AutoTechBadMIG;
        internal StatusBarItem AutoSTAR;
        internal ProgressBar _progressBarSTAR;
        internal Label AutoInDraftSTAR;
        internal Label AutoOutDraftSTAR;
        internal Label AutoTechDraftSTAR;
        internal Label AutoInGoodSTAR;
        internal Label AutoOutGoodSTAR;
        internal Label AutoTechGoodSTAR;
        internal Label AutoInBadSTAR;
        internal Label AutoOutBadSTAR;
        internal Label AutoTechBadSTAR;
        internal StatusBarItem AutoSSP;
        internal ProgressBar _progressBarSSP;
        internal Label AutoInDraftSSP;
        internal Label AutoOutDraftSSP;
        internal Label AutoTechDraftSSP;
        internal Label AutoInGoodSSP;
        internal Label AutoOutGoodSSP;
        internal Label AutoTechGoodSSP;
        internal Label AutoInBadSSP;
        internal Label AutoOutBadSSP;
        internal Label AutoTechBadSSP;
        internal StatusBarItem AutoFCSM;
        internal ProgressBar _progressBarFCSM;
        internal Label AutoInDraftFCSM;
        internal Label AutoOutDraftFCSM;
        internal Label AutoTechDraftFCSM;
        internal Label AutoInGoodFCSM;
        internal Label AutoOutGoodFCSM;
        internal Label AutoTechGoodFCSM;
        internal Label AutoInBadFCSM;
        internal Label AutoOutBadFCSM;
        internal Label AutoTechBadFCSM;
        /// <summary>
        /// labStatus and labRowCount are also Labels whose Content takes any object; a row count
        /// assigned as an int is shown as its decimal digits, for example 1250 as "1250".
        /// </summary>
        internal Label labStatus;
        internal Label labRowCount;

        #endregion
    }
}
