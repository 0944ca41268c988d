using System.Collections.Generic;
using System.IO;

internal unsafe partial class Module1
{
    static readonly List<List<string>> s_playLists = new();

    internal static CRuntimeClass* AppClass() => RuntimeClass("COnAirManagementApp", 64, null, &CObjectClass, Fn<COnAirManagementApp>(V.GetMessageMap, &AppGetMessageMap), Fn<COnAirManagementApp>(V.Destructor, &AppForwardToBase));
    internal static CRuntimeClass* MainFrameClass() => RuntimeClass("CMainFrame", 240, &MainFrameCreateObject, &MainFrameGetBaseClass, Fn<CMainFrame>(V.GetMessageMap, &MainFrameGetMessageMap), Fn<CMainFrame>(V.PreCreateWindow, &MainFramePreCreateWindow), Fn<CMDIFrameWnd>(V.Destructor, &MdiFrameForwardToFrame));
    internal static CRuntimeClass* BlocksFrameClass() => RuntimeClass("CBlocksFrame", 700, &csz, &cta, Fn<CBlocksFrame>(V.GetMessageMap, &cti), Fn<CBlocksFrame>(V.OnCreateClient, &BlocksFrameOnCreateClient), Fn<CMDIChildWnd>(V.Destructor, &ctf));
    internal static CRuntimeClass* BlocksLeftClass() => RuntimeClass("CBlocksLeft", 180, &cua, &cub, Fn<CBlocksLeft>(V.GetMessageMap, &cuh), Fn<CBlocksLeft>(V.OnDraw, &cuj));
    internal static CRuntimeClass* cve() => RuntimeClass("CDigitalLeftView", 164, &cvc, &cvd, Fn<CDigitalLeftView>(V.GetMessageMap, &cvj), Fn<CDigitalLeftView>(V.OnDraw, &cvl), Fn<CDigitalLeftView>(V.OnDragOver, &cwb), Fn<CDigitalLeftView>(V.OnDrop, &cwe), Fn<CTreeView>(V.Destructor, &TreeViewForwardToCtrlView));
    internal static CRuntimeClass* DrmHtmlClass() => RuntimeClass("CDRMHtml", 304, &CreateDrmHtmlObject, &DrmHtmlGetBaseClass, Fn<CDRMHtml>(V.GetMessageMap, &DrmHtmlGetMessageMap), Fn<CDRMHtml>(V.DoDataExchange, &DrmHtmlDoDataExchange));
    internal static CRuntimeClass* HtmlInfoClass() => RuntimeClass("CHtmlInfo", 344, &CreateHtmlInfoObject, &HtmlInfoGetBaseClass, Fn<CHtmlInfo>(V.GetMessageMap, &HtmlInfoGetMessageMap), Fn<CHtmlInfo>(V.OnCreateClient, &HtmlInfoOnCreateClient));
    internal static CRuntimeClass* InstrumentalFrameClass() => RuntimeClass("CInstrumentalFrame", 700, &CreateInstrumentalFrameObject, &InstrumentalFrameGetBaseClass, Fn<CInstrumentalFrame>(V.GetMessageMap, &InstrumentalFrameGetMessageMap), Fn<CInstrumentalFrame>(V.OnCreateClient, &InstrumentalFrameOnCreateClient));
    internal static CRuntimeClass* InstrumentalLeftViewClass() => RuntimeClass("CInstrumentalLeftView", 184, &CreateInstrumentalLeftViewObject, &InstrumentalLeftViewGetBaseClass, Fn<CInstrumentalLeftView>(V.GetMessageMap, &InstrumentalLeftViewGetMessageMap), Fn<CInstrumentalLeftView>(V.OnDraw, &InstrumentalLeftViewOnDraw), Fn<CInstrumentalLeftView>(V.OnDragEnter, &InstrumentalLeftViewOnDragEnter), Fn<CDigitalLeftView>(V.OnDrop, &DigitalLeftViewDropItem), Fn<CInstrumentalLeftView>(V.OnInitialUpdate, &InstrumentalLeftViewOnInitialUpdate));
    internal static CRuntimeClass* JinglesClass() => RuntimeClass("CJingles", 564, null, &eys, Fn<CJingles>(V.GetMessageMap, &JinglesGetMessageMap), Fn<CJingles>(V.DoDataExchange, &JinglesDoDataExchange));
    internal static CRuntimeClass* JinglesFrameClass() => RuntimeClass("CJinglesFrame", 700, &CreateJinglesFrameObject, &JinglesFrameGetBaseClass, Fn<CJinglesFrame>(V.GetMessageMap, &JinglesFrameGetMessageMap), Fn<CJinglesFrame>(V.OnCreateClient, &JinglesFrameOnCreateClient));
    internal static CRuntimeClass* JinglesLeftViewClass() => RuntimeClass("CJinglesLeftView", 164, &CreateJinglesLeftViewObject, &JinglesLeftViewGetBaseClass, Fn<CJinglesLeftView>(V.GetMessageMap, &JinglesLeftViewGetMessageMap), Fn<CJinglesLeftView>(V.OnDraw, &JinglesLeftViewOnDraw), Fn<CJinglesLeftView>(V.OnInitialUpdate, &JinglesLeftViewOnInitialUpdate));
    internal static CRuntimeClass* JinglesOnAirFrameClass() => RuntimeClass("CJinglesOnAirFrame", 700, &CreateJinglesOnAirFrameObject, &JinglesOnAirFrameGetBaseClass, Fn<CJinglesOnAirFrame>(V.GetMessageMap, &JinglesOnAirFrameGetMessageMap), Fn<CJinglesOnAirFrame>(V.OnCreateClient, &JinglesOnAirFrameOnCreateClient));
    internal static CRuntimeClass* JinglesOnAirLeftViewClass() => RuntimeClass("CJinglesOnAirLeftView", 180, &CreateJinglesOnAirLeftViewObject, &JinglesOnAirLeftViewGetBaseClass, Fn<CJinglesOnAirLeftView>(V.GetMessageMap, &JinglesOnAirLeftViewGetMessageMap), Fn<CJinglesOnAirLeftView>(V.OnDraw, &JinglesOnAirLeftViewOnDraw), Fn<CJinglesOnAirLeftView>(V.OnDragEnter, &JinglesOnAirLeftViewOnDragEnter), Fn<CDigitalLeftView>(V.OnDrop, &DigitalLeftViewDropItem));
    internal static CRuntimeClass* MusicClass() => RuntimeClass("CMusic", sizeof(CMusic), null, &eys, Fn<CMusic>(V.GetMessageMap, &MusicGetMessageMap), Fn<CMusic>(V.DoDataExchange, &MusicDoDataExchange));
    internal static CRuntimeClass* MusicDeadlineClass() => RuntimeClass("CMusicDeadline", sizeof(CMusicDeadline), null, &MusicDeadlineGetBaseClass, Fn<CMusicDeadline>(V.GetMessageMap, &MusicDeadlineGetMessageMap), Fn<CMusicDeadline>(V.DoDataExchange, &MusicDeadlineDoDataExchange));
    internal static CRuntimeClass* AboutDlgClass() => RuntimeClass("CAboutDlg", 116, null, &eys, Fn<CAboutDlg>(V.GetMessageMap, &AboutDlgGetMessageMap), Fn<CAboutDlg>(V.DoDataExchange, &AboutDlgDoDataExchange), Fn<CAboutDlg>(V.Destructor, &AboutDlgForwardToDialog));
    internal static CRuntimeClass* DocClass() => RuntimeClass("COnAirManagementDoc", 84, &CreateDocObject, &DocGetBaseClass, Fn<COnAirManagementDoc>(V.GetMessageMap, &DocGetMessageMap), Fn<COnAirManagementDoc>(V.OnNewDocument, &DocOnNewDocument), Fn<COnAirManagementDoc>(V.Serialize, &DocSerialize));
    internal static CRuntimeClass* ViewClass() => RuntimeClass("COnAirManagementView", 96, &CreateViewObject, &ViewGetBaseClass, Fn<COnAirManagementView>(V.GetMessageMap, &ViewGetMessageMap), Fn<COnAirManagementView>(V.PreCreateWindow, &ViewPreCreateWindow), Fn<COnAirManagementView>(V.OnInitialUpdate, &ViewOnInitialUpdate), Fn<COnAirManagementView>(V.OnPreparePrinting, &ViewOnPreparePrinting), Fn<COnAirManagementView>(V.OnBeginPrinting, &ViewOnBeginPrinting), Fn<COnAirManagementView>(V.OnEndPrinting, &ViewOnEndPrinting), Fn<CListView>(V.Destructor, &ListViewForwardToCtrlView));
    internal static CRuntimeClass* PflWndClass() => RuntimeClass("CPFLWnd", 336, &dob, &doc, Fn<CPFLWnd>(V.GetMessageMap, &doi), Fn<CPFLWnd>(V.OnCreateClient, &PflWndOnCreateClient));
    internal static CRuntimeClass* PlayerButtonClass() => RuntimeClass("CPlayerButton", 88, null, &CWndClass, Fn<CPlayerButton>(V.GetMessageMap, &dpk));
    internal static CRuntimeClass* PlayListClass() => RuntimeClass("CPlayList", 124, null, &eys, Fn<CPlayList>(V.GetMessageMap, &dqs), Fn<CPlayList>(V.DoDataExchange, &dqr));
    internal static CRuntimeClass* PlayListFrameClass() => RuntimeClass("CPlayListFrame", 856, &dqw, &dqx, Fn<CPlayListFrame>(V.GetMessageMap, &drd), Fn<CPlayListFrame>(V.OnCreateClient, &PlayListFrameOnCreateClient));
    internal static CRuntimeClass* PlayListLeftViewClass() => RuntimeClass("CPlayListLeftView", 184, &drn, &dro, Fn<CPlayListLeftView>(V.GetMessageMap, &dru), Fn<CPlayListLeftView>(V.OnDraw, &drw));
    internal static CRuntimeClass* PlayListRightViewClass() => RuntimeClass("CPlayListRightView", 196, &dsj, &dsk, Fn<CPlayListRightView>(V.GetMessageMap, &dsq), Fn<CPlayListRightView>(V.OnDraw, &dss));
    internal static CRuntimeClass* RadioStationClass() => RuntimeClass("CRadioStation", 200, null, &eys, Fn<CRadioStation>(V.GetMessageMap, &dtx), Fn<CRadioStation>(V.DoDataExchange, &dtw));
    internal static CRuntimeClass* RecorderClass() => RuntimeClass("CRecorder", 124, null, &CWndClass, Fn<CRecorder>(V.GetMessageMap, &duo), Fn<CRecorder>(V.PreTranslateMessage, &dvm));
    internal static CRuntimeClass* RecordingsFrameClass() => RuntimeClass("CRecordingsFrame", 700, &dvs, &dvt, Fn<CRecordingsFrame>(V.GetMessageMap, &dvz), Fn<CRecordingsFrame>(V.OnCreateClient, &RecordingsFrameOnCreateClient));
    internal static CRuntimeClass* RecordingsLeftViewClass() => RuntimeClass("CRecordingsLeftView", 168, &dwh, &dwi, Fn<CRecordingsLeftView>(V.GetMessageMap, &dwo), Fn<CRecordingsLeftView>(V.OnDraw, &dwq));
    internal static CRuntimeClass* RecordingTaskClass() => RuntimeClass("CRecordingTask", 236, null, &eys, Fn<CRecordingTask>(V.GetMessageMap, &dxi), Fn<CRecordingTask>(V.DoDataExchange, &dxh));
    internal static CRuntimeClass* BlocksClass() => RuntimeClass("CBlocks", sizeof(CBlocks), null, &eys, Fn<CBlocks>(V.GetMessageMap, &cqw), Fn<CBlocks>(V.DoDataExchange, &cqv), Fn<CBlocks>(V.OnInitDialog, &BlocksOnInitDialog));
    internal static CRuntimeClass* BlockDetailClass() => RuntimeClass("CBlockDetail", 172, null, &eys, Fn<CBlockDetail>(V.GetMessageMap, &cqm), Fn<CBlockDetail>(V.DoDataExchange, &cql));

