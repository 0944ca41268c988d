/*
 * Thin helpers used by the playlist, recordings, player-button, recorder and radio-station
 * windows. They initialize GDI+ value types, wrap flat GDI+ calls, send window messages for MFC
 * control wrappers, and allocate frame and view objects for MFC runtime creation. Each GDI+
 * wrapper holds a native handle set by its Init helper and freed by the matching Release helper,
 * so the two must be paired. Wrapped calls that fail store their status in the wrapper's
 * last-result field. Frame commands reach their views through a pane of the splitter at offset 240
 * inside the frame. Other helpers handle OLE date conversion, COM string and variant copies, and
 * raising recordset exceptions.
 */
using System;

internal unsafe partial class Module1
{
    internal static void DatabaseSetLoginTimeout(CDatabase* a, uint dwSeconds)
    {
        a->m_dwTimeout = dwSeconds;
    }
    internal static Gdiplus.PointF* PointFInit(Gdiplus.PointF* a, float x, float y)
    {
        a->x = x;
        a->y = y;
        return a;
    }
    internal static Gdiplus.RectF* RectFInit(Gdiplus.RectF* a, float x, float y, float width, float height)
    {
        a->x = x;
        a->y = y;
        a->width = width;
        a->height = height;
        return a;
    }
    internal static Gdiplus.Rect* RectInit(Gdiplus.Rect* a, int x, int y, int width, int height)
    {
        a->x = x;
        a->y = y;
        a->width = width;
        a->height = height;
        return a;
    }
    internal static Gdiplus.Color* ColorInit(Gdiplus.Color* a)
    {
        // The default color is -16777216, which is 0xFF000000: alpha 255 with red, green and blue
        // all zero, so an opaque black.
        a->argb = -16777216;
        return a;
    }
    internal static Gdiplus.Color* ColorInit(Gdiplus.Color* a, byte r, byte g, byte b)
    {
        // OR-ing r with -256 fills the top 24 bits with ones, and the two shifts then move r and g
        // up one byte each. The alpha byte always ends up 0xFF. Example: r=0x12, g=0x34, b=0x56
        // gives 0xFFFFFF12, then 0xFFFF1234, then 0xFF123456.
        a->argb = ((r | -256) << 8 | g) << 8 | b;
        return a;
    }
    internal static Gdiplus.Status ImageSetStatus(Gdiplus.Image* a, Gdiplus.Status status)
    {
        // A zero (Ok) status returns early without touching lastResult, so an earlier failure
        // stays recorded until it is read.
        if (status == 0)
            return 0;
        else
        {
            a->lastResult = status;
            return status;
        }

    }
    internal static Gdiplus.ImageAttributes* ImageAttributesInit(Gdiplus.ImageAttributes* a)
    {
        // The handle is cleared before the create call so that it holds the value GDI+ leaves
        // behind rather than stale memory when creation fails. The creation status is kept in
        // lastResult.
        a->nativeImageAttributes = default;
        a->lastResult = GdipCreateImageAttributes(&a->nativeImageAttributes);
        return a;
    }
    internal static void ImageAttributesRelease(Gdiplus.ImageAttributes* a)
    {
        // Must be called once for every ImageAttributesInit, because the native attributes object
        // is owned by this wrapper.
        GdipDisposeImageAttributes(a->nativeImageAttributes);
    }
    internal static Gdiplus.Status ImageAttributesSetRemapTable(Gdiplus.ImageAttributes* a, uint mapSize, Gdiplus.ColorMap* map, Gdiplus.ColorAdjustType type)
    {
        // The enable flag is always 1, so this call turns the remap table on for the given adjust
        // type. It never turns it off.
        Gdiplus.Status status = GdipSetImageAttributesRemapTable(
            a->nativeImageAttributes,
            type,
            1,    // enableFlag
            mapSize,
            map
            );
        // As in the other wrappers, only a failure is written to lastResult. A success does not
        // clear an earlier error.
        if (status != 0)
        {
            a->lastResult = status;
        }
        return status;
    }
    internal static Gdiplus.Status ImageAttributesSetStatus(Gdiplus.ImageAttributes* a, Gdiplus.Status status)
    {
        if (status != 0)
        {
            a->lastResult = status;
        }
        return status;
    }
    internal static void BrushSetNativeBrush(Gdiplus.Brush* a, Gdiplus.GpBrush* nativeBrush)
    {
        // Only the native pointer is stored. No status is recorded and no earlier brush is
        // released.
        a->nativeBrush = nativeBrush;
    }
    internal static Gdiplus.Status BrushSetStatus(Gdiplus.Brush* a, Gdiplus.Status status)
    {
        if (status != 0)
        {
            a->lastResult = status;
        }
        return status;
    }
    internal static Gdiplus.GraphicsPath* GraphicsPathInit(Gdiplus.GraphicsPath* a, Gdiplus.FillMode fillMode)
    {
        a->nativePath = default;
        // Creates the native path with the given fill mode and stores the creation status.
        // GraphicsPathRelease must delete it later.
        a->lastResult = GdipCreatePath(fillMode, &a->nativePath);
        return a;
    }
    internal static void GraphicsPathRelease(Gdiplus.GraphicsPath* a)
    {
        GdipDeletePath(a->nativePath);
    }
    internal static Gdiplus.Status GraphicsPathAddLines(Gdiplus.GraphicsPath* a, Gdiplus.PointF* points, int count)
    {
        // Appends count points as connected line segments to the native path. The points buffer
        // must hold at least count entries.
        Gdiplus.Status status = GdipAddPathLine2(
            a->nativePath,
            points,
            count
            );
        if (status != 0)
        {
            a->lastResult = status;
        }
        return status;
    }
    internal static Gdiplus.Status GraphicsFillRectangle(Gdiplus.Graphics* a, Gdiplus.Brush* brush, Gdiplus.RectF* rect)
    {
        // Unpacks the RectF into separate coordinates for the flat API. The result is the same as
        // the float overload below.
        Gdiplus.Status status = GdipFillRectangle(
            a->nativeGraphics,
            brush->nativeBrush,
            rect->x,
            rect->y,
            rect->width,
            rect->height
            );
        if (status != 0)
        {
            a->lastResult = status;
        }
        return status;
    }
    internal static Gdiplus.Status GraphicsFillRectangle(
        Gdiplus.Graphics* a, 
        Gdiplus.Brush* brush, 
        float x, 
        float y, 
        float width, 
        float height
        )
    {
        Gdiplus.Status status = GdipFillRectangle(
            a->nativeGraphics,
            brush->nativeBrush,
            x,
            y,
            width,
            height
            );
        if (status != 0)
        {
            a->lastResult = status;
        }
        return status;
    }
    internal static Gdiplus.Status GraphicsFillPath(Gdiplus.Graphics* a, Gdiplus.Brush* brush, Gdiplus.GraphicsPath* path)
    {
        Gdiplus.Status status = GdipFillPath(
            a->nativeGraphics,
            brush->nativeBrush,
            path->nativePath
            );
        if (status != 0)
        {
            a->lastResult = status;
        }
        return status;
    }
    internal static Gdiplus.Status GraphicsDrawImage(Gdiplus.Graphics* a, Gdiplus.Image* image, int x, int y)
    {
        Gdiplus.GpImage* nativeImage;
        // A null image is passed on as a null native image instead of being dereferenced, so GDI+
        // reports the error as a status.
        if (image != null)
            nativeImage = image->nativeImage;
        else
            nativeImage = default;

        Gdiplus.Status status = GdipDrawImageI(
            a->nativeGraphics,
            nativeImage,
            x,
            y
            );
        if (status != 0)
        {
            a->lastResult = status;
        }
        return status;
    }
    internal static Gdiplus.Status GraphicsDrawImage(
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

        // Draws the source rectangle (srcx, srcy, srcwidth, srcheight), measured in srcUnit, with
        // its top-left corner at (x, y), using float coordinates.
        Gdiplus.Status status = GdipDrawImagePointRect(
            a->nativeGraphics,
            nativeImage,
            x,
            y,
            srcx,
            srcy,
            srcwidth,
            srcheight,
            srcUnit
            );
        if (status != 0)
        {
            a->lastResult = status;
        }
        return status;
    }
    internal static Gdiplus.Status GraphicsDrawImage(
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

        // Integer variant of the call above, using the same null-image handling.
        Gdiplus.Status status = GdipDrawImagePointRectI(
            a->nativeGraphics,
            nativeImage,
            x,
            y,
            srcx,
            srcy,
            srcwidth,
            srcheight,
            srcUnit
            );
        if (status != 0)
        {
            a->lastResult = status;
        }
        return status;
    }
    internal static CObject* CreatePflWndObject()
    {
        // Allocates raw memory of the window's size (336 bytes) and constructs it in place. A null
        // allocation returns null without constructing anything.
        void* memory = @new(336U);
        bool constructed = false;

        try
        {
            if (memory != null)
            {
                var constructResult = PflWndInit((CPFLWnd*)memory);
                // The flag is set only after the constructor returns. If PlayListInit-style
                // construction throws, the finally block sees it unset.
                constructed = true;
                return (CObject*)constructResult;
            }

            constructed = true;
            return default;
        }
        finally
        {
            if (!constructed)
            {
                // Runs only when construction threw: it frees the allocation through
                // OperatorDelete so a failed constructor does not leak memory.
                ___CxxCallUnwindDelDtor(
                    &OperatorDelete,
                    memory);
            }
        }
    }
    internal static CRuntimeClass* PflWndGetBaseClass()
    {
        // MFC runtime-class chain: this window reports the frame window class as its base.
        return CFrameWndClass();
    }
    internal static AFX_MSGMAP* PflWndGetMessageMap(CPFLWnd* a)
    {
        return PflWndMessageMap();
    }
    internal static Gdiplus.ColorMap* ColorMapInit(Gdiplus.ColorMap* a)
    {
        // Both the old and new colors start as opaque black (0xFF000000) until the caller fills in
        // the actual mapping.
        a->oldColor.argb = -16777216;
        a->newColor.argb = -16777216;
        return a;
    }
    internal static void PflWndOnSysCommand(CPFLWnd* a, uint nID, int lParam)
    {
        // Passes system commands straight to the frame window's handling, with no extra behavior.
        WndOnSysCommand((CFrameWnd*)a, nID, lParam);
    }
    internal static int WndKillTimer(CWnd* a, uint nIDEvent)
    {
        return KillTimer(a->m_hWnd, nIDEvent);
    }
    internal static HINSTANCE__* AfxGetInstanceHandle()
    {
        return AfxGetModuleState()->m_hCurrentInstanceHandle;
    }
    internal static void WndInvalidate(CWnd* a, int bErase)
    {
        // A null rectangle invalidates the whole client area. bErase decides whether the
        // background is erased before repainting.
        InvalidateRect(a->m_hWnd, default, bErase);
    }
    internal static HDC__* DcAsHandle(CDC* a)
    {
        HDC__* result;
        // Accepts a null CDC and returns a null handle instead of dereferencing it.
        if (a == null)
            result = default;
        else
            result = a->m_hDC;
        return result;
    }
    internal static void RectOffset(CRect* a, int x, int y)
    {
        OffsetRect((tagRECT*)a, x, y);
    }
    internal static void SliderSetTicFreq(CSliderCtrl* a, int nFreq)
    {
        // The tick frequency is sent in wParam and lParam is 0.
        SendMessageA(a->m_hWnd, 0x414u, (uint)nFreq, 0);
    }
    internal static AFX_MSGMAP* PlayerButtonGetMessageMap(CPlayerButton* a)
    {
        return PlayerButtonMessageMap();
    }
    internal static void PlayerButtonOnKeyDown(CPlayerButton* a, uint nChar, uint nRepCnt, uint nFlags)
    {
        // Keys that CheckKey accepts (nonzero result) are swallowed here. Only keys it returns 0
        // for get default window processing.
        if (CheckKey(nChar) == 0)
        {
            WndDefault((CWnd*)a);
        }
    }
    internal static void PlayerButtonOnKeyUp(CPlayerButton* a, uint nChar, uint nRepCnt, uint nFlags)
    {
        if (CheckKey(nChar) == 0)
        {
            WndDefault((CWnd*)a);
        }
    }
    /// <summary>
    /// Left empty, so system commands sent to the button get no processing from this handler.
    /// </summary>
    internal static void PlayerButtonOnSysCommand(CPlayerButton* a, uint nID, int lParam)
    {

    }
    internal static void PlayerButtonOnDestroy(CPlayerButton* a)
    {

    }
    internal static void PlayerButtonOnSetFocus(CPlayerButton* a, CWnd* pOldWnd)
    {
        WndOnSetFocus((CWnd*)a, pOldWnd);
        // After the base focus handling, the whole button is invalidated with erase so it repaints
        // to show its new focus state.
        InvalidateRect(a->m_hWnd, default, 1);
    }
    internal static void PlayerButtonOnEnable(CPlayerButton* a, int bEnable)
    {
        WndDefault((CWnd*)a);
    }
    internal static void WndOnEnable(CWnd* a, int bEnable)
    {
        WndDefault(a);
    }
    internal static void WndOnKeyDownAlt(CWnd* a, uint nChar, uint nRepCnt, uint nFlags)
    {
        WndDefault(a);
    }
    internal static void WndOnKeyUp(CWnd* a, uint nChar, uint nRepCnt, uint nFlags)
    {
        WndDefault(a);
    }
    internal static bool IsSetBkColorMissing(CComCtlWrapper.ImageList_SetBkColor_Type* a)
    {
        // Reads the first 32 bits of the function-pointer holder. A zero value is reported as
        // missing.
        return *(int*)a == 0;
    }
    internal static bool IsDrawMissing(CComCtlWrapper.ImageList_Draw_Type* a)
    {
        return *(int*)a == 0;
    }
    internal static tagRECT* RectAsPointer(CRect* a)
    {
        return (tagRECT*)a;
    }
    internal static CPoint* PointInit(CPoint* a, int initX, int initY)
    {
        a->x = initX;
        a->y = initY;
        return a;
    }
    internal static CPoint* RectCenterPoint(CRect* a, CPoint* b)
    {
        // The center uses integer division, which truncates toward zero. Example: left 0 and right
        // 5 give x 2. left -5 and right 0 give -2.
        b->x = (a->right + a->left) / 2;
        b->y = (a->bottom + a->top) / 2;
        return b;
    }
    internal static void PlayListDoDataExchange(CPlayList* a, CDataExchange* pDX)
    {
        // Control 1029 is exchanged as a check box with m_bUseFile, and control 1028 as text with
        // m_strFileName. The direction depends on pDX.
        DDX_Check(pDX, 1029, &a->m_bUseFile);
        DDX_Text(pDX, 1028, &a->m_strFileName);
    }
    internal static AFX_MSGMAP* PlayListGetMessageMap(CPlayList* a)
    {
        return PlayListMessageMap();
    }
    internal static CObject* CreatePlayListFrameObject()
    {
        // Same allocate-and-construct pattern as CreatePflWndObject, using the 856-byte frame
        // size. The size must match the frame's layout.
        void* memory = @new(856U);
        bool constructed = false;

        try
        {
            if (memory != null)
            {
                var constructResult = PlayListFrameInit((CPlayListFrame*)memory);
                constructed = true;
                return (CObject*)constructResult;
            }

            constructed = true;
            return default;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(
                    &OperatorDelete,
                    memory);
            }
        }
    }
    internal static CRuntimeClass* PlayListFrameGetBaseClass()
    {
        return CMDIChildWndClass();
    }
    internal static AFX_MSGMAP* PlayListFrameGetMessageMap(CPlayListFrame* a)
    {
        return PlayListFrameMessageMap();
    }
    internal static void PlayListFrameLoadPlayList(CPlayListFrame* a)
    {
        // Gets the pane at row 0, column 1 of the splitter stored at offset 240 in the frame, and
        // treats it as the right view.
        PlayListRightViewLoadPlayList((CPlayListRightView*)SplitterWndGetPane((CSplitterWnd*)((nint)a + 240), 0, 1));
    }
    internal static void PlayListFrameOpenInPfl(CPlayListFrame* a)
    {
        PlayListRightViewOpenInPfl((CPlayListRightView*)SplitterWndGetPane((CSplitterWnd*)((nint)a + 240), 0, 1));
    }

    internal static CObject* CreatePlayListLeftViewObject()
    {
        // Allocate-and-construct pattern for the 184-byte left view. On a constructor exception
        // the memory is freed in finally.
        void* memory = @new(184U);
        bool constructed = false;

        try
        {
            if (memory != null)
            {
                var constructResult = PlayListLeftViewInit((CPlayListLeftView*)memory);
                constructed = true;
                return (CObject*)constructResult;
            }

            constructed = true;
            return default;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(
                    &OperatorDelete,
                    memory);
            }
        }
    }
    internal static CRuntimeClass* PlayListLeftViewGetBaseClass()
    {
        return DigitalLeftViewClass();
    }
    internal static AFX_MSGMAP* PlayListLeftViewGetMessageMap(CPlayListLeftView* a)
    {
        return PlayListLeftViewMessageMap();
    }
    internal static void PlayListLeftViewOnDraw(CPlayListLeftView* a, CDC* pDC)
    {
        // Empty on purpose in effect: the tree control paints itself, so the view draws nothing
        // here.
        return;
    }
    internal static void PlayListLeftViewOnSelChanged(CPlayListLeftView* a)
    {
        _TREEITEM* hItem;
        // Asks the tree for the item picked by flag 9. A null result means nothing is available,
        // and the right view is left unchanged.
        hItem = (_TREEITEM*)SendMessageA(a->m_hWnd, TVM_GETNEXTITEM, 9u, 0);
        if (hItem != null)
        {
            // The item data is a typeTreeItem pointer stored on the tree node. Nodes without data
            // are ignored.
            typeTreeItem* item = TreeCtrlGetItemData((CTreeCtrl*)a, hItem);
            if (item != null)
            {
                // Shows the matching playlist in the paired right view, using the node's Type and
                // ID.
                PlayListRightViewShowPlayList(a->m_pView, item->Type, item->ID);
            }
        }
    }
    internal static _TREEITEM* TreeCtrlGetDropHilightItem(CTreeCtrl* a)
    {
        // Flag 8 in the same next-item query is used for the drop-highlight item.
        return (_TREEITEM*)SendMessageA(a->m_hWnd, TVM_GETNEXTITEM, 8u, default);
    }
    internal static int TreeCtrlSelectDropTarget(CTreeCtrl* a, _TREEITEM* hItem)
    {
        // Flag 8 with TVM_SELECTITEM marks hItem as the drop target. The handle is cast into
        // lParam.
        return SendMessageA(a->m_hWnd, TVM_SELECTITEM, 8u, (int)hItem);
    }
    internal static CObject* CreatePlayListRightViewObject()
    {
        // Allocate-and-construct pattern for the 196-byte right view.
        void* memory = @new(196U);
        bool constructed = false;

        try
        {
            if (memory != null)
            {
                var constructResult = PlayListRightViewInit((CPlayListRightView*)memory);
                constructed = true;
                return (CObject*)constructResult;
            }

            constructed = true;
            return default;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(
                    &OperatorDelete,
                    memory);
            }
        }
    }
    internal static CRuntimeClass* PlayListRightViewGetBaseClass()
    {
        // The right view reports the same base runtime class as the left views.
        return DigitalLeftViewClass();
    }
    internal static AFX_MSGMAP* PlayListRightViewGetMessageMap(CPlayListRightView* a)
    {
        return PlayListRightViewMessageMap();
    }
    internal static void PlayListRightViewOnDraw(CPlayListRightView* a, CDC* pDC)
    {
        return;
    }

    internal static void PlayListRightViewOnDoubleClick(CPlayListRightView* a)
    {
        // A double click has the same effect as the frame's open command.
        PlayListRightViewOpenInPfl(a);
    }
    internal static void PlayListRightViewOnKeyDown(CPlayListRightView* a, uint nChar, uint nRepCnt, uint nFlags)
    {
        // Removal needs three things together: key code 46, m_iPos of at least 1, and a result of
        // 6 from the message box built from resource 8215 with style 4. The short-circuit order
        // means the box appears only when the first two checks pass.
        if (nChar == 46u && a->m_iPos >= 1 && AfxMessageBox(8215u, 4u, uint.MaxValue) == 6)
        {
            PlayListRightViewRemoveItem(a);
        }
        // Default processing runs for every key, whether or not an item was removed.
        WndDefault((CWnd*)a);
    }
    static internal double OleDateTimeDateFromDouble(double f)
    {
        double result;
        if (f >= 0d)
        {
            result = f;
        }
        else
        {
            // For negative values the fraction is mirrored around the whole-day part: result =
            // 2·floor(f) − f. Example: f = -1.25 gives t = -2 and result -2.75.
            var t = Math.Floor(f);
            result = t - f + t;
        }
        return result;
    }
    static internal double OleDateTimeDoubleFromDate(double date)
    {
        double result;
        if (date >= 0d)
        {
            result = date;
        }
        else
        {
            // This is the inverse of the conversion above: result = 2·ceil(date) − date. Example:
            // date -2.75 gives t = -2 and result -1.25. Non-negative values pass through
            // unchanged.
            var t = ceil(date);
            result = t - (date - t);
        }
        return result;
    }

    static internal double OleDateTimeSpanAsDouble(ATL.COleDateTimeSpan* a)
    {
        return a->m_dt;
    }
    static internal void OleDateTimeSpanCheckRange(ATL.COleDateTimeSpan* a)
    {
        // The following conditions indicate an out-of-range span
       
        if((a->m_dt < -3.615897e+006 || a->m_dt > 3.615897e+006))
        {
            // This only ever marks the span invalid. A span already marked invalid is not reset to
            // valid when its value comes back into range.
            a->m_status = ATL.COleDateTimeSpan.DateTimeSpanStatus.invalid;
        }
    }
    static internal ATL.COleDateTimeSpan* OleDateTimeSpanInit(ATL.COleDateTimeSpan* a, double dblSpanSrc)
    {
        a->m_dt = dblSpanSrc;
        // The status is reset to valid (0) before the range check, so a newly initialized span is
        // invalid only when dblSpanSrc is outside ±3.615897e+006.
        a->m_status = 0;

        // The following conditions indicate an out-of-range span

        if((dblSpanSrc < -3.615897e+006 || dblSpanSrc > 3.615897e+006))
        {
            a->m_status = ATL.COleDateTimeSpan.DateTimeSpanStatus.invalid;
        }
        return a;
    }
    internal static void WndSetRedraw(CWnd* a, int bRedraw)
    {
        // The redraw flag goes in wParam. Calls that turn redraw off should be matched by a later
        // call that turns it back on, or the window stops repainting.
        SendMessageA(a->m_hWnd, 0xBu, (uint)bRedraw, default);
    }
    internal static HICON__* WinAppLoadCursor(CWinApp* a, uint nIDResource)
    {
        // The ID is truncated to 16 bits. That value is used both to find the module that holds
        // the cursor and as the integer resource name given to LoadCursorA.
        ushort wResID = (ushort)nIDResource;  // Comply with MFC macro usage
        return LoadCursorA(AfxFindResourceHandle(wResID, RT_GROUP_CURSOR), wResID);
    }
    internal static CWinApp* AfxGetApp()
    {
        return AfxGetModuleState()->m_pCurrentWinApp;
    }
    internal static HICON__* WinAppLoadCursor(CWinApp* a, sbyte* lpszResourceName)
    {
        // The string name is used both to find the resource module and to load the cursor from it.
        return LoadCursorA(AfxFindResourceHandle(lpszResourceName, RT_GROUP_CURSOR), lpszResourceName);
    }
    internal static void RadioStationDoDataExchange(CRadioStation* a, CDataExchange* pDX)
    {
        // Ties control 1013 to the CWnd-derived member at offset 116, subclassing it when data is
        // exchanged.
        DDX_Control(pDX, 1013, (CWnd*)((nint)a + 116));
    }
    internal static AFX_MSGMAP* RadioStationGetMessageMap(CRadioStation* a)
    {
        return RadioStationMessageMap();
    }
    internal static int ListBoxSetCurSel(CListBox* a, int nSelect)
    {
        // The list-box helpers each send one message to m_hWnd and return its result unchanged.
        // Error values from the control are not checked here.
        return SendMessageA(a->m_hWnd, 0x186u, (uint)nSelect, default);
    }
    internal static int ListBoxGetCount(CListBox* a)
    {
        return SendMessageA(a->m_hWnd, 0x18Bu, 0, default);
    }
    internal static int ListBoxSetItemData(CListBox* a, int nIndex, uint dwItemData)
    {
        return SendMessageA(a->m_hWnd, 0x19Au, (uint)nIndex, (int)dwItemData);
    }
    internal static int ListBoxAddString(CListBox* a, sbyte* lpszItem)
    {
        // The string pointer is passed in lParam as an int.
        return SendMessageA(a->m_hWnd, 0x180u, 0, (int)lpszItem);
    }
    internal static uint ListBoxGetItemData(CListBox* a, int nIndex)
    {
        // The item data comes back as the message result and is reinterpreted as unsigned.
        return (uint)SendMessageA(a->m_hWnd, 0x199u, (uint)nIndex, default);
    }
    internal static int ListBoxGetCurSel(CListBox* a)
    {
        return SendMessageA(a->m_hWnd, 0x188u, 0, default);
    }
    internal static tWAVEFORMATEX* WaveFileGetFormat(CWaveFile* a)
    {
        return a->m_pwfx;
    }
    internal static AFX_MSGMAP* RecorderGetMessageMap(CRecorder* a)
    {
        return RecorderMessageMap();
    }
    internal static int RecorderOnRecorderMessage(CRecorder* a, uint wParam, int lParam)
    {
        // The handle at offset 120 is nonzero only when a stream is attached. With zero the
        // message is ignored.
        uint handle = *(uint*)((nint)a + 120);
        if (handle != 0u)
        {
            // Forwards lParam to the stream as its notification value. The handler always returns
            // 0 to the sender.
            AudioStreamNotify(handle, (uint)lParam);
        }
        return 0;
    }

    internal static int RecorderPreTranslateMessage(CRecorder* a, tagMSG* pMsg)
    {
        // Input translation runs first. When it handles the message this returns 1 and skips the
        // base PreTranslateMessage.
        return WndPreTranslateInput((CWnd*)a, pMsg) != 0
            ? 1
            : WndPreTranslateMessage((CWnd*)a, pMsg);
    }
    internal static void WndOnTimer(CWnd* a, uint nIDEvent)
    {
        WndDefault(a);
    }
    internal static void ButtonSetCheck(CButton* a, int nCheck)
    {
        // nCheck is sent as wParam to set the button's check state.
        SendMessageA(a->m_hWnd, 0xF1u, (uint)nCheck, default);
    }
    internal static uint MenuGetMenuState(CMenu* a, uint nID, uint nFlags)
    {
        return GetMenuState(a->m_hMenu, nID, nFlags);
    }
    internal static CObject* CreateRecordingsFrameObject()
    {
        // Allocate-and-construct pattern for the 700-byte recordings frame.
        void* memory = @new(700U);
        bool constructed = false;

        try
        {
            if (memory != null)
            {
                var constructResult = RecordingsFrameInit((CRecordingsFrame*)memory);
                constructed = true;
                return (CObject*)constructResult;
            }

            constructed = true;
            return default;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(
                    &OperatorDelete,
                    memory);
            }
        }
    }
    internal static CRuntimeClass* RecordingsFrameGetBaseClass()
    {
        return CMDIChildWndClass();
    }
    internal static AFX_MSGMAP* RecordingsFrameGetMessageMap(CRecordingsFrame* a)
    {
        return RecordingsFrameMessageMap();
    }

    internal static void RecordingsFrameNewTask(CRecordingsFrame* a)
    {
        // Task commands go to pane row 0, column 0 of the frame's splitter, which is treated as
        // the recordings left view. The edit and delete commands below use the same route.
        RecordingsLeftViewNewTask((CRecordingsLeftView*)SplitterWndGetPane((CSplitterWnd*)((nint)a + 240), 0, 0));
    }
    internal static void RecordingsFrameEditTask(CRecordingsFrame* a)
    {
        RecordingsLeftViewEditTask((CRecordingsLeftView*)SplitterWndGetPane((CSplitterWnd*)((nint)a + 240), 0, 0));
    }
    internal static void RecordingsFrameDeleteTask(CRecordingsFrame* a)
    {
        RecordingsLeftViewDeleteTask((CRecordingsLeftView*)SplitterWndGetPane((CSplitterWnd*)((nint)a + 240), 0, 0));
    }

    internal static CObject* CreateRecordingsLeftViewObject()
    {
        // Allocate-and-construct pattern for the 168-byte recordings left view.
        void* memory = @new(168U);
        bool constructed = false;

        try
        {
            if (memory != null)
            {
                var constructResult = RecordingsLeftViewInit((CRecordingsLeftView*)memory);
                constructed = true;
                return (CObject*)constructResult;
            }

            constructed = true;
            return default;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(
                    &OperatorDelete,
                    memory);
            }
        }
    }
    internal static CRuntimeClass* RecordingsLeftViewGetBaseClass()
    {
        return DigitalLeftViewClass();
    }
    internal static AFX_MSGMAP* RecordingsLeftViewGetMessageMap(CRecordingsLeftView* a)
    {
        return RecordingsLeftViewMessageMap();
    }
    internal static void RecordingsLeftViewOnDraw(CRecordingsLeftView* a, CDC* pDC)
    {
        return;
    }

    internal static void RecordingTaskDoDataExchange(CRecordingTask* a, CDataExchange* pDX)
    {
        // Control 1055 is bound twice: first as a control object at offset 124, then as a combo
        // index in the int at offset 208. Control 1057 maps to the string at 212, 1056 to the date
        // at 216, and 1054 to the string at 228.
        DDX_Control(pDX, 1055, (CWnd*)((nint)a + 124));
        DDX_CBIndex(pDX, 1055, (int*)((nint)a + 208));
        DDX_Text(pDX, 1057, (ATL.CStringT*)((nint)a + 212));
        DDX_DateTimeCtrl(pDX, 1056, (ATL.COleDateTime*)((nint)a + 216));
  
        DDX_Text(pDX, 1054, (ATL.CStringT*)((nint)a + 228));
     }
    internal static void RecordingTaskOnOK(CRecordingTask* a)
    {
        // Control values are pulled into the members first, so the checks below see what the user
        // entered.
        WndUpdateData((CWnd*)a, 1);
        // The dialog closes only when m_bActive is nonzero and the string at offset 228 is not
        // empty. Otherwise it stays open with no message shown.
        if (a->m_bActive != 0 && CStringGetLength((ATL.CSimpleStringT*)((nint)a + 228)) != 0)
        {
            DialogOnOK((CDialog*)(a));
        }
    }
    internal static AFX_MSGMAP* RecordingTaskGetMessageMap(CRecordingTask* a)
    {
        return RecordingTaskMessageMap();
    }
    /// <summary>
    /// This and each of the following three-letter accessors simply return the recordset runtime
    /// class.
    /// </summary>
    internal static CRuntimeClass* dxo()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* dxy()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* dzm()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* dzu()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* dyg()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* dyo()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* dyw()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* dze()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* eac()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* eal()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* eat()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* ebb()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* ebj()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* ebr()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* ebz()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* ech()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* ecp()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* ecx()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* edf()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* edn()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* edv()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* eed()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* eel()
    {
        return CRecordsetClass();
    }
    internal static void RecordsetThrowDBException(CRecordset* a, short nRetCode, void* hstmt)
    {
        void* statement;

        // A null hstmt falls back to the recordset's own statement handle. An explicit handle
        // takes precedence.
        if (hstmt == null)
        {
            statement = a->m_hstmt;
        }
        else
        {
            statement = hstmt;
        }
        // The database pointer stored at offset 8 of the recordset is passed along with the return
        // code. AfxThrowDBException throws, so control does not return normally.
        AfxThrowDBException(nRetCode, *(CDatabase**)((nint)a + 8), statement);
    }
    internal static void FieldExchangeSetFieldType(CFieldExchange* a, uint nFieldType)
    {
        // The field type value is written into m_nOperation.
        a->m_nOperation = (int)nFieldType;
    }

    internal static ATL.CTime* TimeGetCurrentTime(ATL.CTime* a)
    {
        // Fills m_time with the current time as a 64-bit count of seconds from _time64.
        _time64(&a->m_time);
        return a;
    }
    internal static ATL.CTime* TimeInit(ATL.CTime* a)
    {
        // A zeroed CTime holds time value 0, not the current time. Use TimeGetCurrentTime for the
        // current time.
        a->m_time = 0;
        return a;
    }
    internal static CRuntimeClass* eeu()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* efc()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* efl()
    {
        return CRecordsetClass(); 
    }
    internal static CRuntimeClass* eft()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* egb()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* egj()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* egr()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* eha()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* ehi()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* ehq()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* ehy()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* eig()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* eio()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* eix()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* ejg()
    {
        return CRecordsetClass();
    }
    internal static CRuntimeClass* ejp()
    {
        return CRecordsetClass();
    }
    internal static ATL.CComBSTR* ComBstrInit(
        ATL.CComBSTR* a,
        ATL.CComBSTR* src)
    {
        char* m_str;
        if (src->m_str == null)
            m_str = default;
        else
        {
            // The copy uses the byte length instead of a character count, so the full buffer,
            // including any embedded zero characters, is duplicated.
            m_str = SysAllocStringByteLen((sbyte*)src->m_str, SysStringByteLen(src->m_str));
        }
        a->m_str = m_str;
        // A non-null source combined with a null copy means the allocation failed, so this throws
        // with that HRESULT. A null source just gives a null string.
        if (src->m_str != null && m_str == null)
        {
            AtlThrowImpl(-2147024882);
        }
        return a;
    }
    internal static char* ComBstrCopy(ATL.CComBSTR* a)
    {
        char* result;
        if (a->m_str == null)
        {
            result = default;
        }
        else
        {
            // The caller owns the returned copy and must free it. A null m_str returns null
            // without allocating.
            result = SysAllocStringByteLen((sbyte*)a->m_str, SysStringByteLen(a->m_str));
        }
        return result;
    }
    internal static bool ComBstrIsNull(ATL.CComBSTR* a)
    {
        return a->m_str == null;
    }
    internal static ATL.CComVariant* ComVariantInit(
        ATL.CComVariant* a,
        ATL.CComVariant* varSrc)
    {
        int hr;
        // The type is cleared before VariantCopy because VariantCopy clears the destination first,
        // and a stale type tag would make it free something it doesn't own.
        a->vt = 0;
        hr = VariantCopy((tagVARIANT*)a, (tagVARIANT*)varSrc);
        if (hr < 0)
        {
            // On failure the variant is set to type 10 with the failing hr in lVal before
            // throwing, so it is left in a known state.
            a->vt = 10;
            a->lVal = hr;
            AtlThrowImpl(hr);
        }
        return a;
    }
    internal static int ComVariantCopy(ATL.CComVariant* a, tagVARIANT* pSrc)
    {
        // Unlike the copy below, this returns the HRESULT without throwing, and the variant is
        // left as VariantCopy leaves it.
        return VariantCopy((tagVARIANT*)a, pSrc);
    }
    internal static void ComVariantInternalCopy(ATL.CComVariant* a, tagVARIANT* pSrc)
    {
        int hr;

        hr = VariantCopy((tagVARIANT*)a, pSrc);
        // Same failure handling as ComVariantInit. The destination is not cleared first here, so
        // it must already hold a valid variant.
        if (hr < 0)
        {
            a->vt = 10;
            a->lVal = hr;
            AtlThrowImpl(hr);
        }
    }
    internal static ATL.CFileTimeSpan* FileTimeSpanInit(
        ATL.CFileTimeSpan* a,
        ATL.CFileTimeSpan* span)
    {
        a->m_span = span->m_span;
        return a;
    }
    internal static int _AfxInitManaged()
    {
        // Always returns 0.
        return 0;
    }
    internal static CArchive* ArchiveInit(CArchive* a, CArchive* arSrc)
    {
        // Constructs only the string at offset 20 of the new archive. The other fields are left as
        // they are and nothing is read from arSrc.
        CStringInit((ATL.CStringT*)((nint)a+20));
        return a;
    }
    internal static CDumpContext* DumpContextInit(CDumpContext* a, CDumpContext* dcSrc)
    {
        return a;
    }
    internal static Gdiplus.RectF* RectFInit(Gdiplus.RectF* a)
    {
        a->height = 0.0f;
        a->width = 0.0f;
        a->y = 0.0f;
        a->x = 0.0f;
        return a;
    } 
    static internal void RectFInflate(Gdiplus.RectF *a, float dx, float dy)
    {
        // The rectangle grows by dx on the left and right and by dy on the top and bottom.
        // Example: x 10 and width 20 with dx 5 become x 5 and width 30. The math runs in double
        // and is rounded back to float.
        a->x = (float)((double)a->x - dx);
        a->y = (float)((double)a->y - dy);
        a->width = (float)(dx * 2.0 + (double)a->width);
        a->height = (float)(dy * 2.0 + (double)a->height);
    }
    internal static Gdiplus.StringFormat* StringFormatInit(Gdiplus.StringFormat* a, int formatFlags, ushort language)
    {
        a->nativeStringFormat = default;
        // The creation status goes into lastError, this type's counterpart of lastResult.
        // StringFormatRelease must delete the native format later.
        a->lastError = GdipCreateStringFormat(formatFlags, language, &a->nativeStringFormat);
        return a;
    }
    internal static void StringFormatRelease(Gdiplus.StringFormat* a)
    {
        GdipDeleteStringFormat(a->nativeStringFormat);
    }
    internal static Gdiplus.Status StringFormatSetAlignment(Gdiplus.StringFormat* a, Gdiplus.StringAlignment align)
    {
        Gdiplus.Status status = GdipSetStringFormatAlign(
            a->nativeStringFormat,
            align
            );
        // Only a failure overwrites lastError, as with the other wrappers.
        if (status != 0)
        {
            a->lastError = status;
        }
        return status;
    }
}
