// Stand-in for user32/gdi32 painting and MFC's CDC/CGdiObject: DCs, bitmaps and cursors are handles in a table; no pixels.
using System.Collections.Generic;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 16)]
internal unsafe struct CDC { [FieldOffset(4)] internal HDC__* m_hDC; }

[StructLayout(LayoutKind.Explicit, Size = 8)] internal struct CGdiObject { }
[StructLayout(LayoutKind.Explicit, Size = 8)] internal struct CBitmap { }
[StructLayout(LayoutKind.Explicit, Size = 8)] internal struct CBrush { }

[StructLayout(LayoutKind.Explicit, Size = 72)]
internal unsafe struct tagPAINTSTRUCT { [FieldOffset(0)] internal HDC__* hdc; [FieldOffset(8)] internal int fErase; [FieldOffset(12)] internal tagRECT rcPaint; }

internal unsafe partial class Module1
{
    internal sealed class GdiDC { internal int wnd, bitmap; }
    internal sealed record GdiBitmap(int width, int height);

    internal static readonly Dictionary<int, object> gdi = new();
    static readonly Dictionary<int, nint> gdiMfc = new();
    static int gdiLast;

    static int GdiNew(object o)
    {
        gdi[++gdiLast] = o;
        return gdiLast;
    }

    static GdiDC GdiGetDC(nint h) => gdi.GetValueOrDefault((int)h) as GdiDC;

    static void* GdiFromHandle(int h, uint size)
    {
        if (h == 0) return null;
        if (!gdiMfc.TryGetValue(h, out var p))
        {
            gdiMfc[h] = p = (nint)@new(size);
            *(int*)(p + 4) = h;
        }
        return (void*)p;
    }

    static int GdiAttach(void* a, void* h)
    {
        if (h == null) return 0;
        *(int*)((nint)a + 4) = (int)h;
        gdiMfc[(int)h] = (nint)a;
        return 1;
    }

    /// <summary>
    /// The paint rectangle is always the whole client area and fErase is always 0, whereas Win32
    /// gives the update region and says whether the background still needs erasing.
    /// </summary>
    internal static HDC__* BeginPaint(HWND__* hWnd, tagPAINTSTRUCT* lpPaint)
    {
        if (GetClientRect((int)hWnd, &lpPaint->rcPaint) == 0) return null;
        lpPaint->fErase = 0;
        return lpPaint->hdc = (HDC__*)GdiNew(new GdiDC { wnd = (int)hWnd });
    }

    internal static int EndPaint(int hWnd, tagPAINTSTRUCT* lpPaint)
    {
        if (GdiGetDC((nint)lpPaint->hdc)?.wnd == hWnd) gdi.Remove((int)lpPaint->hdc);
        return 1;
    }

    internal static HDC__* CreateCompatibleDC(HDC__* hdc) => hdc != null && GdiGetDC((nint)hdc) == null ? null : (HDC__*)GdiNew(new GdiDC { bitmap = GdiNew(new GdiBitmap(1, 1)) });

    internal static void* CreateCompatibleBitmap(int hdc, int cx, int cy) => GdiGetDC(hdc) == null ? null : (void*)GdiNew(new GdiBitmap(cx, cy));

    internal static void* LoadBitmapA(HINSTANCE__* hInstance, ushort lpBitmapName) => lpBitmapName == 0 ? null : (void*)GdiNew(new GdiBitmap(0, 0));

    internal static HICON__* LoadCursorA(HINSTANCE__* hInstance, ushort lpCursorName) => LoadCursorA(hInstance, (sbyte*)lpCursorName);

    internal static HICON__* LoadCursorA(HINSTANCE__* hInstance, sbyte* lpCursorName)
    {
        if (lpCursorName == null) return null;
        var cursor = ((nint)hInstance, (nint)lpCursorName >> 16 == 0 ? "#" + (nint)lpCursorName : new string(lpCursorName));
        foreach (var (h, o) in gdi)
            if (cursor.Equals(o)) return (HICON__*)h;
        return (HICON__*)GdiNew(cursor);
    }

    internal static int BitBlt(int hdc, int x, int y, int cx, int cy, HDC__* hdcSrc, int x1, int y1, uint rop) => GdiGetDC(hdc) != null && GdiGetDC((nint)hdcSrc) != null ? 1 : 0;

    internal static int FillRect(int hDC, tagRECT* lprc, HBRUSH__* hbr) => GdiGetDC(hDC) != null && lprc != null && hbr != null ? 1 : 0;

    internal static int InvertRect(int hDC, tagRECT* lprc) => GdiGetDC(hDC) != null && lprc != null ? 1 : 0;

    /// <summary>
    /// Only bitmaps can be selected here, and brushes, pens and other objects give null. Win32
    /// SelectObject accepts any of these GDI objects and returns the one it replaced.
    /// </summary>
    internal static CGdiObject* DcSelectGdiObject(int hDC, void* hObject)
    {
        var dc = GdiGetDC(hDC);
        if (dc == null || gdi.GetValueOrDefault((int)hObject) is not GdiBitmap) return null;
        int old = dc.bitmap;
        dc.bitmap = (int)hObject;
        return (CGdiObject*)GdiFromHandle(old, 8);
    }

    internal static int DcAttach(CDC* a, HDC__* hDC) => GdiAttach(a, hDC);

    internal static int GdiObjectAttach(CGdiObject* a, void* hObject) => GdiAttach(a, hObject);

    internal static CDC* DcFromHandle(HDC__* hDC) => (CDC*)GdiFromHandle((int)hDC, 16);
}
