/*
 * Builds a radio on-air management program in the MFC style from hand-made runtime-class
 * descriptors and message maps, then implements the handlers those tables point to. Main registers
 * the app object and calls AppInitInstance. That call creates the main MDI frame, six split child
 * frames, a document with its view, hidden Info and PFL frames and a recorder window, and then
 * WinAppRun takes over. Tree controls keep heap pointers in each item's data, so whoever deletes
 * an item also frees that pointer. Play lists live in s_playLists, indexed by the ID stored in a
 * left-tree item and remembered by the right view.
 */
using System.Collections.Generic;
using System.IO;

internal unsafe partial class Module1
{
    /// <summary>
    /// Each inner list holds the lines of one loaded play list file. The outer index is the ID
    /// written into the left tree item by PlayListRightViewLoadPlayList and read back by
    /// PlayListRightViewShowPlayList and PlayListRightViewRemoveItem. Outer entries are only ever
    /// added, so an index stays valid for the rest of the run.
    /// </summary>
    static readonly List<List<string>> s_playLists = new();

    /// <summary>
    /// Each descriptor passes the class name, the object size, a factory or null, the base-class
    /// link and the virtual slots it overrides; the Fn type argument names the class whose slot the
    /// handler fills. Classes with a null factory are built through Construct or NewDialog instead,
    /// and NewDialog allocates exactly the size given here.
    /// </summary>
    internal static CRuntimeClass* AppClass() => RuntimeClass("COnAirManagementApp", 64, null, &CObjectClass, Fn<COnAirManagementApp>(V.GetMessageMap, &AppGetMessageMap), Fn<COnAirManagementApp>(V.Destructor, &AppRelease));
    internal static CRuntimeClass* MainFrameClass() => RuntimeClass("CMainFrame", 240, &MainFrameCreateObject, &MainFrameGetBaseClass, Fn<CMainFrame>(V.GetMessageMap, &MainFrameGetMessageMap), Fn<CMainFrame>(V.PreCreateWindow, &MainFramePreCreateWindow), Fn<CMDIFrameWnd>(V.Destructor, &MdiFrameRelease));
    internal static CRuntimeClass* BlocksFrameClass() => RuntimeClass("CBlocksFrame", 700, &CreateBlocksFrameObject, &BlocksFrameGetBaseClass, Fn<CBlocksFrame>(V.GetMessageMap, &BlocksFrameGetMessageMap), Fn<CBlocksFrame>(V.OnCreateClient, &BlocksFrameOnCreateClient), Fn<CMDIChildWnd>(V.Destructor, &MdiChildRelease));
    internal static CRuntimeClass* BlocksLeftClass() => RuntimeClass("CBlocksLeft", 180, &CreateBlocksLeftObject, &BlocksLeftGetBaseClass, Fn<CBlocksLeft>(V.GetMessageMap, &BlocksLeftGetMessageMap), Fn<CBlocksLeft>(V.OnDraw, &BlocksLeftOnDraw));
    internal static CRuntimeClass* DigitalLeftViewClass() => RuntimeClass("CDigitalLeftView", 164, &CreateDigitalLeftViewObject, &DigitalLeftViewGetBaseClass, Fn<CDigitalLeftView>(V.GetMessageMap, &DigitalLeftViewGetMessageMap), Fn<CDigitalLeftView>(V.OnDraw, &DigitalLeftViewOnDraw), Fn<CDigitalLeftView>(V.OnDragOver, &DigitalLeftViewOnDragOver), Fn<CDigitalLeftView>(V.OnDrop, &DigitalLeftViewOnDrop), Fn<CTreeView>(V.Destructor, &TreeViewRelease));
    internal static CRuntimeClass* DrmHtmlClass() => RuntimeClass("CDRMHtml", 304, &CreateDrmHtmlObject, &DrmHtmlGetBaseClass, Fn<CDRMHtml>(V.GetMessageMap, &DrmHtmlGetMessageMap), Fn<CDRMHtml>(V.DoDataExchange, &DrmHtmlDoDataExchange));
    internal static CRuntimeClass* HtmlInfoClass() => RuntimeClass("CHtmlInfo", 344, &CreateHtmlInfoObject, &HtmlInfoGetBaseClass, Fn<CHtmlInfo>(V.GetMessageMap, &HtmlInfoGetMessageMap), Fn<CHtmlInfo>(V.OnCreateClient, &HtmlInfoOnCreateClient));
    internal static CRuntimeClass* InstrumentalFrameClass() => RuntimeClass("CInstrumentalFrame", 700, &CreateInstrumentalFrameObject, &InstrumentalFrameGetBaseClass, Fn<CInstrumentalFrame>(V.GetMessageMap, &InstrumentalFrameGetMessageMap), Fn<CInstrumentalFrame>(V.OnCreateClient, &InstrumentalFrameOnCreateClient));
    /// <summary>
    /// The drop slot is filled with DigitalLeftViewDropItem, a handler written for
    /// CDigitalLeftView. JinglesOnAirLeftView does the same, so both views rely on the drag-data
    /// pointer at offset 152 that the handler reads.
    /// </summary>
    internal static CRuntimeClass* InstrumentalLeftViewClass() => RuntimeClass("CInstrumentalLeftView", 184, &CreateInstrumentalLeftViewObject, &InstrumentalLeftViewGetBaseClass, Fn<CInstrumentalLeftView>(V.GetMessageMap, &InstrumentalLeftViewGetMessageMap), Fn<CInstrumentalLeftView>(V.OnDraw, &InstrumentalLeftViewOnDraw), Fn<CInstrumentalLeftView>(V.OnDragEnter, &InstrumentalLeftViewOnDragEnter), Fn<CDigitalLeftView>(V.OnDrop, &DigitalLeftViewDropItem), Fn<CInstrumentalLeftView>(V.OnInitialUpdate, &InstrumentalLeftViewOnInitialUpdate));
    internal static CRuntimeClass* JinglesClass() => RuntimeClass("CJingles", 564, null, &CDialogClass, Fn<CJingles>(V.GetMessageMap, &JinglesGetMessageMap), Fn<CJingles>(V.DoDataExchange, &JinglesDoDataExchange));
    internal static CRuntimeClass* JinglesFrameClass() => RuntimeClass("CJinglesFrame", 700, &CreateJinglesFrameObject, &JinglesFrameGetBaseClass, Fn<CJinglesFrame>(V.GetMessageMap, &JinglesFrameGetMessageMap), Fn<CJinglesFrame>(V.OnCreateClient, &JinglesFrameOnCreateClient));
    internal static CRuntimeClass* JinglesLeftViewClass() => RuntimeClass("CJinglesLeftView", 164, &CreateJinglesLeftViewObject, &JinglesLeftViewGetBaseClass, Fn<CJinglesLeftView>(V.GetMessageMap, &JinglesLeftViewGetMessageMap), Fn<CJinglesLeftView>(V.OnDraw, &JinglesLeftViewOnDraw), Fn<CJinglesLeftView>(V.OnInitialUpdate, &JinglesLeftViewOnInitialUpdate));
    internal static CRuntimeClass* JinglesOnAirFrameClass() => RuntimeClass("CJinglesOnAirFrame", 700, &CreateJinglesOnAirFrameObject, &JinglesOnAirFrameGetBaseClass, Fn<CJinglesOnAirFrame>(V.GetMessageMap, &JinglesOnAirFrameGetMessageMap), Fn<CJinglesOnAirFrame>(V.OnCreateClient, &JinglesOnAirFrameOnCreateClient));
    internal static CRuntimeClass* JinglesOnAirLeftViewClass() => RuntimeClass("CJinglesOnAirLeftView", 180, &CreateJinglesOnAirLeftViewObject, &JinglesOnAirLeftViewGetBaseClass, Fn<CJinglesOnAirLeftView>(V.GetMessageMap, &JinglesOnAirLeftViewGetMessageMap), Fn<CJinglesOnAirLeftView>(V.OnDraw, &JinglesOnAirLeftViewOnDraw), Fn<CJinglesOnAirLeftView>(V.OnDragEnter, &JinglesOnAirLeftViewOnDragEnter), Fn<CDigitalLeftView>(V.OnDrop, &DigitalLeftViewDropItem));
    internal static CRuntimeClass* MusicClass() => RuntimeClass("CMusic", sizeof(CMusic), null, &CDialogClass, Fn<CMusic>(V.GetMessageMap, &MusicGetMessageMap), Fn<CMusic>(V.DoDataExchange, &MusicDoDataExchange));
    internal static CRuntimeClass* MusicDeadlineClass() => RuntimeClass("CMusicDeadline", sizeof(CMusicDeadline), null, &MusicDeadlineGetBaseClass, Fn<CMusicDeadline>(V.GetMessageMap, &MusicDeadlineGetMessageMap), Fn<CMusicDeadline>(V.DoDataExchange, &MusicDeadlineDoDataExchange));
    internal static CRuntimeClass* AboutDlgClass() => RuntimeClass("CAboutDlg", 116, null, &CDialogClass, Fn<CAboutDlg>(V.GetMessageMap, &AboutDlgGetMessageMap), Fn<CAboutDlg>(V.DoDataExchange, &AboutDlgDoDataExchange), Fn<CAboutDlg>(V.Destructor, &AboutDlgRelease));
    internal static CRuntimeClass* DocClass() => RuntimeClass("COnAirManagementDoc", 84, &CreateDocObject, &DocGetBaseClass, Fn<COnAirManagementDoc>(V.GetMessageMap, &DocGetMessageMap), Fn<COnAirManagementDoc>(V.OnNewDocument, &DocOnNewDocument), Fn<COnAirManagementDoc>(V.Serialize, &DocSerialize));
    internal static CRuntimeClass* ViewClass() => RuntimeClass("COnAirManagementView", 96, &CreateViewObject, &ViewGetBaseClass, Fn<COnAirManagementView>(V.GetMessageMap, &ViewGetMessageMap), Fn<COnAirManagementView>(V.PreCreateWindow, &ViewPreCreateWindow), Fn<COnAirManagementView>(V.OnInitialUpdate, &ViewOnInitialUpdate), Fn<COnAirManagementView>(V.OnPreparePrinting, &ViewOnPreparePrinting), Fn<COnAirManagementView>(V.OnBeginPrinting, &ViewOnBeginPrinting), Fn<COnAirManagementView>(V.OnEndPrinting, &ViewOnEndPrinting), Fn<CListView>(V.Destructor, &ListViewRelease));
    internal static CRuntimeClass* PflWndClass() => RuntimeClass("CPFLWnd", 336, &CreatePflWndObject, &PflWndGetBaseClass, Fn<CPFLWnd>(V.GetMessageMap, &PflWndGetMessageMap), Fn<CPFLWnd>(V.OnCreateClient, &PflWndOnCreateClient));
    internal static CRuntimeClass* PlayerButtonClass() => RuntimeClass("CPlayerButton", 88, null, &CWndClass, Fn<CPlayerButton>(V.GetMessageMap, &PlayerButtonGetMessageMap));
    internal static CRuntimeClass* PlayListClass() => RuntimeClass("CPlayList", 124, null, &CDialogClass, Fn<CPlayList>(V.GetMessageMap, &PlayListGetMessageMap), Fn<CPlayList>(V.DoDataExchange, &PlayListDoDataExchange));
    internal static CRuntimeClass* PlayListFrameClass() => RuntimeClass("CPlayListFrame", 856, &CreatePlayListFrameObject, &PlayListFrameGetBaseClass, Fn<CPlayListFrame>(V.GetMessageMap, &PlayListFrameGetMessageMap), Fn<CPlayListFrame>(V.OnCreateClient, &PlayListFrameOnCreateClient));
    internal static CRuntimeClass* PlayListLeftViewClass() => RuntimeClass("CPlayListLeftView", 184, &CreatePlayListLeftViewObject, &PlayListLeftViewGetBaseClass, Fn<CPlayListLeftView>(V.GetMessageMap, &PlayListLeftViewGetMessageMap), Fn<CPlayListLeftView>(V.OnDraw, &PlayListLeftViewOnDraw));
    internal static CRuntimeClass* PlayListRightViewClass() => RuntimeClass("CPlayListRightView", 196, &CreatePlayListRightViewObject, &PlayListRightViewGetBaseClass, Fn<CPlayListRightView>(V.GetMessageMap, &PlayListRightViewGetMessageMap), Fn<CPlayListRightView>(V.OnDraw, &PlayListRightViewOnDraw));
    internal static CRuntimeClass* RadioStationClass() => RuntimeClass("CRadioStation", 200, null, &CDialogClass, Fn<CRadioStation>(V.GetMessageMap, &RadioStationGetMessageMap), Fn<CRadioStation>(V.DoDataExchange, &RadioStationDoDataExchange));
    internal static CRuntimeClass* RecorderClass() => RuntimeClass("CRecorder", 124, null, &CWndClass, Fn<CRecorder>(V.GetMessageMap, &RecorderGetMessageMap), Fn<CRecorder>(V.PreTranslateMessage, &RecorderPreTranslateMessage));
    internal static CRuntimeClass* RecordingsFrameClass() => RuntimeClass("CRecordingsFrame", 700, &CreateRecordingsFrameObject, &RecordingsFrameGetBaseClass, Fn<CRecordingsFrame>(V.GetMessageMap, &RecordingsFrameGetMessageMap), Fn<CRecordingsFrame>(V.OnCreateClient, &RecordingsFrameOnCreateClient));
    internal static CRuntimeClass* RecordingsLeftViewClass() => RuntimeClass("CRecordingsLeftView", 168, &CreateRecordingsLeftViewObject, &RecordingsLeftViewGetBaseClass, Fn<CRecordingsLeftView>(V.GetMessageMap, &RecordingsLeftViewGetMessageMap), Fn<CRecordingsLeftView>(V.OnDraw, &RecordingsLeftViewOnDraw));
    internal static CRuntimeClass* RecordingTaskClass() => RuntimeClass("CRecordingTask", 236, null, &CDialogClass, Fn<CRecordingTask>(V.GetMessageMap, &RecordingTaskGetMessageMap), Fn<CRecordingTask>(V.DoDataExchange, &RecordingTaskDoDataExchange));
    internal static CRuntimeClass* BlocksClass() => RuntimeClass("CBlocks", sizeof(CBlocks), null, &CDialogClass, Fn<CBlocks>(V.GetMessageMap, &BlocksGetMessageMap), Fn<CBlocks>(V.DoDataExchange, &BlocksDoDataExchange), Fn<CBlocks>(V.OnInitDialog, &BlocksOnInitDialog));
    internal static CRuntimeClass* BlockDetailClass() => RuntimeClass("CBlockDetail", 172, null, &CDialogClass, Fn<CBlockDetail>(V.GetMessageMap, &BlockDetailGetMessageMap), Fn<CBlockDetail>(V.DoDataExchange, &BlockDetailDoDataExchange));

