/*
 * Holds the numeric identifiers of the application's dialogs, commands and controls, plus two
 * lookup tables keyed by them: prompt strings by string ID and dialog layouts by dialog ID. Each
 * layout is a string array whose first entry is the caption and whose later entries each describe
 * one control as its numeric ID, a window class and optional text, with '|' separating list or
 * combo items. The IDD_ constants are the keys of DialogTemplates, and a control ID inside a
 * layout is unique only within that dialog.
 */
using System.Collections.Generic;

internal unsafe partial class Module1
{
    internal const uint IDD_ABOUTBOX = 100, IDD_BLOCKS = 130, IDD_BLOCKDETAIL = 131, IDD_JINGLES = 132, IDD_MUSIC = 133, IDD_MUSICDEADLINE = 134, IDD_PLAYLIST = 135, IDD_RADIOSTATION = 136, IDD_RECORDINGTASK = 137;
    internal const uint ID_BLOCK_NEW = 32771, ID_BLOCK_EDIT = 32772, ID_INSTRUMENTAL_DELETE = 32773, ID_INSTRUMENTAL_MUSIC = 32774, ID_JINGLE_EDIT = 32775, ID_PLAYLIST_LOAD = 32776, ID_PLAYLIST_PFL = 32777;
    internal const uint ID_RECORDING_NEW = 32778, ID_RECORDING_EDIT = 32779, ID_RECORDING_DELETE = 32780, ID_MUSIC_DEADLINE = 32781, ID_RADIO_STATION = 32782, ID_HTMLINFO_HIDE = 32783;
    /// <summary>
    /// These hex values equal MFC's predefined command IDs of the same names.
    /// </summary>
    internal const uint ID_FILE_PRINT = 0xE107, ID_WINDOW_TILE_HORZ = 0xE132, ID_WINDOW_TILE_VERT = 0xE133, ID_APP_ABOUT = 0xE140;
    /// <summary>
    /// Control IDs repeat across dialogs: 1017 is both IDC_BLOCK_RADIO1 (the "1017 Radio Fixed"
    /// entry of IDD_BLOCKS) and IDC_MUSIC_BUTTON2 (the "1017 Button" entry of IDD_MUSIC), so an ID
    /// has meaning only together with its dialog. WM_RECORDER is WM_USER (0x400) plus one, a
    /// private window message.
    /// </summary>
    internal const uint IDC_BLOCK_RADIO1 = 1017, IDC_BLOCK_RADIO2 = 1018, IDC_JINGLE_EXIT = 1006, IDC_MUSIC_DELETE = 1016, IDC_MUSIC_BUTTON2 = 1017, IDC_MUSIC_BUTTON3 = 1018, WM_RECORDER = 0x401;
    internal const ushort TYPE_PLAYLIST = 60;

    /// <summary>
    /// Looking up an unlisted ID through the indexer throws KeyNotFoundException, while TryGetValue
    /// returns false instead.
    /// </summary>
    internal static readonly Dictionary<uint, string> StringTable = new()
    {
        [59395] = "Remove this item from the block?",
        [8215] = "Remove this item from the play list?",
    };

    internal static readonly Dictionary<uint, string[]> DialogTemplates = new()
    {
        [IDD_ABOUTBOX] = ["About OnAirManagement", "-1 Static OnAirManagement", "1 Button OK"],
        [IDD_BLOCKS] = ["Block", "1000 Edit", "1016 ComboBox Music|Jingles|Advertising|News", "1015 SysDateTimePick32", "1008 Check Monday", "1009 Check Tuesday", "1010 Check Wednesday", "1011 Check Thursday", "1012 Check Friday", "1013 Check Saturday", "1014 Check Sunday", "1017 Radio Fixed", "1018 Radio Floating", "1030 Check Repeat", "1019 SysListView32", "1020 SysListView32 56 Top of hour|52 Music|52 Music", "1 Button OK", "2 Button Cancel"],
        [IDD_BLOCKDETAIL] = ["Block detail", "1000 Edit", "1053 SysDateTimePick32", "1054 SysDateTimePick32", "1008 Check Monday", "1009 Check Tuesday", "1010 Check Wednesday", "1011 Check Thursday", "1012 Check Friday", "1013 Check Saturday", "1014 Check Sunday", "1 Button OK", "2 Button Cancel"],
        [IDD_JINGLES] = ["Jingle", "1000 Edit", "1001 ComboBox Station ID|Promo|Sweeper", "1002 Check Repeat", "1003 SysDateTimePick32", "1004 msctls_trackbar32", "1005 Edit", "1006 Button Exit", "1 Button OK", "2 Button Cancel"],
        [IDD_MUSIC] = ["Music", "1001 ComboBox", "1002 ComboBox", "1003 Edit", "1004 ComboBox", "1005 ComboBox", "1006 msctls_trackbar32", "1007 ComboBox", "1008 SysDateTimePick32", "1009 ComboBox", "1010 Edit", "1011 Edit", "1012 Edit", "1013 Edit", "1014 Edit", "1015 Edit", "1016 Button Delete", "1017 Button", "1018 Button", "1031 SysListView32 Row 1|Row 2", "1 Button OK", "2 Button Cancel"],
        [IDD_MUSICDEADLINE] = ["Music deadline", "1021 SysDateTimePick32", "1028 SysDateTimePick32", "1036 SysDateTimePick32", "1045 Check Monday", "1046 Check Tuesday", "1047 Check Wednesday", "1048 Check Thursday", "1049 Check Friday", "1050 Check Saturday", "1051 Check Sunday", "1 Button OK", "2 Button Cancel"],
        [IDD_PLAYLIST] = ["Play list", "1028 Edit", "1029 Check Use file", "1 Button OK", "2 Button Cancel"],
        [IDD_RADIOSTATION] = ["Radio station", "1013 ListBox", "1 Button OK", "2 Button Cancel"],
        [IDD_RECORDINGTASK] = ["Recording task", "1054 Edit", "1055 ComboBox Once|Daily|Weekly", "1056 SysDateTimePick32", "1057 Edit", "1 Button OK", "2 Button Cancel"],
    };
}
