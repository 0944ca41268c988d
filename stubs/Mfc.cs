// Stand-in for MFC (mfc140.dll): runtime classes with virtual slots, message maps, AfxWndProc, frames, views, splitters, dialogs, DDX, OLE drops and the app's run loop.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

internal enum V { GetMessageMap, DoDataExchange, OnInitDialog, OnCreateClient, OnInitialUpdate, OnDraw, OnDragEnter, OnDragOver, OnDrop, PreCreateWindow, PreTranslateMessage, OnNewDocument, Serialize, OnPreparePrinting, OnBeginPrinting, OnEndPrinting, Destructor, Count }

internal enum Sig { V, Key, Create, Size, VScroll, Notify, SysCmd, Focus, Enable, Timer, Msg, Mouse, Style }

internal unsafe partial class Module1
{
    static readonly Dictionary<string, nint> s_classes = new(), s_maps = new();
    static AFX_MODULE_STATE* s_moduleState;
    internal static CWnd* s_mainFrame;
    static bool s_quit, s_screenShown;
    static readonly List<string> s_clipboardFormats = new();

    internal static CRuntimeClass* RuntimeClass(string name, int size, delegate*<CObject*> create, delegate*<CRuntimeClass*> baseClass, params (V slot, nint fn)[] virtuals)
    {
        if (s_classes.TryGetValue(name, out nint p)) return (CRuntimeClass*)p;
        var rc = (CRuntimeClass*)@new((uint)(sizeof(CRuntimeClass) + (int)V.Count * 8));
        *rc = new CRuntimeClass { m_lpszClassName = (int)ArenaString(name), m_nObjectSize = size, m_wSchema = 0xFFFF, m_pfnCreateObject = (nint)create, m_pfnGetBaseClass = (nint)baseClass };
        foreach (var (slot, fn) in virtuals) ((nint*)(rc + 1))[(int)slot] = fn;
        s_classes[name] = (nint)rc;
        return rc;
    }

    internal static T* Construct<T>(T* a, CRuntimeClass* rc) where T : unmanaged
    {
        *(int*)a = (int)rc;
        return a;
    }

    internal static CObject* CreateObject(CRuntimeClass* rc) => ((delegate*<CObject*>)rc->m_pfnCreateObject)();

    static CRuntimeClass* BaseClass(CRuntimeClass* rc) => rc->m_pfnGetBaseClass == 0 ? null : ((delegate*<CRuntimeClass*>)rc->m_pfnGetBaseClass)();

    internal static bool IsKindOf(void* a, CRuntimeClass* rc)
    {
        for (var c = a == null ? null : (CRuntimeClass*)*(int*)a; c != null; c = BaseClass(c))
            if (c == rc) return true;
        return false;
    }

    internal static nint Virtual(void* a, V slot)
    {
        for (var c = a == null ? null : (CRuntimeClass*)*(int*)a; c != null; c = BaseClass(c))
            if (((nint*)(c + 1))[(int)slot] != 0) return ((nint*)(c + 1))[(int)slot];
        return 0;
    }

    internal static (V, nint) Fn<T>(V slot, delegate*<T*, void> f) where T : unmanaged => (slot, (nint)f);
    internal static (V, nint) Fn<T>(V slot, delegate*<T*, int> f) where T : unmanaged => (slot, (nint)f);
    internal static (V, nint) Fn<T>(V slot, delegate*<T*, AFX_MSGMAP*> f) where T : unmanaged => (slot, (nint)f);
    internal static (V, nint) Fn<T>(V slot, delegate*<T*, CDataExchange*, void> f) where T : unmanaged => (slot, (nint)f);
    internal static (V, nint) Fn<T>(V slot, delegate*<T*, CDC*, void> f) where T : unmanaged => (slot, (nint)f);
    internal static (V, nint) Fn<T>(V slot, delegate*<T*, COleDataObject*, uint, CPoint, uint> f) where T : unmanaged => (slot, (nint)f);
    internal static (V, nint) Fn<T>(V slot, delegate*<T*, COleDataObject*, uint, CPoint, int> f) where T : unmanaged => (slot, (nint)f);
    internal static (V, nint) Fn<T>(V slot, delegate*<T*, tagCREATESTRUCTA*, int> f) where T : unmanaged => (slot, (nint)f);
    internal static (V, nint) Fn<T>(V slot, delegate*<T*, tagMSG*, int> f) where T : unmanaged => (slot, (nint)f);
    internal static (V, nint) Fn<T>(V slot, delegate*<T*, CArchive*, void> f) where T : unmanaged => (slot, (nint)f);
    internal static (V, nint) Fn<T>(V slot, delegate*<T*, CPrintInfo*, int> f) where T : unmanaged => (slot, (nint)f);
    internal static (V, nint) Fn<T>(V slot, delegate*<T*, CDC*, CPrintInfo*, void> f) where T : unmanaged => (slot, (nint)f);

