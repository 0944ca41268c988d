// Stand-in for user32/comctl32 windows: a table of windows with the real state of the controls the program messages.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

internal sealed class Wnd
{
    public int h, parent, id, style, x, y, cx, cy, sel = -1, drop, pos, limit, imageList;
    public string cls, text = "", format = "yyyy-MM-dd HH:mm";
    public bool enabled = true, visible = true, dropTarget;
    public nint obj;
    public double date;
    public List<Item> items = new();
}

internal sealed class Item
{
    public int h, parent, image, selImage, state, data;
    public string text;
}

internal unsafe partial class Module1
{
    internal static SortedDictionary<int, Wnd> s_windows = new();
    internal static HashSet<int> s_keysDown = new();
    static int s_nextWindow = 1, s_nextItem = 1, s_nextMenu = 1, s_nextImageList = 1;
    static readonly Dictionary<int, List<(uint flags, uint id, string text)>> s_menus = new();
    static readonly Stack<(int h, uint msg, uint wp, nint lp)> s_current = new();

    internal static void HostReset()
    {
        s_windows.Clear();
        s_keysDown.Clear();
        s_nextWindow = s_nextItem = 1;
        s_quit = false;
    }

    internal static Wnd Window(int h) => s_windows.TryGetValue(h, out var w) ? w : null;

    /// <summary>
    /// Unlike the Windows CreateWindowEx, this stub takes no extended style, menu, instance or
    /// creation parameter. It sends the new window only the message with code 1, not the full
    /// series of non-client and creation messages Windows sends. Visibility comes from bit
    /// 0x10000000 of the style alone.
    /// </summary>
    internal static int CreateWindowExA(CWnd* obj, string cls, string text, int style, int parent, int id, int x, int y, int cx, int cy)
    {
        var w = new Wnd { h = s_nextWindow++, cls = cls, text = text ?? "", style = style, parent = parent, id = id, x = x, y = y, cx = cx, cy = cy, visible = (style & 0x10000000) != 0, obj = (nint)obj, sel = cls == "SysTreeView32" ? 0 : -1 };
        s_windows[w.h] = w;
        string name = obj != null && *(int*)obj != 0 ? AnsiString((sbyte*)((CRuntimeClass*)*(int*)obj)->m_lpszClassName) : cls;
        Console.WriteLine($"window {w.h} {name} id={id} parent={parent} \"{w.text}\"");
        if (obj != null) *(int*)((nint)obj + 32) = w.h;
        var cs = new tagCREATESTRUCTA { hwndParent = parent, x = x, y = y, cx = cx, cy = cy, style = style };
        if (SendMessageA(w.h, 1, 0, &cs) == -1)
        {
            DestroyWindow(w.h);
            return 0;
        }
        return w.h;
    }

    internal static int DestroyWindow(int h)
    {
        if (Window(h) is not Wnd w) return 0;
        foreach (var child in s_windows.Values.Where(c => c.parent == h).ToList()) DestroyWindow(child.h);
        SendMessageA(h, 2, 0, 0);
        s_windows.Remove(h);
        if (w.obj != 0 && *(int*)(w.obj + 32) == h) *(long*)(w.obj + 32) = 0;
        return 1;
    }

    internal static int SendMessageA(int hWnd, uint Msg, uint wParam, int lParam) => (int)SendMessageCore(hWnd, Msg, wParam, lParam);

    internal static int SendMessageA(HWND__* hWnd, uint Msg, uint wParam, int lParam) => (int)SendMessageCore((int)hWnd, Msg, wParam, lParam);

    internal static int SendMessageA<T>(int hWnd, uint Msg, uint wParam, T* lParam) where T : unmanaged => (int)SendMessageCore(hWnd, Msg, wParam, (nint)lParam);

    internal static int SendMessageA<T>(HWND__* hWnd, uint Msg, uint wParam, T* lParam) where T : unmanaged => (int)SendMessageCore((int)hWnd, Msg, wParam, (nint)lParam);

    internal static nint SendMessageCore(int h, uint msg, uint wp, nint lp)
    {
        if (Window(h) is not Wnd w) return 0;
        s_current.Push((h, msg, wp, lp));
        try
        {
            return w.obj != 0 ? AfxWndProc(w, msg, wp, lp) : WindowProc(w, msg, wp, lp);
        }
        finally
        {
            s_current.Pop();
        }
    }

