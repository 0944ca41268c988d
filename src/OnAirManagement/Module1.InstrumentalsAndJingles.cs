/*
 * Thin helpers for Win32 and MFC window, dialog, document and GDI+ objects reached through raw
 * pointers. Most wrappers pass the object's m_hWnd or m_hMenu to SendMessageA or a user32 call and
 * return the result unchanged. Each Create*Object factory reserves a fixed-size block with @new,
 * runs the matching *Init on it, and frees the block only if that Init throws. Other helpers read
 * or write fields at fixed byte offsets, so they depend on the exact object layout. The two
 * drag-enter handlers share one protocol: they leave a locked clipboard block's pointer at offset
 * 152 of the view.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Calls BeginPaint on the wrapped window and wraps the returned device-context handle with
    /// DcFromHandle; a must be non-null because m_hWnd is read without a check.
    /// </summary>
    internal static unsafe CDC* WndBeginPaint(CWnd* a, tagPAINTSTRUCT* lpPaint) => DcFromHandle(BeginPaint(a->m_hWnd, lpPaint));

    /// <summary>
    /// Sends TVM_GETNEXTITEM with wParam 0 and lParam 0, then reinterprets the int result as a tree
    /// item handle; a zero result becomes a null item.
    /// </summary>
    internal static unsafe _TREEITEM* TreeCtrlGetRootItem(CTreeCtrl* a) => (_TREEITEM*)SendMessageA(a->m_hWnd, TVM_GETNEXTITEM, 0u, 0);

    /// <summary>
    /// Maps the parent HWND back to a CWnd wrapper through WndFromHandle, so the caller gets a
    /// wrapper object rather than a raw handle.
    /// </summary>
    internal static unsafe CWnd* WndGetParent(CWnd* a) => WndFromHandle(GetParent(a->m_hWnd));

    /// <summary>
    /// Returns the same pointer unchanged.
    /// </summary>
    internal static unsafe CPoint* PointAsPointer(CPoint* a) => a;

    /// <summary>
    /// Releases the tree view by casting it to its control-view base and running that release.
    /// </summary>
    internal static unsafe void TreeViewRelease(CTreeView* a) => CtrlViewRelease((CCtrlView*)a);

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEndDragMissing(CComCtlWrapper.ImageList_EndDrag_Type* a) => *(int*)a == 0;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDragLeaveMissing(CComCtlWrapper.ImageList_DragLeave_Type* a) => *(int*)a == 0;

    /// <summary>
    /// Forwards all four arguments to SendMessageA and returns its result; WndSendMessageAlt below
    /// does exactly the same.
    /// </summary>
    internal static unsafe int WndSendMessage(CWnd* a, uint message, uint wParam, int lParam) => SendMessageA(a->m_hWnd, message, wParam, lParam);

    internal static unsafe int WndSendMessageAlt(CWnd* a, uint message, uint wParam, int lParam) => SendMessageA(a->m_hWnd, message, wParam, lParam);

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDragMoveMissing(CComCtlWrapper.ImageList_DragMove_Type* a) => *(int*)a == 0;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDragEnterMissing(CComCtlWrapper.ImageList_DragEnter_Type* a) => *(int*)a == 0;

    /// <summary>
    /// Resolves the module handle lazily and caches it. The handle is kept as an int at offset 4, a
    /// byte flag at offset 8, and the module-name string at offset 12.
    /// </summary>
    internal static unsafe HINSTANCE__* GetIsolatedModule(CDllIsolationWrapperBase* a)
    {
        // A non-zero cache means an earlier call succeeded, so the method skips straight to the
        // return without calling Win32 again.
        if (*(int*)((nint)a + 4) == 0)
        {
            HINSTANCE__* library, handle;

            ATL.CStringT* moduleName;

            moduleName = (ATL.CStringT*)((nint)a + 12);
            // First looks for a module already mapped in the process under the stored name, and
            // caches the result even when it is null.
            handle = GetModuleHandleA(CStringGetString((ATL.CSimpleStringT*)moduleName));

            *(int*)((nint)a + 4) = (int)handle;

            // When GetModuleHandleA found nothing, the method loads the module by name and
            // overwrites the cache with the new handle.
            if (handle == null)
            {
                library = LoadLibraryA(CStringGetString((ATL.CSimpleStringT*)moduleName));

                *(int*)((nint)a + 4) = (int)library;

                // The flag at offset 8 is written only on this load path: 1 when LoadLibraryA
                // succeeded, 0 when it failed. If both lookups fail, the cache stays 0 and the
                // next call tries again.
                sbyte loaded;
                if (library == null)
                {
                    loaded = 0;
                }
                else
                {
                    loaded = 1;
                }

                *(sbyte*)((nint)a + 8) = loaded;
            }
        }

        // Returns the cached int as a module handle, which is null when neither lookup succeeded.
        return (HINSTANCE__*)*(int*)((nint)a + 4);
    }

    /// <summary>
    /// Null-tolerant handle accessor: a null wrapper gives a null HWND instead of a dereference.
    /// WndGetSafeHwndAlt below behaves identically.
    /// </summary>
    internal static unsafe HWND__* WndGetSafeHwnd(CWnd* a)
    {
        HWND__* hwnd;
        if (a == null)
        {
            hwnd = null;
        }
        else
        {
            hwnd = a->m_hWnd;
        }
        return hwnd;
    }

    // CDRMHtml functions
    internal static unsafe CObject* CreateDrmHtmlObject()
    {
        // Factory pattern shared by every Create*Object below: @new reserves 304 bytes. If it
        // returns null, the result is null and no Init runs. The constructed flag is set only
        // after DrmHtmlInit returns.
        CDRMHtml* memory = (CDRMHtml*)@new(304u);
        bool constructed = false;
        CDRMHtml* result;

        try
        {
            if (memory != null)
            {
                result = DrmHtmlInit(memory);
            }
            else
            {
                result = null;
            }

            constructed = true;
        }
        finally
        {
            // Still false only when DrmHtmlInit threw; the finally block then frees the raw block
            // while the exception keeps propagating.
            if (!constructed)
            {
                // Hands OperatorDelete and the block to the unwind helper, so the partly built
                // object's memory is returned rather than leaked.
                ___CxxCallUnwindDelDtor(&OperatorDelete, memory);
            }
        }

        return (CObject*)result;
    }

    /// <summary>
    /// Reports the HTML view runtime class as the base for this class's runtime type information.
    /// </summary>
    internal static unsafe CRuntimeClass* DrmHtmlGetBaseClass() => CHtmlViewClass();

    /// <summary>
    /// Exchanges no controls, so UpdateData moves no values for this view.
    /// </summary>
    internal static unsafe void DrmHtmlDoDataExchange(CDRMHtml* a, CDataExchange* pDX) { }

    internal static unsafe AFX_MSGMAP* DrmHtmlGetMessageMap(CDRMHtml* a) => DrmHtmlMessageMap();

    /// <summary>
    /// Starts navigation first, then sends message 1038 with zero wParam and lParam to the parent
    /// window's handle. The parent lookup assumes the view has a parent, because the wrapper is
    /// dereferenced without a check.
    /// </summary>
    internal static unsafe void DrmHtmlNavigate(CDRMHtml* a, sbyte* strURL)
    {
        HtmlViewNavigate((CHtmlView*)a, strURL);

        SendMessageA(WndFromHandle(GetParent(a->m_hWnd))->m_hWnd, 1038u, 0u, 0);
    }

    internal static unsafe int DrmHtmlOnCreate(CDRMHtml* a, tagCREATESTRUCTA* lpCreateStruct)
    {
        // A base OnCreate failure is passed up as -1 before the drop target is registered, so a
        // failed window never becomes a drop target.
        if (FormViewOnCreate((CFormView*)a, lpCreateStruct) == -1) { return -1; }

        // Registers the COleDropTarget embedded at byte offset 244 with this window, which lets
        // the view receive OLE drag-and-drop callbacks.
        DropTargetRegister((COleDropTarget*)((nint)a + 244), (CWnd*)a);

        return 0;
    }

    internal static unsafe int FormViewAccHitTest(CFormView* a, int xLeft, int yTop, tagVARIANT* pvarChild) => WndAccHitTest((CWnd*)a, xLeft, yTop, pvarChild);

    /// <summary>
    /// Reorders the arguments: varChild moves to the second position to match WndAccLocation's
    /// signature.
    /// </summary>
    internal static unsafe int FormViewAccLocation(CFormView* a, int* pxLeft, int* pyTop, int* pcxWidth, int* pcyHeight, tagVARIANT varChild) => WndAccLocation((CWnd*)a, varChild, pxLeft, pyTop, pcxWidth, pcyHeight);

    internal static unsafe int FormViewGetAccName(CFormView* a, tagVARIANT varChild, char** pszName) => WndGetAccName((CWnd*)a, varChild, pszName);

    internal static unsafe int FormViewGetAccChild(CFormView* a, tagVARIANT varChild, IDispatch** ppdispChild) => WndGetAccChild((CWnd*)a, varChild, ppdispChild);

    /// <summary>
    /// Writes the child count into the caller's pointer and always returns 0 (S_OK); pcountChildren
    /// must be non-null.
    /// </summary>
    internal static unsafe int FormViewGetAccChildCount(CFormView* a, int* pcountChildren)
    {
        *pcountChildren = WndGetAccessibleChildCount((CWnd*)a);

        return 0;
    }

    // CHtmlInfo-related functions
    internal static unsafe CObject* CreateHtmlInfoObject()
    {
        // Same factory pattern as CreateDrmHtmlObject, with a 344-byte block and HtmlInfoInit.
        CHtmlInfo* memory = (CHtmlInfo*)@new(344u);
        bool constructed = false;
        CHtmlInfo* result;

        try
        {
            if (memory != null)
            {
                result = HtmlInfoInit(memory);
            }
            else
            {
                result = null;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(&OperatorDelete, memory);
            }
        }

        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* HtmlInfoGetBaseClass() => CFrameWndClass();

    internal static unsafe AFX_MSGMAP* HtmlInfoGetMessageMap(CHtmlInfo* a) => HtmlInfoMessageMap();

    /// <summary>
    /// Saves the current placement into the WINDOWPLACEMENT at offset 236 before moving, so the
    /// pre-move position stays recorded. It then moves the window to x = -100 with zero size and
    /// repaint on, and sets the int at offset 280 to 1.
    /// </summary>
    internal static unsafe void HtmlInfoMoveOffScreen(CHtmlInfo* a)
    {
        WndGetWindowPlacement((CWnd*)a, (tagWINDOWPLACEMENT*)((nint)a + 236));
        WndMoveWindow((CWnd*)a, -100, 0, 0, 0, 1);

        *(int*)((nint)a + 280) = 1;
    }

    internal static unsafe void HtmlInfoOnSize(CHtmlInfo* a, uint nType, int cx, int cy)
    {
        // Runs the base frame sizing first, then stretches the child window stored at offset 232
        // to fill the new client area. For example, cx = 640 and cy = 480 place the child at (0,
        // 0) with size 640 x 480.
        FrameWndOnSize((CFrameWnd*)a, nType, cx, cy);
        WndMoveWindow(*(CWnd**)((nint)a + 232), 0, 0, cx, cy, 1);
    }

    internal static unsafe void WndBringToTop(CWnd* a) => BringWindowToTop(a->m_hWnd);

    /// <summary>
    /// Reads CRect as four ints (left, top, right, bottom at offsets 0, 4, 8, 12) and subtracts top
    /// from bottom. For example, top 10 and bottom 110 give 100; a rect whose bottom is above its
    /// top gives a negative height.
    /// </summary>
    internal static unsafe int RectHeight(CRect* a) => *(int*)((nint)a + 12) - *(int*)((nint)a + 4);

    // CInstrumentalFrame-related functions
    internal static unsafe CObject* CreateInstrumentalFrameObject()
    {
        // Same factory pattern with a 700-byte block and InstrumentalFrameInit.
        CInstrumentalFrame* memory = (CInstrumentalFrame*)@new(700u);
        bool constructed = false;
        CInstrumentalFrame* result;

        try
        {
            if (memory != null)
            {
                result = InstrumentalFrameInit(memory);
            }
            else
            {
                result = null;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(&OperatorDelete, memory);
            }
        }

        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* InstrumentalFrameGetBaseClass() => CMDIChildWndClass();

    internal static unsafe AFX_MSGMAP* InstrumentalFrameGetMessageMap(CInstrumentalFrame* a) => InstrumentalFrameMessageMap();

    /// <summary>
    /// Forwards the command to the pane at splitter row 0, column 0. The cast assumes that pane is
    /// an instrumental left view; InstrumentalFrameEditMusic below relies on the same pane.
    /// </summary>
    internal static unsafe void InstrumentalFrameDeleteItem(CInstrumentalFrame* a) => InstrumentalLeftViewDeleteItem((CInstrumentalLeftView*)SplitterWndGetPane(&a->_m_wndSplitter, 0, 0));

    internal static unsafe void InstrumentalFrameEditMusic(CInstrumentalFrame* a) => InstrumentalLeftViewEditMusic((CInstrumentalLeftView*)SplitterWndGetPane(&a->_m_wndSplitter, 0, 0));

    // CInstrumentalLeftView-related functions
    internal static unsafe CObject* CreateInstrumentalLeftViewObject()
    {
        // Same factory pattern with a 184-byte block and InstrumentalLeftViewInit.
        CInstrumentalLeftView* memory = (CInstrumentalLeftView*)@new(184u);
        bool constructed = false;
        CInstrumentalLeftView* result;

        try
        {
            if (memory != null)
            {
                result = InstrumentalLeftViewInit(memory);
            }
            else
            {
                result = null;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(&OperatorDelete, memory);
            }
        }

        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* InstrumentalLeftViewGetBaseClass() => DigitalLeftViewClass();

    internal static unsafe AFX_MSGMAP* InstrumentalLeftViewGetMessageMap(CInstrumentalLeftView* a) => InstrumentalLeftViewMessageMap();

    /// <summary>
    /// Draws nothing itself.
    /// </summary>
    internal static unsafe void InstrumentalLeftViewOnDraw(CInstrumentalLeftView* a, CDC* pDC) { }

    internal static unsafe uint InstrumentalLeftViewOnDragEnter(CInstrumentalLeftView* a, COleDataObject* pDataObject, uint dwKeyState, CPoint point)
    {
        // Rejects the drag (returns 0, no drop effect) when the payload has no data in the
        // registered clipboard format g_nFormat.
        if (DataObjectIsDataAvailable(pDataObject, (ushort)g_nFormat, null) == 0) { return 0u; }

        // Gets the global memory block for that format and locks it. The locked pointer is stored
        // at offset 152 before it is checked, so the view briefly holds it even for a payload that
        // will be rejected.
        void* hGlobal = DataObjectGetGlobalData(pDataObject, (ushort)g_nFormat, null);
        void* hMem = GlobalLock(hGlobal);

        *(void**)((nint)a + 152) = hMem;

        // Accepts only blocks whose 16-bit value at byte offset 4 is 52. For example, 52 returns 1
        // and leaves the block locked with its pointer at offset 152, while 53 unlocks, clears
        // offset 152 and returns 0.
        if (*(ushort*)((nint)hMem + 4) != 52)
        {
            GlobalUnlock(hGlobal);
            *(void**)((nint)a + 152) = null;

            return 0u;
        }

        return 1u;
    }

    /// <summary>
    /// Runs the base view initialization before refreshing, so the view is fully set up before it
    /// is filled.
    /// </summary>
    internal static unsafe void InstrumentalLeftViewOnInitialUpdate(CInstrumentalLeftView* a)
    {
        CViewOnInitialUpdate((CView*)a);
        InstrumentalLeftViewRefresh(a);
    }

    internal static unsafe void InstrumentalLeftViewOnKeyDown(CInstrumentalLeftView* a, uint nChar, uint nRepCnt, uint nFlags)
    {
        // Virtual-key code 46 runs the delete path and code 116 runs the refresh path; every other
        // key only gets the default handling.
        if (nChar == 46u)
        {
            InstrumentalLeftViewDeleteItem(a);
        }
        else if (nChar == 116u)
        {
            InstrumentalLeftViewRefresh(a);
        }

        // Default processing runs for every key, including the two handled ones, so the underlying
        // control still sees each keystroke.
        WndDefault((CWnd*)a);
    }

    internal static unsafe void WndScreenToClient(CWnd* a, tagPOINT* lpPoint)
    {
        ScreenToClient(a->m_hWnd, lpPoint);
    }

    internal static unsafe void WndGetWindowRect(CWnd* a, tagRECT* lpRect)
    {
        GetWindowRect(a->m_hWnd, lpRect);
    }

    internal static unsafe int TreeCtrlEnsureVisible(CTreeCtrl* a, _TREEITEM* hItem)
    {
        // Sends message 4372 with the item handle as lParam and returns the control's answer.
        return SendMessageA(a->m_hWnd, 4372u, 0u, hItem);
    }

    internal static unsafe int MenuAppend(CMenu* a, uint nFlags, uint nIDNewItem, sbyte* lpszNewItem)
    {
        return AppendMenuA(a->m_hMenu, nFlags, nIDNewItem, lpszNewItem);
    }

    /// <summary>
    /// Creates an empty popup menu and attaches its handle to a. It returns MenuAttach's result, so
    /// a failed attach is reported to the caller.
    /// </summary>
    internal static unsafe int MenuCreatePopup(CMenu* a)
    {
        return MenuAttach(a, CreatePopupMenu());
    }

    // CJingles-specific functions

    internal static unsafe void JinglesDoDataExchange(CJingles* a, CDataExchange* pDX)
    {
        // Control members are bound first and values after, and each value reuses a bound
        // control's ID: 1005 carries both the label control and _cbnum, 1004 the slider and
        // _priority, 1001 the combo and _cat. ID 1000 is exchanged only as the _dateadd text.
        DDX_Control(pDX, 1005, (CWnd*)&a->_cblbl);
        DDX_Control(pDX, 1004, (CWnd*)&a->_cbslid);
        DDX_Control(pDX, 1001, (CWnd*)&a->_cbcat);
        DDX_Control(pDX, 1002, (CWnd*)&a->_cbrep);
        DDX_Control(pDX, 1003, (CWnd*)&a->_cbexpdate);
        DDX_Text(pDX, 1000, &a->_dateadd);
        DDX_Slider(pDX, 1004, &a->_priority);
        DDX_Text(pDX, 1005, &a->_cbnum);
        DDX_CBString(pDX, 1001, &a->_cat);
    }

    internal static unsafe AFX_MSGMAP* JinglesGetMessageMap(CJingles* a) => JinglesMessageMap();

    internal static unsafe void JinglesOnIgnoredCommand(CJingles* a) { }

    internal static unsafe void JinglesOnValidate(CJingles* a)
    {
        // Passing 1 copies the control contents into the member fields before they are checked.
        WndUpdateData((CWnd*)a, 1);

        // Does nothing unless _bExitBtnClicked is set, so validation before the exit button is
        // clicked never closes the dialog.
        if (a->_bExitBtnClicked != 0)
        {
            // Trims the date text first, so a date field holding only spaces counts as empty.
            CStringTrim(&a->_dateadd);

            // Closes with OnOK only when all three hold: non-empty date, non-zero category id and
            // non-empty name. For example, a filled date and name with _catid 0 leave the dialog
            // open with no message.
            if (CStringGetLength((ATL.CSimpleStringT*)&a->_dateadd) != 0 && a->_catid != 0 && CStringGetLength((ATL.CSimpleStringT*)&a->_name) != 0)
            {
                DialogOnOK((CDialog*)a);
            }
        }
    }

    internal static unsafe int SliderGetPos(CSliderCtrl* a) => SendMessageA(a->m_hWnd, 1024u, 0u, 0);

    internal static unsafe int ComboGetCurSel(CComboBox* a) => SendMessageA(a->m_hWnd, 327u, 0u, 0);

    /// <summary>
    /// Shrinks the rect in place: left += l, top += t, right -= r, bottom -= b. For example, (0, 0,
    /// 100, 50) deflated by 5 on every side becomes (5, 5, 95, 45). Nothing is clamped, so large
    /// margins can invert the rect.
    /// </summary>
    internal static unsafe void RectDeflate(CRect* a, int l, int t, int r, int b)
    {
        *(int*)a += l;
        *(int*)((nint)a + 4) += t;
        *(int*)((nint)a + 8) -= r;
        *(int*)((nint)a + 12) -= b;
    }

    /// <summary>
    /// Ignores lpCreateStruct and returns whatever default window processing returns.
    /// </summary>
    internal static unsafe int WndOnCreateDefault(CWnd* a, tagCREATESTRUCTA* lpCreateStruct)
    {
        return WndDefault(a);
    }

    internal static unsafe uint ComboGetItemData(CComboBox* a, int nIndex)
    {
        // The index is passed through a uint cast, so -1 reaches the control as 0xFFFFFFFF.
        return (uint)SendMessageA(a->m_hWnd, 336u, (uint)nIndex, 0);
    }

    internal static unsafe int ComboSetCurSel(CComboBox* a, int nSelect)
    {
        return SendMessageA(a->m_hWnd, 334u, (uint)nSelect, 0);
    }

    internal static unsafe int ComboFindStringExact(CComboBox* a, int nIndexStart, sbyte* lpszFind)
    {
        return SendMessageA(a->m_hWnd, 344u, (uint)nIndexStart, lpszFind);
    }

    internal static unsafe void SliderSetPos(CSliderCtrl* a, int nPos)
    {
        // Sends message 1029 with wParam 1 and the new position as lParam, and discards the
        // result.
        SendMessageA(a->m_hWnd, 1029u, 1u, nPos);
    }

    internal static unsafe uint MenuEnableItem(CMenu* a, uint nIDEnableItem, uint nEnable)
    {
        return (uint)EnableMenuItem(a->m_hMenu, nIDEnableItem, nEnable);
    }

    internal static unsafe int ComboSetItemData(CComboBox* a, int nIndex, uint dwItemData)
    {
        // The item data is reinterpreted as an int to fit the lParam slot; the bits are unchanged.
        return SendMessageA(a->m_hWnd, 337u, (uint)nIndex, (int)dwItemData);
    }

    internal static unsafe int ComboAddString(CComboBox* a, sbyte* lpszString)
    {
        return SendMessageA(a->m_hWnd, 323u, 0u, lpszString);
    }

    internal static unsafe void ComboResetContent(CComboBox* a)
    {
        SendMessageA(a->m_hWnd, 331u, 0u, 0);
    }

    // CJinglesFrame-related functions

    internal static unsafe CObject* CreateJinglesFrameObject()
    {
        // Same factory pattern with a 700-byte block and JinglesFrameInit.
        CJinglesFrame* memory = (CJinglesFrame*)@new(700u);
        bool constructed = false;
        CJinglesFrame* result;

        try
        {
            if (memory != null)
            {
                result = JinglesFrameInit(memory);
            }
            else
            {
                result = null;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(&OperatorDelete, memory);
            }
        }

        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* JinglesFrameGetBaseClass() => CMDIChildWndClass();

    internal static unsafe AFX_MSGMAP* JinglesFrameGetMessageMap(CJinglesFrame* a) => JinglesFrameMessageMap();

    internal static unsafe void MdiChildActivate(CMDIChildWnd* a)
    {
        // Sends message 549 to the parent window with this child's HWND, narrowed to 32 bits, as
        // wParam.
        SendMessageA(WndFromHandle(GetParent(a->m_hWnd))->m_hWnd, 549u, (uint)a->m_hWnd, 0);
    }

    // CJinglesLeftView-related functions

    internal static unsafe CObject* CreateJinglesLeftViewObject()
    {
        // Same factory pattern with a 164-byte block and JinglesLeftViewInit.
        CJinglesLeftView* memory = (CJinglesLeftView*)@new(164u);
        bool constructed = false;
        CJinglesLeftView* result;

        try
        {
            if (memory != null)
            {
                result = JinglesLeftViewInit(memory);
            }
            else
            {
                result = null;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(&OperatorDelete, memory);
            }
        }

        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* JinglesLeftViewGetBaseClass() => DigitalLeftViewClass();

    internal static unsafe AFX_MSGMAP* JinglesLeftViewGetMessageMap(CJinglesLeftView* a) => JinglesLeftViewMessageMap();

    internal static unsafe void JinglesLeftViewOnDraw(CJinglesLeftView* a, CDC* pDC) { }

    internal static unsafe int TreeCtrlSortChildren(CTreeCtrl* a, _TREEITEM* hItem)
    {
        // Sends message 4371 with hItem as lParam and returns the result.
        return SendMessageA(a->m_hWnd, 4371u, 0u, hItem);
    }

    // CJinglesOnAirFrame-related functions

    internal static unsafe CObject* CreateJinglesOnAirFrameObject()
    {
        // Same factory pattern with a 700-byte block and JinglesOnAirFrameInit.
        CJinglesOnAirFrame* memory = (CJinglesOnAirFrame*)@new(700u);
        bool constructed = false;
        CJinglesOnAirFrame* result;

        try
        {
            if (memory != null)
            {
                result = JinglesOnAirFrameInit(memory);
            }
            else
            {
                result = null;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(&OperatorDelete, memory);
            }
        }

        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* JinglesOnAirFrameGetBaseClass() => CMDIChildWndClass();

    internal static unsafe AFX_MSGMAP* JinglesOnAirFrameGetMessageMap(CJinglesOnAirFrame* a) => JinglesOnAirFrameMessageMap();

    /// <summary>
    /// Routes the edit command to the splitter pane at row 0, column 0, cast to the on-air left
    /// view.
    /// </summary>
    internal static unsafe void JinglesOnAirFrameEditJingle(CJinglesOnAirFrame* a) => JinglesOnAirLeftViewEditJingle((CJinglesOnAirLeftView*)SplitterWndGetPane(&a->_m_wndSplitter, 0, 0));

    // CJinglesOnAirLeftView-related functions
    internal static unsafe CObject* CreateJinglesOnAirLeftViewObject()
    {
        // Same factory pattern with a 180-byte block and JinglesOnAirLeftViewInit.
        CJinglesOnAirLeftView* memory = (CJinglesOnAirLeftView*)@new(180u);
        bool constructed = false;
        CJinglesOnAirLeftView* result;

        try
        {
            if (memory != null)
            {
                result = JinglesOnAirLeftViewInit(memory);
            }
            else
            {
                result = null;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(&OperatorDelete, memory);
            }
        }

        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* JinglesOnAirLeftViewGetBaseClass() => DigitalLeftViewClass();

    internal static unsafe AFX_MSGMAP* JinglesOnAirLeftViewGetMessageMap(CJinglesOnAirLeftView* a) => JinglesOnAirLeftViewMessageMap();

    internal static unsafe void JinglesOnAirLeftViewOnDraw(CJinglesOnAirLeftView* a, CDC* pDC) { }

    internal static unsafe uint JinglesOnAirLeftViewOnDragEnter(CJinglesOnAirLeftView* a, COleDataObject* pDataObject, uint dwKeyState, CPoint point)
    {
        // Follows the same protocol as InstrumentalLeftViewOnDragEnter: it requires the g_nFormat
        // data, keeps the locked pointer at offset 152, and accepts only a 16-bit tag of 52 at
        // offset 4.
        if (DataObjectIsDataAvailable(pDataObject, (ushort)g_nFormat, null) == 0) { return 0u; }

        void* hGlobal = DataObjectGetGlobalData(pDataObject, (ushort)g_nFormat, null);
        void* hMem = GlobalLock(hGlobal);

        *(void**)((nint)a + 152) = hMem;

        if (*(ushort*)((nint)hMem + 4) != 52)
        {
            GlobalUnlock(hGlobal);
            *(void**)((nint)a + 152) = null;

            return 0u;
        }

        return 1u;
    }

    // CMainFrame-related functions

    internal static unsafe CRuntimeClass* MainFrameGetBaseClass() => CMDIFrameWndClass();

    internal static unsafe AFX_MSGMAP* MainFrameGetMessageMap(CMainFrame* a) => MainFrameMessageMap();

    internal static unsafe void MdiFrameRelease(CMDIFrameWnd* a)
    {
        FrameWndRelease((CFrameWnd*)a);
    }

    internal static unsafe int MainFramePreCreateWindow(CMainFrame* a, tagCREATESTRUCTA* cs)
    {
        int created;
        // Normalizes the base result to exactly 0 or 1; any non-zero value becomes 1.
        if (MdiFramePreCreateWindow((CMDIFrameWnd*)a, cs) != 0)
        {
            created = 1;
        }
        else
        {
            created = 0;
        }
        return created;
    }

    internal static unsafe void MainFrameTileVertical(CMainFrame* a)
    {
        // Sends message 550 to the MDI client with wParam 0. MainFrameTileHorizontal below differs
        // only in sending wParam 1, and MdiFrameTile passes the caller's nType instead.
        SendMessageA(((CMDIFrameWnd*)a)->m_hWndMDIClient, 550u, 0u, 0);
    }

    internal static unsafe void MainFrameTileHorizontal(CMainFrame* a)
    {
        SendMessageA(((CMDIFrameWnd*)a)->m_hWndMDIClient, 550u, 1u, 0);
    }

    internal static unsafe void MainFrameOnClose(CMainFrame* a)
    {
        // Child frames are closed before the base close runs, so each child is handled while the
        // main frame is still fully alive.
        MainFrameCloseChildFrames(a);
        FrameWndOnClose((CFrameWnd*)a);
    }

    internal static unsafe void MdiFrameTile(CMDIFrameWnd* a, int nType)
    {
        SendMessageA(a->m_hWndMDIClient, 550u, (uint)nType, 0);
    }

    // CMusic-specific functions

    internal static unsafe void MusicDoDataExchange(CMusic* a, CDataExchange* pDX)
    {
        // Binds eleven control members first, including IDs 1 and 2, then exchanges text,
        // combo-string, date-time and slider values by control ID; the direction depends on pDX.
        DDX_Control(pDX, 1009, (CWnd*)&a->_cbenddelayhr);
        DDX_Control(pDX, 1007, (CWnd*)&a->_cbtrgt);
        DDX_Control(pDX, 1001, (CWnd*)&a->_cbtyp);
        DDX_Control(pDX, 1006, (CWnd*)&a->_cbslid);
        DDX_Control(pDX, 1005, (CWnd*)&a->_cblundelayhr);
        DDX_Control(pDX, 1004, (CWnd*)&a->_cbvoldelaymin);
        DDX_Control(pDX, 1003, (CWnd*)&a->_cblundelaymin);
        DDX_Control(pDX, 1002, (CWnd*)&a->_cbvoldelayhr);
        DDX_Control(pDX, 2, (CWnd*)&a->_cbgenre);
        DDX_Control(pDX, 1, (CWnd*)&a->_cballb);
        DDX_Control(pDX, 1031, (CWnd*)&a->_cbenddelaymin);
        DDX_Text(pDX, 1003, &a->_artistdispo);
        DDX_Text(pDX, 1011, &a->_dispodate);
        DDX_Text(pDX, 1012, &a->_voicedelay);
        DDX_Text(pDX, 1013, &a->_voicedelaymin);
        DDX_Text(pDX, 1010, &a->_voiceoverlength);
        DDX_Text(pDX, 1015, &a->_enddelaymin);
        DDX_Text(pDX, 1014, &a->_enddelayhr);
        DDX_CBString(pDX, 1002, &a->_alb);
        DDX_CBString(pDX, 1004, &a->_voldelayhr);
        DDX_CBString(pDX, 1005, &a->_voldelaymin);
        DDX_CBString(pDX, 1007, &a->_lundelaymin);
        DDX_CBString(pDX, 1009, &a->_enddelaysel);
        DDX_DateTimeCtrl(pDX, 1008, &a->_lundelayhr);
        DDX_Slider(pDX, 1006, &a->_priority);
    }

    internal static unsafe AFX_MSGMAP* MusicGetMessageMap(CMusic* a) => MusicMessageMap();

    internal static unsafe void MusicOnVScroll(CMusic* a, uint nSBCode, uint nPos, CScrollBar* pScrollBar)
    {
        // Only the thumb codes move the view; line and page scroll codes are ignored here.
        if (nSBCode >= 4u && nSBCode <= 5u) // SB_THUMBPOSITION and SB_THUMBTRACK
        {
            // Moves the scroll bar thumb, then scrolls the client area by the difference between
            // the old and new positions. For example, _oldpos 0 and nPos 30 scroll by -30 and
            // store 30, so the next drag starts from there.
            WndSetScrollPos((CWnd*)a, 1, (int)nPos, 1);
            WndScrollWindow((CWnd*)a, 0, a->_oldpos - (int)nPos, null, null);
            a->_oldpos = (int)nPos;
        }
    }

    internal static unsafe void MusicOnIgnoredCommand1(CMusic* a) { }

    internal static unsafe void MusicOnIgnoredCommand2(CMusic* a) { }

    internal static unsafe void MusicOnIgnoredCommand3(CMusic* a) { }

    internal static unsafe void MusicOnSelectionChange(CMusic* a)
    {
        // Reads the combo's current selection index and stores that item's data in _adrg. The
        // index goes through a uint cast, so no selection (-1) is sent as 0xFFFFFFFF.
        int selectedIndex = SendMessageA(a->_cbvoldelayhr.m_hWnd, 327u, 0u, 0);

        a->_adrg = SendMessageA(a->_cbvoldelayhr.m_hWnd, 336u, (uint)selectedIndex, 0);
    }

    internal static unsafe void MusicDeleteSelectedRow(CMusic* a)
    {
        // Sends message 4108 with wParam all ones (-1) and lParam 2, then deletes with message
        // 4104 only when the returned index is not -1. At most one row is removed per call.
        int selected = SendMessageA(a->_cbenddelaymin.m_hWnd, 4108u, uint.MaxValue, 2);

        if (selected != -1)
        {
            SendMessageA(a->_cbenddelaymin.m_hWnd, 4104u, (uint)selected, 0);
        }
    }

    internal static unsafe int ComboFindString(CComboBox* a, int nStartAfter, sbyte* lpszString)
    {
        // Sends message 332 with the start index and search string, and returns the found index.
        return SendMessageA(a->m_hWnd, 332u, (uint)nStartAfter, lpszString);
    }

    internal static unsafe void EditLimitText(CEdit* a, uint nMax)
    {
        // Sends message 197 with nMax as wParam and discards the result.
        SendMessageA(a->m_hWnd, 197u, nMax, 0);
    }

    internal static unsafe HWND__* WndGetSafeHwndAlt(CWnd* a)
    {
        HWND__* hwnd;
        if (a == null)
        {
            hwnd = null;
        }
        else
        {
            hwnd = a->m_hWnd;
        }
        return hwnd;
    }

    // CMusicDeadline-specific functions
    internal static unsafe CRuntimeClass* MusicDeadlineGetBaseClass() => CDialogClass();

    internal static unsafe void MusicDeadlineDoDataExchange(CMusicDeadline* a, CDataExchange* pDX)
    {
        // Exchanges the date-time value of control 1036 twice in a row. IDs 1045 through 1051 each
        // get a control member and then a check value, _day1 through _day7 in the same order.
        DDX_Control(pDX, 1021, (CWnd*)&a->_monday);
        DDX_Control(pDX, 1028, (CWnd*)&a->_friday);
        DDX_Control(pDX, 1036, (CWnd*)&a->_hourdeadlineclipboard);
        DDX_DateTimeCtrl(pDX, 1036, &a->_deadlinehour);
        DDX_DateTimeCtrl(pDX, 1036, &a->_deadlinehour);
        DDX_Control(pDX, 1045, (CWnd*)&a->_cbmon);
        DDX_Control(pDX, 1046, (CWnd*)&a->_cbtue);
        DDX_Control(pDX, 1047, (CWnd*)&a->_cbwed);
        DDX_Control(pDX, 1048, (CWnd*)&a->_cbthu);
        DDX_Control(pDX, 1049, (CWnd*)&a->_cbfri);
        DDX_Control(pDX, 1050, (CWnd*)&a->_cbsat);
        DDX_Control(pDX, 1051, (CWnd*)&a->_cbsun);
        DDX_Check(pDX, 1045, &a->_day1);
        DDX_Check(pDX, 1046, &a->_day2);
        DDX_Check(pDX, 1047, &a->_day3);
        DDX_Check(pDX, 1048, &a->_day4);
        DDX_Check(pDX, 1049, &a->_day5);
        DDX_Check(pDX, 1050, &a->_day6);
        DDX_Check(pDX, 1051, &a->_day7);
    }

    internal static unsafe AFX_MSGMAP* MusicDeadlineGetMessageMap(CMusicDeadline* a) => MusicDeadlineMessageMap();

    internal static unsafe int ComboGetLBText(CComboBox* a, int nIndex, sbyte* lpszText)
    {
        // Sends message 328 so the control copies item nIndex's text into lpszText; the buffer
        // must be large enough for that text.
        return SendMessageA(a->m_hWnd, 328u, (uint)nIndex, lpszText);
    }

    internal static unsafe int ComboGetLBTextLen(CComboBox* a, int nIndex)
    {
        return SendMessageA(a->m_hWnd, 329u, (uint)nIndex, 0);
    }

    internal static unsafe int DateTimeSetFormat(CDateTimeCtrl* a, sbyte* pstrFormat)
    {
        return SendMessageA(a->m_hWnd, 4101u, 0u, pstrFormat);
    }

    /// <summary>
    /// Clears the native family pointer first, so a failed creation leaves null rather than
    /// garbage. A non-null collection supplies its native handle from offset 4; otherwise null is
    /// passed.
    /// </summary>
    internal static unsafe Gdiplus.FontFamily* FontFamilyInit(Gdiplus.FontFamily* a, char* name, Gdiplus.FontCollection* fontCollection)
    {
        *(int*)a = 0;
        Gdiplus.GpFontCollection* collection;

        if (fontCollection != null)
        {
            collection = *(Gdiplus.GpFontCollection**)((nint)fontCollection + 4);
        }
        else
        {
            collection = null;
        }

        *(int*)((nint)a + 4) = (int)GdipCreateFontFamilyFromName(name, collection, (Gdiplus.GpFontFamily**)a);
        return a;
    }

    /// <summary>
    /// Overwrites the native font pointer at offset 0 and releases nothing that was stored there
    /// before.
    /// </summary>
    internal static unsafe void FontSetNative(Gdiplus.Font* a, Gdiplus.GpFont* Font)
    {
        *(Gdiplus.GpFont**)a = Font;
    }

    /// <summary>
    /// Constructs only the _fname string; PermissionsRelease destroys it, so the two calls must be
    /// paired once each per object.
    /// </summary>
    internal static unsafe tPermissions* PermissionsInit(tPermissions* a)
    {
        CStringInit(&a->_fname);
        return a;
    }

    internal static unsafe void PermissionsRelease(tPermissions* a)
    {
        CStringRelease(&a->_fname);
    }

    internal static unsafe AFX_MSGMAP* AppGetMessageMap(COnAirManagementApp* a) => AppMessageMap();

    internal static unsafe void AppRelease(COnAirManagementApp* a)
    {
        WinAppRelease((CWinApp*)a);
    }

    internal static unsafe void AboutDlgRelease(CAboutDlg* a)
    {
        DialogRelease((CDialog*)a);
    }

    internal static unsafe void AboutDlgDoDataExchange(CAboutDlg* a, CDataExchange* pDX) { }

    internal static unsafe AFX_MSGMAP* AboutDlgGetMessageMap(CAboutDlg* a) => AboutDlgMessageMap();

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsAddMaskedMissing(CComCtlWrapper.ImageList_AddMasked_Type* a) => *(int*)a == 0;

    internal static unsafe int BitmapLoad(CBitmap* a, uint nIDResource)
    {
        // Narrows the resource ID to 16 bits, so the same value serves both the resource-handle
        // search and LoadBitmapA. For example, 0x10065 becomes 0x0065.
        ushort wId = (ushort)nIDResource;
        // Finds the module holding resource wId of type 2, loads the bitmap from it and attaches
        // the new handle to the wrapper; the attach result is returned.
        return GdiObjectAttach((CGdiObject*)a, LoadBitmapA(AfxFindResourceHandle(wId, 2), wId));
    }

    internal static unsafe CMenu* MenuGetSubMenu(CMenu* a, int nPos)
    {
        return MenuFromHandle(GetSubMenu(a->m_hMenu, nPos));
    }

    internal static unsafe void WndUpdateWindow(CWnd* a)
    {
        UpdateWindow(a->m_hWnd);
    }

    /// <summary>
    /// Always returns 1 and ignores a.
    /// </summary>
    internal static unsafe int AppAlwaysTrue(CWinApp* a)
    {
        return 1;
    }

    internal static unsafe CObject* CreateDocObject()
    {
        // Same factory pattern with an 84-byte block and DocInit.
        COnAirManagementDoc* memory = (COnAirManagementDoc*)@new(84u);
        bool constructed = false;
        COnAirManagementDoc* result;

        try
        {
            if (memory != null)
            {
                result = DocInit(memory);
            }
            else
            {
                result = null;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(&OperatorDelete, memory);
            }
        }

        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* DocGetBaseClass() => CDocumentClass();

    internal static unsafe AFX_MSGMAP* DocGetMessageMap(COnAirManagementDoc* a) => DocMessageMap();

    internal static unsafe int DocOnNewDocument(COnAirManagementDoc* a)
    {
        int created;
        // Normalizes the base result to 0 or 1.
        if (CDocumentOnNewDocument((CDocument*)a) != 0)
        {
            created = 1;
        }
        else
        {
            created = 0;
        }
        return created;
    }

    /// <summary>
    /// Reads and writes nothing in either archive direction.
    /// </summary>
    internal static unsafe void DocSerialize(COnAirManagementDoc* a, CArchive* ar) { }

    /// <summary>
    /// The modified flag is a plain int at offset 72; DocIsModified returns the same field
    /// unchanged.
    /// </summary>
    internal static unsafe void DocSetModifiedFlag(CDocument* a, int bModified)
    {
        *(int*)((nint)a + 72) = bModified;
    }

    internal static unsafe int DocIsModified(CDocument* a)
    {
        return *(int*)((nint)a + 72);
    }

    internal static unsafe int ArchiveIsStoring(CArchive* a)
    {
        // Storing means bit 0 of the int at offset 24 is clear. For example, flags 1 give 0 and
        // flags 6 give 1, because ~6 has bit 0 set.
        return ~*(int*)((nint)a + 24) & 1;
    }

    internal static unsafe COnAirManagementDoc* ViewGetDocument(COnAirManagementView* a)
    {
        // Returns the document pointer stored at offset 84 with no type check.
        return *(COnAirManagementDoc**)((nint)a + 84);
    }

    internal static unsafe CObject* CreateViewObject()
    {
        // Same factory pattern with a 96-byte block and ViewInit.
        COnAirManagementView* memory = (COnAirManagementView*)@new(96u);
        bool constructed = false;
        COnAirManagementView* result;

        try
        {
            if (memory != null)
            {
                result = ViewInit(memory);
            }
            else
            {
                result = null;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(&OperatorDelete, memory);
            }
        }

        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* ViewGetBaseClass() => CListViewClass();

    internal static unsafe AFX_MSGMAP* ViewGetMessageMap(COnAirManagementView* a) => ViewMessageMap();

    internal static unsafe int ViewPreCreateWindow(COnAirManagementView* a, tagCREATESTRUCTA* cs)
    {
        return ListViewPreCreateWindow((CListView*)a, cs);
    }

    internal static unsafe void ViewOnInitialUpdate(COnAirManagementView* a)
    {
        CViewOnInitialUpdate((CView*)a);
    }

    internal static unsafe int ViewOnPreparePrinting(COnAirManagementView* a, CPrintInfo* pInfo)
    {
        return CViewDoPreparePrinting((CView*)a, pInfo);
    }

    internal static unsafe void ViewOnBeginPrinting(COnAirManagementView* a, CDC* pDC, CPrintInfo* pInfo) { }

    internal static unsafe void ViewOnEndPrinting(COnAirManagementView* a, CDC* pDC, CPrintInfo* pInfo) { }

    internal static unsafe void ViewOnStyleChanged(COnAirManagementView* a, int nStyleType, tagSTYLESTRUCT* lpStyleStruct) { }

    internal static unsafe CListCtrl* ListViewGetListCtrl(CListView* a)
    {
        // Returns the same pointer, because the list view and its list control are one window
        // object.
        return (CListCtrl*)a;
    }

    internal static unsafe void ListViewRelease(CListView* a)
    {
        CtrlViewRelease((CCtrlView*)a);
    }

    internal static unsafe int DatabaseIsOpen(CDatabase* a)
    {
        int open;
        // Open means the int at offset 4 is non-zero; the result is normalized to 0 or 1.
        if (*(int*)((nint)a + 4) == 0)
        {
            open = 0;
        }
        else
        {
            open = 1;
        }
        return open;
    }

    internal static unsafe void DatabaseSetQueryTimeout(CDatabase* a, uint dwSeconds)
    {
        *(uint*)((nint)a + 92) = dwSeconds;
    }
}