    /// <summary>
    /// Only the main frame gets a factory that allocates its own memory here; the Init helpers
    /// below construct into memory the caller passes in.
    /// </summary>
    static CObject* MainFrameCreateObject() => (CObject*)Construct((CMainFrame*)@new(240), MainFrameClass());
    internal static CBlocksFrame* BlocksFrameInit(CBlocksFrame* a) => Construct(a, BlocksFrameClass());
    internal static CBlocksLeft* BlocksLeftInit(CBlocksLeft* a) => Construct(a, BlocksLeftClass());
    internal static CDigitalLeftView* DigitalLeftViewInit(CDigitalLeftView* a) => Construct(a, DigitalLeftViewClass());
    internal static CDRMHtml* DrmHtmlInit(CDRMHtml* a) => Construct(a, DrmHtmlClass());
    internal static CHtmlInfo* HtmlInfoInit(CHtmlInfo* a) => Construct(a, HtmlInfoClass());
    internal static CInstrumentalFrame* InstrumentalFrameInit(CInstrumentalFrame* a) => Construct(a, InstrumentalFrameClass());
    internal static CInstrumentalLeftView* InstrumentalLeftViewInit(CInstrumentalLeftView* a) => Construct(a, InstrumentalLeftViewClass());
    internal static CJinglesFrame* JinglesFrameInit(CJinglesFrame* a) => Construct(a, JinglesFrameClass());
    internal static CJinglesLeftView* JinglesLeftViewInit(CJinglesLeftView* a) => Construct(a, JinglesLeftViewClass());
    internal static CJinglesOnAirFrame* JinglesOnAirFrameInit(CJinglesOnAirFrame* a) => Construct(a, JinglesOnAirFrameClass());
    internal static CJinglesOnAirLeftView* JinglesOnAirLeftViewInit(CJinglesOnAirLeftView* a) => Construct(a, JinglesOnAirLeftViewClass());
    internal static COnAirManagementDoc* DocInit(COnAirManagementDoc* a) => Construct(a, DocClass());
    internal static COnAirManagementView* ViewInit(COnAirManagementView* a) => Construct(a, ViewClass());
    internal static CPFLWnd* PflWndInit(CPFLWnd* a) => Construct(a, PflWndClass());
    internal static CPlayListFrame* PlayListFrameInit(CPlayListFrame* a) => Construct(a, PlayListFrameClass());
    internal static CPlayListLeftView* PlayListLeftViewInit(CPlayListLeftView* a) => Construct(a, PlayListLeftViewClass());
    internal static CPlayListRightView* PlayListRightViewInit(CPlayListRightView* a) => Construct(a, PlayListRightViewClass());
    internal static CRecordingsFrame* RecordingsFrameInit(CRecordingsFrame* a) => Construct(a, RecordingsFrameClass());
    internal static CRecordingsLeftView* RecordingsLeftViewInit(CRecordingsLeftView* a) => Construct(a, RecordingsLeftViewClass());