    static CObject* MainFrameCreateObject() => (CObject*)Construct((CMainFrame*)@new(240), MainFrameClass());
    internal static CBlocksFrame* ctd(CBlocksFrame* a) => Construct(a, BlocksFrameClass());
    internal static CBlocksLeft* cue(CBlocksLeft* a) => Construct(a, BlocksLeftClass());
    internal static CDigitalLeftView* cvg(CDigitalLeftView* a) => Construct(a, cve());
    internal static CDRMHtml* czb(CDRMHtml* a) => Construct(a, DrmHtmlClass());
    internal static CHtmlInfo* czs(CHtmlInfo* a) => Construct(a, HtmlInfoClass());
    internal static CInstrumentalFrame* dai(CInstrumentalFrame* a) => Construct(a, InstrumentalFrameClass());
    internal static CInstrumentalLeftView* dav(CInstrumentalLeftView* a) => Construct(a, InstrumentalLeftViewClass());
    internal static CJinglesFrame* ddi(CJinglesFrame* a) => Construct(a, JinglesFrameClass());
    internal static CJinglesLeftView* ddz(CJinglesLeftView* a) => Construct(a, JinglesLeftViewClass());
    internal static CJinglesOnAirFrame* dez(CJinglesOnAirFrame* a) => Construct(a, JinglesOnAirFrameClass());
    internal static CJinglesOnAirLeftView* dfm(CJinglesOnAirLeftView* a) => Construct(a, JinglesOnAirLeftViewClass());
    internal static COnAirManagementDoc* dlq(COnAirManagementDoc* a) => Construct(a, DocClass());
    internal static COnAirManagementView* dmf(COnAirManagementView* a) => Construct(a, ViewClass());
    internal static CPFLWnd* dof(CPFLWnd* a) => Construct(a, PflWndClass());
    internal static CPlayListFrame* dra(CPlayListFrame* a) => Construct(a, PlayListFrameClass());
    internal static CPlayListLeftView* drr(CPlayListLeftView* a) => Construct(a, PlayListLeftViewClass());
    internal static CPlayListRightView* dsn(CPlayListRightView* a) => Construct(a, PlayListRightViewClass());
    internal static CRecordingsFrame* dvw(CRecordingsFrame* a) => Construct(a, RecordingsFrameClass());
    internal static CRecordingsLeftView* dwl(CRecordingsLeftView* a) => Construct(a, RecordingsLeftViewClass());

