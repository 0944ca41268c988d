// Stand-in for kernel32/oleaut32, the C runtime and MFC's exception throwers: files, temp names, modules, events, HGLOBAL, BSTR, VARIANT and dates done through .NET.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

internal struct _SYSTEMTIME { internal ushort wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds; }

[StructLayout(LayoutKind.Explicit, Size = 24)]
internal unsafe struct tagVARIANT { [FieldOffset(0)] internal ushort vt; [FieldOffset(8)] internal int lVal; [FieldOffset(8)] internal char* bstrVal; }

internal sealed class CMemoryException : Exception { }

internal sealed class COleException(int sc) : Exception($"HRESULT 0x{sc:X8}") { internal readonly int m_sc = sc; }

internal sealed class CDBException(short nRetCode) : Exception($"SQL return code {nRetCode}") { internal readonly short m_nRetCode = nRetCode; }

namespace ATL
{
    internal unsafe struct CComBSTR { internal char* m_str; }

    [StructLayout(LayoutKind.Explicit, Size = 24)]
    internal struct CComVariant { [FieldOffset(0)] internal ushort vt; [FieldOffset(8)] internal int lVal; }

    internal struct CFileTimeSpan { internal long m_span; }

    internal struct CTime { internal long m_time; }

    [StructLayout(LayoutKind.Explicit, Size = 12)]
    internal struct COleDateTime { internal enum DateTimeStatus { valid, invalid, @null } }

    [StructLayout(LayoutKind.Explicit, Size = 12)]
    internal struct COleDateTimeSpan
    {
        [FieldOffset(0)] internal double m_dt;
        [FieldOffset(8)] internal DateTimeSpanStatus m_status;
        internal enum DateTimeSpanStatus { valid, invalid, @null }
    }
}

internal unsafe partial class Module1
{
    internal sealed record LoadedModule(string name, nint library);
    internal sealed class GlobalBlock { internal nint memory; internal int locks; }

    internal static readonly Dictionary<int, object> kernelObjects = new();
    static int kernelLast;

    internal static int DeleteFileA(sbyte* lpFileName)
    {
        var path = new string(lpFileName);
        try
        {
            if (!File.Exists(path)) return 0;
            File.Delete(path);
            return 1;
        }
        catch (Exception e) when (e is IOException or UnauthorizedAccessException) { return 0; }
    }

    internal static uint GetTempFileNameA(sbyte* lpPathName, sbyte* lpPrefixString, uint uUnique, sbyte* lpTempFileName)
    {
        string dir = new string(lpPathName), prefix = new string(lpPrefixString);
        if (!Directory.Exists(dir)) return 0;
        uint n = uUnique != 0 ? uUnique & 0xFFFF : (uint)Environment.TickCount % 0xFFFF + 1;
        for (int i = 0; i < 0xFFFF; i++, n = n % 0xFFFF + 1)
        {
            var path = Path.Combine(dir, $"{prefix[..Math.Min(3, prefix.Length)]}{n:X4}.TMP");
            if (uUnique == 0)
                try { File.Open(path, FileMode.CreateNew).Dispose(); }
                catch (IOException) { continue; }
            // The path is written as UTF-8, whereas Win32's ANSI function writes it in the system
            // ANSI code page. This matters only for characters outside ASCII.
            var bytes = Encoding.UTF8.GetBytes(path + "\0");
            Marshal.Copy(bytes, 0, (nint)lpTempFileName, bytes.Length);
            return uUnique != 0 ? uUnique : n;
        }
        return 0;
    }

    internal static HINSTANCE__* GetModuleHandleA(sbyte* lpModuleName)
    {
        var name = new string(lpModuleName);
        foreach (var (h, o) in kernelObjects)
            if (o is LoadedModule m && string.Equals(m.name, name, StringComparison.OrdinalIgnoreCase)) return (HINSTANCE__*)h;
        return null;
    }

    internal static HINSTANCE__* LoadLibraryA(sbyte* lpLibFileName)
    {
        var h = GetModuleHandleA(lpLibFileName);
        if (h != null || !NativeLibrary.TryLoad(new string(lpLibFileName), out var library)) return h;
        kernelObjects[++kernelLast] = new LoadedModule(new string(lpLibFileName), library);
        return (HINSTANCE__*)kernelLast;
    }

    internal static void* GlobalAlloc(uint uFlags, uint dwBytes)
    {
        var memory = (nint)@new(dwBytes);
        if (memory == 0) return null;
        nint h = (uFlags & 2) != 0 ? ++kernelLast : memory;
        kernelObjects[(int)h] = new GlobalBlock { memory = memory };
        return (void*)h;
    }