    /// <summary>
    /// The first argument links a base map that is searched after this one, and null ends the
    /// chain. Each On entry gives a message number, the handler and, where present, a control ID
    /// and a notification code. Seven left and right tree-view maps chain to
    /// DigitalLeftViewMessageMap and inherit its create, key, destroy, mouse and capture handlers.
    /// Entries for 273 are WM_COMMAND.
    /// </summary>
    internal static AFX_MSGMAP* BlockDetailMessageMap() => MessageMap(null, []);
    /// <summary>
    /// Control ID 1 is the dialog's OK button. The last entry takes WM_NOTIFY (78) from list
    /// control 1020 with code -155, LVN_KEYDOWN.
    /// </summary>
    internal static AFX_MSGMAP* BlocksMessageMap() => MessageMap(null, [On<CBlocks>(273, &BlocksOnOK, 1), On<CBlocks>(273, &BlocksOnFirstRadioClicked, IDC_BLOCK_RADIO1), On<CBlocks>(273, &BlocksOnSecondRadioClicked, IDC_BLOCK_RADIO2), On<CBlocks>(273, &BlocksOnCheckClicked, 1030), On<CBlocks>(78, &BlocksOnListKeyDown, 1020, unchecked((uint)-155))]);
    internal static AFX_MSGMAP* BlocksFrameMessageMap() => MessageMap(null, [On<CBlocksFrame>(273, &BlocksFrameNewBlock, ID_BLOCK_NEW), On<CBlocksFrame>(273, &BlocksFrameEditBlock, ID_BLOCK_EDIT)]);
    internal static AFX_MSGMAP* BlocksLeftMessageMap() => MessageMap(&DigitalLeftViewMessageMap, []);
    internal static AFX_MSGMAP* DigitalLeftViewMessageMap() => MessageMap(null, [On<CDigitalLeftView>(1, &DigitalLeftViewOnCreate), On<CDigitalLeftView>(256, &DigitalLeftViewOnKeyDown), On<CDigitalLeftView>(2, &DigitalLeftViewOnDestroy), On<CDigitalLeftView>(31, &DigitalLeftViewOnCancelMode), On<CDigitalLeftView>(0x215, &DigitalLeftViewOnCaptureChanged), On<CDigitalLeftView>(0x202, &DigitalLeftViewOnLButtonUp)]);
    internal static AFX_MSGMAP* DrmHtmlMessageMap() => MessageMap(null, [On<CDRMHtml>(1, &DrmHtmlOnCreate)]);
    internal static AFX_MSGMAP* HtmlInfoMessageMap() => MessageMap(null, [On<CHtmlInfo>(5, &HtmlInfoOnSize), On<CHtmlInfo>(273, &HtmlInfoMoveOffScreen, ID_HTMLINFO_HIDE)]);
    internal static AFX_MSGMAP* InstrumentalFrameMessageMap() => MessageMap(null, [On<CInstrumentalFrame>(273, &InstrumentalFrameDeleteItem, ID_INSTRUMENTAL_DELETE), On<CInstrumentalFrame>(273, &InstrumentalFrameEditMusic, ID_INSTRUMENTAL_MUSIC)]);
    /// <summary>
    /// This view's own key-down (256) handler is found before the one in the chained base map, so
    /// it replaces it.
    /// </summary>
    internal static AFX_MSGMAP* InstrumentalLeftViewMessageMap() => MessageMap(&DigitalLeftViewMessageMap, [On<CInstrumentalLeftView>(256, &InstrumentalLeftViewOnKeyDown)]);
    internal static AFX_MSGMAP* JinglesMessageMap() => MessageMap(null, [On<CJingles>(273, &JinglesOnValidate, 1), On<CJingles>(273, &JinglesOnIgnoredCommand, 2), On<CJingles>(273, &JinglesOnExit, IDC_JINGLE_EXIT)]);
    internal static AFX_MSGMAP* JinglesFrameMessageMap() => MessageMap(null, []);
    internal static AFX_MSGMAP* JinglesLeftViewMessageMap() => MessageMap(&DigitalLeftViewMessageMap, []);
    internal static AFX_MSGMAP* JinglesOnAirFrameMessageMap() => MessageMap(null, [On<CJinglesOnAirFrame>(273, &JinglesOnAirFrameEditJingle, ID_JINGLE_EDIT)]);
    internal static AFX_MSGMAP* JinglesOnAirLeftViewMessageMap() => MessageMap(&DigitalLeftViewMessageMap, []);
    internal static AFX_MSGMAP* MainFrameMessageMap() => MessageMap(null, [On<CMainFrame>(273, &MainFrameTileVertical, ID_WINDOW_TILE_VERT), On<CMainFrame>(273, &MainFrameTileHorizontal, ID_WINDOW_TILE_HORZ), On<CMainFrame>(16, &MainFrameOnClose), On<CMainFrame>(273, &MainFrameMusicDeadline, ID_MUSIC_DEADLINE), On<CMainFrame>(273, &MainFrameRadioStation, ID_RADIO_STATION)]);
    internal static AFX_MSGMAP* MusicMessageMap() => MessageMap(null, [On<CMusic>(277, &MusicOnVScroll), On<CMusic>(273, &MusicOnSelectionChange, 1002, 1), On<CMusic>(273, &MusicDeleteSelectedRow, IDC_MUSIC_DELETE), On<CMusic>(273, &MusicOnIgnoredCommand1, 1), On<CMusic>(273, &MusicOnIgnoredCommand2, IDC_MUSIC_BUTTON2), On<CMusic>(273, &MusicOnIgnoredCommand3, IDC_MUSIC_BUTTON3)]);
    internal static AFX_MSGMAP* MusicDeadlineMessageMap() => MessageMap(null, []);
    internal static AFX_MSGMAP* AppMessageMap() => MessageMap(null, [On<COnAirManagementApp>(273, &AppOnAppAbout, ID_APP_ABOUT)]);
    internal static AFX_MSGMAP* AboutDlgMessageMap() => MessageMap(null, []);
    internal static AFX_MSGMAP* DocMessageMap() => MessageMap(null, []);
    internal static AFX_MSGMAP* ViewMessageMap() => MessageMap(null, [On<COnAirManagementView>(125, &ViewOnStyleChanged), On<CView>(273, &ViewFilePrint, ID_FILE_PRINT)]);
    internal static AFX_MSGMAP* PflWndMessageMap() => MessageMap(null, [On<CPFLWnd>(274, &PflWndOnSysCommand)]);
    internal static AFX_MSGMAP* PlayerButtonMessageMap() => MessageMap(null, [On<CPlayerButton>(256, &PlayerButtonOnKeyDown), On<CPlayerButton>(257, &PlayerButtonOnKeyUp), On<CPlayerButton>(7, &PlayerButtonOnSetFocus), On<CPlayerButton>(10, &PlayerButtonOnEnable), On<CPlayerButton>(274, &PlayerButtonOnSysCommand), On<CPlayerButton>(2, &PlayerButtonOnDestroy)]);
    internal static AFX_MSGMAP* PlayListMessageMap() => MessageMap(null, []);
    internal static AFX_MSGMAP* PlayListFrameMessageMap() => MessageMap(null, [On<CPlayListFrame>(273, &PlayListFrameLoadPlayList, ID_PLAYLIST_LOAD), On<CPlayListFrame>(273, &PlayListFrameOpenInPfl, ID_PLAYLIST_PFL)]);
    /// <summary>
    /// 0xBC4E is WM_NOTIFY reflected back to the control itself, so the tree handles its own
    /// TVN_SELCHANGED (-402). In the right view's map, -3 is the double-click code.
    /// </summary>
    internal static AFX_MSGMAP* PlayListLeftViewMessageMap() => MessageMap(&DigitalLeftViewMessageMap, [On<CPlayListLeftView>(0xBC4E, &PlayListLeftViewOnSelChanged, 0, unchecked((uint)-402))]);
    internal static AFX_MSGMAP* PlayListRightViewMessageMap() => MessageMap(&DigitalLeftViewMessageMap, [On<CPlayListRightView>(256, &PlayListRightViewOnKeyDown), On<CPlayListRightView>(0xBC4E, &PlayListRightViewOnDoubleClick, 0, unchecked((uint)-3)), On<CPlayListRightView>(0xBC4E, &PlayListRightViewOnSelChanged, 0, unchecked((uint)-402))]);
    internal static AFX_MSGMAP* RadioStationMessageMap() => MessageMap(null, []);
    /// <summary>
    /// WM_RECORDER is the recorder's private message; WM_TIMER (275) goes to the plain CWnd
    /// handler.
    /// </summary>
    internal static AFX_MSGMAP* RecorderMessageMap() => MessageMap(null, [On<CRecorder>(WM_RECORDER, &RecorderOnRecorderMessage), On<CWnd>(275, &WndOnTimer)]);
    internal static AFX_MSGMAP* RecordingsFrameMessageMap() => MessageMap(null, [On<CRecordingsFrame>(273, &RecordingsFrameNewTask, ID_RECORDING_NEW), On<CRecordingsFrame>(273, &RecordingsFrameEditTask, ID_RECORDING_EDIT), On<CRecordingsFrame>(273, &RecordingsFrameDeleteTask, ID_RECORDING_DELETE)]);
    internal static AFX_MSGMAP* RecordingsLeftViewMessageMap() => MessageMap(&DigitalLeftViewMessageMap, []);
    internal static AFX_MSGMAP* RecordingTaskMessageMap() => MessageMap(null, [On<CRecordingTask>(273, &RecordingTaskOnOK, 1)]);