    internal static AFX_MSGMAP* cqn() => MessageMap(null, []);
    internal static AFX_MSGMAP* cqx() => MessageMap(null, [On<CBlocks>(273, &cqy, 1), On<CBlocks>(273, &cqz, IDC_BLOCK_RADIO1), On<CBlocks>(273, &crc, IDC_BLOCK_RADIO2), On<CBlocks>(273, &crd, 1030), On<CBlocks>(78, &crp, 1020, unchecked((uint)-155))]);
    internal static AFX_MSGMAP* ctj() => MessageMap(null, [On<CBlocksFrame>(273, &ctn, ID_BLOCK_NEW), On<CBlocksFrame>(273, &ctp, ID_BLOCK_EDIT)]);
    internal static AFX_MSGMAP* cui() => MessageMap(&cvk, []);
    internal static AFX_MSGMAP* cvk() => MessageMap(null, [On<CDigitalLeftView>(1, &cvm), On<CDigitalLeftView>(256, &cwh), On<CDigitalLeftView>(2, &cvo), On<CDigitalLeftView>(31, &cvr), On<CDigitalLeftView>(0x215, &cvt), On<CDigitalLeftView>(0x202, &cvu)]);
    internal static AFX_MSGMAP* czg() => MessageMap(null, [On<CDRMHtml>(1, &DrmHtmlOnCreate)]);
    internal static AFX_MSGMAP* czw() => MessageMap(null, [On<CHtmlInfo>(5, &HtmlInfoOnSize), On<CHtmlInfo>(273, &HtmlInfoMoveOffScreen, ID_HTMLINFO_HIDE)]);
    internal static AFX_MSGMAP* dam() => MessageMap(null, [On<CInstrumentalFrame>(273, &InstrumentalFrameDeleteItem, ID_INSTRUMENTAL_DELETE), On<CInstrumentalFrame>(273, &InstrumentalFrameForwardToLeftView, ID_INSTRUMENTAL_MUSIC)]);
    internal static AFX_MSGMAP* daz() => MessageMap(&cvk, [On<CInstrumentalLeftView>(256, &InstrumentalLeftViewOnKeyDown)]);
    internal static AFX_MSGMAP* dca() => MessageMap(null, [On<CJingles>(273, &JinglesOnValidate, 1), On<CJingles>(273, &JinglesOnIgnoredCommand, 2), On<CJingles>(273, &JinglesOnExit, IDC_JINGLE_EXIT)]);
    internal static AFX_MSGMAP* ddm() => MessageMap(null, []);
    internal static AFX_MSGMAP* ded() => MessageMap(&cvk, []);
    internal static AFX_MSGMAP* dfd() => MessageMap(null, [On<CJinglesOnAirFrame>(273, &JinglesOnAirFrameForwardToLeftView, ID_JINGLE_EDIT)]);
    internal static AFX_MSGMAP* dfq() => MessageMap(&cvk, []);
    internal static AFX_MSGMAP* dge() => MessageMap(null, [On<CMainFrame>(273, &MainFrameTileVertical, ID_WINDOW_TILE_VERT), On<CMainFrame>(273, &MainFrameTileHorizontal, ID_WINDOW_TILE_HORZ), On<CMainFrame>(16, &MainFrameUpdate), On<CMainFrame>(273, &MainFrameMusicDeadline, ID_MUSIC_DEADLINE), On<CMainFrame>(273, &MainFrameRadioStation, ID_RADIO_STATION)]);
    internal static AFX_MSGMAP* dhk() => MessageMap(null, [On<CMusic>(277, &MusicOnVScroll), On<CMusic>(273, &MusicOnSelectionChange, 1002, 1), On<CMusic>(273, &MusicDeleteSelectedRow, IDC_MUSIC_DELETE), On<CMusic>(273, &MusicOnIgnoredCommand1, 1), On<CMusic>(273, &MusicOnIgnoredCommand2, IDC_MUSIC_BUTTON2), On<CMusic>(273, &MusicOnIgnoredCommand3, IDC_MUSIC_BUTTON3)]);
    internal static AFX_MSGMAP* diy() => MessageMap(null, []);
    internal static AFX_MSGMAP* dkg() => MessageMap(null, [On<COnAirManagementApp>(273, &AppOnAppAbout, ID_APP_ABOUT)]);
    internal static AFX_MSGMAP* dks() => MessageMap(null, []);
    internal static AFX_MSGMAP* dlp() => MessageMap(null, []);
    internal static AFX_MSGMAP* dme() => MessageMap(null, [On<COnAirManagementView>(125, &ViewOnStyleChanged), On<CView>(273, &ViewFilePrint, ID_FILE_PRINT)]);
    internal static AFX_MSGMAP* doj() => MessageMap(null, [On<CPFLWnd>(274, &dpa)]);
    internal static AFX_MSGMAP* dpl() => MessageMap(null, [On<CPlayerButton>(256, &dpq), On<CPlayerButton>(257, &dpr), On<CPlayerButton>(7, &dpu), On<CPlayerButton>(10, &dpv), On<CPlayerButton>(274, &dps), On<CPlayerButton>(2, &dpt)]);
    internal static AFX_MSGMAP* dqt() => MessageMap(null, []);
    internal static AFX_MSGMAP* dre() => MessageMap(null, [On<CPlayListFrame>(273, &drl, ID_PLAYLIST_LOAD), On<CPlayListFrame>(273, &drk, ID_PLAYLIST_PFL)]);
    internal static AFX_MSGMAP* drv() => MessageMap(&cvk, [On<CPlayListLeftView>(0xBC4E, &drz, 0, unchecked((uint)-402))]);
    internal static AFX_MSGMAP* dsr() => MessageMap(&cvk, [On<CPlayListRightView>(256, &dtg), On<CPlayListRightView>(0xBC4E, &dtc, 0, unchecked((uint)-3)), On<CPlayListRightView>(0xBC4E, &PlayListRightViewOnSelChanged, 0, unchecked((uint)-402))]);
    internal static AFX_MSGMAP* dty() => MessageMap(null, []);
    internal static AFX_MSGMAP* dup() => MessageMap(null, [On<CRecorder>(WM_RECORDER, &dvk), On<CWnd>(275, &dvn)]);
    internal static AFX_MSGMAP* dwa() => MessageMap(null, [On<CRecordingsFrame>(273, &dwd, ID_RECORDING_NEW), On<CRecordingsFrame>(273, &dwg, ID_RECORDING_EDIT), On<CRecordingsFrame>(273, &dwf, ID_RECORDING_DELETE)]);
    internal static AFX_MSGMAP* dwp() => MessageMap(&cvk, []);
    internal static AFX_MSGMAP* dxj() => MessageMap(null, [On<CRecordingTask>(273, &dxn, 1)]);

