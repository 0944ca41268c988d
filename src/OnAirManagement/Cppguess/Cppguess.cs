using System;

internal unsafe partial class Module1
{
    internal static void dmx(CDatabase* a, uint dwSeconds)
    {
        a->m_dwTimeout = dwSeconds;
    }
    internal static Gdiplus.PointF* cnj(Gdiplus.PointF* a, float x, float y)
    {
        a->x = x;
        a->y = y;
        return a;
    }
    internal static Gdiplus.RectF* dna(Gdiplus.RectF* a, float x, float y, float width, float height)
    {
        a->x = x;
        a->y = y;
        a->width = width;
        a->height = height;
        return a;
    }
    internal static Gdiplus.Rect* dnb(Gdiplus.Rect* a, int x, int y, int width, int height)
    {
        a->x = x;
        a->y = y;
        a->width = width;
        a->height = height;
        return a;
    }
    internal static Gdiplus.Color* cnl(Gdiplus.Color* a)
    {
        a->argb = -16777216;
        return a;
    }
    internal static Gdiplus.Color* cnl(Gdiplus.Color* a, byte r, byte g, byte b)
    {
        a->argb = ((r | -256) << 8 | g) << 8 | b;
        return a;
    }
    internal static Gdiplus.Status dnc(Gdiplus.Image* a, Gdiplus.Status status)
    {
        if (status == 0)
            return 0;
        else
        {
            a->lastResult = status;
            return status;
        }

    }
    internal static Gdiplus.ImageAttributes* dnd(Gdiplus.ImageAttributes* a)
    {
        a->nativeImageAttributes = default;
        a->lastResult = GdipCreateImageAttributes(&a->nativeImageAttributes);
        return a;
    }
    internal static void dne(Gdiplus.ImageAttributes* a)
    {
        GdipDisposeImageAttributes(a->nativeImageAttributes);
    }
    internal static Gdiplus.Status dnf(Gdiplus.ImageAttributes* a, uint mapSize, Gdiplus.ColorMap* map, Gdiplus.ColorAdjustType type)
    {
        Gdiplus.Status result;
        Gdiplus.Status status = GdipSetImageAttributesRemapTable(
            a->nativeImageAttributes,
            type,    // type
            1,    // enableFlag
            mapSize, // mapSize
            map     // map
            );
        if (status != 0)
        {
            a->lastResult = status;
            result = status;
        }
        else
        {
            result = 0;
        }
        return result;
    }
    internal static Gdiplus.Status dng(Gdiplus.ImageAttributes* a, Gdiplus.Status status)
    {
        Gdiplus.Status result;
        if (status == 0)
        {
            result = 0;
        }
        else
        {
            a->lastResult = status;
            result = status;
        }
        return result;
    }
    internal static void dnk(Gdiplus.Brush* a, Gdiplus.GpBrush* nativeBrush)
    {
        a->nativeBrush = nativeBrush;
    }
    internal static Gdiplus.Status dnl(Gdiplus.Brush* a, Gdiplus.Status status)
    {
        Gdiplus.Status result;
        if (status == 0)
        {
            result = 0;
        }
        else
        {
            a->lastResult = status;
            result = status;
        }
        return result;
    }
    internal static Gdiplus.GraphicsPath* cnt(Gdiplus.GraphicsPath* a, Gdiplus.FillMode fillMode)
    {
        a->nativePath = default;
        a->lastResult = GdipCreatePath(fillMode, &a->nativePath);
        return a;
    }
    internal static void dnt(Gdiplus.GraphicsPath* a)
    {
        GdipDeletePath(a->nativePath);
    }
    internal static Gdiplus.Status dnu(Gdiplus.GraphicsPath* a, Gdiplus.PointF* points, int count)
    {
        Gdiplus.Status result;
        Gdiplus.Status status = GdipAddPathLine2(
            a->nativePath,
            points, // points
            count  // count
            );
        if (status != 0)
        {
            a->lastResult = status;
            result = status;
        }
        else
        {
            result = 0;
        }
        return result;
    }
    internal static Gdiplus.Status dnv(Gdiplus.Graphics* a, Gdiplus.Brush* brush, Gdiplus.RectF* rect)
    {
        Gdiplus.Status result;
        Gdiplus.Status status = GdipFillRectangle(
            a->nativeGraphics, // graphics
            brush->nativeBrush,   // brush
            rect->x,          // x
            rect->y,          // y
            rect->width,      // width
            rect->height      // height
            );
        if (status != 0)
        {
            a->lastResult = status;
            result = status;
        }
        else
        {
            result = 0;
        }
        return result;
    }
    internal static Gdiplus.Status dnv(
        Gdiplus.Graphics* a, 
        Gdiplus.Brush* brush, 
        float x, 
        float y, 
        float width, 
        float height
        )
    {
        Gdiplus.Status result;
        Gdiplus.Status status = GdipFillRectangle(
            a->nativeGraphics, // graphics
            brush->nativeBrush,   // brush
            x,          // x
            y,          // y
            width,      // width
            height      // height
            );
        if (status != 0)
        {
            a->lastResult = status;
            result = status;
        }
        else
        {
            result = 0;
        }
        return result;
    }
    internal static Gdiplus.Status dnw(Gdiplus.Graphics* a, Gdiplus.Brush* brush, Gdiplus.GraphicsPath* path)
    {
        Gdiplus.Status result;
        Gdiplus.Status status = GdipFillPath(
            a->nativeGraphics, // graphics
            brush->nativeBrush,   // brush
            path->nativePath      // path
            );
        if (status != 0)
        {
            a->lastResult = status;
            result = status;
        }
        else
        {
            result = 0;
        }
        return result;
    }
    internal static Gdiplus.Status dny(Gdiplus.Graphics* a, Gdiplus.Image* image, int x, int y)
    {
        Gdiplus.GpImage* nativeImage;
        if (image != null)
            nativeImage = image->nativeImage;
        else
            nativeImage = default;

        Gdiplus.Status result;
        Gdiplus.Status status = GdipDrawImageI(
            a->nativeGraphics, // graphics
            nativeImage,      // image
            x,                // x
            y                 // y
            );
        if (status != 0)
        {
            a->lastResult = status;
            result = status;
        }
        else
        {
            result = 0;
        }
        return result;
    }
    internal static Gdiplus.Status dny(
        Gdiplus.Graphics* a,
       Gdiplus.Image* image,
       float x,
       float y,
       float srcx,
       float srcy,
       float srcwidth,
       float srcheight,
       Gdiplus.Unit srcUnit   // Unit enumeration
       )
    {
        Gdiplus.GpImage* nativeImage;
        if (image != null)
            nativeImage = image->nativeImage;
        else
            nativeImage = default;

        Gdiplus.Status result;
        Gdiplus.Status status = GdipDrawImagePointRect(
            a->nativeGraphics, // graphics
            nativeImage,      // image
            x,                // x
            y,                 // y
            srcx,          // srcx
            srcy,          // srcy
            srcwidth,      // srcwidth
            srcheight,      // srcheight
            srcUnit
            );
        if (status != 0)
        {
            a->lastResult = status;
            result = status;
        }
        else
        {
            result = 0;
        }
        return result;
    }
    internal static Gdiplus.Status dny(
        Gdiplus.Graphics* a, 
        Gdiplus.Image* image, 
        int x, 
        int y,
        int srcx, 
        int srcy, 
        int srcwidth, 
        int srcheight,
        Gdiplus.Unit srcUnit   // Unit enumeration
        )
    {
        Gdiplus.GpImage* nativeImage;
        if (image != null)
            nativeImage = image->nativeImage;
        else
            nativeImage = default;

        Gdiplus.Status result;
        Gdiplus.Status status = GdipDrawImagePointRectI(
            a->nativeGraphics, // graphics
            nativeImage,      // image
            x,                // x
            y,                 // y
            srcx,          // srcx
            srcy,          // srcy
            srcwidth,      // srcwidth
            srcheight,      // srcheight
            srcUnit
            );
        if (status != 0)
        {
            a->lastResult = status;
            result = status;
        }
        else
        {
            result = 0;
        }
        return result;
    }
    internal static CObject* dob()
    {
        // MFC memory wrapper - calls new and then CWnd constructor
        void* ptr;
        bool unwindException = false;

        var newResult = @new(336U);
        ptr = newResult;

        try
        {
            if (ptr != null)
            {
                var constructResult = dof((CPFLWnd*)(newResult));
                unwindException = true;
                return (CObject*)constructResult;
            }

            unwindException = true;
            return default;
        }
        finally
        {
            // if unwindException is true, then do not call operator delete
            if (!unwindException)
            {
                // error thrown while calling constructor -- call operator delete
                ___CxxCallUnwindDelDtor(
                    (delegate*<void*, void>)&cqc, // UnwindFunc is the code pointer
                    ptr);       // UnwindData will be passed to UnwindFunc
            }
        }
    }
    internal static CRuntimeClass* doc()
    {
        return exe();
    }
    internal static AFX_MSGMAP* doi(CPFLWnd* a)
    {
        return doj();
    }
    internal static Gdiplus.ColorMap* doq(Gdiplus.ColorMap* a)
    {
        a->oldColor.argb = -16777216;
        a->newColor.argb = -16777216;
        return a;
    }
    internal static void dpa(CPFLWnd* a, uint nID, int lParam)
    {
        ezn((CFrameWnd*)a, nID, lParam);
    }
    internal static int dpb(CWnd* a, uint nIDEvent)
    {
        return KillTimer(a->m_hWnd, nIDEvent);
    }
    internal static HINSTANCE__* AfxGetInstanceHandle()
    {
        return AfxGetModuleState()->m_hCurrentInstanceHandle;
    }
    internal static void dpc(CWnd* a, int bErase)
    {
        InvalidateRect(a->m_hWnd, default, bErase);
    }
    internal static HDC__* dpe(CDC* a)
    {
        HDC__* result;
        if (a == null)
            result = default;
        else
            result = a->m_hDC;
        return result;
    }
    internal static void dpf(CRect* a, int x, int y)
    {
        OffsetRect((tagRECT*)a, x, y);
    }
    internal static void dpg(CSliderCtrl* a, int nFreq)
    {
        SendMessageA(a->m_hWnd, 0x414u, (uint)nFreq, 0);
    }
    internal static AFX_MSGMAP* dpk(CPlayerButton* a)
    {
        return dpl();
    }
    internal static void dpq(CPlayerButton* a, uint nChar, uint nRepCnt, uint nFlags)
    {
        if (CheckKey(nChar) == 0)
        {
            euz((CWnd*)a);
        }
    }
    internal static void dpr(CPlayerButton* a, uint nChar, uint nRepCnt, uint nFlags)
    {
        if (CheckKey(nChar) == 0)
        {
            euz((CWnd*)a);
        }
    }
    internal static void dps(CPlayerButton* a, uint nID, int lParam)
    {

    }
    internal static void dpt(CPlayerButton* a)
    {

    }
    internal static void dpu(CPlayerButton* a, CWnd* pOldWnd)
    {
        ezs((CWnd*)a, pOldWnd);
        InvalidateRect(a->m_hWnd, default, 1);
    }
    internal static void dpv(CPlayerButton* a, int bEnable)
    {
        euz((CWnd*)a);
    }
    internal static void dpw(CWnd* a, int bEnable)
    {
        euz((CWnd*)a);
    }
    internal static void dpx(CWnd* a, uint nChar, uint nRepCnt, uint nFlags)
    {
        euz((CWnd*)a);
    }
    internal static void dpy(CWnd* a, uint nChar, uint nRepCnt, uint nFlags)
    {
        euz((CWnd*)a);
    }
    internal static bool dpz(CComCtlWrapper.ImageList_SetBkColor_Type* a)
    {
        return *(int*)a == 0;
    }
    internal static bool dqf(CComCtlWrapper.ImageList_Draw_Type* a)
    {
        return *(int*)a == 0;
    }
    internal static tagRECT* dql(CRect* a)
    {
        return (tagRECT*)a;
    }
    internal static CPoint* cwk(CPoint* a, int initX, int initY)
    {
        a->x = initX;
        a->y = initY;
        return a;
    }
    internal static CPoint* dqn(CRect* a, CPoint* b)
    {
        b->x = (a->right + a->left) / 2;
        b->y = (a->bottom + a->top) / 2;
        return b;
    }
    internal static void dqr(CPlayList* a, CDataExchange* pDX)
    {
        DDX_Check(pDX, 1029, &a->m_bUseFile);
        DDX_Text(pDX, 1028, &a->m_strFileName);
    }
    internal static AFX_MSGMAP* dqs(CPlayList* a)
    {
        return dqt();
    }
    internal static CObject* dqw()
    {
        // MFC memory wrapper - calls new and then CWnd constructor
        void* ptr;
        bool unwindException = false;

        var newResult = @new(856U);
        ptr = newResult;

        try
        {
            if (ptr != null)
            {
                var constructResult = dra((CPlayListFrame*)(newResult));
                unwindException = true;
                return (CObject*)constructResult;
            }

            unwindException = true;
            return default;
        }
        finally
        {
            // if unwindException is true, then do not call operator delete
            if (!unwindException)
            {
                // error thrown while calling constructor -- call operator delete
                ___CxxCallUnwindDelDtor(
                    (delegate*<void*, void>)&cqc, // UnwindFunc is the code pointer
                    ptr);       // UnwindData will be passed to UnwindFunc
            }
        }
    }
    internal static CRuntimeClass* dqx()
    {
        return euy();
    }
    internal static AFX_MSGMAP* drd(CPlayListFrame* a)
    {
        return dre();
    }
    internal static void drl(CPlayListFrame* a)
    {
        dtf((CPlayListRightView*)eum((CSplitterWnd*)((nint)a + 240), 0, 1));
    }
    internal static void drk(CPlayListFrame* a)
    {
        dsy((CPlayListRightView*)eum((CSplitterWnd*)((nint)a + 240), 0, 1));
    }