    internal static CRuntimeClass* CObjectClass() => RuntimeClass("CObject", 4, null, null);
    internal static CRuntimeClass* CWndClass() => RuntimeClass("CWnd", 84, null, &CObjectClass);
    internal static CRuntimeClass* CFrameWndClass() => RuntimeClass("CFrameWnd", 232, null, &CWndClass);
    internal static CRuntimeClass* CMDIFrameWndClass() => RuntimeClass("CMDIFrameWnd", 240, null, &CFrameWndClass);
    internal static CRuntimeClass* CMDIChildWndClass() => RuntimeClass("CMDIChildWnd", 240, &MdiChildCreate, &CFrameWndClass);
    internal static CRuntimeClass* CViewClass() => RuntimeClass("CView", 96, null, &CWndClass);
    internal static CRuntimeClass* CTreeViewClass() => RuntimeClass("CTreeView", 96, null, &CViewClass);
    internal static CRuntimeClass* CListViewClass() => RuntimeClass("CListView", 96, null, &CViewClass);
    internal static CRuntimeClass* CHtmlViewClass() => RuntimeClass("CHtmlView", 244, null, &CViewClass);
    internal static CRuntimeClass* CDialogClass() => RuntimeClass("CDialog", 116, null, &CWndClass);
    internal static CRuntimeClass* CDocumentClass() => RuntimeClass("CDocument", 84, null, &CObjectClass);
    internal static CRuntimeClass* CRecordsetClass() => RuntimeClass("CRecordset", 204, null, &CObjectClass);

    static CObject* MdiChildCreate() => (CObject*)Construct((CMDIChildWnd*)@new(240), CMDIChildWndClass());

    internal static AFX_MSGMAP* MessageMap(delegate*<AFX_MSGMAP*> baseMap, AFX_MSGMAP_ENTRY[] entries, [CallerMemberName] string name = "")
    {
        if (s_maps.TryGetValue(name, out nint p)) return (AFX_MSGMAP*)p;
        var map = (AFX_MSGMAP*)@new((uint)sizeof(AFX_MSGMAP));
        var e = (AFX_MSGMAP_ENTRY*)@new((uint)(entries.Length * sizeof(AFX_MSGMAP_ENTRY)));
        for (int i = 0; i < entries.Length; i++) e[i] = entries[i];
        *map = new AFX_MSGMAP { pfnGetBaseMap = (nint)baseMap, lpEntries = (int)e, nCount = entries.Length };
        s_maps[name] = (nint)map;
        return map;
    }

    static AFX_MSGMAP_ENTRY Entry(uint msg, uint id, uint code, Sig sig, nint f) => new() { nMessage = msg, nID = id, nCode = code, nSig = (int)sig, pfn = f };
    internal static AFX_MSGMAP_ENTRY On<T>(uint msg, delegate*<T*, void> f, uint id = 0, uint code = 0) where T : unmanaged => Entry(msg, id, code, Sig.V, (nint)f);
    internal static AFX_MSGMAP_ENTRY On<T>(uint msg, delegate*<T*, uint, uint, uint, void> f) where T : unmanaged => Entry(msg, 0, 0, Sig.Key, (nint)f);
    internal static AFX_MSGMAP_ENTRY On<T>(uint msg, delegate*<T*, tagCREATESTRUCTA*, int> f) where T : unmanaged => Entry(msg, 0, 0, Sig.Create, (nint)f);
    internal static AFX_MSGMAP_ENTRY On<T>(uint msg, delegate*<T*, uint, int, int, void> f) where T : unmanaged => Entry(msg, 0, 0, Sig.Size, (nint)f);
    internal static AFX_MSGMAP_ENTRY On<T>(uint msg, delegate*<T*, uint, uint, CScrollBar*, void> f) where T : unmanaged => Entry(msg, 0, 0, Sig.VScroll, (nint)f);
    internal static AFX_MSGMAP_ENTRY On<T>(uint msg, delegate*<T*, tagNMHDR*, int*, void> f, uint id = 0, uint code = 0) where T : unmanaged => Entry(msg, id, code, Sig.Notify, (nint)f);
    internal static AFX_MSGMAP_ENTRY On<T>(uint msg, delegate*<T*, uint, int, void> f) where T : unmanaged => Entry(msg, 0, 0, Sig.SysCmd, (nint)f);
    internal static AFX_MSGMAP_ENTRY On<T>(uint msg, delegate*<T*, CWnd*, void> f) where T : unmanaged => Entry(msg, 0, 0, Sig.Focus, (nint)f);
    internal static AFX_MSGMAP_ENTRY On<T>(uint msg, delegate*<T*, int, void> f) where T : unmanaged => Entry(msg, 0, 0, Sig.Enable, (nint)f);
    internal static AFX_MSGMAP_ENTRY On<T>(uint msg, delegate*<T*, uint, void> f) where T : unmanaged => Entry(msg, 0, 0, Sig.Timer, (nint)f);
    internal static AFX_MSGMAP_ENTRY On<T>(uint msg, delegate*<T*, uint, int, int> f) where T : unmanaged => Entry(msg, 0, 0, Sig.Msg, (nint)f);
    internal static AFX_MSGMAP_ENTRY On<T>(uint msg, delegate*<T*, uint, CPoint, void> f) where T : unmanaged => Entry(msg, 0, 0, Sig.Mouse, (nint)f);
    internal static AFX_MSGMAP_ENTRY On<T>(uint msg, delegate*<T*, int, tagSTYLESTRUCT*, void> f) where T : unmanaged => Entry(msg, 0, 0, Sig.Style, (nint)f);

    static AFX_MSGMAP_ENTRY* FindEntry(void* a, uint msg, uint wp, nint lp)
    {
        nint f = Virtual(a, V.GetMessageMap);
        for (var map = f == 0 ? null : ((delegate*<void*, AFX_MSGMAP*>)f)(a); map != null; map = map->pfnGetBaseMap == 0 ? null : ((delegate*<AFX_MSGMAP*>)map->pfnGetBaseMap)())
            for (var e = (AFX_MSGMAP_ENTRY*)map->lpEntries; e < (AFX_MSGMAP_ENTRY*)map->lpEntries + map->nCount; e++)
            {
                if (e->nMessage != msg) continue;
                if (msg == 273 ? e->nID == (wp & 0xFFFF) && e->nCode == wp >> 16
                    : msg is 78 or 0xBC4E ? e->nCode == (uint)((tagNMHDR*)lp)->code && (msg != 78 || e->nID == (uint)((tagNMHDR*)lp)->idFrom)
                    : true) return e;
            }
        return null;
    }