    internal static int BlocksFrameOnCreateClient(CBlocksFrame* a, tagCREATESTRUCTA* cs) => FrameSplit((CFrameWnd*)a, BlocksLeftClass(), DrmHtmlClass());
    internal static int InstrumentalFrameOnCreateClient(CInstrumentalFrame* a, tagCREATESTRUCTA* cs) => FrameSplit((CFrameWnd*)a, InstrumentalLeftViewClass(), DrmHtmlClass());
    internal static int JinglesFrameOnCreateClient(CJinglesFrame* a, tagCREATESTRUCTA* cs) => FrameSplit((CFrameWnd*)a, JinglesLeftViewClass(), DrmHtmlClass());
    internal static int JinglesOnAirFrameOnCreateClient(CJinglesOnAirFrame* a, tagCREATESTRUCTA* cs) => FrameSplit((CFrameWnd*)a, JinglesOnAirLeftViewClass(), DrmHtmlClass());
    internal static int RecordingsFrameOnCreateClient(CRecordingsFrame* a, tagCREATESTRUCTA* cs) => FrameSplit((CFrameWnd*)a, RecordingsLeftViewClass(), DrmHtmlClass());

    internal static int PlayListFrameOnCreateClient(CPlayListFrame* a, tagCREATESTRUCTA* cs)
    {
        FrameSplit((CFrameWnd*)a, PlayListLeftViewClass(), PlayListRightViewClass());
        ((CPlayListLeftView*)eum((CSplitterWnd*)((nint)a + 240), 0, 0))->m_pView = (CPlayListRightView*)eum((CSplitterWnd*)((nint)a + 240), 0, 1);
        return 1;
    }