    internal static nint WindowProc(Wnd w, uint msg, uint wp, nint lp) => w.cls switch
    {
        "SysTreeView32" => TreeViewProc(w, msg, wp, lp),
        "SysListView32" => ListViewProc(w, msg, wp, lp),
        "ComboBox" or "ListBox" => ComboProc(w, msg, wp, lp),
        "Button" => ButtonProc(w, msg, wp, lp),
        "msctls_trackbar32" => msg switch { 1024 => w.pos, 1029 => w.pos = (int)lp, 1044 => w.limit = (int)wp, _ => DefWindowProcA(w, msg, wp, lp) },
        "Edit" => msg == 197 ? w.limit = (int)wp : DefWindowProcA(w, msg, wp, lp),
        "SysDateTimePick32" => DateTimeProc(w, msg, wp, lp),
        "ToolbarWindow32" => msg switch { 1044 => w.pos += (int)wp, 1052 => (w.text += AnsiString((sbyte*)lp)).Length, 1076 or 1072 => w.imageList = (int)lp, _ => DefWindowProcA(w, msg, wp, lp) },
        "MDIClient" => MdiClientProc(w, msg, wp, lp),
        _ => DefWindowProcA(w, msg, wp, lp)
    };

    /// <summary>
    /// Any message this stub does not list returns 0 with no default action. The Windows default
    /// procedure handles painting, sizing, activation and many other messages.
    /// </summary>
    internal static nint DefWindowProcA(Wnd w, uint msg, uint wp, nint lp)
    {
        switch (msg)
        {
            case 12: w.text = AnsiString((sbyte*)lp); return 1;
            case 13:
                byte[] b = Encoding.Latin1.GetBytes(w.text);
                int n = Math.Min(b.Length, (int)wp - 1);
                if (n < 0) return 0;
                new ReadOnlySpan<byte>(b, 0, n).CopyTo(new Span<byte>((void*)lp, n));
                ((byte*)lp)[n] = 0;
                return n;
            case 14: return w.text.Length;
            case 274:
                if ((wp & 0xFFF0) == 0xF060) return SendMessageCore(w.h, 16, 0, 0);
                if ((wp & 0xFFF0) is 0xF020 or 0xF120) w.visible = (wp & 0xFFF0) == 0xF120;
                return 0;
            case 78:
                var from = Window(((tagNMHDR*)lp)->hwndFrom);
                return from != null && from.obj != 0 && from.h != w.h ? AfxWndProc(from, 0xBC4E, wp, lp) : 0;
        }
        return 0;
    }

    internal static nint Notify(Wnd w, int code, ushort key = 0)
    {
        tagNMHDR* n = (tagNMHDR*)@new(20);
        *n = new tagNMHDR { hwndFrom = w.h, idFrom = w.id, code = code, wVKey = key };
        nint r = SendMessageCore(w.parent, 78, (uint)w.id, (nint)n);
        delete(n);
        return r;
    }

    static int ItemIndex(Wnd w, int h) => w.items.FindIndex(i => i.h == h);

    static Item TreeItem(Wnd w, nint h) => w.items.Find(i => i.h == (int)h);

    static IEnumerable<Item> Children(Wnd w, int parent) => w.items.Where(i => i.parent == parent);

