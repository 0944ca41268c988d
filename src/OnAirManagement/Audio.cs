/*
 * Declares fixed-layout structs for wave files and audio streams, plus two helpers: one releases a
 * wave file's stream and format block, the other stores a value in a stream and wakes it.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 12)]
internal unsafe struct CWaveFile { [FieldOffset(0)] internal tWAVEFORMATEX* m_pwfx; [FieldOffset(8)] internal int m_hmmio; }

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct tWAVEFORMATEX
{
    internal ushort wFormatTag, nChannels;
    internal uint nSamplesPerSec, nAvgBytesPerSec;
    internal ushort nBlockAlign, wBitsPerSample, cbSize;
}

[StructLayout(LayoutKind.Explicit, Size = 148)] internal struct CAudioStream { }

[StructLayout(LayoutKind.Explicit, Size = 124)] internal struct AUDIOCONVERTIONSTREAM { }

[StructLayout(LayoutKind.Explicit, Size = 16)] internal struct CDllIsolationWrapperBase { }

[StructLayout(LayoutKind.Explicit, Size = 48)] internal struct CWinThread { }

internal struct tPermissions { internal ATL.CStringT _fname; }

internal unsafe partial class Module1
{
    internal static void WaveFileRelease(CWaveFile* a)
    {
        // m_hmmio is a key into kernelObjects. When it maps to a Stream, that stream is disposed
        // and its entry removed; the handle and format are cleared either way.
        if (kernelObjects.GetValueOrDefault(a->m_hmmio) is Stream file)
        {
            file.Dispose();
            kernelObjects.Remove(a->m_hmmio);
        }
        a->m_hmmio = 0;
        delete(a->m_pwfx);
        a->m_pwfx = null;
    }

    internal static void AudioStreamNotify(uint hStream, uint value)
    {
        *(uint*)((nint)hStream + 144) = value;
        AudioStreamWake((CAudioStream*)hStream);
    }
}