    internal static int HtmlInfoOnCreateClient(CHtmlInfo* a, tagCREATESTRUCTA* cs)
    {
        *(long*)((nint)a + 232) = (int)ViewCreate(DrmHtmlClass(), *(int*)((nint)a + 32), 0xE900, null, 0, 0, cs->cx, cs->cy);
        return 1;
    }

    internal static int PflWndOnCreateClient(CPFLWnd* a, tagCREATESTRUCTA* cs)
    {
        CreateWindowExA((CWnd*)((nint)a + 232), "msctls_trackbar32", "", 0x50000000, *(int*)((nint)a + 32), 1001, 0, 40, 200, 20);
        dpg((CSliderCtrl*)((nint)a + 232), 10);
        var button = Construct((CPlayerButton*)@new(88), PlayerButtonClass());
        CreateWindowExA((CWnd*)button, "Button", "Play", 0x50000000, *(int*)((nint)a + 32), 1000, 0, 0, 80, 30);
        *(int*)((nint)a + 316) = (int)button;
        return 1;
    }

    internal static int CheckKey(uint nChar) => nChar == 32 || nChar >= 112 && nChar <= 123 ? 1 : 0;

    static string TreeItemText(CTreeCtrl* a, _TREEITEM* hItem)
    {
        sbyte* text = stackalloc sbyte[256];
        var tv = new tagTVITEMA { hItem = hItem, mask = 1, pszText = text, cchTextMax = 256 };
        SendMessageA(a->m_hWnd, 4364, 0, &tv);
        return AnsiString(text);
    }