    static nint TreeViewProc(Wnd w, uint msg, uint wp, nint lp)
    {
        switch (msg)
        {
            case 4352:
                var ins = (tagTVINSERTSTRUCTA*)lp;
                var it = new Item { h = s_nextItem++, parent = (int)ins->hParent == -65536 ? 0 : (int)ins->hParent, text = "" };
                SetTreeItem(it, &ins->item);
                var siblings = Children(w, it.parent).ToList();
                int after = (int)ins->hInsertAfter;
                int at = after == -65535 ? (siblings.Count > 0 ? ItemIndex(w, siblings[0].h) : w.items.Count)
                    : siblings.Count == 0 ? (it.parent == 0 ? w.items.Count : ItemIndex(w, it.parent) + 1)
                    : after == -65533 ? (siblings.FirstOrDefault(s => string.CompareOrdinal(s.text, it.text) > 0) is Item next ? ItemIndex(w, next.h) : ItemIndex(w, LastDescendant(w, siblings[^1]).h) + 1)
                    : ItemIndex(w, LastDescendant(w, siblings.Find(s => s.h == after) ?? siblings[^1]).h) + 1;
                w.items.Insert(at, it);
                return it.h;
            case 4353:
                if ((int)lp == -65536) w.items.Clear();
                else if (TreeItem(w, lp) is Item del) RemoveTreeItem(w, del);
                if (Window(w.h) != null && w.sel != 0 && TreeItem(w, w.sel) == null) w.sel = 0;
                return 1;
            case 4354:
                if (TreeItem(w, lp) is not Item ex) return 0;
                ex.state = wp == 1 ? ex.state & ~0x20 : wp == 3 ? ex.state ^ 0x20 : ex.state | 0x20;
                return 1;
            case TVM_GETNEXTITEM:
                var cur = TreeItem(w, lp);
                var list = cur == null ? null : Children(w, cur.parent).ToList();
                int idx = list?.FindIndex(i => i.h == cur.h) ?? -1;
                return wp switch
                {
                    0 => Children(w, 0).FirstOrDefault()?.h ?? 0,
                    1 => idx >= 0 && idx + 1 < list.Count ? list[idx + 1].h : 0,
                    2 => idx > 0 ? list[idx - 1].h : 0,
                    3 => cur?.parent ?? 0,
                    4 => cur == null ? 0 : Children(w, cur.h).FirstOrDefault()?.h ?? 0,
                    8 => w.drop,
                    9 => w.sel,
                    _ => 0
                };
            case TVM_SELECTITEM:
                if (wp == 8) { w.drop = (int)lp; return 1; }
                if (w.sel == (int)lp) return 1;
                w.sel = (int)lp;
                Notify(w, -402);
                return 1;
            case 4364:
            case 4365:
                var tv = (tagTVITEMA*)lp;
                if (TreeItem(w, (nint)tv->hItem) is not Item t) return 0;
                if (msg == 4365) { SetTreeItem(t, tv); return 1; }
                if ((tv->mask & 1) != 0) Encoding.Latin1.GetBytes(t.text + "\0").AsSpan(0, Math.Min(t.text.Length + 1, tv->cchTextMax)).CopyTo(new Span<byte>(tv->pszText, tv->cchTextMax));
                tv->iImage = t.image; tv->iSelectedImage = t.selImage; tv->state = (uint)t.state; tv->lParam = t.data;
                tv->cChildren = Children(w, t.h).Any() ? 1 : 0;
                return 1;
            case 4357: return w.items.Count;
            case 4361:
                int old = w.imageList;
                if (wp == 0) w.imageList = (int)lp;
                return old;
            case 4371:
                int parent = (int)lp == -65536 ? 0 : (int)lp;
                var slots = w.items.Select((i, n) => (i, n)).Where(p => p.i.parent == parent).Select(p => p.n).ToList();
                var sorted = Children(w, parent).OrderBy(i => i.text, StringComparer.Ordinal).Select(i => w.items.Skip(ItemIndex(w, i.h)).TakeWhile((d, k) => k == 0 || IsDescendant(w, d, i.h)).ToList()).ToList();
                w.items.RemoveAll(i => sorted.Any(g => g.Contains(i)));
                int pos = slots.Count > 0 ? slots[0] : 0;
                w.items.InsertRange(Math.Min(pos, w.items.Count), sorted.SelectMany(g => g));
                return 1;
            case 4372: return TreeItem(w, lp) != null ? 1 : 0;
            case 0x201:
                int row = (short)(lp >> 16) / 16;
                return row < w.items.Count ? TreeViewProc(w, TVM_SELECTITEM, 9, w.items[row].h) : 0;
            case 256: Notify(w, -412, (ushort)wp); return 0;
            case 0x203: Notify(w, -3); return 0;
        }
        return DefWindowProcA(w, msg, wp, lp);
    }