    internal static CObject* drn()
    {
        // MFC memory wrapper - calls new and then CWnd constructor
        void* ptr;
        bool unwindException = false;

        var newResult = @new(184U);
        ptr = newResult;

        try
        {
            if (ptr != null)
            {
                var constructResult = drr((CPlayListLeftView*)(newResult));
                unwindException = true;
                return (CObject*)constructResult;
            }

            unwindException = true;
            return default;
        }
        finally
        {
            // if unwindException is true, then do not call operator delete
            if (!unwindException)
            {
                // error thrown while calling constructor -- call operator delete
                ___CxxCallUnwindDelDtor(
                    (delegate*<void*, void>)&cqc, // UnwindFunc is the code pointer
                    ptr);       // UnwindData will be passed to UnwindFunc
            }
        }
    }
    internal static CRuntimeClass* dro()
    {
        return cve();
    }
    internal static AFX_MSGMAP* dru(CPlayListLeftView* a)
    {
        return drv();
    }
    internal static void drw(CPlayListLeftView* a, CDC* pDC)
    {
        return;
    }
    internal static void drz(CPlayListLeftView* a)
    {
        _TREEITEM* hItem;
        hItem = (_TREEITEM*)SendMessageA(a->m_hWnd, TVM_GETNEXTITEM, 9u, 0);
        if (hItem != null)
        {
            typeTreeItem* item = euc((CTreeCtrl*)a, hItem);
            if (item != null)
            {
                dst(a->m_pView, item->Type, item->ID);
            }
        }
    }
    internal static _TREEITEM* dsh(CTreeCtrl* a)
    {
        return (_TREEITEM*)SendMessageA(a->m_hWnd, TVM_GETNEXTITEM, 8u, default);
    }
    internal static int dsi(CTreeCtrl* a, _TREEITEM* hItem)
    {
        return SendMessageA(a->m_hWnd, TVM_SELECTITEM, 8u, (int)hItem);
    }
    internal static CObject* dsj()
    {
        // MFC memory wrapper - calls new and then CWnd constructor
        void* ptr;
        bool unwindException = false;

        var newResult = @new(196U);
        ptr = newResult;

        try
        {
            if (ptr != null)
            {
                var constructResult = dsn((CPlayListRightView*)(newResult));
                unwindException = true;
                return (CObject*)constructResult;
            }

            unwindException = true;
            return default;
        }
        finally
        {
            // if unwindException is true, then do not call operator delete
            if (!unwindException)
            {
                // error thrown while calling constructor -- call operator delete
                ___CxxCallUnwindDelDtor(
                    (delegate*<void*, void>)&cqc, // UnwindFunc is the code pointer
                    ptr);       // UnwindData will be passed to UnwindFunc
            }
        }
    }
    internal static CRuntimeClass* dsk()
    {
        return cve();
    }
    internal static AFX_MSGMAP* dsq(CPlayListRightView* a)
    {
        return dsr();
    }
    internal static void dss(CPlayListRightView* a, CDC* pDC)
    {
        return;
    }