    static CDialog* NewDialog(CRuntimeClass* rc) => Construct((CDialog*)@new((uint)rc->m_nObjectSize), rc);

    static void RunDialog(CRuntimeClass* rc, uint nIDTemplate)
    {
        var dlg = NewDialog(rc);
        DialogDoModal(dlg, nIDTemplate);
        delete(dlg);
    }

    internal static int BlocksOnInitDialog(CBlocks* a)
    {
        euf((CWnd*)a, 0);
        var list = (CListCtrl*)((nint)a + 200);
        sbyte* text = stackalloc sbyte[256];
        for (int i = 0; i < csu(list); i++)
        {
            var lv = new tagLVITEMA { mask = 1, iItem = i, pszText = text, cchTextMax = 256 };
            csp(list, &lv);
            string[] p = AnsiString(text).Split(' ', 2);
            var item = crh((typeBlockItem*)@new(60));
            *(ushort*)((nint)item + 4) = ushort.Parse(p[0]);
            lv = new tagLVITEMA { mask = 5, iItem = i, pszText = ArenaString(p[1]), lParam = (int)item };
            cso(list, &lv);
        }
        return 1;
    }

    static void BlocksMoveItem(CBlocks* a, int delta)
    {
        var list = (CListCtrl*)((nint)a + 200);
        int i = cst(list, -1, 2);
        if (i < 0 || i + delta < 0 || i + delta >= csu(list)) return;
        sbyte* text = stackalloc sbyte[256];
        var lv = new tagLVITEMA { mask = 13, iItem = i, pszText = text, cchTextMax = 256, stateMask = 0xFFFF };
        csp(list, &lv);
        css(list, i);
        csm(list, 13, i + delta, text, lv.state, 0xFFFF, 0, lv.lParam);
    }

    internal static void cre(CBlocks* a) => BlocksMoveItem(a, -1);

    internal static void crf(CBlocks* a) => BlocksMoveItem(a, 1);

    static void TreeAddFromDialog(CTreeCtrl* a, CDialog* dlg, uint nIDTemplate, int nameOffset)
    {
        if (DialogDoModal(dlg, nIDTemplate) == 1) crz(a, csa(a, eta((ATL.ca*)((nint)dlg + nameOffset)), 0, 0, (_TREEITEM*)-65536, (_TREEITEM*)-65534), (uint)dlg);
        else delete(dlg);
    }

    internal static void cuk(CBlocksLeft* a)
    {
        var dlg = NewDialog(BlocksClass());
        *(int*)((nint)dlg + 296) = -1;
        TreeAddFromDialog((CTreeCtrl*)a, dlg, IDD_BLOCKS, 292);
    }

    internal static void cun(CBlocksLeft* a)
    {
        _TREEITEM* item = csr((CTreeCtrl*)a);
        if (item == null) return;
        var dlg = NewDialog(BlockDetailClass());
        CStringSet((ATL.ac*)((nint)dlg + 136), TreeItemText((CTreeCtrl*)a, item));
        if (DialogDoModal(dlg, IDD_BLOCKDETAIL) == 1) cuv((CTreeCtrl*)a, item, eta((ATL.ca*)((nint)dlg + 136)));
        delete(dlg);
    }