    internal static void* GlobalLock(void* hMem)
    {
        if (kernelObjects.GetValueOrDefault((int)hMem) is not GlobalBlock g) return null;
        g.locks++;
        return (void*)g.memory;
    }

    internal static int GlobalUnlock(void* hMem) => kernelObjects.GetValueOrDefault((int)hMem) is GlobalBlock { locks: > 0 } g ? --g.locks : 0;

    internal static int CreateEvent(int bManualReset, int bInitialState)
    {
        kernelObjects[++kernelLast] = new EventWaitHandle(bInitialState != 0, bManualReset != 0 ? EventResetMode.ManualReset : EventResetMode.AutoReset);
        return kernelLast;
    }

    internal static int SetEvent(int hEvent) => kernelObjects.GetValueOrDefault(hEvent) is EventWaitHandle e && e.Set() ? 1 : 0;

    /// <summary>
    /// Only the current-thread pseudo-handle (-2) is accepted, and any real thread handle fails,
    /// unlike Win32. Time-critical (15) and idle (-15) are clamped to Highest and Lowest, so 15
    /// becomes 2 + 2 = 4, which is ThreadPriority.Highest.
    /// </summary>
    internal static int SetThreadPriority(int hThread, int nPriority)
    {
        if (hThread != -2 || nPriority is not (>= -2 and <= 2 or 15 or -15)) return 0;
        Thread.CurrentThread.Priority = (ThreadPriority)(Math.Clamp(nPriority, -2, 2) + 2);
        return 1;
    }

    internal static int SystemTimeToVariantTime(_SYSTEMTIME* lpSystemTime, double* pvtime)
    {
        try
        {
            *pvtime = new DateTime(lpSystemTime->wYear, lpSystemTime->wMonth, lpSystemTime->wDay, lpSystemTime->wHour, lpSystemTime->wMinute, lpSystemTime->wSecond).ToOADate();
            return 1;
        }
        catch (Exception e) when (e is ArgumentException or OverflowException) { return 0; }
    }

    internal static int VariantTimeToSystemTime(double vtime, _SYSTEMTIME* lpSystemTime)
    {
        try
        {
            var t = DateTime.FromOADate(vtime);
            t = new DateTime((t.Ticks + TimeSpan.TicksPerSecond / 2) / TimeSpan.TicksPerSecond * TimeSpan.TicksPerSecond);
            *lpSystemTime = new _SYSTEMTIME { wYear = (ushort)t.Year, wMonth = (ushort)t.Month, wDayOfWeek = (ushort)t.DayOfWeek, wDay = (ushort)t.Day, wHour = (ushort)t.Hour, wMinute = (ushort)t.Minute, wSecond = (ushort)t.Second };
            return 1;
        }
        catch (ArgumentException) { return 0; }
    }

    internal static char* SysAllocStringByteLen(sbyte* psz, uint len)
    {
        var p = (byte*)@new(len + 6);
        if (p == null) return null;
        *(uint*)p = len;
        if (psz != null) Buffer.MemoryCopy(psz, p + 4, len, len);
        return (char*)(p + 4);
    }

    internal static uint SysStringByteLen(char* bstr) => bstr == null ? 0 : *(uint*)((byte*)bstr - 4);

    /// <summary>
    /// Only BSTR values (vt 8) are deep-copied, and every other type, including interfaces and
    /// arrays, is copied bit for bit. Win32 VariantCopy also AddRefs interface pointers and
    /// duplicates SAFEARRAYs, and it accepts types above 23 such as VT_RECORD.
    /// </summary>
    internal static int VariantCopy(tagVARIANT* pvargDest, tagVARIANT* pvargSrc)
    {
        int vt = pvargSrc->vt & ~0x4000;
        if (vt > 23 || vt == 15) return unchecked((int)0x80020008);
        *pvargDest = *pvargSrc;
        if (pvargSrc->vt == 8 && pvargSrc->bstrVal != null && (pvargDest->bstrVal = SysAllocStringByteLen((sbyte*)pvargSrc->bstrVal, SysStringByteLen(pvargSrc->bstrVal))) == null)
            return unchecked((int)0x8007000E);
        return 0;
    }

    internal static long _time64(long* timer)
    {
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        if (timer != null) *timer = now;
        return now;
    }

    internal static double ceil(double x) => Math.Ceiling(x);

    internal static void AfxThrowMemoryException() => throw new CMemoryException();

    internal static void AfxThrowOleException(int sc) => throw new COleException(sc);

    internal static void AfxThrowDBException(short nRetCode, CDatabase* pdb, void* hstmt) => throw new CDBException(nRetCode);
}