    internal static void dtc(CPlayListRightView* a)
    {
        dsy((CPlayListRightView*)a);
    }
    internal static void dtg(CPlayListRightView* a, uint nChar, uint nRepCnt, uint nFlags)
    {
        if (nChar == 46u && a->m_iPos >= 1 && AfxMessageBox(8215u, 4u, uint.MaxValue) == 6)
        {
            dtb(a);
        }
        euz((CWnd*)a);
    }
    static internal double dtm(double f)
    {
        double result;
        if (f >= 0d)
        {
            result = f;
        }
        else
        {
            var t = Math.Floor(f);
            result = t - f + t;
        }
        return result;
    }
    static internal double dtn(double date)
    {
        double result;
        if (date >= 0d)
        {
            result = date;
        }
        else
        {
            var t = ceil(date);
            result = t - (date - t);
        }
        return result;
    }

    static internal double dto(ATL.COleDateTimeSpan* a)
    {
        return a->m_dt;
    }
    static internal void dtq(ATL.COleDateTimeSpan* a)
    {
        // The following conditions indicate an out-of-range span
       
        if((a->m_dt < -3.615897e+006 || a->m_dt > 3.615897e+006))
        {
            a->m_status = ATL.COleDateTimeSpan.DateTimeSpanStatus.invalid;
        }
    }
    static internal ATL.COleDateTimeSpan* dtr(ATL.COleDateTimeSpan* a, double dblSpanSrc)
    {
        a->m_dt = dblSpanSrc;
        a->m_status = 0;

        // The following conditions indicate an out-of-range span

        if((dblSpanSrc < -3.615897e+006 || dblSpanSrc > 3.615897e+006))
        {
            a->m_status = ATL.COleDateTimeSpan.DateTimeSpanStatus.invalid;
        }
        return a;
    }
    internal static void dts(CWnd* a, int bRedraw)
    {
        SendMessageA(a->m_hWnd, 0xBu, (uint)bRedraw, default);
    }
    internal static HICON__* dtt(CWinApp* a, uint nIDResource)
    {
        ushort wResID = (ushort)nIDResource;  // Comply with MFC macro usage
        return LoadCursorA(AfxFindResourceHandle(wResID, RT_GROUP_CURSOR), wResID);
    }
    internal static CWinApp* AfxGetApp()
    {
        return AfxGetModuleState()->m_pCurrentWinApp;
    }
    internal static HICON__* dtt(CWinApp* a, sbyte* lpszResourceName)
    {
        return LoadCursorA(AfxFindResourceHandle(lpszResourceName, RT_GROUP_CURSOR), lpszResourceName);
    }
    internal static void dtw(CRadioStation* a, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1013, (CWnd*)((nint)a + 116));
    }
    internal static AFX_MSGMAP* dtx(CRadioStation* a)
    {
        return dty();
    }
    internal static int duc(CListBox* a, int nSelect)
    {
        return SendMessageA(a->m_hWnd, 0x186u, (uint)nSelect, default);
    }
    internal static int dud(CListBox* a)
    {
        return SendMessageA(a->m_hWnd, 0x18Bu, 0, default);
    }
    internal static int due(CListBox* a, int nIndex, uint dwItemData)
    {
        return SendMessageA(a->m_hWnd, 0x19Au, (uint)nIndex, (int)dwItemData);
    }
    internal static int duf(CListBox* a, sbyte* lpszItem)
    {
        return SendMessageA(a->m_hWnd, 0x180u, 0, (int)lpszItem);
    }
    internal static uint dug(CListBox* a, int nIndex)
    {
        return (uint)SendMessageA(a->m_hWnd, 0x199u, (uint)nIndex, default);
    }
    internal static int duh(CListBox* a)
    {
        return SendMessageA(a->m_hWnd, 0x188u, 0, default);
    }
    internal static tWAVEFORMATEX* duk(CWaveFile* a)
    {
        return a->m_pwfx;
    }
    internal static AFX_MSGMAP* duo(CRecorder* a)
    {
        return dup();
    }
    internal static int dvk(CRecorder* a, uint wParam, int lParam)
    {
        uint handle = *(uint*)((nint)a + 120);
        if (handle != 0u)
        {
            cov(handle, (uint)lParam);
        }
        return 0;
    }

    internal static int dvm(CRecorder* a, tagMSG* pMsg)
    {
        return ezw((CWnd*)a, pMsg) != 0
            ? 1
            : ezy((CWnd*)a, pMsg);
    }
    internal static void dvn(CWnd* a, uint nIDEvent)
    {
        euz((CWnd*)a);
    }
    internal static void dvo(CButton* a, int nCheck)
    {
        SendMessageA(a->m_hWnd, 0xF1u, (uint)nCheck, default);
    }
    internal static uint dvp(CMenu* a, uint nID, uint nFlags)
    {
        return GetMenuState(a->m_hMenu, nID, nFlags);
    }
    internal static CObject* dvs()
    {
        // MFC memory wrapper - calls new and then CWnd constructor
        void* ptr;
        bool unwindException = false;

        var newResult = @new(700U);
        ptr = newResult;

        try
        {
            if (ptr != null)
            {
                var constructResult = dvw((CRecordingsFrame*)(newResult));
                unwindException = true;
                return (CObject*)constructResult;
            }

            unwindException = true;
            return default;
        }
        finally
        {
            // if unwindException is true, then do not call operator delete
            if (!unwindException)
            {
                // error thrown while calling constructor -- call operator delete
                ___CxxCallUnwindDelDtor(
                    (delegate*<void*, void>)&cqc, // UnwindFunc is the code pointer
                    ptr);       // UnwindData will be passed to UnwindFunc
            }
        }
    }
    internal static CRuntimeClass* dvt()
    {
        return euy();
    }
    internal static AFX_MSGMAP* dvz(CRecordingsFrame* a)
    {
        return dwa();
    }

    internal static void dwd(CRecordingsFrame* a)
    {
        dww((CRecordingsLeftView*)eum((CSplitterWnd*)((nint)a + 240), 0, 0));
    }
    internal static void dwg(CRecordingsFrame* a)
    {
        dxd((CRecordingsLeftView*)eum((CSplitterWnd*)((nint)a + 240), 0, 0));
    }
    internal static void dwf(CRecordingsFrame* a)
    {
        dxb((CRecordingsLeftView*)eum((CSplitterWnd*)((nint)a + 240), 0, 0));
    }

    internal static CObject* dwh()
    {
        // MFC memory wrapper - calls new and then CWnd constructor
        void* ptr;
        bool unwindException = false;

        var newResult = @new(168U);
        ptr = newResult;

        try
        {
            if (ptr != null)
            {
                var constructResult = dwl((CRecordingsLeftView*)newResult);
                unwindException = true;
                return (CObject*)constructResult;
            }

            unwindException = true;
            return default;
        }
        finally
        {
            // if unwindException is true, then do not call operator delete
            if (!unwindException)
            {
                // error thrown while calling constructor -- call operator delete
                ___CxxCallUnwindDelDtor(
                    (delegate*<void*, void>)&cqc, // UnwindFunc is the code pointer
                    ptr);       // UnwindData will be passed to UnwindFunc
            }
        }
    }
    internal static CRuntimeClass* dwi()
    {
        return cve();
    }
    internal static AFX_MSGMAP* dwo(CRecordingsLeftView* a)
    {
        return dwp();
    }
    internal static void dwq(CRecordingsLeftView* a, CDC* pDC)
    {
        return;
    }

    internal static void dxh(CRecordingTask* a, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1055, (CWnd*)((nint)a + 124));
        DDX_CBIndex(pDX, 1055, (int*)((nint)a + 208));
        DDX_Text(pDX, 1057, (ATL.ac*)((nint)a + 212));
        DDX_DateTimeCtrl(pDX, 1056, (ATL.COleDateTime*)((nint)a + 216));
  
        DDX_Text(pDX, 1054, (ATL.ac*)((nint)a + 228));
     }
    internal static void dxn(CRecordingTask* a)
    {
        euf((CWnd*)a, 1);
        if (a->m_bActive != 0 && esx((ATL.ca*)((nint)a + 228)) != 0)
        {
            eud((CDialog*)(a));
        }
    }
    internal static AFX_MSGMAP* dxi(CRecordingTask* a)
    {
        return dxj();
    }
    internal static CRuntimeClass* dxo()
    {
        return fab();
    }
    internal static CRuntimeClass* dxy()
    {
        return fab();
    }
    internal static CRuntimeClass* dzm()
    {
        return fab();
    }
    internal static CRuntimeClass* dzu()
    {
        return fab();
    }
    internal static CRuntimeClass* dyg()
    {
        return fab();
    }
    internal static CRuntimeClass* dyo()
    {
        return fab();
    }
    internal static CRuntimeClass* dyw()
    {
        return fab();
    }
    internal static CRuntimeClass* dze()
    {
        return fab();
    }
    internal static CRuntimeClass* eac()
    {
        return fab();
    }
    internal static CRuntimeClass* eal()
    {
        return fab();
    }
    internal static CRuntimeClass* eat()
    {
        return fab();
    }
    internal static CRuntimeClass* ebb()
    {
        return fab();
    }
    internal static CRuntimeClass* ebj()
    {
        return fab();
    }
    internal static CRuntimeClass* ebr()
    {
        return fab();
    }
    internal static CRuntimeClass* ebz()
    {
        return fab();
    }
    internal static CRuntimeClass* ech()
    {
        return fab();
    }
    internal static CRuntimeClass* ecp()
    {
        return fab();
    }
    internal static CRuntimeClass* ecx()
    {
        return fab();
    }
    internal static CRuntimeClass* edf()
    {
        return fab();
    }
    internal static CRuntimeClass* edn()
    {
        return fab();
    }
    internal static CRuntimeClass* edv()
    {
        return fab();
    }
    internal static CRuntimeClass* eed()
    {
        return fab();
    }
    internal static CRuntimeClass* eel()
    {
        return fab();
    }
    internal static void dxw(CRecordset* a, short nRetCode, void* hstmt)
    {
        void* statement;

        if (hstmt == null)
        {
            statement = a->m_hstmt;
        }
        else
        {
            statement = hstmt;
        }
        AfxThrowDBException(nRetCode, *(CDatabase**)((nint)a + 8), statement);
    }
    internal static void dxx(CFieldExchange* a, uint nFieldType)
    {
        a->m_nOperation = (int)nFieldType;
    }

    internal static ATL.CTime* eet(ATL.CTime* a)
    {
        _time64(&a->m_time);
        return a;
    }
    internal static ATL.CTime* cpu(ATL.CTime* a)
    {
        a->m_time = 0;
        return a;
    }
    internal static CRuntimeClass* eeu()
    {
        return fab();
    }
    internal static CRuntimeClass* efc()
    {
        return fab();
    }
    internal static CRuntimeClass* efl()
    {
        return fab(); 
    }
    internal static CRuntimeClass* eft()
    {
        return fab();
    }
    internal static CRuntimeClass* egb()
    {
        return fab();
    }
    internal static CRuntimeClass* egj()
    {
        return fab();
    }
    internal static CRuntimeClass* egr()
    {
        return fab();
    }
    internal static CRuntimeClass* eha()
    {
        return fab();
    }
    internal static CRuntimeClass* ehi()
    {
        return fab();
    }
    internal static CRuntimeClass* ehq()
    {
        return fab();
    }
    internal static CRuntimeClass* ehy()
    {
        return fab();
    }
    internal static CRuntimeClass* eig()
    {
        return fab();
    }
    internal static CRuntimeClass* eio()
    {
        return fab();
    }
    internal static CRuntimeClass* eix()
    {
        return fab();
    }
    internal static CRuntimeClass* ejg()
    {
        return fab();
    }
    internal static CRuntimeClass* ejp()
    {
        return fab();
    }
    internal static ATL.CComBSTR* ekb(
        ATL.CComBSTR* a,
        ATL.CComBSTR* src)
    {
        char* m_str;
        if (src->m_str == null)
            m_str = default;
        else
        {
            m_str = SysAllocStringByteLen((sbyte*)src->m_str, SysStringByteLen(src->m_str));
        }
        a->m_str = m_str;
        if (src->m_str != null && m_str == null)
        {
            cqe(-2147024882);
        }
        return a;
    }
    internal static char* ekc(ATL.CComBSTR* a)
    {
        char* result;
        if (a->m_str == null)
        {
            result = default;
        }
        else
        {
            result = SysAllocStringByteLen((sbyte*)a->m_str, SysStringByteLen(a->m_str));
        }
        return result;
    }
    internal static bool ekd(ATL.CComBSTR* a)
    {
        return a->m_str == null;
    }
    internal static ATL.CComVariant* elk(
        ATL.CComVariant* a,
        ATL.CComVariant* varSrc)
    {
        int hr;
        a->vt = 0;
        hr = VariantCopy((tagVARIANT*)a, (tagVARIANT*)varSrc);
        if (hr < 0)
        {
            a->vt = 10;
            a->lVal = hr;
            cqe(hr);
        }
        return a;
    }
    internal static int ell(ATL.CComVariant* a, tagVARIANT* pSrc)
    {
        return VariantCopy((tagVARIANT*)a, pSrc);
    }
    internal static void elm(ATL.CComVariant* a, tagVARIANT* pSrc)
    {
        int hr;

        hr = VariantCopy((tagVARIANT*)a, pSrc);
        if (hr < 0)
        {
            a->vt = 10;
            a->lVal = hr;
            cqe(hr);
        }
    }
    internal static ATL.CFileTimeSpan* eln(
        ATL.CFileTimeSpan* a,
        ATL.CFileTimeSpan* span)
    {
        a->m_span = span->m_span;
        return a;
    }
    internal static int _AfxInitManaged()
    {
        return 0;
    }
    internal static CArchive* elo(CArchive* a, CArchive* arSrc)
    {
        esv((ATL.ac*)((nint)a+20));
        return a;
    }
    internal static CDumpContext* elp(CDumpContext* a, CDumpContext* dcSrc)
    {
        return a;
    }
    internal static Gdiplus.RectF* dna(Gdiplus.RectF* a)
    {
        a->height = 0.0f;
        a->width = 0.0f;
        a->y = 0.0f;
        a->x = 0.0f;
        return a;
    } 
    static internal void emb(Gdiplus.RectF *a, float dx, float dy)
    {
        a->x = (float)((double)a->x - dx);
        a->y = (float)((double)a->y - dy);
        a->width = (float)(dx * 2.0 + (double)a->width);
        a->height = (float)(dy * 2.0 + (double)a->height);
    }
    internal static Gdiplus.StringFormat* cns(Gdiplus.StringFormat* a, int formatFlags, ushort language)
    {
        a->nativeStringFormat = default;
        a->lastError = GdipCreateStringFormat(formatFlags, language, &a->nativeStringFormat);
        return a;
    }
    internal static void emc(Gdiplus.StringFormat* a)
    {
        GdipDeleteStringFormat(a->nativeStringFormat);
    }
    internal static Gdiplus.Status emd(Gdiplus.StringFormat* a, Gdiplus.StringAlignment align)
    {
        Gdiplus.Status result;
        Gdiplus.Status status = GdipSetStringFormatAlign(
            a->nativeStringFormat,
            align // align
            );
        if (status == 0)
        {
            result = 0;
        }
        else
        {
            a->lastError = status;
            result = status;
        }
        return result;
    }
}