    /// <summary>
    /// Each of these five frames splits its client area through FrameSplit, with a tree view on the
    /// left and a CDRMHtml pane on the right. The create structure is not used.
    /// </summary>
    internal static int BlocksFrameOnCreateClient(CBlocksFrame* a, tagCREATESTRUCTA* cs) => FrameSplit((CFrameWnd*)a, BlocksLeftClass(), DrmHtmlClass());
    internal static int InstrumentalFrameOnCreateClient(CInstrumentalFrame* a, tagCREATESTRUCTA* cs) => FrameSplit((CFrameWnd*)a, InstrumentalLeftViewClass(), DrmHtmlClass());
    internal static int JinglesFrameOnCreateClient(CJinglesFrame* a, tagCREATESTRUCTA* cs) => FrameSplit((CFrameWnd*)a, JinglesLeftViewClass(), DrmHtmlClass());
    internal static int JinglesOnAirFrameOnCreateClient(CJinglesOnAirFrame* a, tagCREATESTRUCTA* cs) => FrameSplit((CFrameWnd*)a, JinglesOnAirLeftViewClass(), DrmHtmlClass());
    internal static int RecordingsFrameOnCreateClient(CRecordingsFrame* a, tagCREATESTRUCTA* cs) => FrameSplit((CFrameWnd*)a, RecordingsLeftViewClass(), DrmHtmlClass());