    static void SetTreeItem(Item t, tagTVITEMA* tv)
    {
        if ((tv->mask & 1) != 0) t.text = AnsiString(tv->pszText);
        if ((tv->mask & 2) != 0) t.image = tv->iImage;
        if ((tv->mask & 32) != 0) t.selImage = tv->iSelectedImage;
        if ((tv->mask & 8) != 0) t.state = (int)((t.state & ~tv->stateMask) | (tv->state & tv->stateMask));
        if ((tv->mask & 4) != 0) t.data = tv->lParam;
    }

    static Item LastDescendant(Wnd w, Item i) => Children(w, i.h).LastOrDefault() is Item c ? LastDescendant(w, c) : i;

    static bool IsDescendant(Wnd w, Item i, int ancestor) => i.parent != 0 && (i.parent == ancestor || IsDescendant(w, TreeItem(w, i.parent), ancestor));

    static void RemoveTreeItem(Wnd w, Item i)
    {
        foreach (var c in Children(w, i.h).ToList()) RemoveTreeItem(w, c);
        w.items.Remove(i);
    }

    static nint ListViewProc(Wnd w, uint msg, uint wp, nint lp)
    {
        var lv = (tagLVITEMA*)lp;
        switch (msg)
        {
            case 4099:
                int old = w.imageList;
                w.imageList = (int)lp;
                return old;
            case 4100: return w.items.Count;
            case 4101:
            case 4102:
                if (lv->iItem < 0 || lv->iItem >= w.items.Count) return 0;
                var it = w.items[lv->iItem];
                if (msg == 4102) { SetListItem(it, lv); return 1; }
                if ((lv->mask & 1) != 0) Encoding.Latin1.GetBytes(it.text + "\0").AsSpan(0, Math.Min(it.text.Length + 1, lv->cchTextMax)).CopyTo(new Span<byte>(lv->pszText, lv->cchTextMax));
                lv->iImage = it.image; lv->state = (uint)it.state & lv->stateMask; lv->lParam = it.data;
                return 1;
            case 4103:
                var n = new Item { text = "" };
                SetListItem(n, lv);
                int at = Math.Clamp(lv->iItem, 0, w.items.Count);
                w.items.Insert(at, n);
                return at;
            case 4104:
                if ((int)wp < 0 || (int)wp >= w.items.Count) return 0;
                w.items.RemoveAt((int)wp);
                return 1;
            case 4108:
                for (int i = (int)wp + 1; i < w.items.Count; i++)
                    if ((lp & 2) == 0 || (w.items[i].state & 2) != 0) return i;
                return -1;
            case 4139:
                for (int i = 0; i < w.items.Count; i++)
                    if ((int)wp == -1 || i == (int)wp) w.items[i].state = (int)((w.items[i].state & ~lv->stateMask) | (lv->state & lv->stateMask));
                return 1;
            case 4140: return (int)wp >= 0 && (int)wp < w.items.Count ? w.items[(int)wp].state & (int)lp : 0;
            case 0x201:
                for (int i = 0; i < w.items.Count; i++) w.items[i].state = i == (short)(lp >> 16) / 16 ? w.items[i].state | 2 : w.items[i].state & ~2;
                return 0;
            case 256: Notify(w, -155, (ushort)wp); return 0;
        }
        return DefWindowProcA(w, msg, wp, lp);
    }

    static void SetListItem(Item it, tagLVITEMA* lv)
    {
        if ((lv->mask & 1) != 0) it.text = AnsiString(lv->pszText);
        if ((lv->mask & 2) != 0) it.image = lv->iImage;
        if ((lv->mask & 8) != 0) it.state = (int)((it.state & ~lv->stateMask) | (lv->state & lv->stateMask));
        if ((lv->mask & 4) != 0) it.data = lv->lParam;
    }