    internal static int DigitalLeftViewDropItem(CDigitalLeftView* a, COleDataObject* pDataObject, uint dropEffect, CPoint point)
    {
        byte* hMem = *(byte**)((nint)a + 152);
        var item = (typeTreeItem*)@new(8);
        *item = *(typeTreeItem*)hMem;
        csa((CTreeCtrl*)a, 39u, (sbyte*)(hMem + 8), 0, 0, 0u, 0u, (int)item, (_TREEITEM*)-65536, (_TREEITEM*)-65534);
        GlobalUnlock(ewm(pDataObject, (ushort)g_nFormat, null));
        *(void**)((nint)a + 152) = null;
        return 1;
    }

    internal static void dbl(CInstrumentalLeftView* a)
    {
        TreeCtrlSortChildren((CTreeCtrl*)a, (_TREEITEM*)-65536);
        for (var item = TreeCtrlGetRootItem((CTreeCtrl*)a); item != null; item = cxf((CTreeCtrl*)a, item, 1)) cxh((CTreeCtrl*)a, item, 2);
    }

    internal static void dbk(CInstrumentalLeftView* a)
    {
        _TREEITEM* item = csr((CTreeCtrl*)a);
        if (item == null) return;
        typeTreeItem* data = euc((CTreeCtrl*)a, item);
        cuu((CTreeCtrl*)a, item);
        delete(data);
    }

    internal static void dbi(CInstrumentalLeftView* a)
    {
        if (csr((CTreeCtrl*)a) != null) RunDialog(MusicClass(), IDD_MUSIC);
    }

    internal static void JinglesLeftViewOnInitialUpdate(CJinglesLeftView* a)
    {
        eva((CView*)a);
        TreeCtrlSortChildren((CTreeCtrl*)a, (_TREEITEM*)-65536);
    }

    internal static void JinglesOnExit(CJingles* a)
    {
        a->_bExitBtnClicked = 1;
        a->_catid = ComboGetCurSel(&a->_cbcat) + 1;
        JinglesOnValidate(a);
    }

    internal static void dfw(CJinglesOnAirLeftView* a)
    {
        _TREEITEM* item = csr((CTreeCtrl*)a);
        if (item == null) return;
        var dlg = (CJingles*)NewDialog(JinglesClass());
        CStringSet(&dlg->_name, TreeItemText((CTreeCtrl*)a, item));
        if (DialogDoModal((CDialog*)dlg, IDD_JINGLES) != 1) delete(dlg);
    }

    internal static void dgw(CMainFrame* a)
    {
        int mdi = *(int*)((nint)a + 232);
        for (int child = GetWindow(mdi, 5), next; child != 0; child = next)
        {
            next = GetWindow(child, 2);
            SendMessageA(child, 16, 0, 0);
        }
    }

    internal static void MainFrameMusicDeadline(CMainFrame* a) => RunDialog(MusicDeadlineClass(), IDD_MUSICDEADLINE);

    internal static void MainFrameRadioStation(CMainFrame* a) => RunDialog(RadioStationClass(), IDD_RADIOSTATION);

    internal static void AppOnAppAbout(COnAirManagementApp* a) => RunDialog(AboutDlgClass(), IDD_ABOUTBOX);

    internal static void dst(CPlayListRightView* a, ushort type, int id)
    {
        cut((CTreeCtrl*)a);
        a->m_iPos = 0;
        *(int*)((nint)a + 168) = id;
        foreach (string line in s_playLists[id]) csa((CTreeCtrl*)a, ArenaString(line), 0, 0, (_TREEITEM*)-65536, (_TREEITEM*)-65534);
    }

    static _TREEITEM* PlayListItemAt(CPlayListRightView* a, int pos)
    {
        var item = TreeCtrlGetRootItem((CTreeCtrl*)a);
        for (int i = 1; item != null && i < pos; i++) item = cxf((CTreeCtrl*)a, item, 1);
        return item;
    }

    internal static void PlayListRightViewOnSelChanged(CPlayListRightView* a)
    {
        _TREEITEM* selected = csr((CTreeCtrl*)a);
        a->m_iPos = 0;
        for (int i = 1; selected != null && PlayListItemAt(a, i) != null; i++)
            if (PlayListItemAt(a, i) == selected) a->m_iPos = i;
    }

    internal static void dtb(CPlayListRightView* a)
    {
        _TREEITEM* item = PlayListItemAt(a, a->m_iPos);
        if (item == null) return;
        cuu((CTreeCtrl*)a, item);
        s_playLists[*(int*)((nint)a + 168)].RemoveAt(a->m_iPos - 1);
        a->m_iPos = 0;
    }

    internal static void dsy(CPlayListRightView* a)
    {
        _TREEITEM* item = csr((CTreeCtrl*)a);
        if (item == null || g_wndPFL == null) return;
        SendMessageA(*(int*)((nint)g_wndPFL + 32), 12, 0, ArenaString(TreeItemText((CTreeCtrl*)a, item)));
        ShowWindow(*(int*)((nint)g_wndPFL + 32), 1);
    }