    internal static int PlayListFrameOnCreateClient(CPlayListFrame* a, tagCREATESTRUCTA* cs)
    {
        // The splitter sits at offset 240 of the frame, with pane (0,0) holding the left tree and
        // pane (0,1) the right tree. The left pane keeps the right one in m_pView. This must run
        // after FrameSplit, which creates both panes.
        FrameSplit((CFrameWnd*)a, PlayListLeftViewClass(), PlayListRightViewClass());
        ((CPlayListLeftView*)SplitterWndGetPane((CSplitterWnd*)((nint)a + 240), 0, 0))->m_pView = (CPlayListRightView*)SplitterWndGetPane((CSplitterWnd*)((nint)a + 240), 0, 1);
        return 1;
    }

    internal static int HtmlInfoOnCreateClient(CHtmlInfo* a, tagCREATESTRUCTA* cs)
    {
        *(long*)((nint)a + 232) = (int)ViewCreate(DrmHtmlClass(), *(int*)((nint)a + 32), 0xE900, null, 0, 0, cs->cx, cs->cy);
        return 1;
    }

    internal static int PflWndOnCreateClient(CPFLWnd* a, tagCREATESTRUCTA* cs)
    {
        // The trackbar has control ID 1001 and sits at (0,40), 200 by 20 pixels, with a tick every
        // 10 units. Its CWnd is embedded at offset 232 of the frame rather than allocated.
        CreateWindowExA((CWnd*)((nint)a + 232), "msctls_trackbar32", "", 0x50000000, *(int*)((nint)a + 32), 1001, 0, 40, 200, 20);
        SliderSetTicFreq((CSliderCtrl*)((nint)a + 232), 10);
        // The Play button (ID 1000, 80 by 30 at the top left) is a separately allocated
        // CPlayerButton, so its own message map handles its key, focus and enable messages. Its
        // pointer is kept at offset 316.
        var button = Construct((CPlayerButton*)@new(88), PlayerButtonClass());
        CreateWindowExA((CWnd*)button, "Button", "Play", 0x50000000, *(int*)((nint)a + 32), 1000, 0, 0, 80, 30);
        *(int*)((nint)a + 316) = (int)button;
        return 1;
    }

    /// <summary>
    /// Returns 1 for the space bar (32) or a function key F1 to F12 (virtual-key codes 112 to 123),
    /// and 0 otherwise. For example, 113 (F2) gives 1 and 65 gives 0.
    /// </summary>
    internal static int CheckKey(uint nChar) => nChar == 32 || nChar >= 112 && nChar <= 123 ? 1 : 0;

    static string TreeItemText(CTreeCtrl* a, _TREEITEM* hItem)
    {
        // Asks the tree (message 4364, TVM_GETITEMA, text mask only) to copy the item's label into
        // a 256-byte buffer. Longer labels come back cut to 255 characters plus the terminator.
        sbyte* text = stackalloc sbyte[256];
        var tv = new tagTVITEMA { hItem = hItem, mask = 1, pszText = text, cchTextMax = 256 };
        SendMessageA(a->m_hWnd, 4364, 0, &tv);
        return AnsiString(text);
    }