    static nint ComboProc(Wnd w, uint msg, uint wp, nint lp)
    {
        bool combo = w.cls == "ComboBox";
        if (!combo && msg >= 0x180 && msg <= 0x1A0) msg = msg switch { 0x180 => 323, 0x186 => 334, 0x188 => 327, 0x18B => 326, 0x199 => 336, 0x19A => 337, _ => msg };
        int i = (int)wp;
        bool valid = i >= 0 && i < w.items.Count;
        switch (msg)
        {
            case 323: w.items.Add(new Item { text = AnsiString((sbyte*)lp) }); return w.items.Count - 1;
            case 326: return w.items.Count;
            case 327: return w.sel;
            case 328:
                if (!valid) return -1;
                Encoding.Latin1.GetBytes(w.items[i].text + "\0").CopyTo(new Span<byte>((void*)lp, w.items[i].text.Length + 1));
                return w.items[i].text.Length;
            case 329: return valid ? w.items[i].text.Length : -1;
            case 331: w.items.Clear(); w.sel = -1; w.text = ""; return 0;
            case 332:
            case 344:
                string s = AnsiString((sbyte*)lp);
                for (int k = 1; k <= w.items.Count; k++)
                {
                    var t = w.items[(i + k) % w.items.Count].text;
                    if (msg == 344 ? string.Equals(t, s, StringComparison.OrdinalIgnoreCase) : t.StartsWith(s, StringComparison.OrdinalIgnoreCase)) return (i + k) % w.items.Count;
                }
                return -1;
            case 334:
                w.sel = valid ? i : -1;
                if (combo) w.text = valid ? w.items[i].text : "";
                return w.sel;
            case 336: return valid ? w.items[i].data : -1;
            case 337: if (valid) w.items[i].data = (int)lp; return valid ? 0 : -1;
        }
        return DefWindowProcA(w, msg, wp, lp);
    }

    static nint ButtonProc(Wnd w, uint msg, uint wp, nint lp)
    {
        switch (msg)
        {
            case 0xF0: return w.pos;
            case 0xF2: return w.pos | w.drop;
            case 256 when wp == 32: w.drop = 4; return 0;
            case 257 when wp == 32 && w.drop != 0: w.drop = 0; return ButtonProc(w, 0xF5, 0, 0);
            case 0xF1: w.pos = (int)wp; return 0;
            case 0xF5:
                if ((w.style & 0xF) == 3) w.pos ^= 1;
                if ((w.style & 0xF) == 9)
                {
                    foreach (var r in s_windows.Values.Where(r => r.parent == w.parent && r.cls == "Button" && (r.style & 0xF) == 9)) r.pos = 0;
                    w.pos = 1;
                }
                return SendMessageCore(w.parent, 273, (uint)w.id, w.h);
        }
        return DefWindowProcA(w, msg, wp, lp);
    }

    static nint DateTimeProc(Wnd w, uint msg, uint wp, nint lp)
    {
        switch (msg)
        {
            case 4101:
                w.format = lp == 0 ? "yyyy-MM-dd HH:mm" : AnsiString((sbyte*)lp);
                w.text = DateTime.FromOADate(w.date).ToString(w.format, CultureInfo.InvariantCulture);
                return 1;
            case 12:
                if (!DateTime.TryParse(AnsiString((sbyte*)lp), CultureInfo.InvariantCulture, DateTimeStyles.None, out var d)) return 0;
                w.date = d.ToOADate();
                w.text = d.ToString(w.format, CultureInfo.InvariantCulture);
                return 1;
        }
        return DefWindowProcA(w, msg, wp, lp);
    }

    static nint MdiClientProc(Wnd w, uint msg, uint wp, nint lp)
    {
        var children = s_windows.Values.Where(c => c.parent == w.h && c.visible).ToList();
        if (msg == 550)
        {
            for (int i = 0; i < children.Count; i++)
            {
                var c = children[i];
                (c.x, c.y, c.cx, c.cy) = wp == 0 ? (i * w.cx / children.Count, 0, w.cx / children.Count, w.cy) : (0, i * w.cy / children.Count, w.cx, w.cy / children.Count);
            }
            return 1;
        }
        if (msg == 549 && Window((int)wp) is Wnd m)
        {
            (m.x, m.y, m.cx, m.cy) = (0, 0, w.cx, w.cy);
            return 0;
        }
        return DefWindowProcA(w, msg, wp, lp);
    }