    internal static bool Dispatch(void* a, uint msg, uint wp, nint lp, out nint result)
    {
        result = 0;
        var e = FindEntry(a, msg, wp, lp);
        if (e == null) return false;
        nint f = e->pfn;
        int r = 0;
        switch ((Sig)e->nSig)
        {
            case Sig.V: ((delegate*<void*, void>)f)(a); break;
            case Sig.Key: ((delegate*<void*, uint, uint, uint, void>)f)(a, wp, (uint)lp & 0xFFFF, (uint)lp >> 16); break;
            case Sig.Create: r = ((delegate*<void*, tagCREATESTRUCTA*, int>)f)(a, (tagCREATESTRUCTA*)lp); break;
            case Sig.Size: ((delegate*<void*, uint, int, int, void>)f)(a, wp, (int)(lp & 0xFFFF), (int)((lp >> 16) & 0xFFFF)); break;
            case Sig.VScroll: ((delegate*<void*, uint, uint, CScrollBar*, void>)f)(a, wp & 0xFFFF, wp >> 16, (CScrollBar*)WndFromHandle((HWND__*)lp)); break;
            case Sig.Notify: ((delegate*<void*, tagNMHDR*, int*, void>)f)(a, (tagNMHDR*)lp, &r); break;
            case Sig.SysCmd: ((delegate*<void*, uint, int, void>)f)(a, wp, (int)lp); break;
            case Sig.Focus: ((delegate*<void*, CWnd*, void>)f)(a, WndFromHandle((HWND__*)wp)); break;
            case Sig.Enable: ((delegate*<void*, int, void>)f)(a, (int)wp); break;
            case Sig.Timer: ((delegate*<void*, uint, void>)f)(a, wp); break;
            case Sig.Msg: r = ((delegate*<void*, uint, int, int>)f)(a, wp, (int)lp); break;
            case Sig.Mouse: ((delegate*<void*, uint, CPoint, void>)f)(a, wp, new CPoint { x = (short)lp, y = (short)(lp >> 16) }); break;
            case Sig.Style: ((delegate*<void*, int, tagSTYLESTRUCT*, void>)f)(a, (int)wp, (tagSTYLESTRUCT*)lp); break;
        }
        result = r;
        return true;
    }

    /// <summary>
    /// The frame's own message map is tried before its view's. MFC's CFrameWnd::OnCmdMsg asks the
    /// active view first (and the view then passes the command to its document), so a command
    /// handled by both the frame and the view goes to the frame here.
    /// </summary>
    static bool RouteCommand(void* frame, uint wp, out nint r)
    {
        if (Dispatch(frame, 273, wp, 0, out r) || Dispatch((void*)*(int*)((nint)frame + 84), 273, wp, 0, out r)) return true;
        return IsKindOf(frame, CMDIFrameWndClass()) && Window(*(int*)((nint)frame + 232)) is Wnd mdi && Window(mdi.sel) is Wnd child && RouteCommand((void*)child.obj, wp, out r);
    }

    internal static nint AfxWndProc(Wnd w, uint msg, uint wp, nint lp)
    {
        void* a = (void*)w.obj;
        if (Dispatch(a, msg, wp, lp, out nint r)) return r;
        bool frame = IsKindOf(a, CFrameWndClass()), dialog = IsKindOf(a, CDialogClass());
        // Only commands with lp 0, meaning menus and accelerators, are routed to the view, the MDI
        // child and the app. A control notification that the window itself does not map is
        // dropped, whereas MFC's OnCommand sends those through OnCmdMsg routing as well.
        if (msg == 273 && lp == 0 && frame && (RouteCommand(a, wp, out r) || Dispatch(AfxGetApp(), 273, wp, 0, out r))) return r;
        if (msg == 273 && dialog && wp is 1 or 2)
        {
            if (wp == 1) DialogOnOK((CDialog*)a);
            else EndDialog((CDialog*)a, 2);
            return 0;
        }
        if (msg == 16 && dialog) return AfxWndProc(w, 273, 2, 0);
        if (msg == 16 && frame)
        {
            FrameWndOnClose((CFrameWnd*)a);
            return 0;
        }
        if (msg == 1 && IsKindOf(a, CMDIFrameWndClass()))
            *(long*)((nint)a + 232) = CreateWindowExA(null, "MDIClient", "", 0x50000000, w.h, 0xE900, 0, 0, w.cx, w.cy);
        else if (msg == 1 && frame && Virtual(a, V.OnCreateClient) is nint f && f != 0 && ((delegate*<void*, tagCREATESTRUCTA*, int>)f)(a, (tagCREATESTRUCTA*)lp) == 0)
            return -1;
        return WindowProc(w, msg, wp, lp);
    }

    internal static int WndDefault(CWnd* a)
    {
        var m = s_current.FirstOrDefault(c => c.h == *(int*)((nint)a + 32));
        return Window(m.h) is Wnd w ? (int)WindowProc(w, m.msg, m.wp, m.lp) : 0;
    }

