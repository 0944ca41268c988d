// Stand-in for GDI+ (gdiplus.dll): objects live in a handle table with the state they were given; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Gdiplus;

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
    const Status GpBad = Status.InvalidParameter;

    static bool Gp<T>(nint h) => gdip.TryGetValue((int)h, out var o) && o.kind == typeof(T);

    static Status GpAll(bool valid) => valid ? 0 : GpBad;

    /// <summary>
    /// Handles here are small sequential integers from a counter rather than pointers to native
    /// objects as in GDI+, and a null output pointer gives InvalidParameter.
    /// </summary>
    static Status GpNew<T>(object state, void* handle)
    {
        if (handle == null) return GpBad;
        gdip[++gdipLast] = (typeof(T), state);
        *(nint*)handle = gdipLast;
        return 0;
    }

    static Status GpDelete<T>(nint h) => GpAll(Gp<T>(h) && gdip.Remove((int)h));

    internal static void GdipFree(void* ptr) => delete(ptr);

    internal static Status GdipCreatePen1(uint color, float width, Unit unit, GpPen** pen) => GpNew<GpPen>((color, width, unit), pen);

    internal static Status GdipDeletePen(int pen) => GpDelete<GpPen>(pen);

    internal static Status GdipDeleteGraphics(int graphics) => GpDelete<GpGraphics>(graphics);

    /// <summary>
    /// This checks only that both handles are live objects of the right kind, and the fill and
    /// image calls below do the same, whereas GDI+ renders into the target.
    /// </summary>
    internal static Status GdipDrawLine(int graphics, int pen, float x1, float y1, float x2, float y2) => GpAll(Gp<GpGraphics>(graphics) && Gp<GpPen>(pen));

    /// <summary>
    /// The color replaces the graphics object's whole stored state, where GDI+ would fill its
    /// drawing surface with that color.
    /// </summary>
    internal static Status GdipGraphicsClear(int graphics, uint color)
    {
        if (!Gp<GpGraphics>(graphics)) return GpBad;
        gdip[graphics] = (typeof(GpGraphics), color);
        return 0;
    }

    internal static Status GdipFillRectangle(GpGraphics* graphics, GpBrush* brush, float x, float y, float width, float height) => GpAll(Gp<GpGraphics>((nint)graphics) && Gp<GpBrush>((nint)brush));

    internal static Status GdipFillPath(GpGraphics* graphics, GpBrush* brush, GpPath* path) => GpAll(Gp<GpGraphics>((nint)graphics) && Gp<GpBrush>((nint)brush) && Gp<GpPath>((nint)path));

    internal static Status GdipDrawImageI(GpGraphics* graphics, GpImage* image, int x, int y) => GpAll(Gp<GpGraphics>((nint)graphics) && Gp<GpImage>((nint)image));

    internal static Status GdipDrawImagePointRect(GpGraphics* graphics, GpImage* image, float x, float y, float srcx, float srcy, float srcwidth, float srcheight, Unit srcUnit) => GpAll(Gp<GpGraphics>((nint)graphics) && Gp<GpImage>((nint)image));

    internal static Status GdipDrawImagePointRectI(GpGraphics* graphics, GpImage* image, int x, int y, int srcx, int srcy, int srcwidth, int srcheight, Unit srcUnit) => GpAll(Gp<GpGraphics>((nint)graphics) && Gp<GpImage>((nint)image));

    internal static Status GdipCreateImageAttributes(GpImageAttributes** imageattr) => GpNew<GpImageAttributes>(new Dictionary<ColorAdjustType, ColorMap[]>(), imageattr);

    internal static Status GdipDisposeImageAttributes(GpImageAttributes* imageattr) => GpDelete<GpImageAttributes>((nint)imageattr);

    internal static Status GdipSetImageAttributesRemapTable(GpImageAttributes* imageattr, ColorAdjustType type, int enableFlag, uint mapSize, ColorMap* map)
    {
        if (!Gp<GpImageAttributes>((nint)imageattr) || (uint)type > 4 || enableFlag != 0 && (map == null || mapSize == 0)) return GpBad;
        var remap = (Dictionary<ColorAdjustType, ColorMap[]>)gdip[(int)imageattr].state;
        if (enableFlag == 0) remap.Remove(type);
        else remap[type] = new ReadOnlySpan<ColorMap>(map, (int)mapSize).ToArray();
        return 0;
    }

    internal static Status GdipCreatePath(FillMode brushMode, GpPath** path) => GpNew<GpPath>((brushMode, new List<PointF>()), path);

    internal static Status GdipDeletePath(GpPath* path) => GpDelete<GpPath>((nint)path);

    internal static Status GdipAddPathLine2(GpPath* path, PointF* points, int count)
    {
        if (!Gp<GpPath>((nint)path) || points == null || count <= 0) return GpBad;
        (((FillMode, List<PointF> points))gdip[(int)path].state).points.AddRange(new ReadOnlySpan<PointF>(points, count));
        return 0;
    }

    internal static Status GdipCreateStringFormat(int formatAttributes, ushort language, GpStringFormat** format) => GpNew<GpStringFormat>((formatAttributes, language, (StringAlignment)0), format);

    internal static Status GdipCloneStringFormat(int format, GpStringFormat** newFormat) => Gp<GpStringFormat>(format) ? GpNew<GpStringFormat>(gdip[format].state, newFormat) : GpBad;

    internal static Status GdipDeleteStringFormat(GpStringFormat* format) => GpDelete<GpStringFormat>((nint)format);

    internal static Status GdipSetStringFormatAlign(GpStringFormat* format, StringAlignment align)
    {
        if (!Gp<GpStringFormat>((nint)format) || (uint)align > 2) return GpBad;
        var f = ((int flags, ushort language, StringAlignment))gdip[(int)format].state;
        gdip[(int)format] = (typeof(GpStringFormat), (f.flags, f.language, align));
        return 0;
    }

    /// <summary>
    /// Any non-empty name succeeds here, whereas GDI+ returns FontFamilyNotFound when no installed
    /// or collection font has that name; only an empty name gives that status in this stub.
    /// </summary>
    internal static Status GdipCreateFontFamilyFromName(char* name, GpFontCollection* fontCollection, GpFontFamily** fontFamily)
    {
        if (name == null || fontCollection != null && !Gp<GpFontCollection>((nint)fontCollection)) return GpBad;
        return *name == 0 ? Status.FontFamilyNotFound : GpNew<GpFontFamily>((new string(name), (nint)fontCollection), fontFamily);
    }
}
