/*
 * The tests drive the editor window through its menu items, toolbar buttons, right-click menu and
 * key handlers, each inside Editor.Run, which starts a child process whose command line is Run's
 * args and shows the editor there as the program does. Private controls and methods are reached by
 * field or method name through Get, Call, Press, Key, Shortcut and Type. Assertions read back the
 * text box, the labels and the captions that Editor.Dialogs collected from modal windows.
 * Editor.Answer chooses each answer; when it is unset, each modal window is closed as its close
 * button would close it. A test method runs again in the child, so files written at its start by
 * TestFiles land at the same temporary path in both processes.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests;

public class EditorTests
{
    [Fact]
    public void StartShowsToolbarImagesIconAndCounters()
    {
        Editor.Run(editor =>
        {
            Assert.NotNull(editor.Icon);
            Assert.NotNull(editor.Get<ToolStripButton>("BoldButton").Image);
            Assert.NotNull(editor.Get<ToolStripButton>("undoToolStripButton").Image);
            Assert.Equal("Line: 1  Column: 1  Position: 1", editor.Get<Label>("PositionLabel").Text);
            Assert.Equal("Lines: 0  Length: 0", editor.Get<Label>("LengthLabel").Text);
        });
    }

    [Fact]
    public void ManualOpensFromF1MenuAndToolbar()
    {
        Editor.Run(editor =>
        {
            // Shortcut goes through the text box's ProcessCmdKey, which is where a menu item's F1
            // shortcut is matched; a true result means a shortcut took the key.
            Assert.True(editor.Shortcut(Keys.F1));
            editor.Press("manualToolStripMenuItem");
            editor.Press("helpToolStripButton");

            var manuals = Application.OpenForms.OfType<NTEditor.Manual>().ToList();
            // Each of the three routes opens a Manual window of its own, so all three are still
            // open together.
            Assert.Equal(3, manuals.Count);
            // The manual is looked for beside the program; no message is expected while it is
            // present.
            string file = Path.Combine(Application.StartupPath, "Manual.html");
            // Mono's WebBrowser has no engine and keeps no Url: a path that named no file, or a
            // Uri that did not parse, would have shown a message.
            Assert.Empty(Editor.Dialogs);

            // Without moves the file aside only for the duration of this press, and its finally
            // puts it back even if the press throws.
            TestFiles.Without(file, () => editor.Press("manualToolStripMenuItem"));
            Assert.Equal(["Manual File Missing"], Editor.Dialogs);
        });
    }

    [Fact]
    public void OpenWithNightRunsNight2OnATempFileAndDeletesIt()
    {
        Editor.Run(editor =>
        {
            // The text is set directly and F5 goes through the form's OnKeyDown; the new temp file
            // is found by comparing the tmp*.tmp listing taken before the key with the one taken
            // after it.
            editor.Get<RichTextBox>("Input").Text = ":red:hello:reset:";
            string[] before = Directory.GetFiles(Path.GetTempPath(), "tmp*.tmp");

            Assert.True(editor.Key(Keys.F5));

            // night2's output is no terminal here, so it ends at once, and the editor deletes the file.
            string file = Assert.Single(Directory.GetFiles(Path.GetTempPath(), "tmp*.tmp").Except(before));
            // The temp file holds the text exactly, with the codes left for night2 to interpret.
            Assert.Equal(":red:hello:reset:", File.ReadAllText(file));
            // Deletion happens only after night2 ends, so the test polls every 50 ms for up to 20
            // seconds instead of checking once.
            for (int waited = 0; File.Exists(file) && waited < 20000; waited += 50)
            {
                Thread.Sleep(50);
            }
            Assert.False(File.Exists(file));
            Assert.Empty(Editor.Dialogs);

            // With night2.exe moved out of the startup folder, F5 shows a message instead of
            // starting anything.
            TestFiles.Without(Path.Combine(Application.StartupPath, "night2.exe"), () => editor.Key(Keys.F5));
            Assert.Equal(["night2.exe File Missing"], Editor.Dialogs);
        });
    }

    [Fact]
    public void UndoRestoresTheTextBeforeEachChangeAndRedoBringsItBack()
    {
        Editor.Run(editor =>
        {
            RichTextBox input = editor.Get<RichTextBox>("Input");
            // Type makes one change per character, so "ab" and then the Bold code leave three undo
            // steps.
            editor.Type("ab");
            editor.Press("BoldButton");

            // The first undo removes the whole ":bold:" code as one step, and each later undo
            // removes one typed character.
            Assert.True(editor.Shortcut(Keys.Control | Keys.Z));
            Assert.Equal("ab", input.Text);
            editor.Press("undoToolStripMenuItem");
            Assert.Equal("a", input.Text);
            editor.Press("undoToolStripButton");
            Assert.Equal("", input.Text);
            Assert.True(editor.Shortcut(Keys.Control | Keys.Y));
            Assert.Equal("a", input.Text);
            editor.Press("RedoContextMenuItem");
            Assert.Equal("ab", input.Text);
            editor.Press("UndoContextMenuItem");
            Assert.Equal("a", input.Text);
            // The text is "a" here, so the first undo empties it and the second finds nothing left
            // to undo and leaves the text empty.
            editor.Press("undoToolStripMenuItem");
            editor.Press("undoToolStripMenuItem");
            Assert.Equal("", input.Text);
        });
    }

    [Fact]
    public void FileNamedOnTheCommandLineOpens()
    {
        // The file's name becomes the child's command line, and the editor's Load opens it.
        string file = TestFiles.Write("opened.nt", ":red:a\nb");

        Editor.Run(editor =>
        {
            // The text box may hold line ends as "\r\n", so they are folded to "\n" before
            // comparing.
            Assert.Equal(":red:a\nb", editor.Get<RichTextBox>("Input").Text.Replace("\r\n", "\n"));
            Assert.Equal($"Opened file {file} (us-ascii)", editor.Get<Label>("Status").Text);
            Assert.Equal("Saved", editor.Get<ToolStripLabel>("SaveStateLabel").Text);
            Assert.Empty(Editor.Dialogs);
        }, file);
        // Each Run is a new process, so Dialogs starts empty in each one; a folder's path gives
        // File Error and a path that does not exist gives Load Error.
        Editor.Run(editor => Assert.Equal(["File Error"], Editor.Dialogs), Path.GetTempPath());
        Editor.Run(editor => Assert.Equal(["Load Error"], Editor.Dialogs), "/no/such/file.nt");
    }

    [Fact]
    public void NewAsksToSaveAChangeFirstThenClears()
    {
        string file = TestFiles.Write("new.nt", "old");

        Editor.Run(editor =>
        {
            RichTextBox input = editor.Get<RichTextBox>("Input");
            // The caret starts at 0, so the typed "x" goes before the loaded text and gives
            // "xold".
            editor.Type("x");
            Assert.Equal("Unsaved", editor.Get<ToolStripLabel>("SaveStateLabel").Text);

            // With no Answer set, the Unsaved Changes question is closed without a choice, and New
            // leaves the text as it was.
            editor.Press("newToolStripButton");
            Assert.Equal(["Unsaved Changes"], Editor.Dialogs);
            Assert.Equal("xold", input.Text);

            // No discards the change: the text is cleared, the file becomes "untitled", the state
            // reads Saved and the file on disk still holds "old".
            Editor.Answer = question => question.DialogResult = DialogResult.No;
            editor.Press("newToolStripMenuItem");
            Assert.Equal("", input.Text);
            Assert.Equal("untitled", NTEditor.NTEditor.State.CurrentFile);
            Assert.Equal("Saved", editor.Get<ToolStripLabel>("SaveStateLabel").Text);
            Assert.Equal("old", File.ReadAllText(file));
        }, file);
        // No file is named this time, so answering Yes opens the Save File window; closing that
        // window keeps the text.
        Editor.Run(editor =>
        {
            editor.Type("x");
            Editor.Answer = question => { if (question.Text == "Unsaved Changes") question.DialogResult = DialogResult.Yes; };

            editor.Press("newToolStripMenuItem");
            Assert.Equal(["Unsaved Changes", "Save File"], Editor.Dialogs);
            Assert.Equal("x", editor.Get<RichTextBox>("Input").Text);
        });
    }

    [Fact]
    public void SaveWritesTheNamedFile()
    {
        string file = TestFiles.Write("saved.nt", "");

        Editor.Run(editor =>
        {
            editor.Type("ab");
            // Ctrl+S writes to the file opened from the command line without showing a window.
            Assert.True(editor.Shortcut(Keys.Control | Keys.S));
            Assert.Equal("ab", File.ReadAllText(file));
            Assert.Equal("Saved " + file, editor.Get<Label>("Status").Text);
            Assert.Equal("Saved", editor.Get<ToolStripLabel>("SaveStateLabel").Text);

            editor.Type("c");
            // PerformButtonClick runs the split button's own button part, which saves in the same
            // way.
            editor.Get<ToolStripSplitButton>("saveToolStripButton").PerformButtonClick();
            Assert.Equal(3, File.ReadAllText(file).Length);
            Assert.Empty(Editor.Dialogs);

            string other = TestFiles.Path("saved-as.nt");
            // Deleted first so that the assertions read only what this run writes.
            File.Delete(other);
            editor.Get<SaveFileDialog>("SaveFile").FileName = other;
            // The Save File window is answered by clicking its accept button, so it saves to the
            // FileName preset just above.
            Editor.Answer = dialog => dialog.AcceptButton.PerformClick();
            Assert.True(editor.Shortcut(Keys.Control | Keys.Shift | Keys.S));
            Assert.Equal("Saved as " + other, editor.Get<Label>("Status").Text);
            editor.Type("d");
            // After Save As, Ctrl+S writes to the new file without asking again, and the first
            // file keeps its three characters.
            Assert.True(editor.Shortcut(Keys.Control | Keys.S));
            Assert.Equal(["Save File"], Editor.Dialogs);
            Assert.Equal(4, File.ReadAllText(other).Length);
            Assert.Equal(3, File.ReadAllText(file).Length);
        }, file);
    }

    [Fact]
    public void EncodingAndEndOfLineChoicesChangeTheNextWriteAndRead()
    {
        string file = TestFiles.Write("encoded.nt", "");
        string utf8 = TestFiles.Write("utf8.nt", "é");

        Editor.Run(editor =>
        {
            // Windows' text box holds lines as "\n"; Mono's keeps what it is given.
            editor.Get<RichTextBox>("Input").Text = "é\nb";
            // Call finds a private method by its name and argument types, which is Save with no
            // arguments here.
            editor.Call("Save");
            // The default is ASCII with "\n" line ends, so "é" is written as "?".
            Assert.Equal("?\nb"u8.ToArray(), File.ReadAllBytes(file));

            // Choosing UTF-8 and CRLF unchecks ASCII and LF, as the next two assertions show.
            editor.Press("uTF8ToolStripMenuItem");
            editor.Press("cRLFWindowsToolStripMenuItem");
            Assert.False(editor.Get<ToolStripMenuItem>("aSCIIToolStripMenuItem").Checked);
            Assert.False(editor.Get<ToolStripMenuItem>("lFLinuxToolStripMenuItem").Checked);
            editor.Call("Save");
            // UTF-8 writes a byte order mark first, then "é" as two bytes, and the line end
            // becomes "\r\n".
            Assert.Equal("\uFEFFé\r\nb"u8.ToArray(), File.ReadAllBytes(file));

            editor.Call("Open", utf8);
            Assert.Equal("é", editor.Get<RichTextBox>("Input").Text);
            editor.Press("aSCIIToolStripMenuItem");
            editor.Press("lFLinuxToolStripMenuItem");
            Assert.False(editor.Get<ToolStripMenuItem>("uTF8ToolStripMenuItem").Checked);
            Assert.False(editor.Get<ToolStripMenuItem>("cRLFWindowsToolStripMenuItem").Checked);
            // Read as ASCII, each of the two UTF-8 bytes of "é" becomes "?", which gives "??".
            editor.Call("Open", utf8);
            Assert.Equal("??", editor.Get<RichTextBox>("Input").Text);
        }, file);
    }

    [Fact]
    public void ReadOnlyFileOpensReadOnlyAsUtf8AndSaveRefusesIt()
    {
        string file = TestFiles.Path("readonly.nt");
        // The test method also runs in the child; only the host makes the file ready, so the child
        // finds it already written and read-only.
        if (!Editor.InChild)
        {
            if (File.Exists(file))
            {
                // A file left behind by an earlier run may still be read-only, so it is made
                // writable before it is rewritten.
                TestFiles.ReadOnly(file, false);
            }
            File.WriteAllText(file, "é");
            TestFiles.ReadOnly(file, true);
        }
        try
        {
            Editor.Run(editor =>
            {
                RichTextBox input = editor.Get<RichTextBox>("Input");
                // The file is read as UTF-8, so "é" comes back whole even though ASCII is the
                // default.
                Assert.Equal("é", input.Text);
                Assert.True(input.ReadOnly);
                Assert.StartsWith("Opened read-only file " + file, editor.Get<Label>("Status").Text);

                // Ctrl+S is still taken, but saving to the read-only file shows Save Error.
                Assert.True(editor.Shortcut(Keys.Control | Keys.S));
                Assert.Equal(["Save Error"], Editor.Dialogs);
            }, file);
        }
        finally
        {
            if (!Editor.InChild)
            {
                // The host makes the file writable again even when the run failed, so the next run
                // can rewrite it.
                TestFiles.ReadOnly(file, false);
            }
        }
        // The contents are unchanged, because the refused save wrote nothing.
        Assert.Equal("é", File.ReadAllText(file));
    }

    [Fact]
    public void SelectAllCutCopyAndPasteFromMenuToolbarAndRightClickMenu()
    {
        Editor.Run(editor =>
        {
            RichTextBox input = editor.Get<RichTextBox>("Input");
            // Mono's clipboard ends text copied from a RichTextBox with a line end.
            string Text() => input.Text.TrimEnd('\n');
            input.Text = "one two";

            editor.Press("selectAllToolStripMenuItem");
            Assert.Equal("one two", input.SelectedText);
            editor.Press("copyToolStripButton");
            // With the caret at 7 and "one two" copied, pasting appends the copy and gives "one
            // twoone two".
            input.Select(7, 0);
            editor.Press("PasteContextMenuItem");
            Assert.Equal("one twoone two", Text());

            // Cutting "one " (four characters) leaves "twoone two"; pasting it over the whole text
            // leaves "one " with its trailing space, which TrimEnd removes.
            input.Select(0, 4);
            editor.Press("cutToolStripMenuItem");
            Assert.Equal("twoone two", Text());
            editor.Press("SelectAllContextMenuItem");
            editor.Press("pasteToolStripMenuItem");
            Assert.Equal("one", Text().TrimEnd());

            editor.Press("selectAllToolStripButton");
            editor.Press("CutContextMenuItem");
            Assert.Equal("", input.Text);
            editor.Press("pasteToolStripButton");
            Assert.Equal("one", Text().TrimEnd());

            // The right-click Copy puts "two" on the clipboard, and Ctrl+V pastes it into the
            // emptied box.
            input.Text = "two";
            input.Select(0, 3);
            editor.Press("CopyContextMenuItem");
            input.Text = "";
            Assert.True(editor.Shortcut(Keys.Control | Keys.V));
            Assert.Equal("two", Text());
        });
    }

    [Fact]
    public void AlwaysOnTopAndWordWrapToggle()
    {
        Editor.Run(editor =>
        {
            RichTextBox input = editor.Get<RichTextBox>("Input");

            editor.Press("alwaysOnTopToolStripMenuItem");
            editor.Press("wordWrapToolStripMenuItem");
            Assert.True(editor.TopMost);
            Assert.True(input.WordWrap);
            // Word wrap keeps only the vertical scroll bar, and turning it off brings back both
            // scroll bars.
            Assert.Equal(RichTextBoxScrollBars.Vertical, input.ScrollBars);

            editor.Press("alwaysOnTopToolStripMenuItem");
            editor.Press("wordWrapToolStripMenuItem");
            Assert.False(editor.TopMost);
            Assert.False(input.WordWrap);
            Assert.Equal(RichTextBoxScrollBars.Both, input.ScrollBars);
        });
    }

    [Fact]
    public void ShowTooltipsTogglesBothToolbars()
    {
        Editor.Run(editor =>
        {
            // Tooltips start out shown, and one menu item switches them on both toolbars together.
            editor.Press("showTooltipsToolStripMenuItem");
            Assert.False(editor.Get<ToolStrip>("FileToolbar").ShowItemToolTips);
            Assert.False(editor.Get<ToolStrip>("NightCodeToolbar").ShowItemToolTips);

            editor.Press("showTooltipsToolStripMenuItem");
            Assert.True(editor.Get<ToolStrip>("FileToolbar").ShowItemToolTips);
            Assert.True(editor.Get<ToolStrip>("NightCodeToolbar").ShowItemToolTips);
        });
    }

    [Fact]
    public void AboutShowsTheProgramsDetails()
    {
        Editor.Run(editor =>
        {
            string[] labels = null;
            // Answer reads the About window's label texts before the window is closed; they are
            // compared in the order of its Controls collection.
            Editor.Answer = about => labels = about.Controls.OfType<Label>().Select(label => label.Text).ToArray();
            editor.Press("aboutNTEditorToolStripMenuItem");

            Assert.Equal(["About NT Editor"], Editor.Dialogs);
            Assert.Equal(
                ["Copyright © Vendor, 2026.\nAll Rights Reserved.", "https://www.vendor.example", "Alex Sample <alex@vendor.example>",
                 "Night2 Text Editor", "Version 2.4", "NT Editor"],
                labels);
        });
    }

    [Fact]
    public void EachCodeButtonAndColourItemInsertsItsCode()
    {
        string[] colours = ["black", "red", "green", "yellow", "blue", "purple", "cyan", "white"];
        // Foreground items are named after the colour and insert ":red:" and so on; background
        // items capitalise the colour, as in "bgRedToolStripMenuItem", but insert it in lower
        // case, as in ":bgred:". With the 19 buttons that makes 35 cases.
        var items = colours.Select(colour => (colour + "ToolStripMenuItem", $":{colour}:"))
            .Concat(colours.Select(colour => ("bg" + char.ToUpper(colour[0]) + colour.Substring(1) + "ToolStripMenuItem", $":bg{colour}:")))
            .Concat([
                ("BoldButton", ":bold:"), ("ItalicButton", ":italic:"), ("UnderlineButton", ":underline:"), ("ResetButton", ":reset:"),
                ("StrikeButton", ":strike:"), ("FaintButton", ":faint:"), ("ReverseButton", ":reverse:"), ("CenterButton", ":center:"),
                ("BoxButton", ":box:"), ("NewlineButton", ":newline:"), ("NoneButton", ":none:"), ("ClearButton", ":clear:"),
                ("CursorButton", ":cursor:"), ("StartButton", ":start:"), ("RestoreButton", ":restore:"), ("UpButton", ":up:"),
                ("DownButton", ":down:"), ("LeftButton", ":left:"), ("RightButton", ":right:")]);

        Editor.Run(editor =>
        {
            RichTextBox input = editor.Get<RichTextBox>("Input");
            foreach (var (item, code) in items)
            {
                // The box is emptied before each press, so with no selection the text is the code
                // alone, with no closing code added.
                input.Text = "";
                editor.Press(item);
                Assert.Equal(code, input.Text);
            }
        });
    }

    [Fact]
    public void EachHotkeyInsertsItsCode()
    {
        Keys[] digits = [Keys.D1, Keys.D2, Keys.D3, Keys.D4, Keys.D5, Keys.D6, Keys.D7, Keys.D8, Keys.D9];
        string[] colours = ["black", "red", "green", "yellow", "blue", "purple", "cyan", "white"];
        // Zip pairs the digits 1 to 9 with nine codes each: eight colours and then ":clear:" for
        // Ctrl, and eight background colours and then ":cursor:" for Ctrl+Shift.
        var hotkeys = digits.Zip(colours.Select(colour => $":{colour}:").Append(":clear:"), (digit, code) => (Keys.Control | digit, code))
            .Concat(digits.Zip(colours.Select(colour => $":bg{colour}:").Append(":cursor:"), (digit, code) => (Keys.Control | Keys.Shift | digit, code)))
            .Concat([
                (Keys.Control | Keys.D0, ":reset:"), (Keys.Control | Keys.B, ":bold:"), (Keys.Control | Keys.I, ":italic:"),
                (Keys.Control | Keys.U, ":underline:"), (Keys.Control | Keys.K, ":strike:"), (Keys.Control | Keys.F, ":faint:"),
                (Keys.Control | Keys.R, ":reverse:"), (Keys.Control | Keys.T, ":center:"), (Keys.Control | Keys.Q, ":start:"),
                (Keys.Control | Keys.W, ":restore:"), (Keys.Control | Keys.E, ":none:"), (Keys.Control | Keys.N, ":newline:"),
                (Keys.Control | Keys.M, ":box:"), (Keys.Control | Keys.Shift | Keys.Up, ":up:"), (Keys.Control | Keys.Shift | Keys.Down, ":down:"),
                (Keys.Control | Keys.Shift | Keys.Left, ":left:"), (Keys.Control | Keys.Shift | Keys.Right, ":right:")]);

        Editor.Run(editor =>
        {
            RichTextBox input = editor.Get<RichTextBox>("Input");
            foreach (var (keys, code) in hotkeys)
            {
                input.Text = "";
                Assert.True(editor.Key(keys), keys.ToString());
                Assert.Equal(code, input.Text);
            }
            // Ctrl+G is not a hotkey, so Key reports it as not handled and the ":right:" left by
            // the last case stays.
            Assert.False(editor.Key(Keys.Control | Keys.G));
            Assert.Equal(":right:", input.Text);
        });
    }

    [Fact]
    public void CodeWrapsTheSelectionWithItsClosingCodeAndMovesTheCaretPastIt()
    {
        Editor.Run(editor =>
        {
            RichTextBox input = editor.Get<RichTextBox>("Input");
            void Wrap(string item, string expected)
            {
                input.Text = "abcdHi";
                // This selects "Hi". Colour codes close with ":reset:", Center and Box close with
                // their dotted codes, and Newline, Reset and Left go before the selection with
                // nothing closing it.
                input.Select(4, 2);
                editor.Press(item);
                Assert.Equal(expected, input.Text);
                // The caret ends at the end of the text with nothing selected: for
                // "abcd:red:Hi:reset:" that is 18.
                Assert.Equal((input.SelectionStart, input.SelectionLength), (expected.Length, 0));
            }

            Wrap("redToolStripMenuItem", "abcd:red:Hi:reset:");
            Wrap("CenterButton", "abcd:center:Hi:.center:");
            Wrap("BoxButton", "abcd:box:Hi:.box:");
            Wrap("NewlineButton", "abcd:newline:Hi");
            Wrap("ResetButton", "abcd:reset:Hi");
            Wrap("LeftButton", "abcd:left:Hi");

            input.Text = "0123456789";
            input.Select(4, 0);
            editor.Press("BoldButton");
            Assert.Equal("0123:bold:456789", input.Text);
            // With no selection, the caret moves past the inserted code: 4 plus the six characters
            // of ":bold:" gives 10.
            Assert.Equal(10, input.SelectionStart);
        });
    }

    [Fact]
    public void CodesShowInMediumPurpleAndOtherTextInBlack()
    {
        Editor.Run(editor =>
        {
            RichTextBox input = editor.Get<RichTextBox>("Input");
            editor.Type("a:red:b :x: :.box:");

            Color ColourAt(int index)
            {
                input.Select(index, 1);
                return input.SelectionColor;
            }
            Assert.Equal(Color.Black, ColourAt(0));
            // Characters 1 to 5 are ":red:". Characters 6 to 11 are "b :x: ", so ":x:" stays black
            // while the closing ":.box:" at 12 to 17 is highlighted.
            Assert.All(Enumerable.Range(1, 5), index => Assert.Equal(Color.MediumPurple, ColourAt(index)));
            Assert.All(Enumerable.Range(6, 6), index => Assert.Equal(Color.Black, ColourAt(index)));
            Assert.All(Enumerable.Range(12, 6), index => Assert.Equal(Color.MediumPurple, ColourAt(index)));
        });
    }

    [Fact]
    public void CountersFollowTheCaretAndTheText()
    {
        Editor.Run(editor =>
        {
            RichTextBox input = editor.Get<RichTextBox>("Input");
            editor.Type("ab\ncde");
            input.Select(4, 0);

            Assert.Equal("Line: 2  Column: 2  Position: 5", editor.Get<Label>("PositionLabel").Text);
            // The "\n" counts as one character, so "ab\ncde" has a length of 6.
            Assert.Equal("Lines: 2  Length: 6", editor.Get<Label>("LengthLabel").Text);
        });
    }

    [Fact]
    public void ClosingWithUnsavedChangesAsksAndCancelKeepsTheWindow()
    {
        Editor.Run(editor =>
        {
            editor.Type("x");
            // The question is closed without a choice, so the window stays open.
            editor.Close();
            Assert.Equal(["Unsaved Changes"], Editor.Dialogs);
            Assert.True(editor.Visible);

            // Yes opens Save File for the untitled text, and closing that window cancels the
            // close.
            Editor.Answer = question => { if (question.Text == "Unsaved Changes") question.DialogResult = DialogResult.Yes; };
            editor.Close();
            Assert.Equal(["Unsaved Changes", "Unsaved Changes", "Save File"], Editor.Dialogs);
            Assert.True(editor.Visible);

            Editor.Answer = question => question.DialogResult = DialogResult.No;
            editor.Press("exitToolStripMenuItem");
            Assert.Equal(4, Editor.Dialogs.Count);
            // No lets Exit close the window without saving after one more question, four windows
            // in all.
            Assert.True(editor.IsDisposed);
        });
    }

    [Fact]
    public void BackspaceAtTheStartDoesNothing()
    {
        Editor.Run(editor =>
        {
            RichTextBox input = editor.Get<RichTextBox>("Input");
            input.Text = "ab";
            input.Select(0, 0);
            // With the caret at 0 and nothing selected, Backspace is marked handled and nothing
            // happens; at any other caret position, or with a selection, it is left to the text
            // box.
            Assert.True(editor.Key(Keys.Back));

            input.Select(1, 0);
            Assert.False(editor.Key(Keys.Back));
            input.Select(0, 1);
            Assert.False(editor.Key(Keys.Back));
        });
    }
}