    /// <summary>
    /// An unknown handle gets a fresh 84-byte wrapper on every call, so two calls for the same
    /// handle give different pointers. MFC keeps one temporary object per handle until idle time.
    /// MenuFromHandle below behaves the same way.
    /// </summary>
    internal static CWnd* WndFromHandle(HWND__* h)
    {
        if (h == null) return null;
        if (Window((int)h) is Wnd w && w.obj != 0) return (CWnd*)w.obj;
        var t = (CWnd*)@new(84);
        t->m_hWnd = h;
        return t;
    }

    internal static int WndCreate(CWnd* a, string cls, string text, int style, int parent, int id, int x, int y, int cx, int cy)
    {
        var cs = new tagCREATESTRUCTA { lpszClass = ArenaString(cls), style = style, hwndParent = parent, x = x, y = y, cx = cx, cy = cy };
        nint f = Virtual(a, V.PreCreateWindow);
        if (f != 0 && ((delegate*<void*, tagCREATESTRUCTA*, int>)f)(a, &cs) == 0) return 0;
        return CreateWindowExA(a, AnsiString(cs.lpszClass), text, cs.style, parent, id, x, y, cx, cy);
    }

    internal static CWnd* ViewCreate(CRuntimeClass* rc, int parent, int id, CDocument* doc, int x, int y, int cx, int cy)
    {
        var v = (CWnd*)CreateObject(rc);
        *(int*)((nint)v + 84) = (int)doc;
        string cls = IsKindOf(v, CTreeViewClass()) ? "SysTreeView32" : IsKindOf(v, CListViewClass()) ? "SysListView32" : "HtmlView";
        WndCreate(v, cls, "", 0x50000000, parent, id, x, y, cx, cy);
        return v;
    }

    internal static void ViewInitialUpdate(CWnd* v)
    {
        nint f = Virtual(v, V.OnInitialUpdate);
        if (f != 0) ((delegate*<void*, void>)f)(v);
        else CViewOnInitialUpdate((CView*)v);
    }

    /// <summary>
    /// Pane sizes are fixed: the left view always gets a third of the frame width. For a 900-pixel
    /// frame, the left pane is 300 wide and the right pane starts at 300 and is 600 wide. In MFC,
    /// each pane's size comes from the size passed to CSplitterWnd::CreateView.
    /// </summary>
    internal static int FrameSplit(CFrameWnd* a, CRuntimeClass* left, CRuntimeClass* right)
    {
        var s = (CWnd*)((nint)a + 240);
        var w = Window(*(int*)((nint)a + 32));
        int h = CreateWindowExA(s, "AfxSplitter", "", 0x50000000, w.h, 0xE900, 0, 0, w.cx, w.cy);
        var l = ViewCreate(left, h, 0xE900, null, 0, 0, w.cx / 3, w.cy);
        ViewCreate(right, h, 0xE901, null, w.cx / 3, 0, w.cx - w.cx / 3, w.cy);
        *(int*)((nint)a + 84) = (int)l;
        return 1;
    }

    internal static CWnd* FrameCreate(CRuntimeClass* rc, string title, int style, int parent, int x, int y, int cx, int cy)
    {
        var f = (CWnd*)CreateObject(rc);
        WndCreate(f, "AfxFrameOrView", title, style, parent, 0, x, y, cx, cy);
        if (Window(parent) is Wnd mdi && mdi.cls == "MDIClient") mdi.sel = *(int*)((nint)f + 32);
        foreach (var v in s_windows.Values.Where(v => IsKindOf((void*)v.obj, CViewClass())).ToList())
            if (IsDescendantWindow(v.h, *(int*)((nint)f + 32))) ViewInitialUpdate((CWnd*)v.obj);
        return f;
    }

    static bool IsDescendantWindow(int h, int ancestor) => Window(h) is Wnd w && (w.parent == ancestor || IsDescendantWindow(w.parent, ancestor));

    internal static CWnd* SplitterWndGetPane(CSplitterWnd* a, int row, int col) => WndFromHandle((HWND__*)GetDlgItem(*(int*)((nint)a + 32), 0xE900 + row * 16 + col));

    internal static void CViewOnInitialUpdate(CView* a) => WndInvalidate((CWnd*)a, 1);

    internal static int CViewOnCreate(CView* a, tagCREATESTRUCTA* lpCreateStruct) => WndDefault((CWnd*)a);

    internal static int FormViewOnCreate(CFormView* a, tagCREATESTRUCTA* lpCreateStruct) => CViewOnCreate((CView*)a, lpCreateStruct);

    internal static int CViewOnDrop(CView* a, COleDataObject* pDataObject, uint dropEffect, CPoint point) => 0;

    /// <summary>
    /// Navigation only stores the URL as the view's window text via WM_SETTEXT (12), and no page is
    /// loaded.
    /// </summary>
    internal static void HtmlViewNavigate(CHtmlView* a, sbyte* url) => SendMessageA(a->m_hWnd, 12, 0, url);

    internal static void FrameWndOnSize(CFrameWnd* a, uint nType, int cx, int cy) => WndDefault((CWnd*)a);

    internal static void FrameWndOnClose(CFrameWnd* a)
    {
        if ((CWnd*)a == s_mainFrame) s_quit = true;
        DestroyWindow(*(int*)((nint)a + 32));
    }

    internal static int MdiFramePreCreateWindow(CMDIFrameWnd* a, tagCREATESTRUCTA* cs)
    {
        cs->style |= 0x02000000;
        return 1;
    }

    internal static int ListViewPreCreateWindow(CListView* a, tagCREATESTRUCTA* cs)
    {
        cs->lpszClass = ArenaString("SysListView32");
        return 1;
    }

