// Stand-in for GDI+ (gdiplus.dll): objects live in a handle table with the state they were given; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Gdiplus
{
    internal enum Status { Ok = 0, InvalidParameter = 2, FontFamilyNotFound = 14 }
    internal enum Unit { }
    internal enum FillMode { }
    internal enum StringAlignment { }
    internal enum ColorAdjustType { }

    [StructLayout(LayoutKind.Explicit, Size = 8)] internal struct SizeF { }
    [StructLayout(LayoutKind.Explicit, Size = 8)] internal struct Size { }
    [StructLayout(LayoutKind.Explicit, Size = 8)] internal struct Point { }
    internal struct PointF { internal float x, y; }
    internal struct Color { internal int argb; }
    internal struct ColorMap { internal Color oldColor, newColor; }
    internal struct Rect { internal int x, y, width, height; }
    internal struct RectF { internal float x, y, width, height; }

    [StructLayout(LayoutKind.Explicit, Size = 8)] internal struct Pen { }
    [StructLayout(LayoutKind.Explicit, Size = 8)] internal struct FontFamily { }
    [StructLayout(LayoutKind.Explicit, Size = 12)] internal struct FontCollection { }
    [StructLayout(LayoutKind.Explicit, Size = 8)] internal struct Font { }

    [StructLayout(LayoutKind.Explicit, Size = 8)]
    internal unsafe struct StringFormat { [FieldOffset(0)] internal GpStringFormat* nativeStringFormat; [FieldOffset(4)] internal Status lastError; }

    [StructLayout(LayoutKind.Explicit, Size = 8)]
    internal unsafe struct GraphicsPath { [FieldOffset(0)] internal GpPath* nativePath; [FieldOffset(4)] internal Status lastResult; }

    [StructLayout(LayoutKind.Explicit, Size = 8)]
    internal unsafe struct Graphics { [FieldOffset(0)] internal GpGraphics* nativeGraphics; [FieldOffset(4)] internal Status lastResult; }

    [StructLayout(LayoutKind.Explicit, Size = 12)]
    internal unsafe struct Image { [FieldOffset(4)] internal GpImage* nativeImage; [FieldOffset(8)] internal Status lastResult; }

    [StructLayout(LayoutKind.Explicit, Size = 12)]
    internal unsafe struct ImageAttributes { [FieldOffset(4)] internal GpImageAttributes* nativeImageAttributes; [FieldOffset(8)] internal Status lastResult; }

    [StructLayout(LayoutKind.Explicit, Size = 12)]
    internal unsafe struct Brush { [FieldOffset(4)] internal GpBrush* nativeBrush; [FieldOffset(8)] internal Status lastResult; }

    internal struct GpPen { }
    internal struct GpStringFormat { }
    internal struct GpPath { }
    internal struct GpGraphics { }
    internal struct GpImage { }
    internal struct GpImageAttributes { }
    internal struct GpBrush { }
    internal struct GpFontFamily { }
    internal struct GpFontCollection { }
    internal struct GpFont { }
}

internal unsafe partial class Module1
{
    internal static readonly Dictionary<int, (Type kind, object state)> gdip = new();
    static int gdipLast;

    static bool Gp<T>(nint h) => gdip.TryGetValue((int)h, out var o) && o.kind == typeof(T);

    static Gdiplus.Status GpAll(bool valid) => valid ? 0 : Gdiplus.Status.InvalidParameter;

    static Gdiplus.Status GpNew<T>(object state, void* handle)
    {
        if (handle == null) return Gdiplus.Status.InvalidParameter;
        gdip[++gdipLast] = (typeof(T), state);
        *(nint*)handle = gdipLast;
        return 0;
    }

    static Gdiplus.Status GpDelete<T>(nint h) => GpAll(Gp<T>(h) && gdip.Remove((int)h));

    internal static void GdipFree(void* ptr) => delete(ptr);

    internal static Gdiplus.Status GdipCreatePen1(uint color, float width, Gdiplus.Unit unit, Gdiplus.GpPen** pen) => GpNew<Gdiplus.GpPen>((color, width, unit), pen);

    internal static Gdiplus.Status GdipDeletePen(int pen) => GpDelete<Gdiplus.GpPen>(pen);

    internal static Gdiplus.Status GdipDeleteGraphics(int graphics) => GpDelete<Gdiplus.GpGraphics>(graphics);

    internal static Gdiplus.Status GdipDrawLine(int graphics, int pen, float x1, float y1, float x2, float y2) => GpAll(Gp<Gdiplus.GpGraphics>(graphics) && Gp<Gdiplus.GpPen>(pen));

    internal static Gdiplus.Status GdipGraphicsClear(int graphics, uint color)
    {
        if (!Gp<Gdiplus.GpGraphics>(graphics)) return Gdiplus.Status.InvalidParameter;
        gdip[graphics] = (typeof(Gdiplus.GpGraphics), color);
        return 0;
    }

    internal static Gdiplus.Status GdipFillRectangle(Gdiplus.GpGraphics* graphics, Gdiplus.GpBrush* brush, float x, float y, float width, float height) => GpAll(Gp<Gdiplus.GpGraphics>((nint)graphics) && Gp<Gdiplus.GpBrush>((nint)brush));