    /// <summary>
    /// Here command 5 gives the first child and every other command gives the next sibling in
    /// handle order. Windows GetWindow tells apart first, last, previous, next and owner.
    /// </summary>
    internal static int GetWindow(int hWnd, uint uCmd)
    {
        var w = Window(hWnd);
        var list = s_windows.Values.Where(c => c.parent == (uCmd == 5 ? hWnd : w?.parent)).ToList();
        return w == null ? 0 : uCmd == 5 ? list.FirstOrDefault()?.h ?? 0 : list.SkipWhile(c => c.h != hWnd).Skip(1).FirstOrDefault()?.h ?? 0;
    }

    /// <summary>
    /// Every argument is ignored and no images can be stored, so the stub only hands out the next
    /// counter value. The Windows call builds an image list of the given size and flags.
    /// </summary>
    internal static int ImageList_Create(int cx, int cy, uint flags, int cInitial, int cGrow) => s_nextImageList++;

    internal static int GetDlgItem(int hDlg, int id) => s_windows.Values.FirstOrDefault(c => c.parent == hDlg && c.id == id)?.h ?? 0;

    /// <summary>
    /// The client rectangle here is the whole stored window size, because the stub keeps no
    /// borders, caption or menu. Windows subtracts that non-client area.
    /// </summary>
    internal static int GetClientRect(int hWnd, tagRECT* lpRect)
    {
        if (Window(hWnd) is not Wnd w) return 0;
        *lpRect = new tagRECT { right = w.cx, bottom = w.cy };
        return 1;
    }

    internal static int GetWindowRect(HWND__* hWnd, tagRECT* lpRect)
    {
        if (Window((int)hWnd) is not Wnd w) return 0;
        int x = 0, y = 0;
        for (var p = w; p != null; p = Window(p.parent)) { x += p.x; y += p.y; }
        *lpRect = new tagRECT { left = x, top = y, right = x + w.cx, bottom = y + w.cy };
        return 1;
    }

    internal static int ScreenToClient(HWND__* hWnd, tagPOINT* lpPoint)
    {
        tagRECT r;
        if (GetWindowRect(hWnd, &r) == 0) return 0;
        lpPoint->x -= r.left;
        lpPoint->y -= r.top;
        return 1;
    }

    internal static int OffsetRect(tagRECT* lprc, int dx, int dy)
    {
        *lprc = new tagRECT { left = lprc->left + dx, top = lprc->top + dy, right = lprc->right + dx, bottom = lprc->bottom + dy };
        return 1;
    }

    internal static int EnableWindow(int hWnd, int bEnable)
    {
        if (Window(hWnd) is not Wnd w) return 0;
        bool was = !w.enabled;
        if (w.enabled != (bEnable != 0)) { w.enabled = bEnable != 0; SendMessageA(hWnd, 10, (uint)bEnable, 0); }
        return was ? 1 : 0;
    }

    internal static int ShowWindow(int hWnd, int nCmdShow)
    {
        if (Window(hWnd) is not Wnd w) return 0;
        bool was = w.visible;
        w.visible = nCmdShow != 0;
        return was ? 1 : 0;
    }

    internal static HWND__* GetParent(HWND__* hWnd) => (HWND__*)(Window((int)hWnd)?.parent ?? 0);

    /// <summary>
    /// Only indices -16 and -12 are kept, and any other index gives 0 here. Windows also stores the
    /// extended style, user data, window procedure and more.
    /// </summary>
    internal static int GetWindowLongA(int hWnd, int nIndex) => Window(hWnd) is Wnd w ? nIndex == -16 ? w.style : nIndex == -12 ? w.id : 0 : 0;

    internal static int SetWindowLongA(int hWnd, int nIndex, int dwNewLong)
    {
        if (Window(hWnd) is not Wnd w) return 0;
        int old = GetWindowLongA(hWnd, nIndex);
        if (nIndex == -16) w.style = dwNewLong;
        if (nIndex == -12) w.id = dwNewLong;
        return old;
    }

    /// <summary>
    /// Only the high "down" bit is ever set. Windows also sets the low bit for toggled keys such as
    /// Caps Lock, which this stub never reports.
    /// </summary>
    internal static short GetKeyState(int nVirtKey) => (short)(s_keysDown.Contains(nVirtKey) ? -32768 : 0);