    /// <summary>
    /// The document is not cleared here. MFC's OnNewDocument also calls the virtual DeleteContents
    /// and empties the path name before it resets the modified flag.
    /// </summary>
    internal static int CDocumentOnNewDocument(CDocument* a)
    {
        DocSetModifiedFlag(a, 0);
        return 1;
    }

    /// <summary>
    /// This always reports that printing was cancelled. MFC shows the print dialog and returns
    /// nonzero when the user confirms it.
    /// </summary>
    internal static int CViewDoPreparePrinting(CView* a, CPrintInfo* pInfo) => 0;

    /// <summary>
    /// Here the begin and end hooks get a null DC, and no pages are printed between them. MFC's
    /// OnFilePrint passes a printer DC and calls OnPrepareDC and OnPrint for each page in between.
    /// </summary>
    internal static void ViewFilePrint(CView* a)
    {
        CPrintInfo info;
        if (((delegate*<void*, CPrintInfo*, int>)Virtual(a, V.OnPreparePrinting))(a, &info) == 0) return;
        ((delegate*<void*, CDC*, CPrintInfo*, void>)Virtual(a, V.OnBeginPrinting))(a, null, &info);
        ((delegate*<void*, CDC*, CPrintInfo*, void>)Virtual(a, V.OnEndPrinting))(a, null, &info);
    }

    internal static void WndOnSysCommand(CFrameWnd* a, uint nID, int lParam) => WndDefault((CWnd*)a);

    internal static void WndOnSetFocus(CWnd* a, CWnd* pOldWnd) => WndDefault(a);

    /// <summary>
    /// Enter (13) and Escape (27) key messages in a dialog are only reported as handled, and
    /// nothing is done with them. MFC runs IsDialogMessage, which would also turn them into IDOK or
    /// IDCANCEL commands.
    /// </summary>
    internal static int WndPreTranslateInput(CWnd* a, tagMSG* pMsg) => IsKindOf(a, CDialogClass()) && pMsg->message is >= 256 and <= 265 && pMsg->wParam is 13 or 27 ? 1 : 0;

    internal static int WndPreTranslateMessage(CWnd* a, tagMSG* pMsg) => 0;

    static void WndDestroy(CWnd* a)
    {
        if (*(int*)((nint)a + 32) != 0) DestroyWindow(*(int*)((nint)a + 32));
    }

    internal static void FrameWndRelease(CFrameWnd* a) => WndDestroy((CWnd*)a);

    internal static void CtrlViewRelease(CCtrlView* a) => WndDestroy((CWnd*)a);

    internal static void DialogRelease(CDialog* a) => WndDestroy((CWnd*)a);

    internal static void ControlBarRelease(CControlBar* a) => WndDestroy((CWnd*)a);

    internal static void WinAppRelease(CWinApp* a) => AfxGetModuleState()->m_pCurrentWinApp = null;

    /// <summary>
    /// bRepaint is ignored, and only WM_SIZE (5) is sent, with the height in the high word. Win32
    /// MoveWindow also sends position-changed and WM_MOVE messages.
    /// </summary>
    internal static int WndMoveWindow(CWnd* a, int x, int y, int nWidth, int nHeight, int bRepaint)
    {
        if (Window(*(int*)((nint)a + 32)) is not Wnd w) return 0;
        (w.x, w.y, w.cx, w.cy) = (x, y, nWidth, nHeight);
        SendMessageA(w.h, 5, 0, nHeight << 16 | nWidth & 0xFFFF);
        return 1;
    }

    internal static int WndGetWindowPlacement(CWnd* a, tagWINDOWPLACEMENT* lpwndpl)
    {
        if (Window(*(int*)((nint)a + 32)) is not Wnd w) return 0;
        lpwndpl->flags = 0;
        lpwndpl->showCmd = w.visible ? 1u : 0u;
        lpwndpl->rcNormalPosition = new tagRECT { left = w.x, top = w.y, right = w.x + w.cx, bottom = w.y + w.cy };
        return 1;
    }

    internal static int WndSetScrollPos(CWnd* a, int nBar, int nPos, int bRedraw)
    {
        if (Window(*(int*)((nint)a + 32)) is not Wnd w) return 0;
        int old = w.pos;
        w.pos = nPos;
        return old;
    }

    /// <summary>
    /// Child windows are always shifted and both rectangles are ignored. Win32 ScrollWindow moves
    /// child windows only when lpRect is null, and it also scrolls the window's pixels.
    /// </summary>
    internal static void WndScrollWindow(CWnd* a, int xAmount, int yAmount, tagRECT* lpRect, tagRECT* lpClipRect)
    {
        foreach (var c in s_windows.Values.Where(c => c.parent == *(int*)((nint)a + 32)))
        {
            c.x += xAmount;
            c.y += yAmount;
        }
    }

    internal static int WndGetAccessibleChildCount(CWnd* a) => s_windows.Values.Count(c => c.parent == *(int*)((nint)a + 32));

    internal static int WndAccHitTest(CWnd* a, int xLeft, int yTop, tagVARIANT* pvarChild)
    {
        tagRECT r;
        GetWindowRect(a->m_hWnd, &r);
        bool inside = xLeft >= r.left && xLeft < r.right && yTop >= r.top && yTop < r.bottom;
        *(ushort*)pvarChild = (ushort)(inside ? 3 : 0);
        *(int*)((nint)pvarChild + 8) = 0;
        return inside ? 0 : 1;
    }

