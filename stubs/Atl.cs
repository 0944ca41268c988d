// Stand-in for ATL/MFC CString (CStringT/CSimpleStringT): 4 bytes holding the arena address of its characters.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ATL
{
    [StructLayout(LayoutKind.Sequential)] internal struct CStringT { public int m_pszData; }
    [StructLayout(LayoutKind.Sequential)] internal struct CSimpleStringT { public int m_pszData; }
    [StructLayout(LayoutKind.Sequential)] internal struct IAtlStringMgr { public int p; }
}

internal unsafe partial class Module1
{
    static ATL.IAtlStringMgr* s_stringManager;

    internal static sbyte* ArenaString(string s)
    {
        byte[] bytes = Encoding.Latin1.GetBytes(s ?? "");
        sbyte* p = (sbyte*)@new((uint)bytes.Length + 1);
        Marshal.Copy(bytes, 0, (nint)p, bytes.Length);
        return p;
    }

    internal static string AnsiString(sbyte* p) => p == null ? "" : Encoding.Latin1.GetString((byte*)p, new ReadOnlySpan<byte>(p, int.MaxValue).IndexOf((byte)0));

    internal static void CStringSet(ATL.CStringT* s, string v)
    {
        delete((void*)s->m_pszData);
        s->m_pszData = (int)ArenaString(v);
    }

    internal static string CStringGet(ATL.CStringT* s) => AnsiString((sbyte*)s->m_pszData);

    internal static ATL.CStringT* CStringInit(ATL.CStringT* a)
    {
        a->m_pszData = (int)ArenaString("");
        return a;
    }

    internal static void CStringRelease(ATL.CStringT* a)
    {
        delete((void*)a->m_pszData);
        a->m_pszData = 0;
    }

    internal static sbyte* CStringAsPointer(ATL.CSimpleStringT* a) => (sbyte*)(a->m_pszData == 0 ? (int)ArenaString("") : a->m_pszData);

    internal static sbyte* CStringGetString(ATL.CSimpleStringT* a) => CStringAsPointer(a);

    internal static int CStringGetLength(ATL.CSimpleStringT* a) => CStringGet((ATL.CStringT*)a).Length;

    internal static int CStringCompare(ATL.CStringT* a, sbyte* psz) => Math.Sign(string.CompareOrdinal(CStringGet(a), AnsiString(psz)));

    /// <summary>
    /// Only space, tab, CR and LF are trimmed here. ATL's Trim() removes every character its traits
    /// treat as whitespace, which also includes form feed and vertical tab.
    /// </summary>
    internal static ATL.CStringT* CStringTrim(ATL.CStringT* a)
    {
        CStringSet(a, CStringGet(a).Trim(' ', '\t', '\r', '\n'));
        return a;
    }

    internal static ATL.IAtlStringMgr* AfxGetStringManager() => s_stringManager != null ? s_stringManager : s_stringManager = (ATL.IAtlStringMgr*)@new(4);
}
