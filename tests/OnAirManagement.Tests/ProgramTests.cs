/*
 * Runs the whole program end to end: `Run` swaps the console for a scripted reader, calls
 * `Module1.Main`, and returns everything it printed. A script mixes input lines with `Action`
 * checks. Each check runs when `Main` asks for its next line, so it sees the live windows at that
 * point in the script. After `Run` returns, the tests inspect windows through `Module1.Window` by
 * number: their item lists, text, geometry, and raw fields at byte offsets in the window's object.
 * Console input and output are process-wide, so `Run` always restores both.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

public unsafe class ProgramTests
{
    /// <summary>
    /// Feeds `Main` a fixed script. Strings are handed out as input lines; `Action` steps are run
    /// in between and never seen by the program.
    /// </summary>
    sealed class Script(object[] steps) : TextReader
    {
        /// <summary>
        /// Holds the remaining steps in order. Each one is consumed once.
        /// </summary>
        readonly Queue<object> steps = new(steps);

        public override string ReadLine()
        {
            // Runs actions until a string appears, so several checks in a row all run before the
            // next line is returned.
            while (steps.Count > 0)
                if (steps.Dequeue() is var step && step is string line) return line;
                else ((Action)step)();
            // Returning null signals end of input once the script runs out; `Run` then expects
            // `Main` to return 0.
            return null;
        }
    }

    /// <summary>
    /// `Main` must return 0 for every script. The original console streams are restored in finally,
    /// even when an assertion inside a check fails.
    /// </summary>
    internal static string Run(params object[] steps)
    {
        var output = new StringWriter();
        var (input, console) = (Console.In, Console.Out);
        Console.SetIn(new Script(steps));
        Console.SetOut(output);
        try { Assert.Equal(0, Module1.Main()); }
        finally { Console.SetIn(input); Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>
    /// Returns null for a number with no window. Tests use that to check that windows were closed.
    /// </summary>
    static Wnd W(int h) => Module1.Window(h);
    static string[] Items(int h) => W(h).items.Select(i => i.text).ToArray();
    /// <summary>
    /// Reads a 4-byte int at a byte offset into the window's native object.
    /// </summary>
    static int Field(int h, int offset) => *(int*)(W(h).obj + offset);
    static string Click(int h) => $"{h} 245 0 0";
    /// <summary>
    /// The row index goes into the last field shifted left by 20: row 1 gives 1048576.
    /// </summary>
    static string Row(int h, int row) => $"{h} 513 0 {row << 20}";
    /// <summary>
    /// A lambda cannot be converted to `object` directly. Passing it through here types it as
    /// `Action` so it fits in the `params object[]` script.
    /// </summary>
    static Action Check(Action a) => a;

    /// <summary>
    /// Inputs for a new block: the frame command that opens the block dialog (window 35), a name, a
    /// day and a type. `NewBlockCollectsTheListItems` shows all three are needed for a valid block.
    /// </summary>
    const string NewBlock = "3 273 32771 0", BlockName = "36 12 0 \"Morning\"", Monday = "39 245 0 0", BlockType = "37 334 1 0";

    [Fact]
    public void StartCreatesEveryWindowAndPrintsTheScreen()
    {
        string o = Run();
        // Startup alone must create each of these windows, printed as "window <number> <class>".
        foreach (var c in new[] { "1 CMainFrame", "2 MDIClient", "3 CBlocksFrame", "5 CBlocksLeft", "6 CDRMHtml", "9 CInstrumentalLeftView", "13 CJinglesLeftView", "17 CJinglesOnAirLeftView", "21 CPlayListLeftView", "22 CPlayListRightView", "25 CRecordingsLeftView", "27 CMDIChildWnd", "28 COnAirManagementView", "29 CHtmlInfo", "31 CPFLWnd", "33 CPlayerButton", "34 CRecorder" })
            Assert.Contains($"window {c}", o);
        // Line endings are normalized so the check holds with either "\r\n" or "\n".
        Assert.Contains("screen:\n1 CMainFrame id=0 \"OnAirManagement\"", o.Replace("\r", ""));
        Assert.Equal("SysTreeView32", W(13).cls);
        Assert.Equal("SysListView32", W(28).cls);
        Assert.False(W(31).visible);
        // The left play-list view must hold a pointer to the right view's object.
        Assert.Equal(W(22).obj, (nint)((CPlayListLeftView*)W(21).obj)->m_pView);
        var doc = Module1.ViewGetDocument((COnAirManagementView*)W(28).obj);
        // A new document must clear the modified flag set just before.
        Module1.DocSetModifiedFlag((CDocument*)doc, 1);
        Module1.DocOnNewDocument(doc);
        Assert.Equal(0, Module1.DocIsModified((CDocument*)doc));
        Assert.Equal(0, Module1.ViewOnPreparePrinting((COnAirManagementView*)W(28).obj, null));
    }

    [Fact]
    public void MainFrameTilesItsChildrenAndCloses()
    {
        // The first command lays the three frames side by side at x 0, 146 and 292. The second
        // stacks them with full width 1024. After the main frame closes, the trailing NewBlock
        // line must not open window 35.
        Run("1 273 0xE133 0",
            Check(() => Assert.Equal(new[] { 0, 146, 292 }, new[] { 3, 7, 11 }.Select(h => W(h).x))),
            "1 273 0xE132 0",
            Check(() => Assert.Equal((0, 109, 1024), (W(3).y, W(7).y, W(7).cx))),
            "1 16 0 0", NewBlock);
        Assert.Null(W(1));
        Assert.Null(W(3));
        Assert.Null(W(35));
    }

    [Fact]
    public void NewBlockCollectsTheListItems()
    {
        Run(NewBlock, BlockName, Monday, BlockType, Click(51));
        Assert.Equal(new[] { "Morning" }, Items(5));
        byte* block = (byte*)W(5).items[0].data;
        // The new block stores a count of 3 at offset 348. It is followed by three item pointers
        // from offset 356, four bytes apart, each pointing at an item whose type is at +4. For i =
        // 2 the pointer is read at block+364, and the types are 56, 52, 52.
        Assert.Equal(3, *(int*)(block + 348));
        Assert.Equal(new ushort[] { 56, 52, 52 }, Enumerable.Range(0, 3).Select(i => *(ushort*)(*(int*)(block + 356 + 4 * i) + 4)));
    }

    [Theory]
    [InlineData("36 12 0 \"\"", Monday, BlockType)]
    [InlineData("36 12 0 \"   \"", Monday, BlockType)]
    [InlineData(BlockName, "", BlockType)]
    [InlineData(BlockName, Monday, "")]
    public void NewBlockIsRefusedWithoutNameDayOrType(string name, string day, string type)
    {
        // With any field blank or whitespace, Click(51) must leave the dialog open. Click(52) then
        // closes it without adding a block.
        Run(NewBlock, name, day, type, Click(51), Check(() => Assert.NotNull(W(35))), Click(52));
        Assert.Empty(Items(5));
    }

    [Fact]
    public void BlockListDeleteAsksAndKeepsType56()
    {
        // Each delete key press asks for confirmation, and the next line is the answer. Answering
        // "7" keeps the item and "6" removes it. Row 0 holds the type-56 item; deleting it neither
        // asks nor removes, which is why exactly two prompts appear.
        string o = Run(NewBlock, Row(50, 1), "50 256 46 0", "7",
            Check(() => Assert.Equal(3, Items(50).Length)),
            "50 256 46 0", "6",
            Check(() => Assert.Equal(new[] { "Top of hour", "Music" }, Items(50))),
            Row(50, 0), "50 256 46 0",
            Check(() => Assert.Equal(2, Items(50).Length)), Click(52));
        Assert.Equal(2, o.Split("message box: Remove this item from the block?").Length - 1);
    }

    [Fact]
    public void ShiftUpAndDownMoveTheSelectedItemWithinTheList()
    {
        // While key 16 is held, key 40 moves the selected item down one row and key 38 moves it
        // up. Moves stop at the last and first rows. After key 16 is released (message 257), key
        // 38 moves nothing. Held again, three key-38 presses bring the item from row 2 to row 0;
        // the third is a no-op.
        Run(NewBlock, Row(50, 0), "50 256 16 0", "50 256 40 0",
            Check(() => Assert.Equal(new[] { "Music", "Top of hour", "Music" }, Items(50))),
            "50 256 40 0", "50 256 40 0",
            Check(() => Assert.Equal("Top of hour", Items(50)[2])),
            "50 257 16 0", "50 256 38 0",
            Check(() => Assert.Equal("Top of hour", Items(50)[2])),
            "50 256 16 0", "50 256 38 0", "50 256 38 0", "50 256 38 0",
            Check(() => Assert.Equal("Top of hour", Items(50)[0])), Click(52));
    }

    [Fact]
    public void BlockRadiosAndCheckSetTheirFields()
    {
        // Both radios write offsets 336 and 340 of the dialog object, so only one is 1 at a time.
        // The check box sets offset 344.
        Run(NewBlock, Click(46),
            Check(() => Assert.Equal((0, 1), (Field(35, 336), Field(35, 340)))),
            Click(47),
            Check(() => Assert.Equal((1, 0, 0), (Field(35, 336), Field(35, 340), Field(35, 344)))),
            Click(48),
            Check(() => Assert.Equal(1, Field(35, 344))), Click(52));
    }

    [Fact]
    public void EditBlockRenamesItThroughBlockDetail()
    {
        // Editing the selected block opens window 54 prefilled with its name. Confirming with
        // Click(64) must rename the entry in the left list.
        Run(NewBlock, BlockName, Monday, BlockType, Click(51), Row(5, 0), "3 273 32772 0",
            Check(() => Assert.Equal("Morning", W(54).text)),
            "54 12 0 \"Evening\"", Click(64));
        Assert.Equal(new[] { "Evening" }, Items(5));
    }

    [Fact]
    public void InstrumentalDropsAcceptOnlyType52AndRefreshSorts()
    {
        // Only type 52 drops are added, in drop order; the type 51 drop is ignored. The key-116
        // line refreshes the view and sorts the items by text.
        Run("drop 9 52 7 \"Zeta\"", "drop 9 51 9 \"Nope\"", "drop 9 52 8 \"Alpha\"",
            Check(() => Assert.Equal(new[] { "Zeta", "Alpha" }, Items(9))),
            "9 256 116 0");
        Assert.Equal(new[] { "Alpha", "Zeta" }, Items(9));
        // Every item must keep state bit 0x20. Each item's data points at a `typeTreeItem`
        // carrying the dropped ID. The view must share the global tree image list, and must keep a
        // drop target with style bits 39 all set.
        Assert.All(W(9).items, i => Assert.Equal(0x20, i.state & 0x20));
        Assert.Equal(8, ((typeTreeItem*)W(9).items[0].data)->ID);
        Assert.Equal(0L, *(long*)(W(9).obj + 152));
        Assert.Equal(W(9).imageList, *(int*)((nint)Module1.g_ilTree + 4));
        Assert.True(W(9).dropTarget && (W(9).style & 39) == 39);
    }

    [Fact]
    public void InstrumentalDeleteKeyAndFrameCommandRemoveTheSelectedItem()
    {
        // The delete key removes "A". The first frame command removes the selected "C", and the
        // second removes nothing, leaving only "B".
        Run("drop 9 52 1 \"A\"", "drop 9 52 2 \"B\"", "drop 9 52 3 \"C\"", Row(9, 0), "9 256 46 0", Row(9, 1), "7 273 32773 0", "7 273 32773 0");
        Assert.Equal(new[] { "B" }, Items(9));
    }

    [Fact]
    public void MusicDialogScrollsSelectsAndDeletesRows()
    {
        // The first music command runs with nothing selected and must open no dialog, which is why
        // the output names CMusic once. Scroll input 0x1E0005 carries 30 in its high word and sets
        // `_oldpos` to 30. Input 0x280001 carries 40 but must leave `_oldpos` at 30. The combo
        // selection of item data 42 reaches `_adrg` through the notification with high word 1 and
        // low word 1002 from handle 37.
        string o = Run("7 273 32774 0", "drop 9 52 1 \"A\"", Row(9, 0), "7 273 32774 0",
            "35 277 0x1E0005 0",
            Check(() => Assert.Equal((30, 0), (((CMusic*)W(35).obj)->_oldpos, W(36).y))),
            "35 277 0x280001 0",
            Check(() => Assert.Equal(30, ((CMusic*)W(35).obj)->_oldpos)),
            "37 323 0 \"Album\"", "37 337 0 42", "37 334 0 0", "35 273 0x103EA 37",
            Check(() => Assert.Equal(42, ((CMusic*)W(35).obj)->_adrg)),
            Click(51), Row(54, 1), Click(51),
            Check(() => Assert.Equal(new[] { "Row 1" }, Items(54))),
            "38 12 0 \"Artist\"", Click(55), Click(52), Click(53),
            Check(() =>
            {
                Assert.NotNull(W(35));
                Module1.WndUpdateData((CWnd*)W(35).obj, 1);
                // `WndUpdateData` with 1 pulls control text into the members, so the typed artist
                // appears in `_artistdispo`.
                Assert.Equal("Artist", Module1.CStringGet(&((CMusic*)W(35).obj)->_artistdispo));
            }),
            Click(56));
        Assert.Equal(1, o.Split(" CMusic ").Length - 1);
    }

    [Fact]
    public void JinglesOnAirDropsAndJingleDialogClosesOnlyByExit()
    {
        // The on-air tree refuses type 53 and accepts type 52. In the jingle dialog, Click(42)
        // must leave it open with a blank name, with only a date typed, and before a selection on
        // window 37. Once that selection is made, Click(42) closes it.
        Run("drop 17 53 1 \"Refused\"", "drop 17 52 1 \"Jingle A\"", Row(17, 0), "15 273 32775 0",
            Check(() => Assert.Equal("Jingle A", Module1.CStringGet(&((CJingles*)W(35).obj)->_name))),
            Click(43), Click(44), Click(42), "36 12 0 \"  \"", Click(42), "36 12 0 \"2026-12-11\"", Click(42),
            Check(() => Assert.NotNull(W(35))),
            "37 334 1 0", Click(42),
            Check(() => Assert.Null(W(35))));
        Assert.Equal(new[] { "Jingle A" }, Items(17));
    }

    [Fact]
    public void PlayListLoadsFromFileShowsAndRemovesItems()
    {
        string file = Path.GetTempFileName();
        File.WriteAllLines(file, ["Song A", "Song B", "Song C"]);
        // The file's lines fill the right view. The first delete key press, with no row selected,
        // asks nothing. Selecting row 1 sets `m_iPos` to 2. Loading a missing path must add no
        // second entry to the left tree. Message 515 on row 0 shows the PFL window with that
        // item's text.
        string o = Run("19 273 32776 0", $"36 12 0 \"{file}\"", Click(37), Click(38),
            Check(() => Assert.Equal(new[] { "Song A", "Song B", "Song C" }, Items(22))),
            "22 256 46 0", Row(22, 1),
            Check(() => Assert.Equal(2, ((CPlayListRightView*)W(22).obj)->m_iPos)),
            "22 256 46 0", "7", "22 256 46 0", "6",
            Check(() => Assert.Equal(new[] { "Song A", "Song C" }, Items(22))),
            "19 273 32776 0", "41 12 0 \"/nonexistent/list.txt\"", Click(42), Click(43),
            Row(22, 0), "22 515 0 0");
        Assert.Equal(new[] { Path.GetFileNameWithoutExtension(file) }, Items(21));
        Assert.Equal(2, o.Split("message box: Remove this item from the play list?").Length - 1);
        Assert.True(W(31).visible);
        Assert.Equal("Song A", W(31).text);
        File.Delete(file);
    }

    [Fact]
    public void PlayListSelectionInTheLeftTreeShowsItsItems()
    {
        string file = Path.GetTempFileName();
        File.WriteAllLines(file, ["One", "Two"]);
        // The deletion of "One" must still show when the list is reselected from the left tree and
        // reloaded by the second command.
        Run("19 273 32776 0", $"36 12 0 \"{file}\"", Click(37), Click(38), Row(22, 0), "22 256 46 0", "6", "21 4363 9 0", Row(21, 0), Row(22, 0), "19 273 32777 0");
        Assert.Equal(new[] { "Two" }, Items(22));
        Assert.Equal("Two", W(31).text);
        File.Delete(file);
    }

    [Fact]
    public void RecordingTasksAreAddedEditedAndDeleted()
    {
        // Click(40) with no name must leave the task dialog open. Editing opens window 43
        // prefilled, and adding again uses window 50 and Click(54). The final command deletes the
        // selected row 1.
        Run("23 273 32778 0", Click(40), Check(() => Assert.NotNull(W(35))), "36 12 0 \"News\"", Click(40),
            Row(25, 0), "23 273 32779 0",
            Check(() => Assert.Equal("News", W(43).text)),
            "43 12 0 \"News at ten\"", Click(47),
            "23 273 32778 0", "50 12 0 \"Sport\"", Click(54),
            Check(() => Assert.Equal(new[] { "News at ten", "Sport" }, Items(25))),
            Row(25, 1), "23 273 32780 0");
        Assert.Equal(new[] { "News at ten" }, Items(25));
    }

    [Fact]
    public void RecordingTaskIsRefusedWhenNotActive()
    {
        Run(Check(() =>
        {
            // A directly built recording task must return 2 from `DoModal`. The later lines check
            // that Click(40) then leaves the dialog open.
            var task = (CRecordingTask*)Module1.Construct((CDialog*)Module1.@new(236), Module1.RecordingTaskClass());
            Assert.Equal(2, Module1.DialogDoModal((CDialog*)task, Module1.IDD_RECORDINGTASK));
        }), "36 12 0 \"News\"", Click(40), Check(() => Assert.NotNull(W(35))));
    }

    [Fact]
    public void MusicDeadlineRadioStationAndAboutDialogsOpenFromTheirCommands()
    {
        string o = Run("1 273 32781 0", Click(39), Click(45), "38 12 0 \"2026-12-11 18:30\"",
            Check(() =>
            {
                // After `WndUpdateData`, the two clicks set `_day1` and `_day7` only. The typed
                // text is stored as an OLE Automation date double.
                var d = (CMusicDeadline*)W(35).obj;
                Module1.WndUpdateData((CWnd*)d, 1);
                Assert.Equal((1, 0, 1), (d->_day1, d->_day2, d->_day7));
                Assert.Equal(new DateTime(2026, 12, 11, 18, 30, 0).ToOADate(), *(double*)&d->_deadlinehour);
            }),
            Click(46), "1 273 32782 0",
            Check(() => Assert.Equal(49, (int)((CListBox*)(W(48).obj + 116))->m_hWnd)),
            Click(50), "1 273 0xE140 0", Click(54));
        Assert.Contains("window 48 CRadioStation", o);
        Assert.Contains("window 52 CAboutDlg", o);
        Assert.Null(W(52));
    }

    [Fact]
    public void TreeTraversalAndChildRemoval()
    {
        Run("drop 9 52 1 \"A\"", "drop 9 52 2 \"B\"");
        var tree = (CTreeCtrl*)W(9).obj;
        var view = (CDigitalLeftView*)tree;
        // Traversal is depth-first pre-order: a, a1, a2, a2a, then b. After the last item it
        // returns null, and so it does for b1, the last child of the last root. Deleting child
        // items leaves only the roots.
        _TREEITEM* a = Module1.TreeCtrlGetRootItem(tree), b = Module1.TreeCtrlGetNextItem(tree, a, 1);
        _TREEITEM* a1 = Module1.TreeCtrlInsertItem(tree, Module1.ArenaString("A1"), 0, 0, a, (_TREEITEM*)(-65534));
        _TREEITEM* a2 = Module1.TreeCtrlInsertItem(tree, Module1.ArenaString("A2"), 0, 0, a, (_TREEITEM*)(-65534));
        _TREEITEM* a2a = Module1.TreeCtrlInsertItem(tree, Module1.ArenaString("A2a"), 0, 0, a2, (_TREEITEM*)(-65534));
        Assert.True(Module1.DigitalLeftViewGetNextTreeItem(view, tree, a) == a1 && Module1.DigitalLeftViewGetNextTreeItem(view, tree, a1) == a2 && Module1.DigitalLeftViewGetNextTreeItem(view, tree, a2) == a2a);
        Assert.True(Module1.DigitalLeftViewGetNextTreeItem(view, tree, a2a) == b);
        Assert.True(Module1.DigitalLeftViewGetNextTreeItem(view, tree, b) == null);
        _TREEITEM* b1 = Module1.TreeCtrlInsertItem(tree, Module1.ArenaString("B1"), 0, 0, b, (_TREEITEM*)(-65534));
        Assert.True(Module1.DigitalLeftViewGetNextTreeItem(view, tree, b1) == null);
        Module1.DigitalLeftViewDeleteChildItems(view, a);
        Module1.DigitalLeftViewDeleteChildItems(view, b);
        Assert.Equal(new[] { "A", "B" }, Items(9));
        // Views 5 and 6 must ignore drops; view 6 still registers as a drop target.
        Run("drop 5 52 1 \"Refused\"", "drop 6 52 1 \"Refused\"");
        Assert.Empty(Items(5));
        Assert.True(W(6).dropTarget);
    }

    [Fact]
    public void HtmlWindowsNavigateMoveOffScreenAndFitTheirChild()
    {
        // The command moves window 29 off screen to x -100 and sets its fields at 280 and 272.
        // Input 0x1000200 carries 256 in the high word and 512 in the low word, and the child
        // window 30 must be fitted to 512 by 256.
        Run("29 273 32783 0",
            Check(() => Assert.Equal((-100, 1, 400), (W(29).x, Field(29, 280), Field(29, 236 + 36)))),
            "29 5 0 0x1000200");
        Assert.Equal((512, 256), (W(30).cx, W(30).cy));
        Module1.DrmHtmlNavigate((CDRMHtml*)W(6).obj, Module1.ArenaString("http://localhost/news"));
        Assert.Equal("http://localhost/news", W(6).text);
    }

    [Fact]
    public void PlayerButtonPflWindowAndRecorderHandleTheirMessages()
    {
        // A 148-byte block set up as an active stream: the int at 12 is 1 and the event handle is
        // at 140. The recorder holds its address at offset 120, so its message must store 77 at
        // offset 144 and signal the event.
        var stream = (byte*)Module1.@new(148);
        Run(Check(() =>
            {
                *(int*)(stream + 12) = 1;
                *(int*)(stream + 140) = Module1.CreateEvent(0, 0);
                *(int*)(W(34).obj + 120) = (int)stream;
            }),
            "33 256 32 0", Check(() => Assert.Equal(0, Module1.SendMessageA(33, 0xF2, 0, 0))),
            "33 256 65 0", "33 257 65 0", "33 7 0 0", "31 274 0xF120 0", "34 1025 0 77", "34 275 1 0");
        Assert.True(W(31).visible);
        Assert.Equal(77u, *(uint*)(stream + 144));
        Assert.True(((EventWaitHandle)Module1.kernelObjects[*(int*)(stream + 140)]).WaitOne(0));
        Assert.Equal(10, W(32).limit);
    }

    [Fact]
    public void PaintingWrappersWorkOnTheWindowsDevice()
    {
        Run();
        tagPAINTSTRUCT ps;
        var wnd = (CWnd*)W(6).obj;
        CDC* dc = Module1.WndBeginPaint(wnd, &ps), memory = (CDC*)Module1.@new(16);
        var bitmap = (CBitmap*)Module1.@new(8);
        Assert.Equal(400, ps.rcPaint.right);
        // `&` evaluates both creations, and the result is 1 only if both return 1.
        Assert.Equal(1, Module1.DcCreateCompatibleDC(memory, dc) & Module1.BitmapCreateCompatibleBitmap(bitmap, dc, 8, 8));
        // The first select returns the previously selected object; the second must return the
        // bitmap selected by the first.
        Assert.True(Module1.DcSelectObject(memory, bitmap) != null && Module1.DcSelectObject(memory, bitmap) == bitmap);
        Assert.Equal(1, Module1.DcBitBlt(dc, 0, 0, 8, 8, memory, 0, 0, 0xCC0020));
        Module1.WndEndPaint(wnd, &ps);
        // After `EndPaint` the paint device must no longer draw, so the same copy returns 0.
        Assert.Equal(0, Module1.DcBitBlt(dc, 0, 0, 8, 8, memory, 0, 0, 0xCC0020));
        Assert.Equal(1, Module1.BitmapLoad(bitmap, 130));
    }
}
