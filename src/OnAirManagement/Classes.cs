/*
 * Declares fixed-size structs with explicit layout for the program's frames, views, dialogs and
 * data records, so that code can allocate each one by its byte size and reach members through raw
 * pointers at fixed offsets. Most types give only a total size, and the rest of each object is
 * opaque bytes. Fields are declared only for some members, such as window handles at offset 32 and
 * dialog data placed after a 116-byte base. Module1 adds a few globals used across the program,
 * plus Win32 message and resource-type numbers.
 */
using System.Runtime.InteropServices;

/// <summary>
/// Eight bytes: a 4-byte ID, a 2-byte Type at offset 4, then 2 bytes of padding.
/// TreeCtrlGetItemData in the MFC stub casts a tree item's lParam to a pointer of this type, so
/// tree items must carry the address of such a record.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 8)] internal unsafe struct typeTreeItem { [FieldOffset(0)] public int ID; [FieldOffset(4)] public ushort Type; }
/// <summary>
/// Types with only a Size attribute expose no fields. The size alone lets callers allocate the
/// object and step over it, and ListCtrlGetItemData hands back list item data as a pointer to this
/// type.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 60)] internal unsafe struct typeBlockItem { }
[StructLayout(LayoutKind.Explicit, Size = 64)] internal unsafe struct COnAirManagementApp { }
[StructLayout(LayoutKind.Explicit, Size = 240)] internal unsafe struct CMainFrame { }
[StructLayout(LayoutKind.Explicit, Size = 700)] internal unsafe struct CBlocksFrame { }
/// <summary>
/// The splitter sits at offset 240, just past the 240 bytes that the MFC stub registers for an MDI
/// child frame. FrameSplit in that stub reads offset 240 of a frame as its splitter window, so
/// moving this field would break pane creation.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 700)] internal unsafe struct CInstrumentalFrame { [FieldOffset(240)] public CSplitterWnd _m_wndSplitter; }
[StructLayout(LayoutKind.Explicit, Size = 700)] internal unsafe struct CJinglesFrame { }
[StructLayout(LayoutKind.Explicit, Size = 700)] internal unsafe struct CJinglesOnAirFrame { [FieldOffset(240)] public CSplitterWnd _m_wndSplitter; }
[StructLayout(LayoutKind.Explicit, Size = 856)] internal unsafe struct CPlayListFrame { }
[StructLayout(LayoutKind.Explicit, Size = 700)] internal unsafe struct CRecordingsFrame { }
[StructLayout(LayoutKind.Explicit, Size = 164)] internal unsafe struct CDigitalLeftView { }
[StructLayout(LayoutKind.Explicit, Size = 180)] internal unsafe struct CBlocksLeft { }
[StructLayout(LayoutKind.Explicit, Size = 184)] internal unsafe struct CInstrumentalLeftView { }
[StructLayout(LayoutKind.Explicit, Size = 164)] internal unsafe struct CJinglesLeftView { }
[StructLayout(LayoutKind.Explicit, Size = 180)] internal unsafe struct CJinglesOnAirLeftView { }
/// <summary>
/// Offset 32 is where the stubs read and write a window's handle (they use *(int*)(a + 32)
/// throughout). m_pView at 164 points to the matching right-hand view, whose own m_iPos also lies
/// at offset 164.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 184)] internal unsafe struct CPlayListLeftView { [FieldOffset(32)] public HWND__* m_hWnd; [FieldOffset(164)] public CPlayListRightView* m_pView; }
[StructLayout(LayoutKind.Explicit, Size = 196)] internal unsafe struct CPlayListRightView { [FieldOffset(164)] public int m_iPos; }
[StructLayout(LayoutKind.Explicit, Size = 168)] internal unsafe struct CRecordingsLeftView { }
/// <summary>
/// The handle again sits at offset 32, the place the stubs use for every CWnd-derived object.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 304)] internal unsafe struct CDRMHtml { [FieldOffset(32)] public HWND__* m_hWnd; }
[StructLayout(LayoutKind.Explicit, Size = 344)] internal unsafe struct CHtmlInfo { }
[StructLayout(LayoutKind.Explicit, Size = 84)] internal unsafe struct COnAirManagementDoc { }
[StructLayout(LayoutKind.Explicit, Size = 96)] internal unsafe struct COnAirManagementView { }
[StructLayout(LayoutKind.Explicit, Size = 336)] internal unsafe struct CPFLWnd { }
[StructLayout(LayoutKind.Explicit, Size = 88)] internal unsafe struct CPlayerButton { [FieldOffset(32)] public HWND__* m_hWnd; }
[StructLayout(LayoutKind.Explicit, Size = 124)] internal unsafe struct CRecorder { }
[StructLayout(LayoutKind.Explicit, Size = 4452)] internal unsafe struct CBlocks { }
[StructLayout(LayoutKind.Explicit, Size = 172)] internal unsafe struct CBlockDetail { }
[StructLayout(LayoutKind.Explicit, Size = 116)] internal unsafe struct CAboutDlg { }
[StructLayout(LayoutKind.Explicit, Size = 200)] internal unsafe struct CRadioStation { }
/// <summary>
/// The dialog's own members start at 116, the CDialog size registered in the MFC stub. The other
/// dialog types here (CRecordingTask, CJingles, CMusic, CMusicDeadline) begin their fields at the
/// same offset, and CAboutDlg, at exactly 116 bytes, adds nothing to the base.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 124)] internal unsafe struct CPlayList { [FieldOffset(116)] public int m_bUseFile; [FieldOffset(120)] public ATL.CStringT m_strFileName; }
[StructLayout(LayoutKind.Explicit, Size = 236)] internal unsafe struct CRecordingTask { [FieldOffset(116)] public int m_bActive; }
/// <summary>
/// Each control member spans 84 bytes, the CWnd size in the MFC stub, and each CStringT spans 4.
/// For example, _cblbl at 116 is followed by _cbslid at 116 + 84 = 200, and after five controls the
/// strings begin at 116 + 5·84 = 536.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 564)] internal unsafe struct CJingles { [FieldOffset(116)] public CEdit _cblbl; [FieldOffset(200)] public CSliderCtrl _cbslid; [FieldOffset(284)] public CComboBox _cbcat; [FieldOffset(368)] public CButton _cbrep; [FieldOffset(452)] public CDateTimeCtrl _cbexpdate; [FieldOffset(536)] public ATL.CStringT _dateadd; [FieldOffset(540)] public int _priority; [FieldOffset(544)] public ATL.CStringT _cbnum; [FieldOffset(548)] public ATL.CStringT _cat; [FieldOffset(552)] public int _catid; [FieldOffset(556)] public ATL.CStringT _name; [FieldOffset(560)] public int _bExitBtnClicked; }
/// <summary>
/// The COleDateTime at 1088 takes 12 bytes, so the next int, _priority, lands at 1100, and the
/// struct ends after _adrg at 1108 + 4 = 1112.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 1112)] internal unsafe struct CMusic { [FieldOffset(116)] public CComboBox _cbenddelayhr; [FieldOffset(200)] public CComboBox _cbtrgt; [FieldOffset(284)] public CComboBox _cbtyp; [FieldOffset(368)] public CSliderCtrl _cbslid; [FieldOffset(452)] public CComboBox _cblundelayhr; [FieldOffset(536)] public CComboBox _cbvoldelaymin; [FieldOffset(620)] public CEdit _cblundelaymin; [FieldOffset(704)] public CComboBox _cbvoldelayhr; [FieldOffset(788)] public CButton _cbgenre; [FieldOffset(872)] public CButton _cballb; [FieldOffset(956)] public CListCtrl _cbenddelaymin; [FieldOffset(1040)] public ATL.CStringT _artistdispo; [FieldOffset(1044)] public ATL.CStringT _dispodate; [FieldOffset(1048)] public ATL.CStringT _voicedelay; [FieldOffset(1052)] public ATL.CStringT _voicedelaymin; [FieldOffset(1056)] public ATL.CStringT _voiceoverlength; [FieldOffset(1060)] public ATL.CStringT _enddelaymin; [FieldOffset(1064)] public ATL.CStringT _enddelayhr; [FieldOffset(1068)] public ATL.CStringT _alb; [FieldOffset(1072)] public ATL.CStringT _voldelayhr; [FieldOffset(1076)] public ATL.CStringT _voldelaymin; [FieldOffset(1080)] public ATL.CStringT _lundelaymin; [FieldOffset(1084)] public ATL.CStringT _enddelaysel; [FieldOffset(1088)] public ATL.COleDateTime _lundelayhr; [FieldOffset(1100)] public int _priority; [FieldOffset(1104)] public int _oldpos; [FieldOffset(1108)] public int _adrg; }
/// <summary>
/// Seven day buttons run from 368 to 872 at 84 bytes each. The 12-byte _deadlinehour follows at
/// 956, and the seven int flags _day1…_day7 fill 968 to 995, which accounts for the total Size of
/// 996.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 996)] internal unsafe struct CMusicDeadline { [FieldOffset(116)] public CDateTimeCtrl _monday; [FieldOffset(200)] public CDateTimeCtrl _friday; [FieldOffset(284)] public CDateTimeCtrl _hourdeadlineclipboard; [FieldOffset(368)] public CButton _cbmon; [FieldOffset(452)] public CButton _cbtue; [FieldOffset(536)] public CButton _cbwed; [FieldOffset(620)] public CButton _cbthu; [FieldOffset(704)] public CButton _cbfri; [FieldOffset(788)] public CButton _cbsat; [FieldOffset(872)] public CButton _cbsun; [FieldOffset(956)] public ATL.COleDateTime _deadlinehour; [FieldOffset(968)] public int _day1; [FieldOffset(972)] public int _day2; [FieldOffset(976)] public int _day3; [FieldOffset(980)] public int _day4; [FieldOffset(984)] public int _day5; [FieldOffset(988)] public int _day6; [FieldOffset(992)] public int _day7; }

internal unsafe partial class Module1
{
    /// <summary>
    /// Drop in the MFC stub stamps each simulated data object with this value as its clipboard
    /// format, and DataObjectIsDataAvailable and DataObjectGetGlobalData give data only for a
    /// matching format.
    /// </summary>
    internal static uint g_nFormat;
    internal static CImageList* g_ilTree;
    internal static CPFLWnd* g_wndPFL;
    /// <summary>
    /// These are the Win32 tree-view messages TV_FIRST (0x1100) + 10 and + 11, for walking to a
    /// related item and for selecting an item.
    /// </summary>
    internal const uint TVM_GETNEXTITEM = 0x110A, TVM_SELECTITEM = 0x110B;
    /// <summary>
    /// This is the Win32 resource type number for cursor groups.
    /// </summary>
    internal const int RT_GROUP_CURSOR = 12;
}
