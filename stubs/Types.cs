// Stand-in for the Win32 and MFC type declarations (windows.h, commctrl.h, afxwin.h): the layouts the 32-bit code reads.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HWND__ {}
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HDC__ {}
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HICON__ {}
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HINSTANCE__ {}
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HBRUSH__ {}
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HMENU__ {}
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _IMAGELIST {}
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _TREEITEM {}
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct IDispatch {}
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CDumpContext {}
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CPrintInfo {}
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _TBBUTTON {}
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CControlBar {}
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CReBar {}
/// <summary>
/// MFC's CWnd has many more members; only m_hWnd at offset 32 is declared, and the rest of the 84
/// bytes stays opaque.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 84)] internal unsafe struct CWnd { [FieldOffset(32)] public HWND__* m_hWnd; }
[StructLayout(LayoutKind.Explicit, Size = 84)] internal unsafe struct CTreeCtrl { [FieldOffset(32)] public HWND__* m_hWnd; }
[StructLayout(LayoutKind.Explicit, Size = 84)] internal unsafe struct CListCtrl { [FieldOffset(32)] public HWND__* m_hWnd; }
[StructLayout(LayoutKind.Explicit, Size = 84)] internal unsafe struct CComboBox { [FieldOffset(32)] public HWND__* m_hWnd; }
[StructLayout(LayoutKind.Explicit, Size = 84)] internal unsafe struct CListBox { [FieldOffset(32)] public HWND__* m_hWnd; }
[StructLayout(LayoutKind.Explicit, Size = 84)] internal unsafe struct CButton { [FieldOffset(32)] public HWND__* m_hWnd; }
[StructLayout(LayoutKind.Explicit, Size = 84)] internal unsafe struct CEdit { [FieldOffset(32)] public HWND__* m_hWnd; }
[StructLayout(LayoutKind.Explicit, Size = 84)] internal unsafe struct CSliderCtrl { [FieldOffset(32)] public HWND__* m_hWnd; }
[StructLayout(LayoutKind.Explicit, Size = 84)] internal unsafe struct CDateTimeCtrl { [FieldOffset(32)] public HWND__* m_hWnd; }
[StructLayout(LayoutKind.Explicit, Size = 84)] internal unsafe struct CToolBarCtrl { [FieldOffset(32)] public HWND__* m_hWnd; }
[StructLayout(LayoutKind.Explicit, Size = 84)] internal unsafe struct CScrollBar { [FieldOffset(32)] public HWND__* m_hWnd; }
[StructLayout(LayoutKind.Explicit, Size = 96)] internal unsafe struct CView { [FieldOffset(32)] public HWND__* m_hWnd; }
[StructLayout(LayoutKind.Explicit, Size = 96)] internal unsafe struct CCtrlView { [FieldOffset(32)] public HWND__* m_hWnd; }
[StructLayout(LayoutKind.Explicit, Size = 96)] internal unsafe struct CTreeView { [FieldOffset(32)] public HWND__* m_hWnd; }
[StructLayout(LayoutKind.Explicit, Size = 96)] internal unsafe struct CListView { [FieldOffset(32)] public HWND__* m_hWnd; }
[StructLayout(LayoutKind.Explicit, Size = 244)] internal unsafe struct CFormView { [FieldOffset(32)] public HWND__* m_hWnd; }
[StructLayout(LayoutKind.Explicit, Size = 244)] internal unsafe struct CHtmlView { [FieldOffset(32)] public HWND__* m_hWnd; }
[StructLayout(LayoutKind.Explicit, Size = 232)] internal unsafe struct CFrameWnd { [FieldOffset(32)] public HWND__* m_hWnd; }
[StructLayout(LayoutKind.Explicit, Size = 240)] internal unsafe struct CMDIChildWnd { [FieldOffset(32)] public HWND__* m_hWnd; }
[StructLayout(LayoutKind.Explicit, Size = 96)] internal unsafe struct CSplitterWnd { [FieldOffset(32)] public HWND__* m_hWnd; }
[StructLayout(LayoutKind.Explicit, Size = 116)] internal unsafe struct CDialog { [FieldOffset(32)] public HWND__* m_hWnd; }
[StructLayout(LayoutKind.Explicit, Size = 240)] internal unsafe struct CMDIFrameWnd { [FieldOffset(32)] public HWND__* m_hWnd; [FieldOffset(232)] public HWND__* m_hWndMDIClient; }
[StructLayout(LayoutKind.Explicit, Size = 64)] internal struct CWinApp { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CObject { }
[StructLayout(LayoutKind.Explicit, Size = 84)] internal struct CDocument { }
[StructLayout(LayoutKind.Explicit, Size = 28)] internal struct CArchive { }
/// <summary>
/// MFC's CDataExchange also has m_idLastControl and m_bEditLastControl after these two fields, and
/// it holds m_pDlgWnd as a CWnd pointer rather than an int.
/// </summary>
[StructLayout(LayoutKind.Sequential)] internal struct CDataExchange { public int m_bSaveAndValidate; public int m_pDlgWnd; }
[StructLayout(LayoutKind.Explicit, Size = 8)] internal struct CImageList { }
[StructLayout(LayoutKind.Explicit, Size = 16)] internal unsafe struct CMenu { [FieldOffset(4)] public HMENU__* m_hMenu; }
[StructLayout(LayoutKind.Explicit, Size = 56)] internal struct COleDropTarget { }
/// <summary>
/// These fields differ from MFC's COleDataObject, whose members are the enumerator and IDataObject
/// pointers plus the auto-release and clipboard flags.
/// </summary>
[StructLayout(LayoutKind.Sequential)] internal unsafe struct COleDataObject { public int cf; public void* hGlobal; }
[StructLayout(LayoutKind.Explicit, Size = 96)] internal struct CDatabase { [FieldOffset(92)] public uint m_dwTimeout; }
[StructLayout(LayoutKind.Explicit, Size = 204)] internal unsafe struct CRecordset { [FieldOffset(12)] public void* m_hstmt; }
[StructLayout(LayoutKind.Sequential)] internal struct CFieldExchange { public int m_nOperation; }
[StructLayout(LayoutKind.Sequential)] internal unsafe struct AFX_MODULE_STATE { public HINSTANCE__* m_hCurrentInstanceHandle; public CWinApp* m_pCurrentWinApp; }
[StructLayout(LayoutKind.Sequential)] internal struct CRuntimeClass { public int m_lpszClassName, m_nObjectSize; public uint m_wSchema; public nint m_pfnCreateObject, m_pfnGetBaseClass; }
/// <summary>
/// MFC's AFX_MSGMAP has only pfnGetBaseMap and lpEntries, with the entry table ended by a zero
/// entry; nCount has no counterpart there.
/// </summary>
[StructLayout(LayoutKind.Sequential)] internal struct AFX_MSGMAP { public nint pfnGetBaseMap; public int lpEntries, nCount; }
[StructLayout(LayoutKind.Sequential)] internal struct AFX_MSGMAP_ENTRY { public uint nMessage, nCode, nID, nLastID; public int nSig; public nint pfn; }
[StructLayout(LayoutKind.Sequential)] internal struct CPoint { public int x, y; }
[StructLayout(LayoutKind.Sequential)] internal struct CSize { public int cx, cy; }
[StructLayout(LayoutKind.Sequential)] internal struct CRect { public int left, top, right, bottom; }
[StructLayout(LayoutKind.Sequential)] internal struct tagRECT { public int left, top, right, bottom; }
[StructLayout(LayoutKind.Sequential)] internal struct tagPOINT { public int x, y; }
[StructLayout(LayoutKind.Sequential)] internal struct tagWINDOWPLACEMENT { public uint length, flags, showCmd; public tagPOINT ptMinPosition, ptMaxPosition; public tagRECT rcNormalPosition; }
[StructLayout(LayoutKind.Sequential)] internal unsafe struct tagCREATESTRUCTA { public void* lpCreateParams; public int hInstance, hMenu, hwndParent, cy, cx, y, x, style; public sbyte* lpszName, lpszClass; public uint dwExStyle; }
/// <summary>
/// The Windows MSG structure continues with time and pt after lParam; both are absent here, so this
/// struct is shorter.
/// </summary>
[StructLayout(LayoutKind.Sequential)] internal struct tagMSG { public int hwnd; public uint message, wParam; public nint lParam; }
[StructLayout(LayoutKind.Sequential)] internal struct tagSTYLESTRUCT { public uint styleOld, styleNew; }
/// <summary>
/// The Windows NMHDR holds only hwndFrom, idFrom and code (12 bytes on 32-bit); this one also
/// carries the list or tree key-down wVKey at offset 12 and pads to 20 bytes.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 20)] internal struct tagNMHDR { [FieldOffset(0)] public int hwndFrom; [FieldOffset(4)] public int idFrom; [FieldOffset(8)] public int code; [FieldOffset(12)] public ushort wVKey; }
/// <summary>
/// The Windows LVITEMA continues after lParam with iIndent and further fields; this one stops at
/// lParam.
/// </summary>
[StructLayout(LayoutKind.Sequential)] internal unsafe struct tagLVITEMA { public uint mask; public int iItem, iSubItem; public uint state, stateMask; public sbyte* pszText; public int cchTextMax, iImage, lParam; }
[StructLayout(LayoutKind.Sequential)] internal unsafe struct tagTVITEMA { public uint mask; public _TREEITEM* hItem; public uint state, stateMask; public sbyte* pszText; public int cchTextMax, iImage, iSelectedImage, cChildren, lParam; }
[StructLayout(LayoutKind.Sequential)] internal unsafe struct tagTVINSERTSTRUCTA { public _TREEITEM* hParent, hInsertAfter; public tagTVITEMA item; }
internal struct CComCtlWrapper
{
    internal struct ImageList_AddMasked_Type { int p; }
    internal struct ImageList_DragEnter_Type { int p; }
    internal struct ImageList_DragLeave_Type { int p; }
    internal struct ImageList_DragMove_Type { int p; }
    internal struct ImageList_Draw_Type { int p; }
    internal struct ImageList_EndDrag_Type { int p; }
    internal struct ImageList_SetBkColor_Type { int p; }
}