    /// <summary>
    /// Removing a window and adding it back to a dictionary sorted by handle leaves it in the same
    /// place, so this stub changes no order. Windows moves the window to the top of the Z order.
    /// </summary>
    internal static int BringWindowToTop(HWND__* hWnd)
    {
        if (Window((int)hWnd) is not Wnd w) return 0;
        s_windows.Remove(w.h);
        s_windows[w.h] = w;
        return 1;
    }

    /// <summary>
    /// This call, UpdateWindow and KillTimer below only report whether the handle is known. Unlike
    /// in Windows, no repaint is queued or done and no timer is removed.
    /// </summary>
    internal static int InvalidateRect(HWND__* hWnd, tagRECT* lpRect, int bErase) => Window((int)hWnd) != null ? 1 : 0;

    internal static int UpdateWindow(HWND__* hWnd) => Window((int)hWnd) != null ? 1 : 0;

    internal static int KillTimer(HWND__* hWnd, uint uIDEvent) => Window((int)hWnd) != null ? 1 : 0;

    internal static HMENU__* CreatePopupMenu()
    {
        s_menus[s_nextMenu] = new();
        return (HMENU__*)s_nextMenu++;
    }

    internal static int AppendMenuA(HMENU__* hMenu, uint uFlags, uint uIDNewItem, sbyte* lpNewItem)
    {
        if (!s_menus.TryGetValue((int)hMenu, out var m)) return 0;
        m.Add((uFlags, uIDNewItem, (uFlags & 0x800) != 0 ? "" : AnsiString(lpNewItem)));
        return 1;
    }

    static int MenuItem(HMENU__* hMenu, uint id, uint flags) => s_menus.TryGetValue((int)hMenu, out var m) ? (flags & 0x400) != 0 ? (id < m.Count ? (int)id : -1) : m.FindIndex(i => i.id == id) : -1;

    internal static uint GetMenuState(HMENU__* hMenu, uint uId, uint uFlags)
    {
        int i = MenuItem(hMenu, uId, uFlags);
        return i < 0 ? uint.MaxValue : s_menus[(int)hMenu][i].flags;
    }

    internal static int EnableMenuItem(HMENU__* hMenu, uint uIDEnableItem, uint uEnable)
    {
        int i = MenuItem(hMenu, uIDEnableItem, uEnable);
        if (i < 0) return -1;
        var m = s_menus[(int)hMenu];
        uint old = m[i].flags;
        m[i] = ((old & ~3u) | (uEnable & 3u), m[i].id, m[i].text);
        return (int)(old & 3u);
    }

    internal static HMENU__* GetSubMenu(HMENU__* hMenu, int nPos) => s_menus.TryGetValue((int)hMenu, out var m) && nPos >= 0 && nPos < m.Count && (m[nPos].flags & 0x10) != 0 ? (HMENU__*)m[nPos].id : null;

    internal static void PrintScreen(int parent, int depth)
    {
        foreach (var w in s_windows.Values.Where(c => c.parent == parent).ToList())
        {
            string pad = new string(' ', depth * 2);
            string name = w.obj != 0 && *(int*)w.obj != 0 ? AnsiString((sbyte*)((CRuntimeClass*)*(int*)w.obj)->m_lpszClassName) : w.cls;
            Console.WriteLine($"{pad}{w.h} {name} id={w.id} \"{w.text}\" [{w.x},{w.y},{w.cx},{w.cy}]{(w.visible ? "" : " hidden")}{(w.enabled ? "" : " disabled")}{(w.cls == "Button" && w.pos != 0 ? " checked" : "")}{(w.cls is "ComboBox" or "ListBox" ? $" sel={w.sel}" : "")}{(w.cls == "msctls_trackbar32" ? $" pos={w.pos}" : "")}");
            foreach (var i in w.items)
            {
                int level = 0;
                for (var p = i; p.parent != 0; p = TreeItem(w, p.parent)) level++;
                Console.WriteLine($"{pad}  {new string(' ', level * 2)}- {i.text}{((i.state & 2) != 0 || (w.cls == "SysTreeView32" && w.sel == i.h) ? " (selected)" : "")}");
            }
            PrintScreen(w.h, depth + 1);
        }
    }
}
