/*
 * Thin native helpers for a Win32/MFC program. They are written against raw byte offsets and cover
 * GDI+ value and handle wrappers, MFC control wrappers, data exchange and handlers for the block
 * dialogs, and tree-view helpers for the block panes. Most helpers read a handle or field at a
 * fixed offset and pass it to a Win32, GDI+ or MFC call, so every offset must match the native
 * layout of its type; window objects keep their window handle at offset 32. The CBlocks handlers
 * share state through fields of the dialog: data exchange fills them, the radio, check and key
 * handlers change them, and BlocksOnOK checks them and copies list item data into the object
 * before closing. The three Create...Object factories follow one allocate-construct-unwind
 * pattern.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Hands the block straight to GdipFree, with no null check of its own.
    /// </summary>
    internal static unsafe void GdiplusBaseDelete(void* in_pVoid)
    {
        GdipFree(in_pVoid);
    }

    /// <summary>
    /// Copies the two 4-byte float fields of size into self one at a time and returns self, so the
    /// call can be chained like a copy initialiser.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe Gdiplus.SizeF* SizeFInit(Gdiplus.SizeF* self, Gdiplus.SizeF* @size)
    {
        *(float*)self = *(float*)@size;
        *(float*)((nint)self + 4) = *(float*)((nint)@size + 4);
        return self;
    }

    /// <summary>
    /// Same two-field copy as SizeFInit, but for integer width and height.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe Gdiplus.Size* SizeInit(Gdiplus.Size* self, Gdiplus.Size* @size)
    {
        *(int*)self = *(int*)@size;
        *(int*)((nint)self + 4) = *(int*)((nint)@size + 4);
        return self;
    }

    /// <summary>
    /// Copies X at offset 0 and Y at offset 4; PointInit below does the same for integers.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe Gdiplus.PointF* PointFInit(Gdiplus.PointF* self, Gdiplus.PointF* point)
    {
        *(float*)self = *(float*)point;
        *(float*)((nint)self + 4) = *(float*)((nint)point + 4);
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe Gdiplus.Point* PointInit(Gdiplus.Point* self, Gdiplus.Point* point)
    {
        *(int*)self = *(int*)point;
        *(int*)((nint)self + 4) = *(int*)((nint)point + 4);
        return self;
    }

    /// <summary>
    /// Packs the four bytes into one 32-bit value, alpha highest and blue lowest, and stores it as
    /// the colour's only field. Example: a=255, r=16, g=32, b=48 gives 0xFF102030. When alpha is
    /// 128 or more the int result is negative, but the stored bits equal ColorMakeArgb's unsigned
    /// value.
    /// </summary>
    internal static unsafe Gdiplus.Color* ColorInit(Gdiplus.Color* self, byte a, byte r, byte g, byte b)
    {
        *(int*)self = ((a << 8 | r) << 8 | g) << 8 | b;
        return self;
    }

    internal static unsafe uint ColorGetValue(Gdiplus.Color* self)
    {
        // Reinterprets the stored bits as unsigned, so 0xFF102030 comes back as 4279246896 rather
        // than a negative number.
        return (uint)(*(int*)self);
    }

    internal static uint ColorMakeArgb(byte a, byte r, byte g, byte b)
    {
        // Same packing as ColorInit, done in unsigned arithmetic, so the result never passes
        // through a negative int.
        return (((uint)a << 8 | r) << 8 | g) << 8 | b;
    }

    /// <summary>
    /// Pen layout: native pen pointer at offset 0, last status at offset 4. The pointer slot is
    /// zeroed first, so it holds 0 unless GdipCreatePen1 writes a pen there. The creation status,
    /// success included, goes to offset 4, and the width is passed as given with unit 0.
    /// </summary>
    internal static unsafe Gdiplus.Pen* PenInit(Gdiplus.Pen* self, Gdiplus.Color* color, float width)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = (int)GdipCreatePen1((uint)(*(int*)color), width, (Gdiplus.Unit)0, (Gdiplus.GpPen**)self);
        return self;
    }

    /// <summary>
    /// Deletes the native pen held at offset 0; the Pen struct itself is not freed here.
    /// </summary>
    internal static unsafe void PenRelease(Gdiplus.Pen* self)
    {
        GdipDeletePen(*(int*)self);
    }

    /// <summary>
    /// Unlike the value copies above, this clones source's native format through
    /// GdipCloneStringFormat into self's pointer slot. It records that call's status at offset 4,
    /// so self gets its own native object.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe Gdiplus.StringFormat* StringFormatInit(Gdiplus.StringFormat* self, Gdiplus.StringFormat* source)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = (int)GdipCloneStringFormat(*(int*)source, (Gdiplus.GpStringFormat**)self);
        return self;
    }

    /// <summary>
    /// Stores the native path pointer in the first field; the status at offset 4 is left untouched.
    /// </summary>
    internal static unsafe void GraphicsPathSetNativePath(Gdiplus.GraphicsPath* self, Gdiplus.GpPath* nativePath)
    {
        *(int*)self = (int)nativePath;
    }

    /// <summary>
    /// Records failures only. A nonzero status overwrites offset 4 and is returned, while success
    /// returns 0 and leaves any earlier error in place.
    /// </summary>
    internal static unsafe Gdiplus.Status GraphicsPathSetStatus(Gdiplus.GraphicsPath* self, Gdiplus.Status status)
    {
        if (status != 0)
        {
            *(int*)((nint)self + 4) = (int)status;
            return status;
        }
        return (Gdiplus.Status)0;
    }

    internal static unsafe void GraphicsRelease(Gdiplus.Graphics* self)
    {
        GdipDeleteGraphics(*(int*)self);
    }

    /// <summary>
    /// Draws through the native graphics at offset 0 using the pen's native pointer at offset 0. A
    /// failure is kept at offset 4 as the last error, and success does not clear it: after a call
    /// that fails with status 2 and then a good call, offset 4 still reads 2.
    /// </summary>
    internal static unsafe Gdiplus.Status GraphicsDrawLine(Gdiplus.Graphics* self, Gdiplus.Pen* pen, float x1, float y1, float x2, float y2)
    {
        Gdiplus.Status status = GdipDrawLine(*(int*)self, *(int*)pen, x1, y1, x2, y2);
        if (status != 0)
        {
            *(int*)((nint)self + 4) = (int)status;
        }
        return status;
    }

    /// <summary>
    /// Clears with the colour's packed 32-bit value, following the same keep-last-error rule as
    /// GraphicsDrawLine.
    /// </summary>
    internal static unsafe Gdiplus.Status GraphicsClear(Gdiplus.Graphics* self, Gdiplus.Color* color)
    {
        Gdiplus.Status status = GdipGraphicsClear(*(int*)self, (uint)(*(int*)color));
        if (status != 0)
        {
            *(int*)((nint)self + 4) = (int)status;
        }
        return status;
    }

    internal static unsafe void GraphicsSetNativeGraphics(Gdiplus.Graphics* self, Gdiplus.GpGraphics* graphics)
    {
        *(int*)self = (int)graphics;
    }

    /// <summary>
    /// Same failure-only recording as GraphicsPathSetStatus.
    /// </summary>
    internal static unsafe Gdiplus.Status GraphicsSetStatus(Gdiplus.Graphics* self, Gdiplus.Status status)
    {
        if (status != 0)
        {
            *(int*)((nint)self + 4) = (int)status;
            return status;
        }
        return (Gdiplus.Status)0;
    }

    /// <summary>
    /// Unlike Pen, Graphics and GraphicsPath, Image keeps its native pointer at offset 4, not
    /// offset 0.
    /// </summary>
    internal static unsafe void ImageSetNativeImage(Gdiplus.Image* self, Gdiplus.GpImage* nativeImage)
    {
        *(int*)((nint)self + 4) = (int)nativeImage;
    }

    /// <summary>
    /// Only the string member at offset 120 is constructed; the rest of the structure is left as
    /// allocated.
    /// </summary>
    internal static unsafe AUDIOCONVERTIONSTREAM* ConversionStreamInit(AUDIOCONVERTIONSTREAM* self)
    {
        CStringInit((ATL.CStringT*)((nint)self + 120));
        return self;
    }

    /// <summary>
    /// Releases the same string member that ConversionStreamInit constructed.
    /// </summary>
    internal static unsafe void ConversionStreamRelease(AUDIOCONVERTIONSTREAM* self)
    {
        CStringRelease((ATL.CStringT*)((nint)self + 120));
    }

    /// <summary>
    /// Bit 0 of flags decides whether the memory is also freed after the wave file is released. The
    /// pointer is returned either way, so with flags 1 the caller gets back a pointer to freed
    /// memory and must not use it.
    /// </summary>
    internal static unsafe void* WaveFileReleaseAndDelete(CWaveFile* self, uint flags)
    {
        WaveFileRelease(self);
        if ((flags & 1u) != 0u)
        {
            delete(self);
        }
        return self;
    }

    /// <summary>
    /// Returns 0 whatever self holds.
    /// </summary>
    internal static unsafe int cop(CAudioStream* self)
    {
        return 0;
    }

    internal static unsafe void cos(CAudioStream* self)
    {
    }

    /// <summary>
    /// Signals the event handle stored at offset 140, but only while the int at offset 12 is
    /// nonzero; otherwise the call does nothing.
    /// </summary>
    internal static unsafe void AudioStreamWake(CAudioStream* self)
    {
        if (*(int*)((nint)self + 12) != 0)
        {
            SetEvent(*(int*)((nint)self + 140));
        }
    }

    /// <summary>
    /// True only when CStringCompare reports 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CStringEquals(ATL.CStringT* str1, sbyte* psz2)
    {
        return CStringCompare(str1, psz2) == 0;
    }

    /// <summary>
    /// Dump, AssertValid and Serialize below are empty, so these objects write nothing to a dump
    /// context or an archive.
    /// </summary>
    internal static unsafe void ObjectDump(CObject* self, CDumpContext* dc)
    {
    }

    internal static unsafe void ObjectAssertValid(CObject* self)
    {
    }

    internal static unsafe void ObjectSerialize(CObject* self, CArchive* ar)
    {
    }

    /// <summary>
    /// Applies the priority to the thread handle stored at offset 44 and returns
    /// SetThreadPriority's result.
    /// </summary>
    internal static unsafe int WinThreadSetThreadPriority(CWinThread* self, int nPriority)
    {
        return SetThreadPriority(*(int*)((nint)self + 44), nPriority);
    }

    /// <summary>
    /// Forwards to the ANSI DeleteFileA, so the name must be a narrow, null-terminated string.
    /// </summary>
    internal static unsafe int DeleteFile(sbyte* lpFileName)
    {
        return DeleteFileA(lpFileName);
    }

    /// <summary>
    /// Status is the int at offset 8, after the 8-byte date value at offset 0.
    /// </summary>
    internal static unsafe ATL.COleDateTime.DateTimeStatus OleDateTimeGetStatus(ATL.COleDateTime* self)
    {
        return (ATL.COleDateTime.DateTimeStatus)(*(int*)((nint)self + 8));
    }

    /// <summary>
    /// Stores the 64-bit time as the object's only field, without any check.
    /// </summary>
    internal static unsafe ATL.CTime* TimeInit(ATL.CTime* self, long time)
    {
        *(long*)self = time;
        return self;
    }

    /// <summary>
    /// Writes the converted date into the first 8 bytes only. The status at offset 8 is left as it
    /// was, so the returned success flag is the only sign that the conversion worked.
    /// </summary>
    internal static unsafe int OleDateTimeConvertSystemTimeToVariantTime(ATL.COleDateTime* self, _SYSTEMTIME* systimeSrc)
    {
        return SystemTimeToVariantTime(systimeSrc, (double*)self);
    }

    internal static unsafe void OperatorDelete(void* p)
    {
        delete(p);
    }

    internal static unsafe void* OperatorNew(uint nSize)
    {
        return @new(nSize);
    }

    /// <summary>
    /// Forwards to the ANSI GetTempFileNameA; the buffer at lpTempFileName receives the generated
    /// name.
    /// </summary>
    internal unsafe static uint GetTempFileName(sbyte* lpPathName, sbyte* lpPrefixString, uint uUnique, sbyte* lpTempFileName)
    {
        return GetTempFileNameA(lpPathName, lpPrefixString, uUnique, lpTempFileName);
    }

    /// <summary>
    /// Maps an HRESULT to an MFC exception: this single value goes to AfxThrowMemoryException, and
    /// every other value goes to AfxThrowOleException.
    /// </summary>
    internal static void AtlThrowImpl(int hr)
    {
        if (hr == -2147024882)
        {
            AfxThrowMemoryException();
        }
        AfxThrowOleException(hr);
    }

    internal static unsafe ATL.IAtlStringMgr* StrTraitMfcGetDefaultManager()
    {
        return AfxGetStringManager();
    }

    /// <summary>
    /// Release and Init for CObject do no work. Init just returns self, so derived initialisers can
    /// chain through it.
    /// </summary>
    internal static unsafe void ObjectRelease(CObject* self)
    {
    }

    internal static unsafe CObject* ObjectInit(CObject* self)
    {
        return self;
    }

    /// <summary>
    /// Binds CBlockDetail fields to dialog controls. The date controls fill the 12-byte date values
    /// at 116 and 144, the check boxes fill ints, and control 1000 fills the string at 136. Whether
    /// values are loaded or saved comes from pDX, so the same calls both show and collect values.
    /// </summary>
    internal static unsafe void BlockDetailDoDataExchange(CBlockDetail* self, CDataExchange* pDX)
    {
        DDX_DateTimeCtrl(pDX, 1054, (ATL.COleDateTime*)((nint)self + 116));
        DDX_Check(pDX, 1013, (int*)((nint)self + 128));
        DDX_Check(pDX, 1009, (int*)((nint)self + 132));
        DDX_Text(pDX, 1000, (ATL.CStringT*)((nint)self + 136));
        DDX_Check(pDX, 1014, (int*)((nint)self + 140));
        DDX_DateTimeCtrl(pDX, 1053, (ATL.COleDateTime*)((nint)self + 144));
        DDX_Check(pDX, 1008, (int*)((nint)self + 156));
        DDX_Check(pDX, 1012, (int*)((nint)self + 160));
        DDX_Check(pDX, 1010, (int*)((nint)self + 164));
        DDX_Check(pDX, 1011, (int*)((nint)self + 168));
    }

    /// <summary>
    /// Returns the same message map for every instance.
    /// </summary>
    internal static unsafe AFX_MSGMAP* BlockDetailGetMessageMap(CBlockDetail* self)
    {
        return BlockDetailMessageMap();
    }

    /// <summary>
    /// Narrows the template id to 16 bits before calling the ushort overload, so 70000 would become
    /// 4464; ids must stay below 65536.
    /// </summary>
    internal static unsafe int DialogCreate(CDialog* self, uint nIDTemplate, CWnd* pParentWnd)
    {
        return DialogCreate(self, (ushort)nIDTemplate, pParentWnd);
    }

    /// <summary>
    /// Re-enables the window whose handle is at offset 32. WndBeginModalState below disables it,
    /// and the two are meant as a pair.
    /// </summary>
    internal static unsafe void WndEndModalState(CWnd* self)
    {
        EnableWindow(*(int*)((nint)self + 32), 1);
    }

    internal static unsafe void WndBeginModalState(CWnd* self)
    {
        EnableWindow(*(int*)((nint)self + 32), 0);
    }

    /// <summary>
    /// The base exchange binds nothing; dialogs supply their own bindings.
    /// </summary>
    internal static unsafe void WndDoDataExchange(CWnd* self, CDataExchange* pDX)
    {
    }

    /// <summary>
    /// Sets date 0.0 and status 0. This is the same two-field layout that BlockItemInit clears and
    /// OleDateTimeGetAsSystemTime reads.
    /// </summary>
    internal static unsafe ATL.COleDateTime* OleDateTimeInit(ATL.COleDateTime* self)
    {
        *(double*)self = 0.0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Binds the CBlocks dialog. The objects at 116 and 200 are attached as control windows; the
    /// one at 200 is the list used by BlocksOnOK and BlocksDeleteSelectedItem, so its window handle
    /// sits at 232. The combo index goes to 296, the checks go to the ints tested by BlocksOnOK,
    /// and the check at 344 is the one BlocksOnCheckClicked toggles.
    /// </summary>
    internal static unsafe void BlocksDoDataExchange(CBlocks* self, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1019, (CWnd*)((nint)self + 116));
        DDX_Control(pDX, 1020, (CWnd*)((nint)self + 200));
        DDX_Check(pDX, 1013, (int*)((nint)self + 284));
        DDX_Check(pDX, 1009, (int*)((nint)self + 288));
        DDX_Text(pDX, 1000, (ATL.CStringT*)((nint)self + 292));
        DDX_CBIndex(pDX, 1016, (int*)((nint)self + 296));
        DDX_Check(pDX, 1010, (int*)((nint)self + 300));
        DDX_DateTimeCtrl(pDX, 1015, (ATL.COleDateTime*)((nint)self + 304));
        DDX_Check(pDX, 1012, (int*)((nint)self + 316));
        DDX_Check(pDX, 1008, (int*)((nint)self + 320));
        DDX_Check(pDX, 1014, (int*)((nint)self + 324));
        DDX_Check(pDX, 1011, (int*)((nint)self + 328));
        DDX_Check(pDX, 1030, (int*)((nint)self + 344));
    }

    internal static unsafe AFX_MSGMAP* BlocksGetMessageMap(CBlocks* self)
    {
        return BlocksMessageMap();
    }

    internal static unsafe void BlocksOnOK(CBlocks* self)
    {
        // Pulls control values into the fields first (argument 1), so the tests below see what the
        // user entered.
        WndUpdateData((CWnd*)self, 1);
        ATL.CStringT* blockName = (ATL.CStringT*)((nint)self + 292);
        // Trims the name in place, so a name made only of spaces becomes empty and fails the
        // length test.
        CStringTrim(blockName);
        // OK is accepted only when three things hold: the trimmed name is non-empty, at least one
        // of the seven check fields is set, and the combo index is not -1. The check at 344 does
        // not count. If any test fails, the method returns without closing and without a message.
        if (CStringGetLength((ATL.CSimpleStringT*)blockName) != 0
            && (*(int*)((nint)self + 320) != 0 || *(int*)((nint)self + 300) != 0 || *(int*)((nint)self + 288) != 0 || *(int*)((nint)self + 328) != 0 || *(int*)((nint)self + 316) != 0 || *(int*)((nint)self + 284) != 0 || *(int*)((nint)self + 324) != 0)
            && *(int*)((nint)self + 296) != -1)
        {
            // Gets the item count from the list's handle at 232 and saves it at 348; the loop
            // bound is read from there.
            int itemCount = *(int*)((nint)self + 348) = SendMessageA(*(int*)((nint)self + 232), 4100u, 0u, 0);
            int i = 0;
            if (0 < itemCount)
            {
                // Item data is copied into consecutive ints starting at 356. With 3 items, they
                // land at 356, 360 and 364 in list order.
                int* itemData = (int*)((nint)self + 356);
                while (true)
                {
                    *itemData = (int)ListCtrlGetItemData((CListCtrl*)((nint)self + 200), i);
                    i++;
                    itemData = (int*)((nint)itemData + 4);
                    // The bound is re-read from 348 on each pass; the loop is entered only when
                    // the count was positive.
                    if (i >= *(int*)((nint)self + 348))
                    {
                        break;
                    }
                }
            }
            // Closes the dialog only after the fields and the item-data copy are complete.
            DialogOnOK((CDialog*)self);
        }
    }

    /// <summary>
    /// The two radio handlers keep the ints at 336 and 340 as opposites: this one sets 0 and 1, and
    /// the second sets 1 and 0.
    /// </summary>
    internal static unsafe void BlocksOnFirstRadioClicked(CBlocks* self)
    {
        *(int*)((nint)self + 336) = 0;
        *(int*)((nint)self + 340) = 1;
    }

    internal static unsafe void BlocksDeleteSelectedItem(CBlocks* self)
    {
        // Searches from -1 (uint.MaxValue) with flags 2, getting the index of the first matching
        // item or -1.
        int selected = SendMessageA(*(int*)((nint)self + 232), 4108u, uint.MaxValue, 2);
        if (selected != -1)
        {
            typeBlockItem* item = ListCtrlGetItemData((CListCtrl*)((nint)self + 200), selected);
            // Deletion needs three things: a non-null item data pointer, a ushort at offset 4 of
            // that item other than 56, and a message box result of 6. Anything else leaves the
            // list unchanged.
            if (item != null && *(ushort*)((nint)item + 4) != 56 && AfxMessageBox(59395u, 4u, uint.MaxValue) == 6)
            {
                // Removes only the list row; nothing here frees the item the row pointed to.
                SendMessageA(*(int*)((nint)self + 232), 4104u, (uint)selected, 0);
            }
        }
    }

    internal static unsafe void BlocksOnSecondRadioClicked(CBlocks* self)
    {
        *(int*)((nint)self + 336) = 1;
        *(int*)((nint)self + 340) = 0;
    }

    /// <summary>
    /// Flips the int at 344 between 0 and 1, and any nonzero value becomes 0. A later data exchange
    /// on control 1030 rewrites the same field from the control.
    /// </summary>
    internal static unsafe void BlocksOnCheckClicked(CBlocks* self)
    {
        *(int*)((nint)self + 344) = *(int*)((nint)self + 344) == 0 ? 1 : 0;
    }

    /// <summary>
    /// Clears the two 12-byte date values at 36 and 48 (an 8-byte value plus a status int each),
    /// matching OleDateTimeInit; other item fields are untouched.
    /// </summary>
    internal static unsafe typeBlockItem* BlockItemInit(typeBlockItem* self)
    {
        *(double*)((nint)self + 36) = 0.0;
        *(int*)((nint)self + 36 + 8) = 0;
        *(double*)((nint)self + 48) = 0.0;
        *(int*)((nint)self + 48 + 8) = 0;
        return self;
    }

    internal static unsafe void BlocksOnListKeyDown(CBlocks* self, tagNMHDR* pNMHDR, int* pResult)
    {
        // The key code is the ushort at offset 12 of the notification; code 46 deletes the
        // selection through the confirmation path.
        if (*(ushort*)((nint)pNMHDR + 12) == 46)
        {
            BlocksDeleteSelectedItem(self);
        }
        // Moves are checked only when the GetKeyState result shifted right by 8 is nonzero. In
        // that case code 38 moves the selection up and 40 moves it down. These checks run after
        // the delete check, not instead of it.
        if (GetKeyState(16) >>> 8 != 0)
        {
            if (*(ushort*)((nint)pNMHDR + 12) == 38)
            {
                BlocksMoveSelectedUp(self);
            }
            if (*(ushort*)((nint)pNMHDR + 12) == 40)
            {
                BlocksMoveSelectedDown(self);
            }
        }
        *pResult = 0;
    }

    /// <summary>
    /// True when CStringCompare against str2's buffer is nonzero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CStringNotEquals(ATL.CStringT* str1, ATL.CStringT* str2)
    {
        return CStringCompare(str1, CStringAsPointer((ATL.CSimpleStringT*)str2)) != 0;
    }

    /// <summary>
    /// Stores left, top, right and bottom at offsets 0, 4, 8 and 12, with no ordering check.
    /// </summary>
    internal static unsafe CRect* RectInit(CRect* self, int l, int t, int r, int b)
    {
        *(int*)self = l;
        *(int*)((nint)self + 4) = t;
        *(int*)((nint)self + 8) = r;
        *(int*)((nint)self + 12) = b;
        return self;
    }

    /// <summary>
    /// Returns the int stored at offset 156 of the recordset.
    /// </summary>
    internal static unsafe int crv(CRecordset* self)
    {
        return *(int*)((nint)self + 156);
    }

    /// <summary>
    /// The tree setters and InsertItem below all go through one general call, each with its own
    /// mask (8 for state, 4 for data, 1 for text, 35 for insertion) and zeros for fields that mask
    /// leaves out.
    /// </summary>
    internal static unsafe int TreeCtrlSetItemState(CTreeCtrl* self, _TREEITEM* hItem, uint nState, uint nStateMask)
    {
        return TreeCtrlSetItem(self, hItem, 8u, 0, 0, 0, nState, nStateMask, 0);
    }

    /// <summary>
    /// Returns the int stored at offset 200 of the recordset.
    /// </summary>
    internal static unsafe int cry(CRecordset* self)
    {
        return *(int*)((nint)self + 200);
    }

    internal static unsafe int TreeCtrlSetItemData(CTreeCtrl* self, _TREEITEM* hItem, uint dwData)
    {
        // The 32-bit data value is reinterpreted as int, so values above int.MaxValue arrive
        // negative with the same bits.
        return TreeCtrlSetItem(self, hItem, 4u, 0, 0, 0, 0u, 0u, (int)dwData);
    }

    internal static unsafe _TREEITEM* TreeCtrlInsertItem(CTreeCtrl* self, sbyte* lpszItem, int nImage, int nSelectedImage, _TREEITEM* hParent, _TREEITEM* hInsertAfter)
    {
        return TreeCtrlInsertItem(self, 35u, lpszItem, nImage, nSelectedImage, 0u, 0u, 0, hParent, hInsertAfter);
    }

    /// <summary>
    /// Right minus left: left 10 and right 110 give 100. The result goes negative if right is less
    /// than left.
    /// </summary>
    internal static unsafe int RectWidth(CRect* self)
    {
        return *(int*)((nint)self + 8) - *(int*)self;
    }

    internal static unsafe void WndGetClientRect(CWnd* self, tagRECT* lpRect)
    {
        GetClientRect(*(int*)((nint)self + 32), lpRect);
    }

    /// <summary>
    /// A null image list sends a null handle; otherwise the handle at offset 4 of the list is sent.
    /// The control's previous list comes back wrapped by ImageListFromHandle.
    /// </summary>
    internal static unsafe CImageList* ListCtrlSetImageList(CListCtrl* self, CImageList* pImageList, int nImageList)
    {
        _IMAGELIST* hImageList;
        if (pImageList == null)
        {
            hImageList = null;
        }
        else
        {
            hImageList = (_IMAGELIST*)*(int*)((nint)pImageList + 4);
        }
        return ImageListFromHandle(SendMessageA(*(int*)((nint)self + 32), 4099u, (uint)nImageList, hImageList));
    }

    /// <summary>
    /// A null object gives a null handle instead of a read through the pointer.
    /// </summary>
    internal static unsafe _IMAGELIST* ImageListGetSafeHandle(CImageList* self)
    {
        int handle;
        if (self == null)
        {
            handle = 0;
        }
        else
        {
            handle = *(int*)((nint)self + 4);
        }
        return (_IMAGELIST*)handle;
    }

    /// <summary>
    /// Same as ListCtrlSetImageList but with the tree message; nImageList picks which of the tree's
    /// lists is replaced.
    /// </summary>
    internal static unsafe CImageList* TreeCtrlSetImageList(CTreeCtrl* self, CImageList* pImageList, int nImageList)
    {
        _IMAGELIST* hImageList;
        if (pImageList == null)
        {
            hImageList = null;
        }
        else
        {
            hImageList = (_IMAGELIST*)*(int*)((nint)pImageList + 4);
        }
        return ImageListFromHandle(SendMessageA(*(int*)((nint)self + 32), 4361u, (uint)nImageList, hImageList));
    }

    /// <summary>
    /// Leaves the four fields as they were; use the four-argument RectInit when defined values are
    /// needed.
    /// </summary>
    internal static unsafe CRect* RectInit(CRect* self)
    {
        return self;
    }

    /// <summary>
    /// Converts only a date whose status at offset 8 is 0. Any other status returns false without
    /// calling VariantTimeToSystemTime, and a failed conversion also returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool OleDateTimeGetAsSystemTime(ATL.COleDateTime* self, _SYSTEMTIME* sysTime)
    {
        return *(int*)((nint)self + 8) == 0 && VariantTimeToSystemTime(*(double*)self, sysTime) != 0;
    }

    internal static unsafe _TREEITEM* TreeCtrlGetParentItem(CTreeCtrl* self, _TREEITEM* hItem)
    {
        return (_TREEITEM*)SendMessageA(*(int*)((nint)self + 32), TVM_GETNEXTITEM, 3u, hItem);
    }

    /// <summary>
    /// Inserts with mask 3 so that nImage is applied; the two-argument overload below uses mask 1
    /// and image 0.
    /// </summary>
    internal static unsafe int ListCtrlInsertItem(CListCtrl* self, int nItem, sbyte* lpszItem, int nImage)
    {
        return ListCtrlInsertItem(self, 3u, nItem, lpszItem, 0u, 0u, nImage, 0);
    }

    internal static unsafe int ListCtrlSetItemData(CListCtrl* self, int nItem, uint dwData)
    {
        // Sets only the item data of row nItem, subitem 0.
        return ListCtrlSetItem(self, nItem, 0, 4u, 0, 0, 0u, 0u, (int)dwData);
    }

    internal static unsafe int ListCtrlSetItem(CListCtrl* self, tagLVITEMA* pItem)
    {
        return SendMessageA(*(int*)((nint)self + 32), 4102u, 0u, pItem);
    }

    internal static unsafe int ListCtrlInsertItem(CListCtrl* self, int nItem, sbyte* lpszItem)
    {
        return ListCtrlInsertItem(self, 1u, nItem, lpszItem, 0u, 0u, 0, 0);
    }

    internal static unsafe int ListCtrlGetItem(CListCtrl* self, tagLVITEMA* pItem)
    {
        return SendMessageA(*(int*)((nint)self + 32), 4101u, 0u, pItem);
    }

    internal static unsafe uint ListCtrlGetItemState(CListCtrl* self, int nItem, uint nMask)
    {
        return (uint)SendMessageA(*(int*)((nint)self + 32), 4140u, (uint)nItem, (int)nMask);
    }

    internal static unsafe _TREEITEM* TreeCtrlGetSelectedItem(CTreeCtrl* self)
    {
        return (_TREEITEM*)SendMessageA(*(int*)((nint)self + 32), TVM_GETNEXTITEM, 9u, 0);
    }

    internal static unsafe int ListCtrlDeleteItem(CListCtrl* self, int nItem)
    {
        return SendMessageA(*(int*)((nint)self + 32), 4104u, (uint)nItem, 0);
    }

    internal static unsafe int ListCtrlGetNextItem(CListCtrl* self, int nItem, int nFlags)
    {
        // Flags are cut to 16 bits before sending, so only their low 16 bits take effect.
        return SendMessageA(*(int*)((nint)self + 32), 4108u, (uint)nItem, (ushort)nFlags);
    }

    /// <summary>
    /// Plain forward to SendMessageA.
    /// </summary>
    internal static unsafe int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam)
    {
        return SendMessageA(hWnd, Msg, wParam, lParam);
    }

    internal static unsafe int ListCtrlGetItemCount(CListCtrl* self)
    {
        return SendMessageA(*(int*)((nint)self + 32), 4100u, 0u, 0);
    }

    /// <summary>
    /// Allocates 700 bytes and constructs a CBlocksFrame in them. constructed turns true once the
    /// constructor returns, or when allocation gave null. Only if the constructor throws does the
    /// finally block free the raw memory through OperatorDelete. A null allocation returns null
    /// without constructing anything.
    /// </summary>
    internal static unsafe CObject* CreateBlocksFrameObject()
    {
        CBlocksFrame* memory = (CBlocksFrame*)@new(700u);
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                CObject* result = (CObject*)BlocksFrameInit(memory);
                constructed = true;
                return result;
            }
            constructed = true;
            return null;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(&OperatorDelete, memory);
            }
        }
    }

    internal static unsafe CRuntimeClass* BlocksFrameGetBaseClass()
    {
        return CMDIChildWndClass();
    }

    internal static unsafe void MdiChildRelease(CMDIChildWnd* self)
    {
        FrameWndRelease((CFrameWnd*)self);
    }

    internal static unsafe void ReBarRelease(CReBar* self)
    {
        ControlBarRelease((CControlBar*)self);
    }

    internal static unsafe AFX_MSGMAP* BlocksFrameGetMessageMap(CBlocksFrame* self)
    {
        return BlocksFrameMessageMap();
    }

    /// <summary>
    /// Forwards the command to the pane at row 0, column 0 of the splitter at offset 240, treated
    /// as a CBlocksLeft; that pane must really be of that type. BlocksFrameEditBlock uses the same
    /// pane.
    /// </summary>
    internal static unsafe void BlocksFrameNewBlock(CBlocksFrame* self)
    {
        BlocksLeftNewBlock((CBlocksLeft*)SplitterWndGetPane((CSplitterWnd*)((nint)self + 240), 0, 0));
    }

    internal static unsafe void BlocksFrameEditBlock(CBlocksFrame* self)
    {
        BlocksLeftEditBlock((CBlocksLeft*)SplitterWndGetPane((CSplitterWnd*)((nint)self + 240), 0, 0));
    }

    /// <summary>
    /// Stores cx at offset 0 and cy at offset 4.
    /// </summary>
    internal static unsafe CSize* SizeInit(CSize* self, int initCX, int initCY)
    {
        *(int*)self = initCX;
        *(int*)((nint)self + 4) = initCY;
        return self;
    }

    internal static unsafe void ToolBarAutoSize(CToolBarCtrl* self)
    {
        SendMessageA(*(int*)((nint)self + 32), 1057u, 0u, 0);
    }

    /// <summary>
    /// Sends the count and the button array pointer; the array must hold at least nNumButtons
    /// entries.
    /// </summary>
    internal static unsafe int ToolBarAddButtons(CToolBarCtrl* self, int nNumButtons, _TBBUTTON* lpButtons)
    {
        return SendMessageA(*(int*)((nint)self + 32), 1044u, (uint)nNumButtons, lpButtons);
    }

    internal static unsafe int ToolBarAddStrings(CToolBarCtrl* self, sbyte* lpszStrings)
    {
        return SendMessageA(*(int*)((nint)self + 32), 1052u, 0u, lpszStrings);
    }

    /// <summary>
    /// The hot and normal image-list setters share ListCtrlSetImageList's null-to-null-handle rule,
    /// but they send different messages and no list index.
    /// </summary>
    internal static unsafe CImageList* ToolBarSetHotImageList(CToolBarCtrl* self, CImageList* pImageList)
    {
        _IMAGELIST* hImageList;
        if (pImageList == null)
        {
            hImageList = null;
        }
        else
        {
            hImageList = (_IMAGELIST*)*(int*)((nint)pImageList + 4);
        }
        return ImageListFromHandle(SendMessageA(*(int*)((nint)self + 32), 1076u, 0u, hImageList));
    }

    internal static unsafe CImageList* ToolBarSetImageList(CToolBarCtrl* self, CImageList* pImageList)
    {
        _IMAGELIST* hImageList;
        if (pImageList == null)
        {
            hImageList = null;
        }
        else
        {
            hImageList = (_IMAGELIST*)*(int*)((nint)pImageList + 4);
        }
        return ImageListFromHandle(SendMessageA(*(int*)((nint)self + 32), 1072u, 0u, hImageList));
    }

    /// <summary>
    /// cty and ctz do nothing.
    /// </summary>
    internal static unsafe void cty(CDigitalLeftView* self)
    {
    }

    internal static unsafe void ctz(CDigitalLeftView* self, _TREEITEM* hItem)
    {
    }

    /// <summary>
    /// Same allocate-construct-unwind pattern as CreateBlocksFrameObject, with a 180-byte block.
    /// </summary>
    internal static unsafe CObject* CreateBlocksLeftObject()
    {
        CBlocksLeft* memory = (CBlocksLeft*)@new(180u);
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                CObject* result = (CObject*)BlocksLeftInit(memory);
                constructed = true;
                return result;
            }
            constructed = true;
            return null;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(&OperatorDelete, memory);
            }
        }
    }

    internal static unsafe CRuntimeClass* BlocksLeftGetBaseClass()
    {
        return DigitalLeftViewClass();
    }

    internal static unsafe AFX_MSGMAP* BlocksLeftGetMessageMap(CBlocksLeft* self)
    {
        return BlocksLeftMessageMap();
    }

    /// <summary>
    /// Empty, so this view draws nothing in this handler.
    /// </summary>
    internal static unsafe void BlocksLeftOnDraw(CBlocksLeft* self, CDC* pDC)
    {
    }

    /// <summary>
    /// Ignores its arguments and hands the current message to default window processing.
    /// </summary>
    internal static unsafe void WndOnKeyDown(CWnd* self, uint nChar, uint nRepCnt, uint nFlags)
    {
        WndDefault(self);
    }

    /// <summary>
    /// Sends the same message as TreeCtrlDeleteItem, but with a fixed lParam of -65536 in place of
    /// an item handle.
    /// </summary>
    internal unsafe static int TreeCtrlDeleteAllItems(CTreeCtrl* self)
    {
        return SendMessageA(*(int*)((nint)self + 32), 4353u, 0u, -65536);
    }

    internal static unsafe int TreeCtrlDeleteItem(CTreeCtrl* self, _TREEITEM* hItem)
    {
        return SendMessageA(*(int*)((nint)self + 32), 4353u, 0u, hItem);
    }

    internal static unsafe int TreeCtrlSetItemText(CTreeCtrl* self, _TREEITEM* hItem, sbyte* lpszItem)
    {
        return TreeCtrlSetItem(self, hItem, 1u, lpszItem, 0, 0, 0u, 0u, 0);
    }

    /// <summary>
    /// A tree view is used directly as its own tree control through a plain pointer cast.
    /// </summary>
    internal static unsafe CTreeCtrl* TreeViewGetTreeCtrl(CTreeView* self)
    {
        return (CTreeCtrl*)self;
    }

    /// <summary>
    /// The document pointer is the int at offset 84.
    /// </summary>
    internal static unsafe CDocument* CViewGetDocument(CView* self)
    {
        return (CDocument*)*(int*)((nint)self + 84);
    }

    /// <summary>
    /// Same allocate-construct-unwind pattern, with a 164-byte block.
    /// </summary>
    internal static unsafe CObject* CreateDigitalLeftViewObject()
    {
        CDigitalLeftView* memory = (CDigitalLeftView*)@new(164u);
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                CObject* result = (CObject*)DigitalLeftViewInit(memory);
                constructed = true;
                return result;
            }
            constructed = true;
            return null;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(&OperatorDelete, memory);
            }
        }
    }

    internal static unsafe CRuntimeClass* DigitalLeftViewGetBaseClass()
    {
        return CTreeViewClass();
    }

    internal static unsafe AFX_MSGMAP* DigitalLeftViewGetMessageMap(CDigitalLeftView* self)
    {
        return DigitalLeftViewMessageMap();
    }

    internal static unsafe void DigitalLeftViewOnDraw(CDigitalLeftView* self, CDC* pDC)
    {
    }

    /// <summary>
    /// Returns -1 when base view creation fails, skipping all setup below. Otherwise the shared
    /// global g_ilTree is installed as the tree's image list for list kinds 0 and 2; a null global
    /// gives a null handle for both.
    /// </summary>
    internal static unsafe int DigitalLeftViewOnCreate(CDigitalLeftView* self, tagCREATESTRUCTA* lpCreateStruct)
    {
        if (CViewOnCreate((CView*)self, lpCreateStruct) == -1)
        {
            return -1;
        }
        _IMAGELIST* hImageList;
        if (Module1.g_ilTree == null)
        {
            hImageList = null;
        }
        else
        {
            hImageList = (_IMAGELIST*)*(int*)((nint)Module1.g_ilTree + 4);
        }
        ImageListFromHandle(SendMessageA(*(int*)((nint)self + 32), 4361u, 0u, hImageList));
        if (Module1.g_ilTree == null)
        {
            hImageList = null;
        }
        else
        {
            hImageList = (_IMAGELIST*)*(int*)((nint)Module1.g_ilTree + 4);
        }
        ImageListFromHandle(SendMessageA(*(int*)((nint)self + 32), 4361u, 2u, hImageList));
        // Reads the value at index -16, ORs in 39 and writes it back, so existing bits stay set.
        SetWindowLongA(*(int*)((nint)self + 32), -16, GetWindowLongA(*(int*)((nint)self + 32), -16) | 39);
        // Registers the drop-target object held at offset 96 with this window before returning
        // success (0).
        DropTargetRegister((COleDropTarget*)((nint)self + 96), (CWnd*)self);
        return 0;
    }

    internal static unsafe void DigitalLeftViewOnDestroy(CDigitalLeftView* self)
    {
    }

    internal static unsafe void DigitalLeftViewOnCancelMode(CDigitalLeftView* self)
    {
    }

    internal static unsafe void DigitalLeftViewOnCaptureChanged(CDigitalLeftView* self)
    {
    }

    internal static unsafe void DigitalLeftViewOnLButtonUp(CDigitalLeftView* self, uint nFlags, CPoint point)
    {
    }

    /// <summary>
    /// Walks the tree in order. It returns the first child (code 4, as in TreeCtrlGetChildItem),
    /// else the code-1 neighbour, else climbs through code-3 parents until one has a code-1
    /// neighbour. Example: A has children B and C, C has child D, and root E follows A. From D
    /// there is no child or neighbour, so it climbs to C, which has none, then to A, whose
    /// neighbour E is returned.
    /// </summary>
    internal static unsafe _TREEITEM* DigitalLeftViewGetNextTreeItem(CDigitalLeftView* self, CTreeCtrl* treeCtrl, _TREEITEM* hItem)
    {
        if (TreeCtrlItemHasChildren(treeCtrl, hItem) != 0)
        {
            return (_TREEITEM*)SendMessageA(*(int*)((nint)treeCtrl + 32), TVM_GETNEXTITEM, 4u, hItem);
        }
        // The code-1 neighbour is requested twice: once to test it and once to return it.
        if (SendMessageA(*(int*)((nint)treeCtrl + 32), TVM_GETNEXTITEM, 1u, hItem) != 0)
        {
            return (_TREEITEM*)SendMessageA(*(int*)((nint)treeCtrl + 32), TVM_GETNEXTITEM, 1u, hItem);
        }
        // With no child and no neighbour, it climbs to the parent; null means hItem was a root
        // with nothing after it.
        hItem = (_TREEITEM*)SendMessageA(*(int*)((nint)treeCtrl + 32), TVM_GETNEXTITEM, 3u, hItem);
        if (hItem == null)
        {
            return null;
        }
        // Keeps climbing until an ancestor has a code-1 neighbour; running out of ancestors
        // returns null and ends the walk.
        if (SendMessageA(*(int*)((nint)treeCtrl + 32), TVM_GETNEXTITEM, 1u, hItem) == 0)
        {
            do
            {
                hItem = (_TREEITEM*)SendMessageA(*(int*)((nint)treeCtrl + 32), TVM_GETNEXTITEM, 3u, hItem);
                if (hItem == null)
                {
                    return null;
                }
            }
            while (SendMessageA(*(int*)((nint)treeCtrl + 32), TVM_GETNEXTITEM, 1u, hItem) == 0);
        }
        return (_TREEITEM*)SendMessageA(*(int*)((nint)treeCtrl + 32), TVM_GETNEXTITEM, 1u, hItem);
    }

    /// <summary>
    /// Returns 0 for any data, key state or point.
    /// </summary>
    internal static unsafe uint DigitalLeftViewOnDragOver(CDigitalLeftView* self, COleDataObject* pDataObject, uint dwKeyState, CPoint point)
    {
        return 0u;
    }

    /// <summary>
    /// Delegates entirely to the base view's drop handling.
    /// </summary>
    internal static unsafe int DigitalLeftViewOnDrop(CDigitalLeftView* self, COleDataObject* pDataObject, uint dropEffect, CPoint point)
    {
        return CViewOnDrop((CView*)self, pDataObject, dropEffect, point);
    }

    /// <summary>
    /// Repeatedly takes the first child and sends it the same delete message as TreeCtrlDeleteItem,
    /// re-checking after each deletion until no children remain. hItem itself stays, and an item
    /// without children is left alone.
    /// </summary>
    internal static unsafe void DigitalLeftViewDeleteChildItems(CDigitalLeftView* self, _TREEITEM* hItem)
    {
        if (TreeCtrlItemHasChildren((CTreeCtrl*)self, hItem) != 0)
        {
            do
            {
                _TREEITEM* child = (_TREEITEM*)SendMessageA(*(int*)((nint)self + 32), TVM_GETNEXTITEM, 4u, hItem);
                SendMessageA(*(int*)((nint)self + 32), 4353u, 0u, child);
            }
            while (TreeCtrlItemHasChildren((CTreeCtrl*)self, hItem) != 0);
        }
    }

    /// <summary>
    /// Same default forwarding as WndOnKeyDown.
    /// </summary>
    internal static unsafe void DigitalLeftViewOnKeyDown(CDigitalLeftView* self, uint nChar, uint nRepCnt, uint nFlags)
    {
        WndDefault((CWnd*)self);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CStringEquals(ATL.CStringT* str1, ATL.CStringT* str2)
    {
        return CStringCompare(str1, CStringAsPointer((ATL.CSimpleStringT*)str2)) == 0;
    }

    /// <summary>
    /// True when str1 compares at or after str2 under CStringCompare.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CStringGreaterOrEqual(ATL.CStringT* str1, ATL.CStringT* str2)
    {
        return CStringCompare(str1, CStringAsPointer((ATL.CSimpleStringT*)str2)) >= 0;
    }

    /// <summary>
    /// Uses code 9, the same code TreeCtrlGetSelectedItem queries with.
    /// </summary>
    internal static unsafe int TreeCtrlSelectItem(CTreeCtrl* self, _TREEITEM* hItem)
    {
        return SendMessageA(*(int*)((nint)self + 32), TVM_SELECTITEM, 9u, hItem);
    }

    /// <summary>
    /// Each CDC keeps its device handle at offset 4; a null source CDC sends a null source handle.
    /// </summary>
    internal static unsafe int DcBitBlt(CDC* self, int x, int y, int nWidth, int nHeight, CDC* pSrcDC, int xSrc, int ySrc, uint dwRop)
    {
        HDC__* hdc;
        if (pSrcDC == null)
        {
            hdc = null;
        }
        else
        {
            hdc = (HDC__*)*(int*)((nint)pSrcDC + 4);
        }
        return BitBlt(*(int*)((nint)self + 4), x, y, nWidth, nHeight, hdc, xSrc, ySrc, dwRop);
    }

    internal static unsafe void DcInvertRect(CDC* self, tagRECT* lpRect)
    {
        InvertRect(*(int*)((nint)self + 4), lpRect);
    }

    /// <summary>
    /// A null brush passes a null brush handle to FillRect.
    /// </summary>
    internal static unsafe void DcFillRect(CDC* self, tagRECT* lpRect, CBrush* pBrush)
    {
        void* hbr;
        if (pBrush == null)
        {
            hbr = null;
        }
        else
        {
            hbr = (void*)*(int*)((nint)pBrush + 4);
        }
        FillRect(*(int*)((nint)self + 4), lpRect, (HBRUSH__*)hbr);
    }

    internal static unsafe void* GdiObjectGetSafeHandle(CGdiObject* self)
    {
        int handle;
        if (self == null)
        {
            handle = 0;
        }
        else
        {
            handle = *(int*)((nint)self + 4);
        }
        return (void*)handle;
    }

    /// <summary>
    /// Selects the bitmap's handle (or null) into the DC and returns DcSelectGdiObject's result
    /// cast to CBitmap*.
    /// </summary>
    internal static unsafe CBitmap* DcSelectObject(CDC* self, CBitmap* pBitmap)
    {
        void* h;
        if (pBitmap == null)
        {
            h = null;
        }
        else
        {
            h = (void*)*(int*)((nint)pBitmap + 4);
        }
        return (CBitmap*)DcSelectGdiObject(*(int*)((nint)self + 4), h);
    }

    internal static unsafe HDC__* DcGetSafeHdc(CDC* self)
    {
        int handle;
        if (self == null)
        {
            handle = 0;
        }
        else
        {
            handle = *(int*)((nint)self + 4);
        }
        return (HDC__*)handle;
    }

    /// <summary>
    /// Creates a DC compatible with pDC's handle, or with a null handle when pDC is null, attaches
    /// it to self and returns DcAttach's result.
    /// </summary>
    internal static unsafe int DcCreateCompatibleDC(CDC* self, CDC* pDC)
    {
        HDC__* hdc;
        if (pDC == null)
        {
            hdc = null;
        }
        else
        {
            hdc = (HDC__*)*(int*)((nint)pDC + 4);
        }
        return DcAttach(self, CreateCompatibleDC(hdc));
    }

    /// <summary>
    /// Reads pDC's handle without a null check, so pDC must not be null; the new bitmap is attached
    /// to self.
    /// </summary>
    internal static unsafe int BitmapCreateCompatibleBitmap(CBitmap* self, CDC* pDC, int nWidth, int nHeight)
    {
        return GdiObjectAttach((CGdiObject*)self, CreateCompatibleBitmap(*(int*)((nint)pDC + 4), nWidth, nHeight));
    }

    internal static unsafe CSize* SizeInit(CSize* self)
    {
        return self;
    }

    internal static unsafe _TREEITEM* TreeCtrlGetChildItem(CTreeCtrl* self, _TREEITEM* hItem)
    {
        return (_TREEITEM*)SendMessageA(*(int*)((nint)self + 32), TVM_GETNEXTITEM, 4u, hItem);
    }

    /// <summary>
    /// Passes nCode straight through; TreeCtrlGetChildItem and TreeCtrlGetParentItem are fixed-code
    /// versions of this call.
    /// </summary>
    internal static unsafe _TREEITEM* TreeCtrlGetNextItem(CTreeCtrl* self, _TREEITEM* hItem, uint nCode)
    {
        return (_TREEITEM*)SendMessageA(*(int*)((nint)self + 32), TVM_GETNEXTITEM, nCode, hItem);
    }

    /// <summary>
    /// Ends painting on the window at offset 32; lpPaint should be the structure filled by the
    /// matching begin-paint call.
    /// </summary>
    internal static unsafe void WndEndPaint(CWnd* self, tagPAINTSTRUCT* lpPaint)
    {
        EndPaint(*(int*)((nint)self + 32), lpPaint);
    }

    /// <summary>
    /// Passes nCode through unchanged as the expand action for hItem.
    /// </summary>
    internal static unsafe int TreeCtrlExpand(CTreeCtrl* self, _TREEITEM* hItem, uint nCode)
    {
        return SendMessageA(*(int*)((nint)self + 32), 4354u, nCode, hItem);
    }
}