    internal static int WndAccLocation(CWnd* a, tagVARIANT varChild, int* pxLeft, int* pyTop, int* pcxWidth, int* pcyHeight)
    {
        tagRECT r;
        if (GetWindowRect(a->m_hWnd, &r) == 0) return unchecked((int)0x80070057);
        (*pxLeft, *pyTop, *pcxWidth, *pcyHeight) = (r.left, r.top, r.right - r.left, r.bottom - r.top);
        return 0;
    }

    internal static int WndGetAccName(CWnd* a, tagVARIANT varChild, char** pszName)
    {
        *pszName = (char*)Marshal.StringToBSTR(Window((int)a->m_hWnd)?.text ?? "");
        return 0;
    }

    internal static int WndGetAccChild(CWnd* a, tagVARIANT varChild, IDispatch** ppdispChild)
    {
        *ppdispChild = null;
        return 1;
    }

    internal static int MenuAttach(CMenu* a, HMENU__* hMenu)
    {
        a->m_hMenu = hMenu;
        return 1;
    }

    internal static CMenu* MenuFromHandle(HMENU__* hMenu)
    {
        if (hMenu == null) return null;
        var m = (CMenu*)@new(16);
        m->m_hMenu = hMenu;
        return m;
    }

    internal static CImageList* ImageListFromHandle(int hImageList)
    {
        if (hImageList == 0) return null;
        var il = (CImageList*)@new(8);
        *(int*)((nint)il + 4) = hImageList;
        return il;
    }

    internal static _TREEITEM* TreeCtrlInsertItem(CTreeCtrl* a, uint nMask, sbyte* lpszItem, int nImage, int nSelectedImage, uint nState, uint nStateMask, int lParam, _TREEITEM* hParent, _TREEITEM* hInsertAfter)
    {
        var tvis = new tagTVINSERTSTRUCTA { hParent = hParent, hInsertAfter = hInsertAfter, item = new tagTVITEMA { mask = nMask, pszText = lpszItem, iImage = nImage, iSelectedImage = nSelectedImage, state = nState, stateMask = nStateMask, lParam = lParam } };
        return (_TREEITEM*)SendMessageA(a->m_hWnd, 4352, 0, &tvis);
    }

    internal static int TreeCtrlSetItem(CTreeCtrl* a, _TREEITEM* hItem, uint nMask, sbyte* lpszItem, int nImage, int nSelectedImage, uint nState, uint nStateMask, int lParam)
    {
        var tv = new tagTVITEMA { hItem = hItem, mask = nMask, pszText = lpszItem, iImage = nImage, iSelectedImage = nSelectedImage, state = nState, stateMask = nStateMask, lParam = lParam };
        return SendMessageA(a->m_hWnd, 4365, 0, &tv);
    }

    internal static int TreeCtrlSetItem(CTreeCtrl* a, _TREEITEM* hItem, uint nMask, int lpszItem, int nImage, int nSelectedImage, uint nState, uint nStateMask, int lParam) => TreeCtrlSetItem(a, hItem, nMask, (sbyte*)lpszItem, nImage, nSelectedImage, nState, nStateMask, lParam);

    internal static int ListCtrlInsertItem(CListCtrl* a, uint nMask, int nItem, sbyte* lpszItem, uint nState, uint nStateMask, int nImage, int lParam)
    {
        var lv = new tagLVITEMA { mask = nMask, iItem = nItem, pszText = lpszItem, state = nState, stateMask = nStateMask, iImage = nImage, lParam = lParam };
        return SendMessageA(a->m_hWnd, 4103, 0, &lv);
    }

    internal static int ListCtrlSetItem(CListCtrl* a, int nItem, int nSubItem, uint nMask, int lpszItem, int nImage, uint nState, uint nStateMask, int lParam)
    {
        var lv = new tagLVITEMA { mask = nMask, iItem = nItem, iSubItem = nSubItem, pszText = (sbyte*)lpszItem, iImage = nImage, state = nState, stateMask = nStateMask, lParam = lParam };
        return SendMessageA(a->m_hWnd, 4102, 0, &lv);
    }

    internal static typeTreeItem* TreeCtrlGetItemData(CTreeCtrl* a, _TREEITEM* hItem)
    {
        var tv = new tagTVITEMA { hItem = hItem, mask = 4 };
        SendMessageA(a->m_hWnd, 4364, 0, &tv);
        return (typeTreeItem*)tv.lParam;
    }

    internal static typeBlockItem* ListCtrlGetItemData(CListCtrl* a, int nItem)
    {
        var lv = new tagLVITEMA { iItem = nItem, mask = 4 };
        ListCtrlGetItem(a, &lv);
        return (typeBlockItem*)lv.lParam;
    }

    internal static int TreeCtrlItemHasChildren(CTreeCtrl* a, _TREEITEM* hItem)
    {
        var tv = new tagTVITEMA { hItem = hItem, mask = 64 };
        SendMessageA(a->m_hWnd, 4364, 0, &tv);
        return tv.cChildren;
    }