    internal static Gdiplus.Status GdipFillPath(Gdiplus.GpGraphics* graphics, Gdiplus.GpBrush* brush, Gdiplus.GpPath* path) => GpAll(Gp<Gdiplus.GpGraphics>((nint)graphics) && Gp<Gdiplus.GpBrush>((nint)brush) && Gp<Gdiplus.GpPath>((nint)path));

    internal static Gdiplus.Status GdipDrawImageI(Gdiplus.GpGraphics* graphics, Gdiplus.GpImage* image, int x, int y) => GpAll(Gp<Gdiplus.GpGraphics>((nint)graphics) && Gp<Gdiplus.GpImage>((nint)image));

    internal static Gdiplus.Status GdipDrawImagePointRect(Gdiplus.GpGraphics* graphics, Gdiplus.GpImage* image, float x, float y, float srcx, float srcy, float srcwidth, float srcheight, Gdiplus.Unit srcUnit) => GpAll(Gp<Gdiplus.GpGraphics>((nint)graphics) && Gp<Gdiplus.GpImage>((nint)image));

    internal static Gdiplus.Status GdipDrawImagePointRectI(Gdiplus.GpGraphics* graphics, Gdiplus.GpImage* image, int x, int y, int srcx, int srcy, int srcwidth, int srcheight, Gdiplus.Unit srcUnit) => GpAll(Gp<Gdiplus.GpGraphics>((nint)graphics) && Gp<Gdiplus.GpImage>((nint)image));

    internal static Gdiplus.Status GdipCreateImageAttributes(Gdiplus.GpImageAttributes** imageattr) => GpNew<Gdiplus.GpImageAttributes>(new Dictionary<Gdiplus.ColorAdjustType, Gdiplus.ColorMap[]>(), imageattr);

    internal static Gdiplus.Status GdipDisposeImageAttributes(Gdiplus.GpImageAttributes* imageattr) => GpDelete<Gdiplus.GpImageAttributes>((nint)imageattr);

    internal static Gdiplus.Status GdipSetImageAttributesRemapTable(Gdiplus.GpImageAttributes* imageattr, Gdiplus.ColorAdjustType type, int enableFlag, uint mapSize, Gdiplus.ColorMap* map)
    {
        if (!Gp<Gdiplus.GpImageAttributes>((nint)imageattr) || (uint)type > 4 || enableFlag != 0 && (map == null || mapSize == 0)) return Gdiplus.Status.InvalidParameter;
        var remap = (Dictionary<Gdiplus.ColorAdjustType, Gdiplus.ColorMap[]>)gdip[(int)imageattr].state;
        if (enableFlag == 0) remap.Remove(type);
        else remap[type] = new ReadOnlySpan<Gdiplus.ColorMap>(map, (int)mapSize).ToArray();
        return 0;
    }

    internal static Gdiplus.Status GdipCreatePath(Gdiplus.FillMode brushMode, Gdiplus.GpPath** path) => GpNew<Gdiplus.GpPath>((brushMode, new List<Gdiplus.PointF>()), path);

    internal static Gdiplus.Status GdipDeletePath(Gdiplus.GpPath* path) => GpDelete<Gdiplus.GpPath>((nint)path);

    internal static Gdiplus.Status GdipAddPathLine2(Gdiplus.GpPath* path, Gdiplus.PointF* points, int count)
    {
        if (!Gp<Gdiplus.GpPath>((nint)path) || points == null || count <= 0) return Gdiplus.Status.InvalidParameter;
        (((Gdiplus.FillMode, List<Gdiplus.PointF> points))gdip[(int)path].state).points.AddRange(new ReadOnlySpan<Gdiplus.PointF>(points, count));
        return 0;
    }

    internal static Gdiplus.Status GdipCreateStringFormat(int formatAttributes, ushort language, Gdiplus.GpStringFormat** format) => GpNew<Gdiplus.GpStringFormat>((formatAttributes, language, (Gdiplus.StringAlignment)0), format);

    internal static Gdiplus.Status GdipCloneStringFormat(int format, Gdiplus.GpStringFormat** newFormat) => Gp<Gdiplus.GpStringFormat>(format) ? GpNew<Gdiplus.GpStringFormat>(gdip[format].state, newFormat) : Gdiplus.Status.InvalidParameter;

    internal static Gdiplus.Status GdipDeleteStringFormat(Gdiplus.GpStringFormat* format) => GpDelete<Gdiplus.GpStringFormat>((nint)format);

    internal static Gdiplus.Status GdipSetStringFormatAlign(Gdiplus.GpStringFormat* format, Gdiplus.StringAlignment align)
    {
        if (!Gp<Gdiplus.GpStringFormat>((nint)format) || (uint)align > 2) return Gdiplus.Status.InvalidParameter;
        var f = ((int flags, ushort language, Gdiplus.StringAlignment))gdip[(int)format].state;
        gdip[(int)format] = (typeof(Gdiplus.GpStringFormat), (f.flags, f.language, align));
        return 0;
    }

    internal static Gdiplus.Status GdipCreateFontFamilyFromName(char* name, Gdiplus.GpFontCollection* fontCollection, Gdiplus.GpFontFamily** fontFamily)
    {
        if (name == null || fontCollection != null && !Gp<Gdiplus.GpFontCollection>((nint)fontCollection)) return Gdiplus.Status.InvalidParameter;
        return *name == 0 ? Gdiplus.Status.FontFamilyNotFound : GpNew<Gdiplus.GpFontFamily>((new string(name), (nint)fontCollection), fontFamily);
    }
}