    internal static void dtf(CPlayListRightView* a)
    {
        var dlg = (CPlayList*)NewDialog(PlayListClass());
        string file = DialogDoModal((CDialog*)dlg, IDD_PLAYLIST) == 1 && dlg->m_bUseFile != 0 ? CStringGet(&dlg->m_strFileName) : null;
        delete(dlg);
        if (file == null || !File.Exists(file)) return;
        s_playLists.Add(new List<string>(File.ReadAllLines(file)));
        var item = (typeTreeItem*)@new(8);
        item->ID = s_playLists.Count - 1;
        item->Type = TYPE_PLAYLIST;
        var left = (CTreeCtrl*)eum((CSplitterWnd*)ewc(GetParent(*(HWND__**)((nint)a + 32))), 0, 0);
        _TREEITEM* h = csa(left, 39u, ArenaString(Path.GetFileNameWithoutExtension(file)), 0, 0, 0u, 0u, (int)item, (_TREEITEM*)-65536, (_TREEITEM*)-65534);
        cwj(left, h);
    }

    internal static void dww(CRecordingsLeftView* a)
    {
        var dlg = (CRecordingTask*)NewDialog(RecordingTaskClass());
        dlg->m_bActive = 1;
        TreeAddFromDialog((CTreeCtrl*)a, (CDialog*)dlg, IDD_RECORDINGTASK, 228);
    }

    internal static void dxd(CRecordingsLeftView* a)
    {
        _TREEITEM* item = csr((CTreeCtrl*)a);
        if (item == null) return;
        var dlg = (CDialog*)euc((CTreeCtrl*)a, item);
        if (DialogDoModal(dlg, IDD_RECORDINGTASK) == 1) cuv((CTreeCtrl*)a, item, eta((ATL.ca*)((nint)dlg + 228)));
    }

    internal static void dxb(CRecordingsLeftView* a)
    {
        _TREEITEM* item = csr((CTreeCtrl*)a);
        if (item == null) return;
        var dlg = euc((CTreeCtrl*)a, item);
        cuu((CTreeCtrl*)a, item);
        delete(dlg);
    }

    static int AppInitInstance(COnAirManagementApp* a)
    {
        g_nFormat = RegisterClipboardFormatA("OnAirManagement");
        g_ilTree = etv(ImageList_Create(16, 16, 0x21, 8, 8));
        s_mainFrame = FrameCreate(MainFrameClass(), "OnAirManagement", 0x10CF0000, 0, 0, 0, 1024, 768);
        int mdi = *(int*)((nint)s_mainFrame + 232);
        var frames = new (nint rc, string title)[] { ((nint)BlocksFrameClass(), "Blocks"), ((nint)InstrumentalFrameClass(), "Instrumentals"), ((nint)JinglesFrameClass(), "Jingles"), ((nint)JinglesOnAirFrameClass(), "Jingles on air"), ((nint)PlayListFrameClass(), "Play lists"), ((nint)RecordingsFrameClass(), "Recordings") };
        for (int i = 0; i < frames.Length; i++) FrameCreate((CRuntimeClass*)frames[i].rc, frames[i].title, 0x50CF0000, mdi, i * 20, i * 20, 600, 400);
        var doc = (CDocument*)CreateObject(DocClass());
        ((delegate*<void*, int>)Virtual(doc, V.OnNewDocument))(doc);
        var frame = FrameCreate(euy(), "OnAirManagement1", 0x50CF0000, mdi, 140, 140, 600, 400);
        var view = ViewCreate(ViewClass(), *(int*)((nint)frame + 32), 0xE900, doc, 0, 0, 600, 400);
        *(int*)((nint)frame + 84) = (int)view;
        ViewInitialUpdate(view);
        FrameCreate(HtmlInfoClass(), "Info", 0x00CF0000, 0, 0, 0, 400, 300);
        g_wndPFL = (CPFLWnd*)FrameCreate(PflWndClass(), "PFL", 0x00CF0000, 0, 0, 0, 300, 100);
        WndCreate((CWnd*)Construct((CRecorder*)@new(124), RecorderClass()), "AfxWnd", "Recorder", 0, 0, 0, 0, 0, 0, 0);
        return 1;
    }

    internal static int Main()
    {
        HostReset();
        var app = Construct((COnAirManagementApp*)@new(64), AppClass());
        AfxGetModuleState()->m_pCurrentWinApp = (CWinApp*)app;
        AfxGetModuleState()->m_hCurrentInstanceHandle = (HINSTANCE__*)1;
        AppInitInstance(app);
        return WinAppRun((CWinApp*)app);
    }
}