    /// <summary>
    /// The descriptor's recorded size must cover every field that handlers later reach through
    /// fixed offsets.
    /// </summary>
    static CDialog* NewDialog(CRuntimeClass* rc) => Construct((CDialog*)@new((uint)rc->m_nObjectSize), rc);

    static void RunDialog(CRuntimeClass* rc, uint nIDTemplate)
    {
        // Shows the dialog modally and frees it whatever the result; it serves dialogs whose
        // values are never read back.
        var dlg = NewDialog(rc);
        DialogDoModal(dlg, nIDTemplate);
        delete(dlg);
    }

    internal static int BlocksOnInitDialog(CBlocks* a)
    {
        // UpdateData with 0 moves the dialog's data into its controls before the list is read.
        WndUpdateData((CWnd*)a, 0);
        var list = (CListCtrl*)((nint)a + 200);
        sbyte* text = stackalloc sbyte[256];
        for (int i = 0; i < ListCtrlGetItemCount(list); i++)
        {
            var lv = new tagLVITEMA { mask = 1, iItem = i, pszText = text, cchTextMax = 256 };
            ListCtrlGetItem(list, &lv);
            // Each row's text is split at its first space, so "12 Morning news" becomes block item
            // number 12 with the label "Morning news". A row with no space makes the parts[1]
            // lookup throw, and a first word that is not a number from 0 to 65535 makes
            // ushort.Parse throw.
            string[] parts = AnsiString(text).Split(' ', 2);
            var item = BlockItemInit((typeBlockItem*)@new(60));
            *(ushort*)((nint)item + 4) = ushort.Parse(parts[0]);
            // Mask 5 rewrites both the text and the item data: the row keeps only the label, and
            // the new block item becomes its data.
            lv = new tagLVITEMA { mask = 5, iItem = i, pszText = ArenaString(parts[1]), lParam = (int)item };
            ListCtrlSetItem(list, &lv);
        }
        return 1;
    }

    static void BlocksMoveItem(CBlocks* a, int delta)
    {
        var list = (CListCtrl*)((nint)a + 200);
        // Takes the first selected row (flag 2). Nothing happens without a selection or when the
        // move would pass either end of the list.
        int i = ListCtrlGetNextItem(list, -1, 2);
        if (i < 0 || i + delta < 0 || i + delta >= ListCtrlGetItemCount(list)) return;
        sbyte* text = stackalloc sbyte[256];
        // Text, state and item data are copied before the row is deleted, so the block item
        // travels with it. The reinsert index still moves the row by exactly one: with rows A,B,C,
        // B selected and delta 1, deletion leaves A,C and insertion at 2 gives A,C,B.
        var lv = new tagLVITEMA { mask = 13, iItem = i, pszText = text, cchTextMax = 256, stateMask = 0xFFFF };
        ListCtrlGetItem(list, &lv);
        ListCtrlDeleteItem(list, i);
        ListCtrlInsertItem(list, 13, i + delta, text, lv.state, 0xFFFF, 0, lv.lParam);
    }

    internal static void BlocksMoveSelectedUp(CBlocks* a) => BlocksMoveItem(a, -1);

    internal static void BlocksMoveSelectedDown(CBlocks* a) => BlocksMoveItem(a, 1);

    static void TreeAddFromDialog(CTreeCtrl* a, CDialog* dlg, uint nIDTemplate, int nameOffset)
    {
        // Result 1 inserts the dialog's name string (at nameOffset) as the last root item and
        // hands the dialog itself to that item's data, where the tree owns it. Any other result
        // frees the dialog here, so callers must not touch dlg afterwards.
        if (DialogDoModal(dlg, nIDTemplate) == 1) TreeCtrlSetItemData(a, TreeCtrlInsertItem(a, CStringAsPointer((ATL.CSimpleStringT*)((nint)dlg + nameOffset)), 0, 0, (_TREEITEM*)-65536, (_TREEITEM*)-65534), (uint)dlg);
        else delete(dlg);
    }

    internal static void BlocksLeftNewBlock(CBlocksLeft* a)
    {
        var dlg = NewDialog(BlocksClass());
        *(int*)((nint)dlg + 296) = -1;
        TreeAddFromDialog((CTreeCtrl*)a, dlg, IDD_BLOCKS, 292);
    }

    internal static void BlocksLeftEditBlock(CBlocksLeft* a)
    {
        _TREEITEM* item = TreeCtrlGetSelectedItem((CTreeCtrl*)a);
        if (item == null) return;
        // Editing uses a separate CBlockDetail dialog that sees only the label, not the CBlocks
        // stored as item data. The label is written back only on result 1, and the detail dialog
        // is always freed.
        var dlg = NewDialog(BlockDetailClass());
        CStringSet((ATL.CStringT*)((nint)dlg + 136), TreeItemText((CTreeCtrl*)a, item));
        if (DialogDoModal(dlg, IDD_BLOCKDETAIL) == 1) TreeCtrlSetItemText((CTreeCtrl*)a, item, CStringAsPointer((ATL.CSimpleStringT*)((nint)dlg + 136)));
        delete(dlg);
    }

    internal static int DigitalLeftViewDropItem(CDigitalLeftView* a, COleDataObject* pDataObject, uint dropEffect, CPoint point)
    {
        // Offset 152 must already point at locked drag data. Its first 8 bytes are a typeTreeItem,
        // copied into a fresh allocation that becomes the new item's data, and the label text
        // starts at byte 8. The item goes last at root level.
        byte* hMem = *(byte**)((nint)a + 152);
        var item = (typeTreeItem*)@new(8);
        *item = *(typeTreeItem*)hMem;
        TreeCtrlInsertItem((CTreeCtrl*)a, 39u, (sbyte*)(hMem + 8), 0, 0, 0u, 0u, (int)item, (_TREEITEM*)-65536, (_TREEITEM*)-65534);
        // Unlocks the global block held under the registered clipboard format. Clearing offset 152
        // then leaves no stale pointer for a later drop.
        GlobalUnlock(DataObjectGetGlobalData(pDataObject, (ushort)g_nFormat, null));
        *(void**)((nint)a + 152) = null;
        return 1;
    }

    internal static void InstrumentalLeftViewRefresh(CInstrumentalLeftView* a)
    {
        TreeCtrlSortChildren((CTreeCtrl*)a, (_TREEITEM*)-65536);
        // Walks the root siblings (code 1) after sorting and expands each one (code 2).
        for (var item = TreeCtrlGetRootItem((CTreeCtrl*)a); item != null; item = TreeCtrlGetNextItem((CTreeCtrl*)a, item, 1)) TreeCtrlExpand((CTreeCtrl*)a, item, 2);
    }