    internal static int DialogCreate(CDialog* a, uint nIDTemplate, int parent)
    {
        *(int*)((nint)a + 84) = (int)nIDTemplate;
        string[] t = DialogTemplates[nIDTemplate];
        int h = CreateWindowExA((CWnd*)a, "#32770", t[0], 0x10000000, parent, 0, 0, 0, 400, 300);
        for (int i = 1; i < t.Length; i++)
        {
            var p = t[i].Split(' ', 3);
            int style = 0x50000000 | (p[1] == "Check" ? 3 : p[1] == "Radio" ? 9 : 0);
            string cls = p[1] is "Check" or "Radio" ? "Button" : p[1], text = p.Length > 2 ? p[2] : "";
            bool list = cls is "ComboBox" or "ListBox" or "SysListView32";
            // Controls are laid out in a column 20 pixels apart instead of at template
            // coordinates. The dialog is always 400×300 and each control is 200×20, so the third
            // entry (i = 3) sits at x 10, y 10 + 3·20 = 70.
            int c = CreateWindowExA(null, cls, list ? "" : text, style, h, int.Parse(p[0]), 10, 10 + i * 20, 200, 20);
            if (list && text != "")
                foreach (var s in text.Split('|'))
                {
                    var lv = new tagLVITEMA { mask = 1, iItem = int.MaxValue, pszText = ArenaString(s) };
                    if (cls == "SysListView32") SendMessageA(c, 4103, 0, &lv);
                    else SendMessageA(c, 323, 0, lv.pszText);
                }
        }
        nint f = Virtual(a, V.OnInitDialog);
        if (f != 0) ((delegate*<void*, int>)f)(a);
        else WndUpdateData((CWnd*)a, 0);
        return h;
    }

    internal static int DialogCreate(CDialog* a, ushort nIDTemplate, CWnd* pParentWnd) => DialogCreate(a, nIDTemplate, pParentWnd == null ? 0 : *(int*)((nint)pParentWnd + 32)) != 0 ? 1 : 0;

    internal static int DialogDoModal(CDialog* a, uint nIDTemplate)
    {
        *(int*)((nint)a + 92) = 0;
        int h = DialogCreate(a, nIDTemplate, s_mainFrame == null ? 0 : *(int*)((nint)s_mainFrame + 32));
        // The dialog runs no message loop. Console lines are fed to ProcessInput until EndDialog
        // sets the flag at offset 92, and the result is read back from offset 88.
        while (*(int*)((nint)a + 92) == 0)
        {
            string line = Console.In.ReadLine();
            // When input runs out, the screen is printed and the dialog ends as IDCANCEL (2), so
            // DoModal still returns.
            if (line == null)
            {
                ShowScreen();
                EndDialog(a, 2);
            }
            else ProcessInput(line);
        }
        DestroyWindow(h);
        return *(int*)((nint)a + 88);
    }

    internal static void EndDialog(CDialog* a, int nResult)
    {
        *(int*)((nint)a + 88) = nResult;
        *(int*)((nint)a + 92) = 1;
    }

    internal static void DialogOnOK(CDialog* a)
    {
        if (WndUpdateData((CWnd*)a, 1) != 0) EndDialog(a, 1);
    }

    /// <summary>
    /// This always returns 1. MFC's UpdateData returns FALSE when a DDX or DDV step fails
    /// validation, so in this stub DialogOnOK always ends the dialog.
    /// </summary>
    internal static int WndUpdateData(CWnd* a, int bSaveAndValidate)
    {
        var dx = new CDataExchange { m_bSaveAndValidate = bSaveAndValidate, m_pDlgWnd = (int)a };
        nint f = Virtual(a, V.DoDataExchange);
        if (f != 0) ((delegate*<void*, CDataExchange*, void>)f)(a, &dx);
        return 1;
    }

    static Wnd DlgItem(CDataExchange* pDX, int nIDC) => Window(GetDlgItem(*(int*)(pDX->m_pDlgWnd + 32), nIDC));

    internal static void DDX_Control(CDataExchange* pDX, int nIDC, CWnd* rControl)
    {
        if (rControl->m_hWnd != null) return;
        var w = DlgItem(pDX, nIDC);
        rControl->m_hWnd = (HWND__*)w.h;
        w.obj = (nint)rControl;
    }

    internal static void DDX_Text(CDataExchange* pDX, int nIDC, ATL.CStringT* value)
    {
        var w = DlgItem(pDX, nIDC);
        if (pDX->m_bSaveAndValidate != 0) CStringSet(value, w.text);
        else SendMessageA(w.h, 12, 0, CStringAsPointer((ATL.CSimpleStringT*)value));
    }

    internal static void DDX_Check(CDataExchange* pDX, int nIDC, int* value)
    {
        var w = DlgItem(pDX, nIDC);
        if (pDX->m_bSaveAndValidate != 0) *value = w.pos;
        else w.pos = *value;
    }

    internal static void DDX_Slider(CDataExchange* pDX, int nIDC, int* value) => DDX_Check(pDX, nIDC, value);

    internal static void DDX_CBIndex(CDataExchange* pDX, int nIDC, int* index)
    {
        var w = DlgItem(pDX, nIDC);
        if (pDX->m_bSaveAndValidate != 0) *index = w.sel;
        else SendMessageA(w.h, 334, (uint)*index, 0);
    }

    internal static void DDX_CBString(CDataExchange* pDX, int nIDC, ATL.CStringT* value)
    {
        var w = DlgItem(pDX, nIDC);
        if (pDX->m_bSaveAndValidate != 0) CStringSet(value, w.text);
        else
        {
            w.sel = w.items.FindIndex(i => i.text == CStringGet(value));
            w.text = CStringGet(value);
        }
    }

    internal static void DDX_DateTimeCtrl(CDataExchange* pDX, int nIDC, ATL.COleDateTime* value)
    {
        var w = DlgItem(pDX, nIDC);
        if (pDX->m_bSaveAndValidate != 0)
        {
            *(double*)value = w.date;
            *(int*)((nint)value + 8) = 0;
        }
        else
        {
            w.date = *(double*)value;
            w.text = DateTime.FromOADate(w.date).ToString(w.format, CultureInfo.InvariantCulture);
        }
    }

