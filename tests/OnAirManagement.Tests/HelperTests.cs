/*
 * Checks the native-style helpers of Module1 one call at a time, using raw pointers to memory from
 * Module1's own allocator. The small helpers at the top build the inputs: strings, CString and
 * BSTR objects, blocks sized to a struct. Each test then reads back results through struct fields,
 * fixed byte offsets, or the `M.gdip` and `M.kernelObjects` tables, which map integer handles to
 * managed state. Tests cover dates and times, CString comparison, COM copies and the exceptions
 * they throw, GDI+ wrappers, temp files, isolated modules, thread priority, audio objects and
 * small project structs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Gdiplus;
using Xunit;
using M = Module1;
using SS = ATL.COleDateTimeSpan.DateTimeSpanStatus;

public unsafe class HelperTests
{
    /// <summary>
    /// The status every GDI+ wrapper test expects from a call on a bad or released handle. It is
    /// checked both as the return value and as the value left in the object's last-status field.
    /// </summary>
    const Status Bad = Status.InvalidParameter;
    /// <summary>
    /// Passes a managed string to the code as an 8-bit C string. `M.ArenaString` supplies the
    /// memory, so the caller frees nothing.
    /// </summary>
    static sbyte* A(string s) => M.ArenaString(s);
    /// <summary>
    /// Allocates `sizeof(T)` bytes from Module1's allocator. For
    /// `DeletingDestructorDeletesOnlyWithFlag`, this must be the allocator the release helpers free
    /// into.
    /// </summary>
    static T* New<T>() where T : unmanaged => (T*)M.@new((uint)sizeof(T));
    static ATL.CStringT* Str(string s) { var c = New<ATL.CStringT>(); M.CStringSet(c, s); return c; }
    /// <summary>
    /// Builds a BSTR from the UTF-16 chars of `s`, so the byte length is twice the char count:
    /// "hello" gives 10 bytes.
    /// </summary>
    static char* Bstr(string s) { fixed (char* p = s) return M.SysAllocStringByteLen((sbyte*)p, (uint)s.Length * 2); }
    /// <summary>
    /// Turns a byte length back into chars. 10 bytes become 5 chars, so the read covers exactly the
    /// stored text.
    /// </summary>
    static string Read(char* b) => new string(b, 0, (int)M.SysStringByteLen(b) / 2);
    /// <summary>
    /// Every GDI+ wrapper begins with an int key into `M.gdip`. This reads that key and returns the
    /// managed kind and state stored for it.
    /// </summary>
    static (Type kind, object state) Gdip(void* h) => M.gdip[*(int*)h];

    // dates
    [Fact] public void DateFromDoubleMirrorsNegativeFraction() { Assert.Equal(-1.25, M.OleDateTimeDateFromDouble(-0.75)); Assert.Equal(2.5, M.OleDateTimeDateFromDouble(2.5)); }
    /// <summary>
    /// Negative dates are mirrored in their fraction, and the two functions are inverses. -0.75
    /// maps to -1.25 (integer part -1, fraction 0.25) and back again. Non-negative values such as
    /// 2.5 pass through unchanged.
    /// </summary>
    [Fact] public void DoubleFromDateMirrorsNegativeFraction() { Assert.Equal(-0.75, M.OleDateTimeDoubleFromDate(-1.25)); Assert.Equal(2.5, M.OleDateTimeDoubleFromDate(2.5)); }

    [Fact] public void SpanOutOfRangeIsInvalid()
    {
        var s = New<ATL.COleDateTimeSpan>();
        // The valid span range includes 3.6e6 but not -3.7e6. After `m_status` is reset,
        // `CheckRange` alone must mark an out-of-range 4e6 as invalid.
        Assert.Equal(SS.valid, M.OleDateTimeSpanInit(s, 3.6e6)->m_status);
        Assert.Equal(SS.invalid, M.OleDateTimeSpanInit(s, -3.7e6)->m_status);
        s->m_dt = 4e6; s->m_status = 0; M.OleDateTimeSpanCheckRange(s);
        Assert.Equal(SS.invalid, s->m_status);
    }

    [Fact] public void SystemTimeRoundTrip()
    {
        var d = New<ATL.COleDateTime>();
        // This time converts to a negative double. Converting it back must restore every field and
        // also fill in the day of the week, expected here as 5.
        var st = new _SYSTEMTIME { wYear = 1899, wMonth = 12, wDay = 29, wHour = 18, wMinute = 30, wSecond = 15 };
        Assert.Equal(1, M.OleDateTimeConvertSystemTimeToVariantTime(d, &st));
        Assert.True(*(double*)d < 0);
        _SYSTEMTIME back;
        Assert.True(M.OleDateTimeGetAsSystemTime(d, &back));
        Assert.Equal((1899, 12, 29, 18, 30, 15, 5), (back.wYear, back.wMonth, back.wDay, back.wHour, back.wMinute, back.wSecond, back.wDayOfWeek));
    }

    [Fact] public void InvalidSystemTimeIsRejected() { var st = new _SYSTEMTIME { wYear = 2024, wMonth = 13, wDay = 1 }; Assert.Equal(0, M.OleDateTimeConvertSystemTimeToVariantTime(New<ATL.COleDateTime>(), &st)); }
    /// <summary>
    /// The int at offset 8 of a `COleDateTime` is its status. Setting it to 1 must make
    /// `GetAsSystemTime` refuse to convert.
    /// </summary>
    [Fact] public void InvalidDateGivesNoSystemTime() { var d = New<ATL.COleDateTime>(); *(int*)((nint)d + 8) = 1; _SYSTEMTIME st; Assert.False(M.OleDateTimeGetAsSystemTime(d, &st)); }

    [Fact] public void CTimeNowIsUnixSeconds()
    {
        // Construction stores 5, and the no-argument init resets it to 0. The current time is Unix
        // seconds, so it must fall within 2 seconds before the test's own UTC reading.
        var t = M.TimeInit(New<ATL.CTime>(), 5);
        Assert.Equal(0, M.TimeInit(t)->m_time);
        Assert.InRange(M.TimeGetCurrentTime(t)->m_time - DateTimeOffset.UtcNow.ToUnixTimeSeconds(), -2, 0);
    }

    [Fact] public void FileTimeSpanCopies() { var s = New<ATL.CFileTimeSpan>(); s->m_span = 77; Assert.Equal(77, M.FileTimeSpanInit(New<ATL.CFileTimeSpan>(), s)->m_span); }

    // CString compares
    [Fact] public void EqualsText() { Assert.True(M.CStringEquals(Str("abc"), A("abc"))); Assert.False(M.CStringEquals(Str("abc"), A("abd"))); }
    [Fact] public void EqualsCString() { Assert.True(M.CStringEquals(Str("x"), Str("x"))); Assert.False(M.CStringEquals(Str("x"), Str("X"))); }
    [Fact] public void NotEqualsCString() { Assert.True(M.CStringNotEquals(Str("a"), Str("b"))); Assert.False(M.CStringNotEquals(Str("a"), Str("a"))); }
    [Fact] public void GreaterOrEqualCString() { Assert.True(M.CStringGreaterOrEqual(Str("b"), Str("a"))); Assert.True(M.CStringGreaterOrEqual(Str("a"), Str("a"))); Assert.False(M.CStringGreaterOrEqual(Str("a"), Str("b"))); }

    // COM
    [Fact] public void BstrCopyDuplicates()
    {
        var src = New<ATL.CComBSTR>(); src->m_str = Bstr("hello");
        // The copy constructor and `ComBstrCopy` must both allocate a new buffer, with a different
        // address but the same text.
        var dst = M.ComBstrInit(New<ATL.CComBSTR>(), src);
        Assert.NotEqual((nint)src->m_str, (nint)dst->m_str);
        Assert.Equal("hello", Read(dst->m_str));
        Assert.Equal("hello", Read(M.ComBstrCopy(src)));
    }

    [Fact] public void NullBstrStaysNull()
    {
        var src = New<ATL.CComBSTR>();
        Assert.True(M.ComBstrInit(New<ATL.CComBSTR>(), src)->m_str == null);
        Assert.True(M.ComBstrCopy(src) == null);
        Assert.True(M.ComBstrIsNull(src));
    }

    [Fact] public void VariantCopyDuplicatesBstr()
    {
        // A variant with vt 8 and a BSTR payload must be copied deeply into the CComVariant. It is
        // then overwritten by a plain vt 3 integer copy, which returns 0.
        var src = New<tagVARIANT>(); src->vt = 8; src->bstrVal = Bstr("v");
        var a = M.ComVariantInit(New<ATL.CComVariant>(), (ATL.CComVariant*)src);
        Assert.Equal(8, a->vt);
        Assert.NotEqual((nint)src->bstrVal, (nint)((tagVARIANT*)a)->bstrVal);
        Assert.Equal("v", Read(((tagVARIANT*)a)->bstrVal));
        src->vt = 3; src->lVal = 42;
        Assert.Equal(0, M.ComVariantCopy(a, src));
        Assert.Equal(42, a->lVal);
    }

    [Fact] public void FailedVariantCopyThrowsOleException()
    {
        // vt 0x0FFF cannot be copied. The failed copy throws `COleException`, leaves the target as
        // vt 10 with `lVal` holding the same error code, and also makes the copy constructor
        // throw.
        var src = New<tagVARIANT>(); src->vt = 0x0FFF;
        var a = New<ATL.CComVariant>();
        var e = Assert.Throws<COleException>(() => M.ComVariantInternalCopy(a, src));
        Assert.Equal(unchecked((int)0x80020008), e.m_sc);
        Assert.Equal((10, e.m_sc), ((int)a->vt, a->lVal));
        Assert.Throws<COleException>(() => M.ComVariantInit(New<ATL.CComVariant>(), (ATL.CComVariant*)src));
    }

    /// <summary>
    /// This HRESULT must be turned into `CMemoryException`, not a generic exception.
    /// </summary>
    [Fact] public void OutOfMemoryThrowsMemoryException() => Assert.Throws<CMemoryException>(() => M.AtlThrowImpl(-2147024882));

    // GDI+ wrappers
    [Fact] public void PenKeepsColourAndWidth()
    {
        var pen = New<Pen>(); var c = New<Color>();
        // The pen stores its status at offset 4, and its state as the packed ARGB, the width and
        // unit 0. Releasing it removes its key from `M.gdip`.
        M.PenInit(pen, M.ColorInit(c, 255, 1, 2, 3), 2.5f);
        Assert.Equal(0, *(int*)((nint)pen + 4));
        Assert.Equal((0xFF010203u, 2.5f, (Unit)0), Gdip(pen).state);
        M.PenRelease(pen);
        Assert.False(M.gdip.ContainsKey(*(int*)pen));
    }

    [Fact] public void FailingGraphicsCallStoresStatus()
    {
        // 999999 is not a key in `M.gdip`, so every call fails with `Bad` and stores it in
        // `lastResult`. Resetting `lastResult` first shows that `GraphicsClear` and
        // `GraphicsDrawImage` each set it again.
        var g = New<Graphics>(); M.GraphicsSetNativeGraphics(g, (GpGraphics*)999999);
        Assert.Equal(Bad, M.GraphicsDrawLine(g, New<Pen>(), 0, 0, 1, 1));
        Assert.Equal(Bad, g->lastResult);
        g->lastResult = 0;
        Assert.Equal(Bad, M.GraphicsClear(g, New<Color>()));
        Assert.Equal(Bad, M.GraphicsDrawImage(g, null, 1, 2));
        Assert.Equal(Bad, g->lastResult);
    }

    [Fact] public void PathKeepsPoints()
    {
        // The path state is a tuple of fill mode and a list of the added points, in order. After
        // release the same pointer must fail rather than add points.
        var p = M.GraphicsPathInit(New<GraphicsPath>(), (FillMode)1);
        PointF* pts = stackalloc PointF[] { new() { x = 1, y = 2 }, new() { x = 3, y = 4 } };
        Assert.Equal(Status.Ok, M.GraphicsPathAddLines(p, pts, 2));
        var (mode, list) = ((FillMode, List<PointF>))Gdip(p).state;
        Assert.Equal((FillMode)1, mode);
        Assert.Equal(new[] { (1f, 2f), (3f, 4f) }, list.ConvertAll(q => (q.x, q.y)));
        M.GraphicsPathRelease(p);
        Assert.Equal(Bad, M.GraphicsPathAddLines(p, pts, 2));
        Assert.Equal(Bad, p->lastResult);
    }

    [Fact] public void ImageAttributesKeepRemapTable()
    {
        // The remap table is kept per adjust type. `nativeImageAttributes` is itself the `M.gdip`
        // key, so the test reads the dictionary directly.
        var a = M.ImageAttributesInit(New<ImageAttributes>()); var map = M.ColorMapInit(New<ColorMap>());
        map->newColor.argb = 0x112233;
        Assert.Equal(Status.Ok, M.ImageAttributesSetRemapTable(a, 1, map, (ColorAdjustType)1));
        var t = (Dictionary<ColorAdjustType, ColorMap[]>)M.gdip[(int)a->nativeImageAttributes].state;
        Assert.Equal(0x112233, t[(ColorAdjustType)1][0].newColor.argb);
        M.ImageAttributesRelease(a);
        Assert.Equal(Bad, M.ImageAttributesSetRemapTable(a, 1, map, 0));
        Assert.Equal(Bad, a->lastResult);
    }

    [Fact] public void StringFormatCloneKeepsAlignment()
    {
        // Cloning must give a new native handle whose state copies the flags (0x1000), the second
        // value (7) and the alignment set before the clone. Releasing the original then does not
        // affect the clone.
        var f = M.StringFormatInit(New<StringFormat>(), 0x1000, 7);
        Assert.Equal(Status.Ok, M.StringFormatSetAlignment(f, (StringAlignment)1));
        var c = M.StringFormatInit(New<StringFormat>(), f);
        Assert.NotEqual((nint)f->nativeStringFormat, (nint)c->nativeStringFormat);
        Assert.Equal((0x1000, (ushort)7, (StringAlignment)1), Gdip(c).state);
        M.StringFormatRelease(f);
        Assert.Equal(Bad, M.StringFormatSetAlignment(f, 0));
        Assert.Equal(Bad, f->lastError);
    }

    [Fact] public void FontFamilyByName()
    {
        var f = New<FontFamily>();
        // The status at offset 4 is 0 for a named family, whose state is the name with a null
        // collection. An empty name must set that status to `FontFamilyNotFound`.
        fixed (char* n = "Arial") M.FontFamilyInit(f, n, null);
        Assert.Equal(0, *(int*)((nint)f + 4));
        Assert.Equal(("Arial", (nint)0), Gdip(f).state);
        fixed (char* n = "") M.FontFamilyInit(f, n, null);
        Assert.Equal((int)Status.FontFamilyNotFound, *(int*)((nint)f + 4));
    }

    [Fact] public void ColoursPackArgb()
    {
        // The four-argument form takes alpha first: (0x80, 0x10, 0x20, 0x30) packs to 0x80102030.
        // The three-argument form forces alpha 0xFF, and the no-argument form gives 0xFF000000.
        // `ColorMakeArgb` packs its bytes high to low, so (1, 2, 3, 4) gives 0x01020304.
        var c = New<Color>();
        Assert.Equal(0x80102030u, M.ColorGetValue(M.ColorInit(c, 0x80, 0x10, 0x20, 0x30)));
        Assert.Equal(unchecked((int)0xFF102030), M.ColorInit(c, 0x10, 0x20, 0x30)->argb);
        Assert.Equal(unchecked((int)0xFF000000), M.ColorInit(c)->argb);
        Assert.Equal(0x01020304u, M.ColorMakeArgb(1, 2, 3, 4));
    }

    [Fact] public void InflateRectF()
    {
        // Inflating by (1, 2) grows each side: x 10 becomes 9 and width 30 becomes 10+30+1-9 = 32.
        // Likewise y becomes 18 and height becomes 44.
        var r = M.RectFInit(New<RectF>(), 10, 20, 30, 40);
        M.RectFInflate(r, 1, 2);
        Assert.Equal((9f, 18f, 32f, 44f), (r->x, r->y, r->width, r->height));
    }

    // files and modules
    [Fact] public void TempFileNamesAreUnique()
    {
        // With 0 as the unique value, each call must pick and create a fresh file, so two calls
        // return different numbers. Names are the prefix, four hex digits and ".TMP". The test
        // deletes the files itself.
        var dir = A(Path.GetTempPath()); var pre = A("oam");
        sbyte* a = stackalloc sbyte[260], b = stackalloc sbyte[260];
        Assert.NotEqual(M.GetTempFileName(dir, pre, 0, a), M.GetTempFileName(dir, pre, 0, b));
        string na = new(a), nb = new(b);
        Assert.True(File.Exists(na) && File.Exists(nb));
        Assert.Matches("oam[0-9A-F]{4}\\.TMP$", na);
        File.Delete(na); File.Delete(nb);
    }

    [Fact] public void DeleteFileRemovesIt()
    {
        var path = Path.GetTempFileName();
        // 1 on success, then 0 once the file is gone.
        Assert.Equal(1, M.DeleteFile(A(path)));
        Assert.False(File.Exists(path));
        Assert.Equal(0, M.DeleteFile(A(path)));
    }

    /// <summary>
    /// Builds a bare 16-byte wrapper: the module name is a CString at offset 12, and after the call
    /// the byte at offset 8 holds the flag the tests read as "loaded".
    /// </summary>
    static HINSTANCE__* Isolated(string name, out byte loaded)
    {
        var w = (CDllIsolationWrapperBase*)M.@new(16);
        M.CStringSet((ATL.CStringT*)((nint)w + 12), name);
        var h = M.GetIsolatedModule(w);
        loaded = *(byte*)((nint)w + 8);
        return h;
    }

    [Fact] public void IsolatedModuleLoadsOnce()
    {
        // Each call uses a new wrapper. The second call, with differently cased name, must still
        // return the first handle and leave its flag at 0.
        int first = (int)Isolated("libc.so.6", out _);
        Assert.NotEqual(0, first);
        Assert.Equal(first, (int)Isolated("LIBC.so.6", out var loaded));
        Assert.Equal(0, loaded);
    }

    [Fact] public void MissingIsolatedModuleIsNull() { Assert.True(Isolated("no_such_library_oam.so", out var loaded) == null); Assert.Equal(0, loaded); }

    // threads
    [Fact] public void ThreadPriorityOfCurrentThread()
    {
        // An id of -2 at offset 44 makes the call act on the calling thread. The finally block
        // restores Normal priority so later tests on the same thread are not affected.
        var t = (CWinThread*)M.@new(48); *(int*)((nint)t + 44) = -2;
        try { Assert.Equal(1, M.WinThreadSetThreadPriority(t, 1)); Assert.Equal(ThreadPriority.AboveNormal, Thread.CurrentThread.Priority); }
        finally { Thread.CurrentThread.Priority = ThreadPriority.Normal; }
    }

    [Fact] public void ThreadPriorityOfUnknownThreadFails() { var t = (CWinThread*)M.@new(48); *(int*)((nint)t + 44) = 12345; Assert.Equal(0, M.WinThreadSetThreadPriority(t, 1)); }

    // audio
    [Fact] public void WaveFileDestructorClosesFileAndFreesFormat()
    {
        // Handle 424242 is registered in `M.kernelObjects` as an open `FileStream`. Release must
        // close the stream, drop the handle and clear `m_pwfx`.
        var w = New<CWaveFile>(); w->m_pwfx = New<tWAVEFORMATEX>();
        var path = Path.GetTempFileName(); var file = File.OpenRead(path);
        M.kernelObjects[424242] = file; w->m_hmmio = 424242;
        Assert.True(M.WaveFileGetFormat(w) == w->m_pwfx);
        M.WaveFileRelease(w);
        Assert.False(file.CanRead || M.kernelObjects.ContainsKey(424242));
        Assert.True(M.WaveFileGetFormat(w) == null);
        File.Delete(path);
    }

    [Fact] public void DeletingDestructorDeletesOnlyWithFlag()
    {
        var w = New<CWaveFile>();
        // With flag 0 the object is only destroyed, so the next allocation lands elsewhere. With
        // flag 1 its memory is freed and the allocator hands the same address back.
        M.WaveFileReleaseAndDelete(w, 0);
        Assert.True(New<CWaveFile>() != w);
        M.WaveFileReleaseAndDelete(w, 1);
        Assert.True(New<CWaveFile>() == w);
    }

    [Fact] public void ConversionStreamHoldsCString()
    {
        // The 124-byte block ends with a CString at offset 120. Init makes it empty, and release
        // sets its data field to 0.
        var s = M.ConversionStreamInit((AUDIOCONVERTIONSTREAM*)M.@new(124));
        Assert.Equal("", M.CStringGet((ATL.CStringT*)((nint)s + 120)));
        M.ConversionStreamRelease(s);
        Assert.Equal(0, *(int*)((nint)s + 120));
    }

    [Fact] public void StreamWakesOnlyWhileActive()
    {
        // The event handle lives at offset 140, and the int at offset 12 gates waking. While it is
        // 0, `AudioStreamWake` must not signal. Once it is 1, `AudioStreamNotify` stores its value
        // (9) at offset 144 and signals.
        var s = (CAudioStream*)M.@new(148); int e = M.CreateEvent(1, 0);
        var ev = (EventWaitHandle)M.kernelObjects[e];
        *(int*)((nint)s + 140) = e;
        M.AudioStreamWake(s);
        Assert.False(ev.WaitOne(0));
        *(int*)((nint)s + 12) = 1;
        M.AudioStreamNotify((uint)s, 9);
        Assert.Equal(9, *(int*)((nint)s + 144));
        Assert.True(ev.WaitOne(0));
    }

    // project helpers
    [Fact] public void PermissionsOwnTheirName()
    {
        // Init must give `_fname` an empty string, and release must zero its data pointer.
        var p = M.PermissionsInit(New<tPermissions>());
        Assert.Equal("", M.CStringGet(&p->_fname));
        M.PermissionsRelease(p);
        Assert.Equal(0, p->_fname.m_pszData);
    }

    /// <summary>
    /// The copy is made from the archive itself. The CString at offset 20 must still start empty.
    /// </summary>
    [Fact] public void ArchiveCopyStartsItsCString() { var a = (CArchive*)M.@new(28); M.ArchiveInit(a, a); Assert.Equal("", M.CStringGet((ATL.CStringT*)((nint)a + 20))); }
}