    internal static void InstrumentalLeftViewDeleteItem(CInstrumentalLeftView* a)
    {
        _TREEITEM* item = TreeCtrlGetSelectedItem((CTreeCtrl*)a);
        if (item == null) return;
        // The data is fetched before the item is deleted, because the item handle is gone
        // afterwards; the typeTreeItem is then freed here.
        typeTreeItem* data = TreeCtrlGetItemData((CTreeCtrl*)a, item);
        TreeCtrlDeleteItem((CTreeCtrl*)a, item);
        delete(data);
    }

    internal static void InstrumentalLeftViewEditMusic(CInstrumentalLeftView* a)
    {
        // The music dialog opens only while an item is selected, and its result is discarded.
        if (TreeCtrlGetSelectedItem((CTreeCtrl*)a) != null) RunDialog(MusicClass(), IDD_MUSIC);
    }

    internal static void JinglesLeftViewOnInitialUpdate(CJinglesLeftView* a)
    {
        CViewOnInitialUpdate((CView*)a);
        TreeCtrlSortChildren((CTreeCtrl*)a, (_TREEITEM*)-65536);
    }

    internal static void JinglesOnExit(CJingles* a)
    {
        a->_bExitBtnClicked = 1;
        // The stored category is one above the combo index, so the first entry gives 1 and no
        // selection (-1) gives 0.
        a->_catid = ComboGetCurSel(&a->_cbcat) + 1;
        JinglesOnValidate(a);
    }

    internal static void JinglesOnAirLeftViewEditJingle(CJinglesOnAirLeftView* a)
    {
        _TREEITEM* item = TreeCtrlGetSelectedItem((CTreeCtrl*)a);
        if (item == null) return;
        var dlg = (CJingles*)NewDialog(JinglesClass());
        CStringSet(&dlg->_name, TreeItemText((CTreeCtrl*)a, item));
        // Only the label is copied into the jingle dialog. The dialog is freed only when the modal
        // result is something other than 1.
        if (DialogDoModal((CDialog*)dlg, IDD_JINGLES) != 1) delete(dlg);
    }

    internal static void MainFrameCloseChildFrames(CMainFrame* a)
    {
        // The MDI client handle is at offset 232. The first child comes from GetWindow code 5 and
        // each next sibling from code 2.
        int mdi = *(int*)((nint)a + 232);
        for (int child = GetWindow(mdi, 5), next; child != 0; child = next)
        {
            // The next sibling is fetched before WM_CLOSE (16) is sent, because closing may
            // destroy the child and its sibling link with it.
            next = GetWindow(child, 2);
            SendMessageA(child, 16, 0, 0);
        }
    }

    /// <summary>
    /// These menu commands each run their dialog modally and discard the result.
    /// </summary>
    internal static void MainFrameMusicDeadline(CMainFrame* a) => RunDialog(MusicDeadlineClass(), IDD_MUSICDEADLINE);

    internal static void MainFrameRadioStation(CMainFrame* a) => RunDialog(RadioStationClass(), IDD_RADIOSTATION);

    internal static void AppOnAppAbout(COnAirManagementApp* a) => RunDialog(AboutDlgClass(), IDD_ABOUTBOX);

    internal static void PlayListRightViewShowPlayList(CPlayListRightView* a, ushort type, int id)
    {
        // Replaces the whole tree with the lines of play list id and resets the selected position.
        // The id is kept at offset 168, where PlayListRightViewRemoveItem looks up the list. An id
        // outside s_playLists makes the lookup throw.
        TreeCtrlDeleteAllItems((CTreeCtrl*)a);
        a->m_iPos = 0;
        *(int*)((nint)a + 168) = id;
        foreach (string line in s_playLists[id]) TreeCtrlInsertItem((CTreeCtrl*)a, ArenaString(line), 0, 0, (_TREEITEM*)-65536, (_TREEITEM*)-65534);
    }

    static _TREEITEM* PlayListItemAt(CPlayListRightView* a, int pos)
    {
        // Positions count from 1 over root siblings. Pos 3 returns the third root item, a pos past
        // the end returns null, and pos 1 or less returns the first item.
        var item = TreeCtrlGetRootItem((CTreeCtrl*)a);
        for (int i = 1; item != null && i < pos; i++) item = TreeCtrlGetNextItem((CTreeCtrl*)a, item, 1);
        return item;
    }

    internal static void PlayListRightViewOnSelChanged(CPlayListRightView* a)
    {
        // Sets m_iPos to the 1-based position of the selected item, or 0 when nothing is selected.
        // With three items and the second selected, it ends as 2. Each pass walks again from the
        // root.
        _TREEITEM* selected = TreeCtrlGetSelectedItem((CTreeCtrl*)a);
        a->m_iPos = 0;
        for (int i = 1; selected != null && PlayListItemAt(a, i) != null; i++)
            if (PlayListItemAt(a, i) == selected) a->m_iPos = i;
    }

    internal static void PlayListRightViewRemoveItem(CPlayListRightView* a)
    {
        // m_iPos counts from 1 and the list from 0, so position 2 removes tree item 2 and list
        // entry 1. This keeps the tree and s_playLists[id] in the same order; m_iPos is then
        // cleared.
        _TREEITEM* item = PlayListItemAt(a, a->m_iPos);
        if (item == null) return;
        TreeCtrlDeleteItem((CTreeCtrl*)a, item);
        s_playLists[*(int*)((nint)a + 168)].RemoveAt(a->m_iPos - 1);
        a->m_iPos = 0;
    }

    internal static void PlayListRightViewOpenInPfl(CPlayListRightView* a)
    {
        _TREEITEM* item = TreeCtrlGetSelectedItem((CTreeCtrl*)a);
        // Does nothing without a selection or before AppInitInstance has created the PFL frame.
        // Otherwise it sets the selected label as the PFL window's text with WM_SETTEXT (12) and
        // shows the hidden window with code 1.
        if (item == null || g_wndPFL == null) return;
        SendMessageA(*(int*)((nint)g_wndPFL + 32), 12, 0, ArenaString(TreeItemText((CTreeCtrl*)a, item)));
        ShowWindow(*(int*)((nint)g_wndPFL + 32), 1);
    }