    internal static int DropTargetRegister(COleDropTarget* a, CWnd* pWnd)
    {
        if (Window(*(int*)((nint)pWnd + 32)) is not Wnd w) return 0;
        w.dropTarget = true;
        return 1;
    }

    internal static int DataObjectIsDataAvailable(COleDataObject* a, ushort cfFormat, void* lpFormatEtc) => a->cf == cfFormat && a->hGlobal != null ? 1 : 0;

    internal static void* DataObjectGetGlobalData(COleDataObject* a, ushort cfFormat, void* lpFormatEtc) => a->cf == cfFormat ? a->hGlobal : null;

    internal static uint RegisterClipboardFormatA(string name)
    {
        if (!s_clipboardFormats.Contains(name)) s_clipboardFormats.Add(name);
        return 0xC000u + (uint)s_clipboardFormats.IndexOf(name);
    }

    internal static void Drop(int hWnd, ushort type, int id, string name)
    {
        if (Window(hWnd) is not Wnd w || !w.dropTarget) return;
        byte[] text = Encoding.Latin1.GetBytes(name + "\0");
        void* hg = GlobalAlloc(0, (uint)(8 + text.Length));
        byte* p = (byte*)GlobalLock(hg);
        *(int*)p = id;
        *(ushort*)(p + 4) = type;
        text.CopyTo(new Span<byte>(p + 8, text.Length));
        GlobalUnlock(hg);
        var data = new COleDataObject { cf = (int)g_nFormat, hGlobal = hg };
        nint enter = Virtual((void*)w.obj, V.OnDragEnter), drop = Virtual((void*)w.obj, V.OnDrop);
        // The point and key state are always zero, and OnDragOver is never called. The effect
        // returned by OnDragEnter alone decides whether OnDrop runs, whereas COleDropTarget uses
        // the effect from the last OnDragOver call.
        uint effect = enter == 0 ? 0 : ((delegate*<void*, COleDataObject*, uint, CPoint, uint>)enter)((void*)w.obj, &data, 0, default);
        if (effect != 0) ((delegate*<void*, COleDataObject*, uint, CPoint, int>)(drop != 0 ? drop : (nint)(delegate*<CView*, COleDataObject*, uint, CPoint, int>)&CViewOnDrop))((void*)w.obj, &data, effect, default);
    }

    internal static AFX_MODULE_STATE* AfxGetModuleState() => s_moduleState != null ? s_moduleState : s_moduleState = (AFX_MODULE_STATE*)@new((uint)sizeof(AFX_MODULE_STATE));

    internal static HINSTANCE__* AfxFindResourceHandle(ushort lpszName, int lpszType) => AfxGetModuleState()->m_hCurrentInstanceHandle;

    internal static HINSTANCE__* AfxFindResourceHandle(sbyte* lpszName, int lpszType) => AfxGetModuleState()->m_hCurrentInstanceHandle;

    /// <summary>
    /// The prompt is printed and the answer is read from the console instead of showing a box. A
    /// missing or non-numeric reply counts as 2 (IDCANCEL).
    /// </summary>
    internal static int AfxMessageBox(uint nIDPrompt, uint nType, uint nIDHelp)
    {
        Console.WriteLine($"message box: {StringTable[nIDPrompt]}");
        return int.TryParse(Console.In.ReadLine()?.Trim(), out int answer) ? answer : 2;
    }

    static uint Number(string s) => unchecked(s.StartsWith("0x") ? (uint)Convert.ToInt64(s[2..], 16) : (uint)long.Parse(s));

    static bool IsNumber(string s) => s.StartsWith("0x") ? long.TryParse(s[2..], NumberStyles.AllowHexSpecifier, null, out _) : long.TryParse(s, out _);

    internal static void ProcessInput(string line)
    {
        var p = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value).ToArray();
        if (p.Length == 5 && p[0] == "drop")
        {
            if (!p[1..4].All(IsNumber)) return;
            Drop((int)Number(p[1]), (ushort)Number(p[2]), (int)Number(p[3]), p[4].Trim('"'));
            return;
        }
        if (p.Length != 4 || !p[..3].All(IsNumber) || !p[3].StartsWith('"') && !IsNumber(p[3])) return;
        int h = (int)Number(p[0]);
        uint msg = Number(p[1]), wp = Number(p[2]);
        nint lp = p[3].StartsWith('"') ? (nint)ArenaString(p[3].Trim('"')) : (int)Number(p[3]);
        if (msg == 256) s_keysDown.Add((int)wp);
        if (msg == 257) s_keysDown.Remove((int)wp);
        var m = new tagMSG { hwnd = h, message = msg, wParam = wp, lParam = lp };
        nint f = Window(h) is Wnd w ? Virtual((void*)w.obj, V.PreTranslateMessage) : 0;
        if (f != 0 && ((delegate*<void*, tagMSG*, int>)f)((void*)Window(h).obj, &m) != 0) return;
        SendMessageCore(h, msg, wp, lp);
    }

    /// <summary>
    /// There is no message pump and no idle processing. Console lines are handled until the main
    /// frame closes or input ends, and then the screen is printed once.
    /// </summary>
    internal static int WinAppRun(CWinApp* a)
    {
        string line;
        s_screenShown = false;
        while (!s_quit && (line = Console.In.ReadLine()) != null) ProcessInput(line);
        ShowScreen();
        return 0;
    }

    static void ShowScreen()
    {
        if (s_screenShown) return;
        s_screenShown = true;
        Console.WriteLine("screen:");
        PrintScreen(0, 0);
    }
}