    internal static void PlayListRightViewLoadPlayList(CPlayListRightView* a)
    {
        var dlg = (CPlayList*)NewDialog(PlayListClass());
        // A file name is taken only when the modal result is 1 and m_bUseFile is set, and it is
        // read before the dialog is freed. A missing file ends the load with nothing changed.
        string file = DialogDoModal((CDialog*)dlg, IDD_PLAYLIST) == 1 && dlg->m_bUseFile != 0 ? CStringGet(&dlg->m_strFileName) : null;
        delete(dlg);
        if (file == null || !File.Exists(file)) return;
        // The new list's index becomes the tree item's ID, which equals Count - 1 right after the
        // Add. For example, with two lists already loaded, the third gets ID 2.
        s_playLists.Add(new List<string>(File.ReadAllLines(file)));
        var item = (typeTreeItem*)@new(8);
        item->ID = s_playLists.Count - 1;
        item->Type = TYPE_PLAYLIST;
        // Reaches the left tree through this view's parent window, the splitter, and its pane
        // (0,0). The new item is labelled with the file name without its extension, carries the
        // typeTreeItem as data, and is appended at root level and selected.
        var left = (CTreeCtrl*)SplitterWndGetPane((CSplitterWnd*)WndFromHandle(GetParent(*(HWND__**)((nint)a + 32))), 0, 0);
        TreeCtrlSelectItem(left, TreeCtrlInsertItem(left, 39u, ArenaString(Path.GetFileNameWithoutExtension(file)), 0, 0, 0u, 0u, (int)item, (_TREEITEM*)-65536, (_TREEITEM*)-65534));
    }

    internal static void RecordingsLeftViewNewTask(CRecordingsLeftView* a)
    {
        var dlg = (CRecordingTask*)NewDialog(RecordingTaskClass());
        // New tasks start active. The task name at offset 228 labels the tree item.
        dlg->m_bActive = 1;
        TreeAddFromDialog((CTreeCtrl*)a, (CDialog*)dlg, IDD_RECORDINGTASK, 228);
    }

    internal static void RecordingsLeftViewEditTask(CRecordingsLeftView* a)
    {
        _TREEITEM* item = TreeCtrlGetSelectedItem((CTreeCtrl*)a);
        if (item == null) return;
        // Reuses the dialog stored as item data, so it opens holding the task's current values. On
        // result 1 only the label is refreshed, and the tree keeps owning the dialog.
        var dlg = (CDialog*)TreeCtrlGetItemData((CTreeCtrl*)a, item);
        if (DialogDoModal(dlg, IDD_RECORDINGTASK) == 1) TreeCtrlSetItemText((CTreeCtrl*)a, item, CStringAsPointer((ATL.CSimpleStringT*)((nint)dlg + 228)));
    }

    internal static void RecordingsLeftViewDeleteTask(CRecordingsLeftView* a)
    {
        _TREEITEM* item = TreeCtrlGetSelectedItem((CTreeCtrl*)a);
        if (item == null) return;
        // Removing the item also frees the task dialog it owned.
        var dlg = (CDialog*)TreeCtrlGetItemData((CTreeCtrl*)a, item);
        TreeCtrlDeleteItem((CTreeCtrl*)a, item);
        delete(dlg);
    }

    static int AppInitInstance(COnAirManagementApp* a)
    {
        // DigitalLeftViewDropItem later unlocks drag data under this clipboard format. The 16 by
        // 16 image list grows by 8 images at a time.
        g_nFormat = RegisterClipboardFormatA("OnAirManagement");
        g_ilTree = ImageListFromHandle(ImageList_Create(16, 16, 0x21, 8, 8));
        // The main frame is 1024 by 768 at the origin. The int at its offset 232 is the parent for
        // all child frames and the handle MainFrameCloseChildFrames walks.
        s_mainFrame = FrameCreate(MainFrameClass(), "OnAirManagement", 0x10CF0000, 0, 0, 0, 1024, 768);
        int mdi = *(int*)((nint)s_mainFrame + 232);
        var frames = new (nint rc, string title)[] { ((nint)BlocksFrameClass(), "Blocks"), ((nint)InstrumentalFrameClass(), "Instrumentals"), ((nint)JinglesFrameClass(), "Jingles"), ((nint)JinglesOnAirFrameClass(), "Jingles on air"), ((nint)PlayListFrameClass(), "Play lists"), ((nint)RecordingsFrameClass(), "Recordings") };
        // The six child frames cascade by 20 pixels, with frame i at (i*20, i*20), so
        // "Recordings", the sixth, sits at (100,100). Each is 600 by 400.
        for (int i = 0; i < frames.Length; i++) FrameCreate((CRuntimeClass*)frames[i].rc, frames[i].title, 0x50CF0000, mdi, i * 20, i * 20, 600, 400);
        var doc = (CDocument*)CreateObject(DocClass());
        ((delegate*<void*, int>)Virtual(doc, V.OnNewDocument))(doc);
        var frame = FrameCreate(CMDIChildWndClass(), "OnAirManagement1", 0x50CF0000, mdi, 140, 140, 600, 400);
        var view = ViewCreate(ViewClass(), *(int*)((nint)frame + 32), 0xE900, doc, 0, 0, 600, 400);
        *(int*)((nint)frame + 84) = (int)view;
        ViewInitialUpdate(view);
        // The Info and PFL styles lack WS_VISIBLE (0x10000000, present in the main frame's style),
        // so both start hidden. g_wndPFL lets PlayListRightViewOpenInPfl reach the PFL frame.
        FrameCreate(HtmlInfoClass(), "Info", 0x00CF0000, 0, 0, 0, 400, 300);
        g_wndPFL = (CPFLWnd*)FrameCreate(PflWndClass(), "PFL", 0x00CF0000, 0, 0, 0, 300, 100);
        // A zero-sized recorder window exists only so its message map can receive WM_RECORDER and
        // timer messages.
        WndCreate((CWnd*)Construct((CRecorder*)@new(124), RecorderClass()), "AfxWnd", "Recorder", 0, 0, 0, 0, 0, 0, 0);
        return 1;
    }

    internal static int Main()
    {
        HostReset();
        // The app object is built and recorded in the module state as the current app before
        // AppInitInstance creates any window. WinAppRun's result becomes the exit code.
        var app = Construct((COnAirManagementApp*)@new(64), AppClass());
        AfxGetModuleState()->m_pCurrentWinApp = (CWinApp*)app;
        AfxGetModuleState()->m_hCurrentInstanceHandle = (HINSTANCE__*)1;
        AppInitInstance(app);
        return WinAppRun((CWinApp*)app);
    }
}
