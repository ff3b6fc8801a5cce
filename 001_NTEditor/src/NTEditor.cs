/*
 * Runs a Windows Forms editor for Night markup. A RichTextBox holds the document, and toolbar
 * buttons, drop-downs and Ctrl hotkeys insert colon-delimited codes such as :bold: at the caret or
 * around the selection. Every modified change recolours those codes. Input_TextChanged pushes a
 * snapshot of the whole text and caret onto UndoStack after each edit, and Undo and Redo move
 * snapshots between the two stacks while a flag keeps the TextChanged they cause from being
 * recorded. The path, encoding and line-ending choice live in static State fields shared by New,
 * Open, Save and SaveAs, and the first three pass through the same unsaved-changes prompt. F5 or a
 * toolbar button writes the buffer to a temporary file and starts night2.exe from the program
 * folder on it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using NTEditor.Properties;


namespace NTEditor
{
    // Main application window.
    public class NTEditor : Form
    {
        // Stacks for undo and redo operations.
        private Stack<UndoPacket> UndoStack = new Stack<UndoPacket>();
        /// <summary>
        /// Undo fills this with the state it leaves behind, and Redo drains it. Input_TextChanged
        /// never clears it, so redo entries remain available after new typing.
        /// </summary>
        private Stack<UndoPacket> RedoStack = new Stack<UndoPacket>();

        // Helper booleans to prevent undo/redo from messing each other up.
        private bool UndoOperation = false;
        /// <summary>
        /// Each flag is raised just before Undo or Redo assigns Input.Text. Input_TextChanged sees
        /// the raised flag, skips its push and clears both flags. Without them every undo would
        /// record its own result as a fresh edit and could never step further back.
        /// </summary>
        private bool RedoOperation = false;

        // Designer components and controls.
        private IContainer components;
        /// <summary>
        /// Owns RightClickMenu, the one control built with this container, and is released in
        /// Dispose.
        /// </summary>
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem encodingToolStripMenuItem;
        private ToolStripMenuItem aSCIIToolStripMenuItem;
        private ToolStripMenuItem uTF8ToolStripMenuItem;
        private ToolStripMenuItem endOfLineToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem undoToolStripMenuItem;
        private ToolStripMenuItem redoToolStripMenuItem;
        private ToolStripMenuItem selectAllToolStripMenuItem;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem alwaysOnTopToolStripMenuItem;
        private ToolStripMenuItem wordWrapToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem showTooltipsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem manualToolStripMenuItem;
        private ToolStripMenuItem aboutNTEditorToolStripMenuItem;
        private ToolStrip FileToolbar;
        private ToolStripButton newToolStripButton;
        private ToolStripButton openToolStripButton;
        private ToolStripSeparator toolStripSeparator;
        private ToolStripButton selectAllToolStripButton;
        private ToolStripButton cutToolStripButton;
        private ToolStripButton copyToolStripButton;
        private ToolStripButton pasteToolStripButton;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton helpToolStripButton;
        private ToolStripSeparator toolStripSeparator5;
        /// <summary>
        /// Its text doubles as state. Input_TextChanged sets "Unsaved", a successful save, open or
        /// New sets "Saved", and NTEditor_FormClosing reads it back alongside Input.Modified.
        /// </summary>
        private ToolStripLabel SaveStateLabel;
        private ToolStripSplitButton saveToolStripButton;
        /// <summary>
        /// Input_TextChanged sets Enabled on this item and on saveToolStripMenuItem whenever a
        /// modified edit arrives.
        /// </summary>
        private ToolStripMenuItem saveToolStripButtonMenuItem;
        private ToolStripMenuItem saveAsToolStripButtonMenuItem;
        private ToolStrip NightCodeToolbar;
        private ToolStripDropDownButton foregroundColorToolStripButton;
        private ToolStripMenuItem blackToolStripMenuItem;
        private ToolStripMenuItem redToolStripMenuItem;
        private ToolStripMenuItem greenToolStripMenuItem;
        private ToolStripMenuItem yellowToolStripMenuItem;
        private ToolStripMenuItem blueToolStripMenuItem;
        private ToolStripMenuItem purpleToolStripMenuItem;
        private ToolStripMenuItem cyanToolStripMenuItem;
        private ToolStripMenuItem whiteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripDropDownButton backgroundColorToolStripButton;
        private ToolStripMenuItem bgBlackToolStripMenuItem;
        private ToolStripMenuItem bgRedToolStripMenuItem;
        private ToolStripMenuItem bgGreenToolStripMenuItem;
        private ToolStripMenuItem bgYellowToolStripMenuItem;
        private ToolStripMenuItem bgBlueToolStripMenuItem;
        private ToolStripMenuItem bgPurpleToolStripMenuItem;
        private ToolStripMenuItem bgCyanToolStripMenuItem;
        private ToolStripMenuItem bgWhiteToolStripMenuItem;
        private ToolStripButton BoldButton;
        private ToolStripButton ItalicButton;
        private ToolStripButton UnderlineButton;
        private ToolStripButton StrikeButton;
        private ToolStripButton FaintButton;
        private ToolStripButton ReverseButton;
        private ToolStripButton CenterButton;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton BoxButton;
        private ToolStripButton NewlineButton;
        private ToolStripButton ResetButton;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton ClearButton;
        private ToolStripButton CursorButton;
        private ToolStripButton StartButton;
        private ToolStripButton RestoreButton;
        private ToolStripButton UpButton;
        private ToolStripButton DownButton;
        private ToolStripButton LeftButton;
        private ToolStripButton RightButton;
        private ToolStripButton NoneButton;
        private OpenFileDialog OpenFile;
        private SaveFileDialog SaveFile;
        /// <summary>
        /// The document itself. Its Text is the source for undo snapshots, highlighting, saving and
        /// the temporary file passed to night2.
        /// </summary>
        private RichTextBox Input;
        /// <summary>
        /// Shows the result of the last open or save until the next modified edit clears it.
        /// HighlightSyntax also moves focus here while it recolours.
        /// </summary>
        private Label Status;
        private ToolStripMenuItem lFLinuxToolStripMenuItem;
        /// <summary>
        /// Save and SaveAs read this item's Checked state at write time to decide whether each "\n"
        /// is written as "\r\n".
        /// </summary>
        private ToolStripMenuItem cRLFWindowsToolStripMenuItem;
        private ContextMenuStrip RightClickMenu;
        private ToolStripMenuItem UndoContextMenuItem;
        private ToolStripMenuItem RedoContextMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem SelectAllContextMenuItem;
        private ToolStripMenuItem CutContextMenuItem;
        private ToolStripMenuItem CopyContextMenuItem;
        private ToolStripMenuItem PasteContextMenuItem;
        private ToolStripSeparator toolStripSeparator10;
        private Label PositionLabel;
        private Label LengthLabel;
        /// <summary>
        /// Also triggered by F5 through OnKeyDown.
        /// </summary>
        private ToolStripButton OpenWithNightButton;
        private ToolStripButton undoToolStripButton;
        private ToolStripButton redoToolStripButton;


        public NTEditor()
        {
            // Only builds the controls and wires their events. Icons, program information and any
            // command-line file are applied later in NTEditor_Load, once the Load event fires.
            InitializeComponent();
        }


        // This function undoes a change, if any can be undone.
        private void Undo()
        {
            // Trace: a base "" entry plus typing a then b gives entries "", "a", "ab" with text
            // "ab". Undo pops the matching "ab", saves "ab" on RedoStack, and restores "a" with
            // caret 1 taken from that entry, leaving "" below. A second Undo finds "" differs from
            // "a", restores "", empties the stack and so pushes a fresh ("", 0). Any exception is
            // swallowed by the empty catch below.
            try
            {
                // If no items are available to be undone, then do nothing.
                if (UndoStack.Count == 0)
                {
                    return;
                }

                // If the item at the top of the stack is same as the current state, ignore it.
                // This happens when clicking buttons, the stack often has doubles.
                if (UndoStack.Peek().Text == Input.Text)
                {
                    // Input_TextChanged pushes the text as it is after each change, so right after
                    // an edit the top entry equals the current text. That entry is dropped, and the
                    // earlier state below it is restored.
                    UndoStack.Pop();
                }

                // If no items are available to be undone, then clear the undo flag and exit.
                if (UndoStack.Count == 0)
                {
                    // Reached when the only entry was the duplicate of the current text. Nothing
                    // older remains, so the text stays as it is and nothing goes onto RedoStack.
                    UndoOperation = false;
                    return;
                }

                // Set the flag so that the undo operation doesn't interfere with itself.
                UndoOperation = true;

                // Get the current state.
                RedoStack.Push(new UndoPacket(Input.Text, Input.SelectionStart));

                // Get the cursor position before undoing the last change.
                int pos = UndoStack.Peek().Position;

                // Restore the text contents from the undo stack and remove it.
                Input.Text = UndoStack.Pop().Text;

                // If the undo stack is empty, then push an empty packet.
                // This allows redos that were undone by a new typing operation to work.
                if (UndoStack.Count == 0)
                {
                    // Without this base entry, the next edit's snapshot would be the only entry.
                    // Undo would pop it as a duplicate and then find nothing left to restore.
                    UndoStack.Push(new UndoPacket("", 0));
                }

                // Mark the end of the undo operation.
                UndoOperation = false;

                // Move the cursor back to where the text was removed or added.
                Input.Select(pos, 0);
            }

            // Ignore errors raised while restoring the text.
            catch
            {

            }
        }


        // This function redoes a change, if any can be redone.
        private void Redo()
        {
            // Mirrors Undo. The current text goes onto UndoStack so a later Undo can come back to
            // it, then the newest RedoStack entry is restored with its stored caret. Continuing
            // the Undo trace, Redo pushes "a" and restores "ab" with the caret where it stood when
            // that Undo ran, so Undo and Redo can alternate without typing in between.
            try
            {
                // If no items are available to be redone, then do nothing.
                if (RedoStack.Count == 0)
                {
                    return;
                }

                // Set this flag so the redo operation doesn't interfere with itself.
                RedoOperation = true;

                // Handle multiple undo/redo without user input between actions.
                UndoStack.Push(new UndoPacket(Input.Text, Input.SelectionStart));

                // Get the cursor position before redoing the last change.
                int pos = RedoStack.Peek().Position;

                // Restore the text contents from the redo stack and remove it.
                Input.Text = RedoStack.Pop().Text;

                // Mark the end of the redo operation.
                RedoOperation = false;

                // Move the cursor forward to where the change was made.
                Input.Select(pos, 0);
            }

            // Ignore errors raised while restoring the text.
            catch
            {

            }
        }


        // Form initialization and file open.
        private void NTEditor_Load(object sender, EventArgs e)
        {
            // Replaces the icon set in InitializeComponent with the one from the project
            // resources.
            this.Icon = Resources.nt_editor_ico;

            // These assignments supply images for buttons that have none in the designer layout,
            // such as redo and select-all, and override the ones that do.
            undoToolStripButton.Image = Resources.undo;
            redoToolStripButton.Image = Resources.redo;
            selectAllToolStripButton.Image = Resources.select_all;
            CenterButton.Image = Resources.center;
            BoxButton.Image = Resources.box;
            NewlineButton.Image = Resources.newline;
            ClearButton.Image = Resources.clear;
            CursorButton.Image = Resources.cursor;
            StartButton.Image = Resources.start;
            RestoreButton.Image = Resources.restore;
            UpButton.Image = Resources.up;
            DownButton.Image = Resources.down;
            LeftButton.Image = Resources.left;
            RightButton.Image = Resources.right;
            NoneButton.Image = Resources.none;
            OpenWithNightButton.Image = Resources.open;

            // These are static values, null until this handler runs once at start-up.
            ProgramInformation.Name = "NT Editor";
            ProgramInformation.Description = "Night2 Text Editor";
            ProgramInformation.Version = "2.4";
            ProgramInformation.AuthorName = "Alex Sample";
            ProgramInformation.AuthorEmail = "alex@vendor.example";
            ProgramInformation.AuthorWebsite = "https://www.vendor.example";
            ProgramInformation.Copyright = "Copyright © Vendor, 2026.\nAll Rights Reserved.";

            // Any failure below, such as a missing path that makes File.GetAttributes throw, shows
            // a Load Error and returns. That return comes before the base undo entry is pushed and
            // before the counters are first filled.
            try
            {
                // This opens the file on the command line.
                string[] args = Environment.GetCommandLineArgs();

                // GetCommandLineArgs puts the executable path at index 0, so a file given on the
                // command line sits at index 1. Further arguments are ignored.
                if (args.Length > 1)
                {
                    // A directory is rejected with a message but still counts as a normal start,
                    // so the base undo entry below is pushed and the counters are filled.
                    if ((File.GetAttributes(args[1]) & FileAttributes.Directory) == FileAttributes.Directory)
                    {
                        MessageBox.Show(args[1] + " is a directory.", "File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        State.CurrentFile = args[1];
                        // Input.Modified is still false here, so Open(path) shows no save prompt
                        // before loading.
                        Open(State.CurrentFile);
                        // Cleared again after Open(path) returns, so the loaded file starts in the
                        // Saved state.
                        Input.Modified = false;
                    }
                }

                // Store a starting point for the undo buffer so an undo operation won't make an empty Input.
                UndoStack.Push(new UndoPacket("", 0));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Load Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Set the cursor at the beginning to ensure line 1, column 1 are shown.
            Input.Select(0, 0);

            // Update the line, column, and position counters.
            UpdatePositions();

            // Update the line and length counters.
            UpdateLength();
        }


        // A syntax highlighting system that finds and colors Night codes.
        private void HighlightSyntax()
        {
            // Pattern for locating Night codes.
            MatchCollection Matches = Regex.Matches(Input.Text, NightCode.SyntaxPattern);

            // Store the selection start and length in case the user had text selected.
            int OriginalSelectionStart = Input.SelectionStart;
            // The whole text is rescanned and recoloured on every modified change, so the work
            // grows with the document's length.
            int OriginalSelectionLength = Input.SelectionLength;
            // Black is used both to wipe old highlights and, once the selection is restored, as
            // the colour that newly typed text takes.
            Color OriginalColor = Color.Black;

            // Temporarily move focus from the Input to the status so the selection highlight doesn't show.
            Status.Focus();

            // Reset the color of all text.
            Input.SelectionStart = 0;
            // Selecting everything and setting one colour clears highlights left on codes that an
            // edit has since broken apart.
            Input.SelectionLength = Input.Text.Length;
            Input.SelectionColor = OriginalColor;

            // Highlight matching parts of the Input text box.
            foreach (Match M in Matches)
            {
                // Each match is recoloured by selecting exactly its span. For ":bold:hi:reset:"
                // the matches are index 0, length 6 and index 8, length 7, while "hi" stays black.
                Input.SelectionStart = M.Index;
                Input.SelectionLength = M.Length;
                Input.SelectionColor = Color.MediumPurple;
            }

            // Reset the selection start, length, and color.
            Input.SelectionStart = OriginalSelectionStart;
            // Every SelectionStart change raises SelectionChanged, which reruns the counters.
            // Restoring the user's selection last leaves them showing the real caret.
            Input.SelectionLength = OriginalSelectionLength;
            Input.SelectionColor = OriginalColor;

            // Restore focus to the text box.
            Input.Focus();
        }


        // Writes the Night code when a button is pressed.
        private void WriteCode(string Code)
        {
            // Saved first because the insert below replaces Input.Text, which loses the caret. The
            // final Select is computed from this value.
            int CursorPosition = Input.SelectionStart;

            // Selected Text
            if (Input.SelectionLength > 0)
            {
                // Codes in this list stand alone: wrapping a selection with one of them adds no
                // closing code after the text.
                List<string> ResetCodes = [
                    NightCode.Newline, NightCode.None, NightCode.Reset,
                    NightCode.Clear, NightCode.Cursor, NightCode.Start,
                    NightCode.Restore, NightCode.Up, NightCode.Down,
                    NightCode.Left, NightCode.Right];


                // Cut out the text that is selected.
                string SelectedText = Input.SelectedText;

                // Removing the selection leaves SelectionStart where it began, so the wrapped text
                // goes back in the same spot. This edit raises its own TextChanged, so undo
                // records one snapshot with the selection gone and another after the insert.
                Input.SelectedText = "";

                // Prepare a string to be added.
                string WrappedText = Code + SelectedText;

                // With "hi" selected, Bold gives ":bold:hi:reset:", Center gives
                // ":center:hi:.center:", Box gives ":box:hi:.box:", and Newline gives
                // ":newline:hi" with nothing after it.
                if (Code != NightCode.BeginCenter && Code != NightCode.BeginBox && Code != NightCode.Reset && !ResetCodes.Contains(Code))
                {
                    // Style and colour codes are closed with :reset:, which per its tooltip resets
                    // all active colour and style codes, not only the one just added.
                    WrappedText += NightCode.Reset;
                }
                else if (Code == NightCode.BeginCenter)
                {
                    // Center and box are closed with their matching end codes rather than :reset:.
                    WrappedText += NightCode.EndCenter;
                }
                else if (Code == NightCode.BeginBox)
                {
                    WrappedText += NightCode.EndBox;
                }

                // Add the inner text back along with the surrounding codes.
                Input.Text = Input.Text.Insert(Input.SelectionStart, WrappedText);

                // Move the text cursor forward.
                Input.Select(CursorPosition + WrappedText.Length, 0);
            }

            // Inserted Text At Cursor
            else
            {
                // With no selection only the bare code is inserted, even for :center: and :box:,
                // so the closing code is left for the user to add.
                Input.Text = Input.Text.Insert(Input.SelectionStart, Code);
                // The caret lands right after the code. For example, inserting ":bold:" at index 4
                // leaves the caret at 10.
                Input.Select(CursorPosition + Code.Length, 0);
            }
        }


        // Determines whether a file is read-only.
        private static bool IsReadOnlyFile(string path)
        {
            try
            {
                FileInfo FI = new FileInfo(path);

                // Looks only at the ReadOnly attribute bit. A file refused for other reasons
                // reaches File.WriteAllText and surfaces as that call's exception.
                if ((FI.Attributes & FileAttributes.ReadOnly) != 0)
                {
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                // A path that cannot be inspected counts as writable, so callers take the normal
                // read or write path and report that path's own error.
                return false;
            }
        }


        // Prompt the user to save their changes or discard them.
        private static DialogResult SaveBeforeClosing()
        {
            // Button3 is Cancel, so pressing Enter cancels. A document without a path is named
            // "untitled" in the question. Callers treat Yes as save-then-continue, No as discard
            // and Cancel as abort.
            return MessageBox.Show("Save " + Path.GetFileName(State.CurrentFile) + " before closing?", "Unsaved Changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button3);
        }


        // Open a new Input, asking the user to save unsaved changes if needed.
        private void New()
        {
            // None means no prompt was shown. Like No, it falls through both branches below and
            // the document is replaced.
            DialogResult Response = DialogResult.None;

            if (Input.Modified)
            {
                Response = SaveBeforeClosing();
            }

            if (Response == DialogResult.Yes)
            {
                Save();

                // A cancelled or failed save leaves Modified set, and the text is kept.
                if (Input.Modified)
                {
                    return;
                }
            }
            else if (Response == DialogResult.Cancel)
            {
                return;
            }

            try
            {
                // Reset to the sentinel so the next Save asks for a path through the dialog.
                State.CurrentFile = "untitled";
                // Clearing raises TextChanged, which pushes into the old UndoStack. Both stacks
                // are replaced just after, so that entry is discarded.
                Input.Clear();
                Input.Modified = false;
                SaveStateLabel.Text = "Saved";
                Status.Text = "";
                UndoStack = new Stack<UndoPacket>();
                RedoStack = new Stack<UndoPacket>();
                // A base entry, as in NTEditor_Load, so the first Undo after new typing has an
                // older state to restore.
                UndoStack.Push(new UndoPacket("", 0));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        // Open a file via ShowDialog(), asking the user to save unsaved changes if needed.
        private void Open()
        {
            // Same unsaved-changes handling as New: a failed or cancelled save stops the open.
            DialogResult Response = DialogResult.None;

            if (Input.Modified)
            {
                Response = SaveBeforeClosing();
            }

            if (Response == DialogResult.Yes)
            {
                Save();

                // A cancelled or failed save leaves Modified set, and the text is kept.
                if (Input.Modified)
                {
                    return;
                }
            }
            else if (Response == DialogResult.Cancel)
            {
                return;
            }

            try
            {
                // Cancelling the file dialog leaves the document, path and stacks untouched, even
                // after a Yes-save above.
                if (OpenFile.ShowDialog() == DialogResult.OK)
                {
                    State.CurrentFile = OpenFile.FileName;

                    // Read-only files are decoded as UTF-8 regardless of the Encoding menu, and
                    // the box is locked against edits.
                    if (IsReadOnlyFile(State.CurrentFile))
                    {
                        using (FileStream FS = File.OpenRead(State.CurrentFile))
                        {
                            byte[] Bytes = new byte[FS.Length];

                            FS.Read(Bytes, 0, (int)FS.Length);
                            FS.Close();

                            UTF8Encoding Converter = new UTF8Encoding(true);

                            Input.Text = Converter.GetString(Bytes);
                            // The writable branch sets ReadOnly back to false, so opening a normal
                            // file after a read-only one unlocks the box again.
                            Input.ReadOnly = true;
                            Status.Text = "Opened read-only file " + State.CurrentFile + " (" + Converter.WebName + ")";
                            Input.Modified = false;
                            SaveStateLabel.Text = "Saved";
                            Input.Select(0, 0);
                            // The stacks are replaced after Input.Text is set. The snapshot
                            // TextChanged pushed for the load goes away with the old stack, so
                            // undo can't bring back the previous document.
                            UndoStack = new Stack<UndoPacket>();
                            RedoStack = new Stack<UndoPacket>();
                        }
                    }
                    else
                    {
                        // File.ReadAllText still honours a byte-order mark, so the Encoding menu
                        // decides only for files without one.
                        Input.Text = File.ReadAllText(State.CurrentFile, State.FileEncoding);
                        Input.ReadOnly = false;
                        // WebName gives the encoding's standard name, such as "us-ascii" or
                        // "utf-8".
                        Status.Text = "Opened file " + State.CurrentFile + " (" + State.FileEncoding.WebName + ")";
                        Input.Modified = false;
                        SaveStateLabel.Text = "Saved";
                        Input.Select(0, 0);
                        UndoStack = new Stack<UndoPacket>();
                        RedoStack = new Stack<UndoPacket>();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Open Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        // Open a file without showing a dialog, asking the user to save unsaved changes if needed.
        private void Open(string path)
        {
            // Same prompt as Open(), but used for a command-line file and without the file dialog.
            DialogResult Response = DialogResult.None;

            if (Input.Modified)
            {
                Response = SaveBeforeClosing();
            }

            if (Response == DialogResult.Yes)
            {
                Save();
            }
            else if (Response == DialogResult.Cancel)
            {
                return;
            }

            try
            {
                State.CurrentFile = path;

                // Same read-only test as Open(); such files are decoded as UTF-8 and locked.
                if (IsReadOnlyFile(State.CurrentFile))
                {
                    using (FileStream FS = File.OpenRead(State.CurrentFile))
                    {
                        byte[] Bytes = new byte[FS.Length];

                        FS.Read(Bytes, 0, (int)FS.Length);
                        FS.Close();

                        UTF8Encoding Converter = new UTF8Encoding(true);

                        Input.Text = Converter.GetString(Bytes);
                        // Each assignment to Input.Text raises TextChanged, so the load and this
                        // line-break rewrite each push a snapshot. Both are dropped when the
                        // stacks are replaced below.
                        Input.Text = Input.Text.Replace("\n", "\r\n");
                        Input.ReadOnly = true;
                        Status.Text = "Opened read-only file " + State.CurrentFile + " (" + Converter.WebName + ")";
                        Input.Modified = false;
                        SaveStateLabel.Text = "Saved";
                        Input.Select(0, 0);
                        UndoStack = new Stack<UndoPacket>();
                        RedoStack = new Stack<UndoPacket>();
                    }
                }
                else
                {
                    Input.Text = File.ReadAllText(State.CurrentFile, State.FileEncoding);
                    Input.Text = Input.Text.Replace("\n", "\r\n");
                    Input.ReadOnly = false;
                    Status.Text = "Opened file " + State.CurrentFile + " (" + State.FileEncoding.WebName + ")";
                    Input.Modified = false;
                    SaveStateLabel.Text = "Saved";
                    Input.Select(0, 0);
                    UndoStack = new Stack<UndoPacket>();
                    RedoStack = new Stack<UndoPacket>();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Open Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        // Save a file without showing a dialog.
        private void Save()
        {
            // Attempts to save over read-only files will be blocked.
            if (State.CurrentFile != "untitled" && IsReadOnlyFile(State.CurrentFile))
            {
               MessageBox.Show(State.CurrentFile + " is a read-only file.", "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
               return;
            }

            try
            {
                // "untitled" is the sentinel from State and New. A document without a path goes
                // through the dialog; any other path is written straight back.
                if (State.CurrentFile == "untitled")
                {
                    // Cancelling the dialog writes nothing and leaves Modified set. That is how
                    // New, Open() and FormClosing tell that the save did not happen.
                    if (SaveFile.ShowDialog() == DialogResult.OK)
                    {
                        // CurrentFile changes before the write, so even if writing throws, later
                        // saves target the path just chosen.
                        State.CurrentFile = SaveFile.FileName;
                        // With CRLF checked, "a\nb" is written as "a\r\nb"; with LF the text goes
                        // out as the box holds it. Encoding.ASCII writes characters outside its
                        // range as '?', and with Encoding.UTF8, File.WriteAllText begins the file
                        // with a byte-order mark.
                        File.WriteAllText(State.CurrentFile, cRLFWindowsToolStripMenuItem.Checked == true ? Input.Text.Replace("\n", "\r\n") : Input.Text, State.FileEncoding);
                        // Clearing Modified and setting the label to Saved are the two signals
                        // FormClosing checks.
                        Input.Modified = false;
                        SaveStateLabel.Text = "Saved";
                        Status.Text = "Saved " + State.CurrentFile;
                    }
                }
                else
                {
                    File.WriteAllText(State.CurrentFile, cRLFWindowsToolStripMenuItem.Checked == true ? Input.Text.Replace("\n", "\r\n") : Input.Text, State.FileEncoding);
                    Input.Modified = false;
                    SaveStateLabel.Text = "Saved";
                    Status.Text = "Saved " + State.CurrentFile;
                }
            }
            catch (Exception ex)
            {
                // Errors leave Modified and the label unchanged, so the document still counts as
                // unsaved.
                MessageBox.Show(ex.Message, "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        // Save a file via ShowDialog().
        private void SaveAs()
        {
            try
            {
                // Always asks for a path. A target that can't be written reports through the catch
                // below.
                if (SaveFile.ShowDialog() == DialogResult.OK)
                {
                    // Writes before updating CurrentFile, so a failed write keeps later saves
                    // going to the previous path.
                    File.WriteAllText(SaveFile.FileName, cRLFWindowsToolStripMenuItem.Checked == true ? Input.Text.Replace("\n", "\r\n") : Input.Text, State.FileEncoding);
                    // Later saves go to the new file.
                    State.CurrentFile = SaveFile.FileName;
                    Input.Modified = false;
                    SaveStateLabel.Text = "Saved";
                    Status.Text = "Saved as " + SaveFile.FileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        // Update the line, column, and position counters.
        private void UpdatePositions()
        {
            string Line = (1 + Input.GetLineFromCharIndex(Input.SelectionStart)).ToString();
            string Column = (1 + Input.SelectionStart - Input.GetFirstCharIndexOfCurrentLine()).ToString();
            string Position = (1 + Input.SelectionStart).ToString();

            PositionLabel.Text = "Line: " + Line + "  Column: " + Column + "  Position: " + Position;
        }


        // Update the line and length counters.
        private void UpdateLength()
        {
            // For "ab\ncd" this shows Lines: 2 Length: 5. TextLength counts characters as the box
            // stores them.
            LengthLabel.Text = "Lines: " + Input.Lines.Length.ToString() + "  Length: " + Input.TextLength.ToString();
        }


        // File menu events.
        private void NewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Ctrl+N is not this item's shortcut; OnKeyDown maps it to the :newline: code instead.
            New();
        }


        // File menu events.
        private void OpenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Open();
        }


        // File menu events.
        private void SaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Save();
        }


        // File menu events.
        private void SaveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveAs();
        }


        // File menu events.
        private void ASCIIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Affects only later opens, saves and night2 runs. Text already in the box is not
            // re-read.
            aSCIIToolStripMenuItem.CheckState = CheckState.Checked;
            uTF8ToolStripMenuItem.CheckState = CheckState.Unchecked;
            State.FileEncoding = Encoding.ASCII;
        }


        // File menu events.
        private void UTF8ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The two encoding checks are kept mutually exclusive by hand in these handlers.
            uTF8ToolStripMenuItem.CheckState = CheckState.Checked;
            aSCIIToolStripMenuItem.CheckState = CheckState.Unchecked;
            State.FileEncoding = Encoding.UTF8;
        }


        // File menu events.
        private void LFLinuxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Save and SaveAs read cRLFWindowsToolStripMenuItem.Checked when writing, so this
            // choice applies from the next write on.
            lFLinuxToolStripMenuItem.CheckState = CheckState.Checked;
            cRLFWindowsToolStripMenuItem.CheckState = CheckState.Unchecked;
            State.EndOfLine = "LF";
        }


        // File menu events.
        private void CRLFWindowsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            cRLFWindowsToolStripMenuItem.CheckState = CheckState.Checked;
            lFLinuxToolStripMenuItem.CheckState = CheckState.Unchecked;
            State.EndOfLine = "CRLF";
        }


        // File menu events.
        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which runs the unsaved-changes prompt and may cancel the
            // exit.
            Close();
        }


        // Edit menu events.
        private void UndoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Also reached through the Ctrl+Z menu shortcut, and by the toolbar and context-menu
            // items that forward here.
            Undo();
        }


        // Edit menu events.
        private void RedoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Also reached through the Ctrl+Y menu shortcut and the forwarding toolbar and
            // context-menu items.
            Redo();
        }


        // Edit menu events.
        private void SelectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Input.SelectAll();
        }


        // Edit menu events.
        private void CutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Cut and Paste change the text like typing does, so Input_TextChanged records a
            // snapshot for undo.
            Input.Cut();
        }


        // Edit menu events.
        private void CopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Input.Copy();
        }


        // Edit menu events.
        private void PasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Input.Paste();
        }


        // View menu events.
        private void AlwaysOnTopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped the check when Click runs, so the new state is read
            // here.
            if (alwaysOnTopToolStripMenuItem.CheckState == CheckState.Checked)
            {
                TopMost = true;
            }
            else
            {
                TopMost = false;
            }
        }


        // View menu events.
        private void WordWrapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (wordWrapToolStripMenuItem.CheckState == CheckState.Checked)
            {
                // Wrapped lines never run wider than the box, so only the vertical scroll bar is
                // needed.
                Input.WordWrap = true;
                Input.ScrollBars = RichTextBoxScrollBars.Vertical;
            }
            else
            {
                Input.WordWrap = false;
                Input.ScrollBars = RichTextBoxScrollBars.Both;
            }
        }


        // Help menu events.
        private void ShowTooltipsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (showTooltipsToolStripMenuItem.CheckState == CheckState.Checked)
            {
                // Covers both toolbars at once; the check starts on, matching the designer's
                // default.
                FileToolbar.ShowItemToolTips = true;
                NightCodeToolbar.ShowItemToolTips = true;
            }
            else
            {
                FileToolbar.ShowItemToolTips = false;
                NightCodeToolbar.ShowItemToolTips = false;
            }
        }


        // Help menu events.
        private void ManualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each click opens another non-modal Manual window; no earlier window is tracked or
            // reused.
            Manual Manual = new Manual();
            Manual.Show();
        }


        // Help menu events.
        private void AboutNTEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using About About = new About();
            // Modal and owned by this form; the using declaration disposes it when the handler
            // ends.
            About.ShowDialog(this);
        }


        // Context menu events.
        private void UndoContextMenuItem_Click(object sender, EventArgs e)
        {
            // Forwarded through the Edit menu handler so every undo path shares one entry point.
            UndoToolStripMenuItem_Click(this, new EventArgs());
        }


        // Context menu events.
        private void RedoContextMenuItem_Click(object sender, EventArgs e)
        {
            RedoToolStripMenuItem_Click(this, new EventArgs());
        }


        // Context menu events.
        private void SelectAllContextMenuItem_Click(object sender, EventArgs e)
        {
            Input.SelectAll();
        }


        // Context menu events.
        private void CutContextMenuItem_Click(object sender, EventArgs e)
        {
            Input.Cut();
        }


        // Context menu events.
        private void CopyContextMenuItem_Click(object sender, EventArgs e)
        {
            Input.Copy();
        }


        // Context menu events.
        private void PasteContextMenuItem_Click(object sender, EventArgs e)
        {
            Input.Paste();
        }


        // Toolbar events.
        private void NewToolStripButton_Click(object sender, EventArgs e)
        {
            // Toolbar buttons forward to the matching menu handlers rather than calling New, Open
            // or Save directly.
            NewToolStripMenuItem_Click(this, new EventArgs());
        }


        // Toolbar events.
        private void OpenToolStripButton_Click(object sender, EventArgs e)
        {
            OpenToolStripMenuItem_Click(this, new EventArgs());
        }


        // Toolbar events (Save is clicked).
        private void SaveToolStripButton_ButtonClick(object sender, EventArgs e)
        {
            // ButtonClick fires for the main part of the split button; its drop-down items have
            // their own handlers below.
            SaveToolStripMenuItem_Click(this, new EventArgs());
        }


        // Toolbar events (Save).
        private void SaveToolStripButtonMenuItem_Click(object sender, EventArgs e)
        {
            SaveToolStripMenuItem_Click(this, new EventArgs());
        }


        // Toolbar events (Save As).
        private void SaveAsToolStripButtonMenuItem_Click(object sender, EventArgs e)
        {
            SaveAsToolStripMenuItem_Click(this, new EventArgs());
        }


        // Toolbar events.
        private void UndoToolStripButton_Click(object sender, EventArgs e)
        {
            UndoToolStripMenuItem_Click(this, new EventArgs());
        }


        // Toolbar events.
        private void RedoToolStripButton_Click(object sender, EventArgs e)
        {
            RedoToolStripMenuItem_Click(this, new EventArgs());
        }


        // Toolbar events.
        private void SelectAllToolStripButton_Click(object sender, EventArgs e)
        {
            Input.SelectAll();
        }


        // Toolbar events.
        private void CutToolStripButton_Click(object sender, EventArgs e)
        {
            Input.Cut();
        }


        // Toolbar events.
        private void CopyToolStripButton_Click(object sender, EventArgs e)
        {
            Input.Copy();
        }


        // Toolbar events.
        private void PasteToolStripButton_Click(object sender, EventArgs e)
        {
            Input.Paste();
        }


        // Toolbar events.
        private void HelpToolStripButton_Click(object sender, EventArgs e)
        {
            // F1 opens the same window through the Manual menu item's shortcut.
            ManualToolStripMenuItem_Click(this, new EventArgs());
        }


        // Open with Night
        private void OpenWithNightButton_Click(object sender, EventArgs e)
        {
            // Do not allow the Night interpreter to be opened if night2.exe cannot be found.
            if (!File.Exists(Path.Combine(Application.StartupPath, "night2.exe")))
            {
                MessageBox.Show("Required file 'night2.exe' was not found in the program directory.", "night2.exe File Missing", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Runs the current buffer, saved or not, written in the chosen encoding with no
            // line-ending conversion.
            try
            {
                // Save the text to a temporary file.
                string tmp_file = Path.GetTempFileName();
                // GetTempFileName creates a uniquely named empty file, which this write then
                // fills.
                File.WriteAllText(tmp_file, Input.Text, State.FileEncoding);

                // Run night2 pointed to the temporary file.
                Process p = new Process();

                // Without EnableRaisingEvents the Exited handler below would never run, and the
                // temporary file would stay.
                p.EnableRaisingEvents = true;
                p.StartInfo.UseShellExecute = true;
                p.StartInfo.FileName = Path.Combine(Application.StartupPath, "night2.exe");
                // Quotes keep a temporary path that contains spaces together as one argument.
                p.StartInfo.Arguments = "\"" + tmp_file + "\"";

                // When the night2 process ends, remove the temporary file and release the process.
                p.Exited += (_, _) => { File.Delete(tmp_file); p.Dispose(); };
                // Start returns at once and the editor does not wait. Exited runs on a thread-pool
                // thread, and the only work done there is the file delete and the dispose.
                p.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        // Foreground color drop-down item.
        private void BlackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Ctrl+1 also lands here. With "hi" selected the result is ":black:hi:reset:".
            WriteCode(NightCode.Foreground.Black);
        }


        // Foreground color drop-down item.
        private void RedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Also reached by Ctrl+2 through OnKeyDown.
            WriteCode(NightCode.Foreground.Red);
        }


        // Foreground color drop-down item.
        private void GreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Also reached by Ctrl+3 through OnKeyDown.
            WriteCode(NightCode.Foreground.Green);
        }


        // Foreground color drop-down item.
        private void YellowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Also reached by Ctrl+4 through OnKeyDown.
            WriteCode(NightCode.Foreground.Yellow);
        }


        // Foreground color drop-down item.
        private void BlueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Also reached by Ctrl+5 through OnKeyDown.
            WriteCode(NightCode.Foreground.Blue);
        }


        // Foreground color drop-down item.
        private void PurpleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Also reached by Ctrl+6 through OnKeyDown.
            WriteCode(NightCode.Foreground.Purple);
        }


        // Foreground color drop-down item.
        private void CyanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Also reached by Ctrl+7 through OnKeyDown.
            WriteCode(NightCode.Foreground.Cyan);
        }


        // Foreground color drop-down item.
        private void WhiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Also reached by Ctrl+8 through OnKeyDown.
            WriteCode(NightCode.Foreground.White);
        }


        // Background color drop-down item.
        private void BgBlackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Ctrl+Shift+1 also lands here. With "hi" selected the result is ":bgblack:hi:reset:".
            WriteCode(NightCode.Background.Black);
        }


        // Background color drop-down item.
        private void BgRedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Also reached by Ctrl+Shift+2 through OnKeyDown.
            WriteCode(NightCode.Background.Red);
        }


        // Background color drop-down item.
        private void BgGreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Also reached by Ctrl+Shift+3 through OnKeyDown.
            WriteCode(NightCode.Background.Green);
        }


        // Background color drop-down item.
        private void BgYellowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Also reached by Ctrl+Shift+4 through OnKeyDown.
            WriteCode(NightCode.Background.Yellow);
        }


        // Background color drop-down item.
        private void BgBlueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Also reached by Ctrl+Shift+5 through OnKeyDown.
            WriteCode(NightCode.Background.Blue);
        }


        // Background color drop-down item.
        private void BgPurpleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Also reached by Ctrl+Shift+6 through OnKeyDown.
            WriteCode(NightCode.Background.Purple);
        }


        // Background color drop-down item.
        private void BgCyanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Also reached by Ctrl+Shift+7 through OnKeyDown.
            WriteCode(NightCode.Background.Cyan);
        }


        // Background color drop-down item.
        private void BgWhiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Also reached by Ctrl+Shift+8 through OnKeyDown.
            WriteCode(NightCode.Background.White);
        }


        // Style button event.
        private void BoldButton_Click(object sender, EventArgs e)
        {
            // Also reached by Ctrl+B through OnKeyDown.
            WriteCode(NightCode.Bold);
        }


        // Style button event.
        private void ItalicButton_Click(object sender, EventArgs e)
        {
            WriteCode(NightCode.Italic);
        }


        // Style button event.
        private void UnderlineButton_Click(object sender, EventArgs e)
        {
            // Also reached by Ctrl+U through OnKeyDown.
            WriteCode(NightCode.Underline);
        }


        // Style button event.
        private void ResetButton_Click(object sender, EventArgs e)
        {
            // Reached by Ctrl+0 with or without Shift. Around a selection only the leading :reset:
            // is added, since Reset is in WriteCode's list of stand-alone codes.
            WriteCode(NightCode.Reset);
        }


        // Style button event.
        private void StrikeButton_Click(object sender, EventArgs e)
        {
            // Also reached by Ctrl+K through OnKeyDown.
            WriteCode(NightCode.Strikeout);
        }


        // Style button event.
        private void FaintButton_Click(object sender, EventArgs e)
        {
            // Also reached by Ctrl+F through OnKeyDown.
            WriteCode(NightCode.Faint);
        }


        // Style button event.
        private void ReverseButton_Click(object sender, EventArgs e)
        {
            // Also reached by Ctrl+R through OnKeyDown.
            WriteCode(NightCode.Reverse);
        }


        // Style button event.
        private void CenterButton_Click(object sender, EventArgs e)
        {
            // Reached by Ctrl+T. Around a selection WriteCode adds :.center: after the text.
            WriteCode(NightCode.BeginCenter);
        }


        // Style button event.
        private void BoxButton_Click(object sender, EventArgs e)
        {
            // Reached by Ctrl+M. Around a selection WriteCode adds :.box: after the text.
            WriteCode(NightCode.BeginBox);
        }


        // Style button event.
        private void NewlineButton_Click(object sender, EventArgs e)
        {
            // Reached by Ctrl+N. It inserts the :newline: code text, not a real line break in the
            // box.
            WriteCode(NightCode.Newline);
        }


        // Style button event.
        private void NoneButton_Click(object sender, EventArgs e)
        {
            // Also reached by Ctrl+E through OnKeyDown.
            WriteCode(NightCode.None);
        }


        // Style button event.
        private void ClearButton_Click(object sender, EventArgs e)
        {
            // Reached by Ctrl+9, which takes the ninth digit slot instead of a colour.
            WriteCode(NightCode.Clear);
        }


        // Style button event.
        private void CursorButton_Click(object sender, EventArgs e)
        {
            // Reached by Ctrl+Shift+9, the background-row counterpart of Ctrl+9.
            WriteCode(NightCode.Cursor);
        }


        // Style button event.
        private void StartButton_Click(object sender, EventArgs e)
        {
            // Also reached by Ctrl+Q through OnKeyDown.
            WriteCode(NightCode.Start);
        }


        // Style button event.
        private void RestoreButton_Click(object sender, EventArgs e)
        {
            // Also reached by Ctrl+W through OnKeyDown.
            WriteCode(NightCode.Restore);
        }


        // Style button event.
        private void UpButton_Click(object sender, EventArgs e)
        {
            // Also reached by Ctrl+Shift+Up through OnKeyDown.
            WriteCode(NightCode.Up);
        }


        // Style button event.
        private void DownButton_Click(object sender, EventArgs e)
        {
            // Also reached by Ctrl+Shift+Down through OnKeyDown.
            WriteCode(NightCode.Down);
        }


        // Style button event.
        private void LeftButton_Click(object sender, EventArgs e)
        {
            // Also reached by Ctrl+Shift+Left through OnKeyDown.
            WriteCode(NightCode.Left);
        }


        // Style button event.
        private void RightButton_Click(object sender, EventArgs e)
        {
            // Also reached by Ctrl+Shift+Right through OnKeyDown.
            WriteCode(NightCode.Right);
        }

        // Update the Undo buffer as text is changed.
        private void Input_TextChanged(object sender, EventArgs e)
        {
            // Only add items to the Undo buffer from typing, not from Undo/Redo or clearing the buffer.
            if (!UndoOperation && !RedoOperation)
            {
                // Stores the text as it is after the edit, together with the caret. The top entry
                // therefore normally equals the current text, which Undo relies on when it pops
                // that duplicate.
                UndoStack.Push(new UndoPacket(Input.Text, Input.SelectionStart));
            }

            // Prevent flags from overwriting each other in special cases.
            else
            {
                // Both flags are cleared, not just the one that was set, so a leftover flag can't
                // suppress the next genuine edit.
                UndoOperation = false;
                RedoOperation = false;
            }

            // Perform syntax highlighting and update some UI elements if there was a change to the text.
            if (Input.Modified)
            {
                // This block runs only while Modified is true. A change that leaves it false skips
                // recolouring and keeps the save label as it was.
                HighlightSyntax();
                UpdatePositions();
                UpdateLength();
                // Sets the label that NTEditor_FormClosing checks alongside Modified.
                SaveStateLabel.Text = "Unsaved";
                saveToolStripButtonMenuItem.Enabled = true;
                saveToolStripMenuItem.Enabled = true;
                // Clears the last open or save message once the text differs from what was
                // written.
                Status.Text = "";
            }
        }


        // Update the line and length counters during selection changes.
        private void Input_SelectionChanged(object sender, EventArgs e)
        {
            // Caret moves change no text, so this handler keeps the counters current between
            // edits.
            UpdatePositions();
            UpdateLength();
        }


        // Prevent closing without saving.
        private void NTEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult Response = DialogResult.None;

            // The label is checked too, because it stays "Unsaved" until a save, open or New
            // resets it, even while Modified is false.
            if (Input.Modified || SaveStateLabel.Text == "Unsaved")
            {
                Response = SaveBeforeClosing();
            }

            if (Response == DialogResult.Yes)
            {
                Save();

                // A cancelled or failed save leaves the changes unsaved, and the form open.
                e.Cancel = Input.Modified || SaveStateLabel.Text == "Unsaved";
            }
            else if (Response == DialogResult.Cancel)
            {
                // Cancel keeps the form open; No falls through and the window closes without
                // saving.
                e.Cancel = true;
            }
        }


        // Block backspace at the start of the Input and handle hotkeys.
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // KeyPreview is true, so the form sees keys before Input does. SuppressKeyPress keeps
            // each handled key from reaching the box, so a hotkey inserts only its code.
            base.OnKeyDown(e);

            // Handle backspacing at the start of the Input.
            if (e.KeyCode == Keys.Back && Input.SelectionStart == 0 && Input.SelectionLength == 0)
            {
                e.SuppressKeyPress = true;  // Prevents ding sound.
                e.Handled = true;
                return;
            }

            // Handle F5 to open with Night interpreter.
            if (e.KeyCode == Keys.F5)
            {
                OpenWithNightButton_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }

            // Handle foreground color hotkeys.
            if (e.KeyCode == Keys.D1 && e.Control && !e.Shift)
            {
                // Ctrl plus a digit picks foreground codes, and Ctrl+Shift plus the same digit
                // picks background codes. The 9 key maps to :clear: and :cursor: instead of a
                // colour.
                BlackToolStripMenuItem_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.D2 && e.Control && !e.Shift)
            {
                RedToolStripMenuItem_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.D3 && e.Control && !e.Shift)
            {
                GreenToolStripMenuItem_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.D4 && e.Control && !e.Shift)
            {
                YellowToolStripMenuItem_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.D5 && e.Control && !e.Shift)
            {
                BlueToolStripMenuItem_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.D6 && e.Control && !e.Shift)
            {
                PurpleToolStripMenuItem_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.D7 && e.Control && !e.Shift)
            {
                CyanToolStripMenuItem_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.D8 && e.Control && !e.Shift)
            {
                WhiteToolStripMenuItem_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.D9 && e.Control && !e.Shift)
            {
                ClearButton_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }

            // Handle background color hotkeys.
            if (e.KeyCode == Keys.D1 && e.Control && e.Shift)
            {
                BgBlackToolStripMenuItem_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.D2 && e.Control && e.Shift)
            {
                BgRedToolStripMenuItem_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.D3 && e.Control && e.Shift)
            {
                BgGreenToolStripMenuItem_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.D4 && e.Control && e.Shift)
            {
                BgYellowToolStripMenuItem_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.D5 && e.Control && e.Shift)
            {
                BgBlueToolStripMenuItem_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.D6 && e.Control && e.Shift)
            {
                BgPurpleToolStripMenuItem_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.D7 && e.Control && e.Shift)
            {
                BgCyanToolStripMenuItem_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.D8 && e.Control && e.Shift)
            {
                BgWhiteToolStripMenuItem_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.D9 && e.Control && e.Shift)
            {
                CursorButton_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }

            // Handle Night code hotkeys.
            if (e.KeyCode == Keys.D0 && e.Control)
            {
                // Shift is not tested here or for the letter keys below, so Ctrl+Shift+0 and
                // Ctrl+Shift+B act like Ctrl+0 and Ctrl+B.
                ResetButton_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.B && e.Control)
            {
                BoldButton_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.I && e.Control)
            {
                ItalicButton_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.U && e.Control)
            {
                UnderlineButton_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.K && e.Control)
            {
                StrikeButton_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.F && e.Control)
            {
                FaintButton_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.R && e.Control)
            {
                ReverseButton_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.T && e.Control)
            {
                CenterButton_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.Q && e.Control)
            {
                StartButton_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.W && e.Control)
            {
                RestoreButton_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.E && e.Control)
            {
                NoneButton_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.N && e.Control)
            {
                NewlineButton_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.M && e.Control)
            {
                BoxButton_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }

            // Handle cursor movement hotkeys.
            if (e.KeyCode == Keys.Up && e.Control && e.Shift)
            {
                // Ctrl+Shift plus an arrow inserts a movement code instead of reaching the box, so
                // these keys don't extend the selection.
                UpButton_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.Down && e.Control && e.Shift)
            {
                DownButton_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.Left && e.Control && e.Shift)
            {
                LeftButton_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.Right && e.Control && e.Shift)
            {
                RightButton_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
        }


        // Release the designer components.
        protected override void Dispose(bool disposing)
        {
            // components holds the context menu. The other controls are released by base.Dispose
            // through the Controls collection.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        // Designer layout of the window.
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NTEditor));
            menuStrip1 = new MenuStrip();
            fileToolStripMenuItem = new ToolStripMenuItem();
            newToolStripMenuItem = new ToolStripMenuItem();
            openToolStripMenuItem = new ToolStripMenuItem();
            saveToolStripMenuItem = new ToolStripMenuItem();
            saveAsToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            encodingToolStripMenuItem = new ToolStripMenuItem();
            aSCIIToolStripMenuItem = new ToolStripMenuItem();
            uTF8ToolStripMenuItem = new ToolStripMenuItem();
            endOfLineToolStripMenuItem = new ToolStripMenuItem();
            lFLinuxToolStripMenuItem = new ToolStripMenuItem();
            cRLFWindowsToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            exitToolStripMenuItem = new ToolStripMenuItem();
            editToolStripMenuItem = new ToolStripMenuItem();
            undoToolStripMenuItem = new ToolStripMenuItem();
            redoToolStripMenuItem = new ToolStripMenuItem();
            selectAllToolStripMenuItem = new ToolStripMenuItem();
            cutToolStripMenuItem = new ToolStripMenuItem();
            copyToolStripMenuItem = new ToolStripMenuItem();
            pasteToolStripMenuItem = new ToolStripMenuItem();
            viewToolStripMenuItem = new ToolStripMenuItem();
            alwaysOnTopToolStripMenuItem = new ToolStripMenuItem();
            wordWrapToolStripMenuItem = new ToolStripMenuItem();
            helpToolStripMenuItem = new ToolStripMenuItem();
            showTooltipsToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            manualToolStripMenuItem = new ToolStripMenuItem();
            aboutNTEditorToolStripMenuItem = new ToolStripMenuItem();
            FileToolbar = new ToolStrip();
            newToolStripButton = new ToolStripButton();
            openToolStripButton = new ToolStripButton();
            saveToolStripButton = new ToolStripSplitButton();
            saveToolStripButtonMenuItem = new ToolStripMenuItem();
            saveAsToolStripButtonMenuItem = new ToolStripMenuItem();
            toolStripSeparator = new ToolStripSeparator();
            undoToolStripButton = new ToolStripButton();
            redoToolStripButton = new ToolStripButton();
            selectAllToolStripButton = new ToolStripButton();
            cutToolStripButton = new ToolStripButton();
            copyToolStripButton = new ToolStripButton();
            pasteToolStripButton = new ToolStripButton();
            toolStripSeparator4 = new ToolStripSeparator();
            helpToolStripButton = new ToolStripButton();
            toolStripSeparator5 = new ToolStripSeparator();
            SaveStateLabel = new ToolStripLabel();
            toolStripSeparator10 = new ToolStripSeparator();
            OpenWithNightButton = new ToolStripButton();
            NightCodeToolbar = new ToolStrip();
            foregroundColorToolStripButton = new ToolStripDropDownButton();
            blackToolStripMenuItem = new ToolStripMenuItem();
            redToolStripMenuItem = new ToolStripMenuItem();
            greenToolStripMenuItem = new ToolStripMenuItem();
            yellowToolStripMenuItem = new ToolStripMenuItem();
            blueToolStripMenuItem = new ToolStripMenuItem();
            purpleToolStripMenuItem = new ToolStripMenuItem();
            cyanToolStripMenuItem = new ToolStripMenuItem();
            whiteToolStripMenuItem = new ToolStripMenuItem();
            backgroundColorToolStripButton = new ToolStripDropDownButton();
            bgBlackToolStripMenuItem = new ToolStripMenuItem();
            bgRedToolStripMenuItem = new ToolStripMenuItem();
            bgGreenToolStripMenuItem = new ToolStripMenuItem();
            bgYellowToolStripMenuItem = new ToolStripMenuItem();
            bgBlueToolStripMenuItem = new ToolStripMenuItem();
            bgPurpleToolStripMenuItem = new ToolStripMenuItem();
            bgCyanToolStripMenuItem = new ToolStripMenuItem();
            bgWhiteToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator6 = new ToolStripSeparator();
            BoldButton = new ToolStripButton();
            ItalicButton = new ToolStripButton();
            UnderlineButton = new ToolStripButton();
            ResetButton = new ToolStripButton();
            StrikeButton = new ToolStripButton();
            FaintButton = new ToolStripButton();
            ReverseButton = new ToolStripButton();
            toolStripSeparator7 = new ToolStripSeparator();
            CenterButton = new ToolStripButton();
            BoxButton = new ToolStripButton();
            NewlineButton = new ToolStripButton();
            NoneButton = new ToolStripButton();
            toolStripSeparator8 = new ToolStripSeparator();
            ClearButton = new ToolStripButton();
            CursorButton = new ToolStripButton();
            StartButton = new ToolStripButton();
            RestoreButton = new ToolStripButton();
            UpButton = new ToolStripButton();
            DownButton = new ToolStripButton();
            LeftButton = new ToolStripButton();
            RightButton = new ToolStripButton();
            OpenFile = new OpenFileDialog();
            SaveFile = new SaveFileDialog();
            Input = new RichTextBox();
            RightClickMenu = new ContextMenuStrip(components);
            UndoContextMenuItem = new ToolStripMenuItem();
            RedoContextMenuItem = new ToolStripMenuItem();
            toolStripSeparator9 = new ToolStripSeparator();
            SelectAllContextMenuItem = new ToolStripMenuItem();
            CutContextMenuItem = new ToolStripMenuItem();
            CopyContextMenuItem = new ToolStripMenuItem();
            PasteContextMenuItem = new ToolStripMenuItem();
            Status = new Label();
            PositionLabel = new Label();
            LengthLabel = new Label();
            menuStrip1.SuspendLayout();
            FileToolbar.SuspendLayout();
            NightCodeToolbar.SuspendLayout();
            RightClickMenu.SuspendLayout();
            SuspendLayout();

            // menuStrip1
            menuStrip1.Items.AddRange(new ToolStripItem[] { fileToolStripMenuItem, editToolStripMenuItem, viewToolStripMenuItem, helpToolStripMenuItem });
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new Size(800, 24);
            menuStrip1.TabIndex = 0;
            menuStrip1.Text = "menuStrip1";

            // fileToolStripMenuItem
            fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { newToolStripMenuItem, openToolStripMenuItem, saveToolStripMenuItem, saveAsToolStripMenuItem, toolStripSeparator1, encodingToolStripMenuItem, endOfLineToolStripMenuItem, toolStripSeparator2, exitToolStripMenuItem });
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            fileToolStripMenuItem.Size = new Size(37, 20);
            fileToolStripMenuItem.Text = "&File";

            // newToolStripMenuItem
            newToolStripMenuItem.Name = "newToolStripMenuItem";
            newToolStripMenuItem.Size = new Size(186, 22);
            newToolStripMenuItem.Text = "&New";
            newToolStripMenuItem.Click += NewToolStripMenuItem_Click;

            // openToolStripMenuItem
            openToolStripMenuItem.Name = "openToolStripMenuItem";
            openToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.O;
            openToolStripMenuItem.Size = new Size(186, 22);
            openToolStripMenuItem.Text = "&Open";
            openToolStripMenuItem.Click += OpenToolStripMenuItem_Click;

            // saveToolStripMenuItem
            saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            saveToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.S;
            saveToolStripMenuItem.Size = new Size(186, 22);
            saveToolStripMenuItem.Text = "&Save";
            saveToolStripMenuItem.Click += SaveToolStripMenuItem_Click;

            // saveAsToolStripMenuItem
            saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            saveAsToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Shift | Keys.S;
            saveAsToolStripMenuItem.Size = new Size(186, 22);
            saveAsToolStripMenuItem.Text = "Save &As";
            saveAsToolStripMenuItem.Click += SaveAsToolStripMenuItem_Click;

            // toolStripSeparator1
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(183, 6);

            // encodingToolStripMenuItem
            encodingToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { aSCIIToolStripMenuItem, uTF8ToolStripMenuItem });
            encodingToolStripMenuItem.Name = "encodingToolStripMenuItem";
            encodingToolStripMenuItem.Size = new Size(186, 22);
            encodingToolStripMenuItem.Text = "&Encoding...";

            // aSCIIToolStripMenuItem
            aSCIIToolStripMenuItem.Checked = true;
            aSCIIToolStripMenuItem.CheckState = CheckState.Checked;
            aSCIIToolStripMenuItem.Name = "aSCIIToolStripMenuItem";
            aSCIIToolStripMenuItem.Size = new Size(106, 22);
            aSCIIToolStripMenuItem.Text = "&ASCII";
            aSCIIToolStripMenuItem.Click += ASCIIToolStripMenuItem_Click;

            // uTF8ToolStripMenuItem
            uTF8ToolStripMenuItem.Name = "uTF8ToolStripMenuItem";
            uTF8ToolStripMenuItem.Size = new Size(106, 22);
            uTF8ToolStripMenuItem.Text = "&UTF-8";
            uTF8ToolStripMenuItem.Click += UTF8ToolStripMenuItem_Click;

            // endOfLineToolStripMenuItem
            endOfLineToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { lFLinuxToolStripMenuItem, cRLFWindowsToolStripMenuItem });
            endOfLineToolStripMenuItem.Name = "endOfLineToolStripMenuItem";
            endOfLineToolStripMenuItem.Size = new Size(186, 22);
            endOfLineToolStripMenuItem.Text = "End of &Line";

            // lFLinuxToolStripMenuItem
            lFLinuxToolStripMenuItem.Checked = true;
            lFLinuxToolStripMenuItem.CheckState = CheckState.Checked;
            lFLinuxToolStripMenuItem.Name = "lFLinuxToolStripMenuItem";
            lFLinuxToolStripMenuItem.Size = new Size(161, 22);
            lFLinuxToolStripMenuItem.Text = "&LF (Linux)";
            lFLinuxToolStripMenuItem.Click += LFLinuxToolStripMenuItem_Click;

            // cRLFWindowsToolStripMenuItem
            cRLFWindowsToolStripMenuItem.Name = "cRLFWindowsToolStripMenuItem";
            cRLFWindowsToolStripMenuItem.Size = new Size(161, 22);
            cRLFWindowsToolStripMenuItem.Text = "&CRLF (Windows)";
            cRLFWindowsToolStripMenuItem.Click += CRLFWindowsToolStripMenuItem_Click;

            // toolStripSeparator2
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(183, 6);

            // exitToolStripMenuItem
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.Size = new Size(186, 22);
            exitToolStripMenuItem.Text = "E&xit";
            exitToolStripMenuItem.Click += ExitToolStripMenuItem_Click;

            // editToolStripMenuItem
            editToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { undoToolStripMenuItem, redoToolStripMenuItem, selectAllToolStripMenuItem, cutToolStripMenuItem, copyToolStripMenuItem, pasteToolStripMenuItem });
            editToolStripMenuItem.Name = "editToolStripMenuItem";
            editToolStripMenuItem.Size = new Size(39, 20);
            editToolStripMenuItem.Text = "&Edit";

            // undoToolStripMenuItem
            undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            undoToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Z;
            undoToolStripMenuItem.Size = new Size(164, 22);
            undoToolStripMenuItem.Text = "&Undo";
            undoToolStripMenuItem.Click += UndoToolStripMenuItem_Click;

            // redoToolStripMenuItem
            redoToolStripMenuItem.Name = "redoToolStripMenuItem";
            redoToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Y;
            redoToolStripMenuItem.Size = new Size(164, 22);
            redoToolStripMenuItem.Text = "&Redo";
            redoToolStripMenuItem.Click += RedoToolStripMenuItem_Click;

            // selectAllToolStripMenuItem
            selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            selectAllToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.A;
            selectAllToolStripMenuItem.Size = new Size(164, 22);
            selectAllToolStripMenuItem.Text = "Select &All";
            selectAllToolStripMenuItem.Click += SelectAllToolStripMenuItem_Click;

            // cutToolStripMenuItem
            cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            cutToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.X;
            cutToolStripMenuItem.Size = new Size(164, 22);
            cutToolStripMenuItem.Text = "Cu&t";
            cutToolStripMenuItem.Click += CutToolStripMenuItem_Click;

            // copyToolStripMenuItem
            copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            copyToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.C;
            copyToolStripMenuItem.Size = new Size(164, 22);
            copyToolStripMenuItem.Text = "&Copy";
            copyToolStripMenuItem.Click += CopyToolStripMenuItem_Click;

            // pasteToolStripMenuItem
            pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            pasteToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.V;
            pasteToolStripMenuItem.Size = new Size(164, 22);
            pasteToolStripMenuItem.Text = "&Paste";
            pasteToolStripMenuItem.Click += PasteToolStripMenuItem_Click;

            // viewToolStripMenuItem
            viewToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { alwaysOnTopToolStripMenuItem, wordWrapToolStripMenuItem });
            viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            viewToolStripMenuItem.Size = new Size(44, 20);
            viewToolStripMenuItem.Text = "&View";

            // alwaysOnTopToolStripMenuItem
            alwaysOnTopToolStripMenuItem.CheckOnClick = true;
            alwaysOnTopToolStripMenuItem.Name = "alwaysOnTopToolStripMenuItem";
            alwaysOnTopToolStripMenuItem.Size = new Size(153, 22);
            alwaysOnTopToolStripMenuItem.Text = "&Always On Top";
            alwaysOnTopToolStripMenuItem.Click += AlwaysOnTopToolStripMenuItem_Click;

            // wordWrapToolStripMenuItem
            wordWrapToolStripMenuItem.CheckOnClick = true;
            wordWrapToolStripMenuItem.Name = "wordWrapToolStripMenuItem";
            wordWrapToolStripMenuItem.Size = new Size(153, 22);
            wordWrapToolStripMenuItem.Text = "&Word Wrap";
            wordWrapToolStripMenuItem.Click += WordWrapToolStripMenuItem_Click;

            // helpToolStripMenuItem
            helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { showTooltipsToolStripMenuItem, toolStripSeparator3, manualToolStripMenuItem, aboutNTEditorToolStripMenuItem });
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            helpToolStripMenuItem.Size = new Size(44, 20);
            helpToolStripMenuItem.Text = "&Help";

            // showTooltipsToolStripMenuItem
            showTooltipsToolStripMenuItem.Checked = true;
            showTooltipsToolStripMenuItem.CheckOnClick = true;
            showTooltipsToolStripMenuItem.CheckState = CheckState.Checked;
            showTooltipsToolStripMenuItem.Name = "showTooltipsToolStripMenuItem";
            showTooltipsToolStripMenuItem.Size = new Size(160, 22);
            showTooltipsToolStripMenuItem.Text = "Show &Tooltips";
            showTooltipsToolStripMenuItem.Click += ShowTooltipsToolStripMenuItem_Click;

            // toolStripSeparator3
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(157, 6);

            // manualToolStripMenuItem
            manualToolStripMenuItem.Name = "manualToolStripMenuItem";
            manualToolStripMenuItem.ShortcutKeys = Keys.F1;
            manualToolStripMenuItem.Size = new Size(160, 22);
            manualToolStripMenuItem.Text = "&Manual...";
            manualToolStripMenuItem.Click += ManualToolStripMenuItem_Click;

            // aboutNTEditorToolStripMenuItem
            aboutNTEditorToolStripMenuItem.Name = "aboutNTEditorToolStripMenuItem";
            aboutNTEditorToolStripMenuItem.Size = new Size(160, 22);
            aboutNTEditorToolStripMenuItem.Text = "&About NT Editor";
            aboutNTEditorToolStripMenuItem.Click += AboutNTEditorToolStripMenuItem_Click;

            // FileToolbar
            FileToolbar.Items.AddRange(new ToolStripItem[] { newToolStripButton, openToolStripButton, saveToolStripButton, toolStripSeparator, undoToolStripButton, redoToolStripButton, selectAllToolStripButton, cutToolStripButton, copyToolStripButton, pasteToolStripButton, toolStripSeparator4, helpToolStripButton, toolStripSeparator5, SaveStateLabel, toolStripSeparator10, OpenWithNightButton });
            FileToolbar.Location = new Point(0, 24);
            FileToolbar.Name = "FileToolbar";
            FileToolbar.Size = new Size(800, 25);
            FileToolbar.TabIndex = 1;

            // newToolStripButton
            newToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            newToolStripButton.Image = (Image)resources.GetObject("newToolStripButton.Image");
            newToolStripButton.ImageTransparentColor = Color.Magenta;
            newToolStripButton.Name = "newToolStripButton";
            newToolStripButton.Size = new Size(23, 22);
            newToolStripButton.Text = "&New";
            newToolStripButton.Click += NewToolStripButton_Click;

            // openToolStripButton
            openToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            openToolStripButton.Image = (Image)resources.GetObject("openToolStripButton.Image");
            openToolStripButton.ImageTransparentColor = Color.Magenta;
            openToolStripButton.Name = "openToolStripButton";
            openToolStripButton.Size = new Size(23, 22);
            openToolStripButton.Text = "&Open";
            openToolStripButton.Click += OpenToolStripButton_Click;

            // saveToolStripButton
            saveToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            saveToolStripButton.DropDownItems.AddRange(new ToolStripItem[] { saveToolStripButtonMenuItem, saveAsToolStripButtonMenuItem });
            saveToolStripButton.Image = (Image)resources.GetObject("saveToolStripButton.Image");
            saveToolStripButton.ImageTransparentColor = Color.Magenta;
            saveToolStripButton.Name = "saveToolStripButton";
            saveToolStripButton.Size = new Size(32, 22);
            saveToolStripButton.Text = "&Save";
            saveToolStripButton.ButtonClick += SaveToolStripButton_ButtonClick;

            // saveToolStripButtonMenuItem
            saveToolStripButtonMenuItem.Name = "saveToolStripButtonMenuItem";
            saveToolStripButtonMenuItem.Size = new Size(114, 22);
            saveToolStripButtonMenuItem.Text = "Save";
            saveToolStripButtonMenuItem.Click += SaveToolStripButtonMenuItem_Click;

            // saveAsToolStripButtonMenuItem
            saveAsToolStripButtonMenuItem.Name = "saveAsToolStripButtonMenuItem";
            saveAsToolStripButtonMenuItem.Size = new Size(114, 22);
            saveAsToolStripButtonMenuItem.Text = "Save As";
            saveAsToolStripButtonMenuItem.Click += SaveAsToolStripButtonMenuItem_Click;

            // toolStripSeparator
            toolStripSeparator.Name = "toolStripSeparator";
            toolStripSeparator.Size = new Size(6, 25);

            // undoToolStripButton
            undoToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            undoToolStripButton.Image = (Image)resources.GetObject("undoToolStripMenuItem.Image");
            undoToolStripButton.ImageScaling = ToolStripItemImageScaling.None;
            undoToolStripButton.ImageTransparentColor = Color.Magenta;
            undoToolStripButton.Name = "undoToolStripButton";
            undoToolStripButton.Size = new Size(23, 22);
            undoToolStripButton.Text = "Undo";
            undoToolStripButton.Click += UndoToolStripButton_Click;

            // redoToolStripButton
            redoToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            redoToolStripButton.ImageScaling = ToolStripItemImageScaling.None;
            redoToolStripButton.ImageTransparentColor = Color.Magenta;
            redoToolStripButton.Name = "redoToolStripButton";
            redoToolStripButton.Size = new Size(23, 22);
            redoToolStripButton.Text = "Redo";
            redoToolStripButton.Click += RedoToolStripButton_Click;

            // selectAllToolStripButton
            selectAllToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            selectAllToolStripButton.ImageScaling = ToolStripItemImageScaling.None;
            selectAllToolStripButton.ImageTransparentColor = Color.Magenta;
            selectAllToolStripButton.Name = "selectAllToolStripButton";
            selectAllToolStripButton.Size = new Size(23, 22);
            selectAllToolStripButton.Text = "Select All";
            selectAllToolStripButton.Click += SelectAllToolStripButton_Click;

            // cutToolStripButton
            cutToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            cutToolStripButton.Image = (Image)resources.GetObject("cutToolStripButton.Image");
            cutToolStripButton.ImageTransparentColor = Color.Magenta;
            cutToolStripButton.Name = "cutToolStripButton";
            cutToolStripButton.Size = new Size(23, 22);
            cutToolStripButton.Text = "C&ut";
            cutToolStripButton.Click += CutToolStripButton_Click;

            // copyToolStripButton
            copyToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            copyToolStripButton.Image = (Image)resources.GetObject("copyToolStripButton.Image");
            copyToolStripButton.ImageTransparentColor = Color.Magenta;
            copyToolStripButton.Name = "copyToolStripButton";
            copyToolStripButton.Size = new Size(23, 22);
            copyToolStripButton.Text = "&Copy";
            copyToolStripButton.Click += CopyToolStripButton_Click;

            // pasteToolStripButton
            pasteToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            pasteToolStripButton.Image = (Image)resources.GetObject("pasteToolStripButton.Image");
            pasteToolStripButton.ImageTransparentColor = Color.Magenta;
            pasteToolStripButton.Name = "pasteToolStripButton";
            pasteToolStripButton.Size = new Size(23, 22);
            pasteToolStripButton.Text = "&Paste";
            pasteToolStripButton.Click += PasteToolStripButton_Click;

            // toolStripSeparator4
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(6, 25);

            // helpToolStripButton
            helpToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            helpToolStripButton.Image = (Image)resources.GetObject("helpToolStripButton.Image");
            helpToolStripButton.ImageTransparentColor = Color.Magenta;
            helpToolStripButton.Name = "helpToolStripButton";
            helpToolStripButton.Size = new Size(23, 22);
            helpToolStripButton.Text = "He&lp";
            helpToolStripButton.Click += HelpToolStripButton_Click;

            // toolStripSeparator5
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new Size(6, 25);

            // SaveStateLabel
            SaveStateLabel.Enabled = false;
            SaveStateLabel.Name = "SaveStateLabel";
            SaveStateLabel.Size = new Size(38, 22);
            SaveStateLabel.Text = "Saved";

            // toolStripSeparator10
            toolStripSeparator10.Name = "toolStripSeparator10";
            toolStripSeparator10.Size = new Size(6, 25);

            // OpenWithNightButton
            OpenWithNightButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            OpenWithNightButton.Image = (Image)resources.GetObject("OpenWithNightButton.Image");
            OpenWithNightButton.ImageScaling = ToolStripItemImageScaling.None;
            OpenWithNightButton.ImageTransparentColor = Color.Magenta;
            OpenWithNightButton.Name = "OpenWithNightButton";
            OpenWithNightButton.Size = new Size(23, 22);
            OpenWithNightButton.Text = "Open with Night (F5)";
            OpenWithNightButton.Click += OpenWithNightButton_Click;

            // NightCodeToolbar
            NightCodeToolbar.Items.AddRange(new ToolStripItem[] { foregroundColorToolStripButton, backgroundColorToolStripButton, toolStripSeparator6, BoldButton, ItalicButton, UnderlineButton, ResetButton, StrikeButton, FaintButton, ReverseButton, toolStripSeparator7, CenterButton, BoxButton, NewlineButton, NoneButton, toolStripSeparator8, ClearButton, CursorButton, StartButton, RestoreButton, UpButton, DownButton, LeftButton, RightButton });
            NightCodeToolbar.Location = new Point(0, 49);
            NightCodeToolbar.Name = "NightCodeToolbar";
            NightCodeToolbar.Size = new Size(800, 27);
            NightCodeToolbar.TabIndex = 2;
            NightCodeToolbar.Text = "toolStrip2";

            // foregroundColorToolStripButton
            foregroundColorToolStripButton.BackColor = Color.LightGray;
            foregroundColorToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            foregroundColorToolStripButton.DropDownItems.AddRange(new ToolStripItem[] { blackToolStripMenuItem, redToolStripMenuItem, greenToolStripMenuItem, yellowToolStripMenuItem, blueToolStripMenuItem, purpleToolStripMenuItem, cyanToolStripMenuItem, whiteToolStripMenuItem });
            foregroundColorToolStripButton.Image = (Image)resources.GetObject("foregroundColorToolStripButton.Image");
            foregroundColorToolStripButton.ImageScaling = ToolStripItemImageScaling.None;
            foregroundColorToolStripButton.ImageTransparentColor = Color.Magenta;
            foregroundColorToolStripButton.Name = "foregroundColorToolStripButton";
            foregroundColorToolStripButton.Size = new Size(23, 24);
            foregroundColorToolStripButton.Text = " ";
            foregroundColorToolStripButton.ToolTipText = "Foreground Color";

            // blackToolStripMenuItem
            blackToolStripMenuItem.BackColor = Color.Black;
            blackToolStripMenuItem.ForeColor = Color.White;
            blackToolStripMenuItem.Name = "blackToolStripMenuItem";
            blackToolStripMenuItem.Size = new Size(108, 22);
            blackToolStripMenuItem.Text = "Black";
            blackToolStripMenuItem.Click += BlackToolStripMenuItem_Click;

            // redToolStripMenuItem
            redToolStripMenuItem.BackColor = Color.Red;
            redToolStripMenuItem.ForeColor = Color.White;
            redToolStripMenuItem.Name = "redToolStripMenuItem";
            redToolStripMenuItem.Size = new Size(108, 22);
            redToolStripMenuItem.Text = "Red";
            redToolStripMenuItem.Click += RedToolStripMenuItem_Click;

            // greenToolStripMenuItem
            greenToolStripMenuItem.BackColor = Color.Green;
            greenToolStripMenuItem.ForeColor = Color.White;
            greenToolStripMenuItem.Name = "greenToolStripMenuItem";
            greenToolStripMenuItem.Size = new Size(108, 22);
            greenToolStripMenuItem.Text = "Green";
            greenToolStripMenuItem.Click += GreenToolStripMenuItem_Click;

            // yellowToolStripMenuItem
            yellowToolStripMenuItem.BackColor = Color.Yellow;
            yellowToolStripMenuItem.ForeColor = Color.Black;
            yellowToolStripMenuItem.Name = "yellowToolStripMenuItem";
            yellowToolStripMenuItem.Size = new Size(108, 22);
            yellowToolStripMenuItem.Text = "Yellow";
            yellowToolStripMenuItem.Click += YellowToolStripMenuItem_Click;

            // blueToolStripMenuItem
            blueToolStripMenuItem.BackColor = Color.Blue;
            blueToolStripMenuItem.ForeColor = Color.White;
            blueToolStripMenuItem.Name = "blueToolStripMenuItem";
            blueToolStripMenuItem.Size = new Size(108, 22);
            blueToolStripMenuItem.Text = "Blue";
            blueToolStripMenuItem.Click += BlueToolStripMenuItem_Click;

            // purpleToolStripMenuItem
            purpleToolStripMenuItem.BackColor = Color.Purple;
            purpleToolStripMenuItem.ForeColor = Color.White;
            purpleToolStripMenuItem.Name = "purpleToolStripMenuItem";
            purpleToolStripMenuItem.Size = new Size(108, 22);
            purpleToolStripMenuItem.Text = "Purple";
            purpleToolStripMenuItem.Click += PurpleToolStripMenuItem_Click;

            // cyanToolStripMenuItem
            cyanToolStripMenuItem.BackColor = Color.Cyan;
            cyanToolStripMenuItem.ForeColor = Color.Black;
            cyanToolStripMenuItem.Name = "cyanToolStripMenuItem";
            cyanToolStripMenuItem.Size = new Size(108, 22);
            cyanToolStripMenuItem.Text = "Cyan";
            cyanToolStripMenuItem.Click += CyanToolStripMenuItem_Click;

            // whiteToolStripMenuItem
            whiteToolStripMenuItem.BackColor = Color.White;
            whiteToolStripMenuItem.ForeColor = Color.Black;
            whiteToolStripMenuItem.Name = "whiteToolStripMenuItem";
            whiteToolStripMenuItem.Size = new Size(108, 22);
            whiteToolStripMenuItem.Text = "White";
            whiteToolStripMenuItem.Click += WhiteToolStripMenuItem_Click;

            // backgroundColorToolStripButton
            backgroundColorToolStripButton.BackColor = Color.Black;
            backgroundColorToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            backgroundColorToolStripButton.DropDownItems.AddRange(new ToolStripItem[] { bgBlackToolStripMenuItem, bgRedToolStripMenuItem, bgGreenToolStripMenuItem, bgYellowToolStripMenuItem, bgBlueToolStripMenuItem, bgPurpleToolStripMenuItem, bgCyanToolStripMenuItem, bgWhiteToolStripMenuItem });
            backgroundColorToolStripButton.ForeColor = Color.White;
            backgroundColorToolStripButton.Image = (Image)resources.GetObject("backgroundColorToolStripButton.Image");
            backgroundColorToolStripButton.ImageScaling = ToolStripItemImageScaling.None;
            backgroundColorToolStripButton.ImageTransparentColor = Color.Magenta;
            backgroundColorToolStripButton.Margin = new Padding(4, 1, 0, 2);
            backgroundColorToolStripButton.Name = "backgroundColorToolStripButton";
            backgroundColorToolStripButton.Size = new Size(23, 24);
            backgroundColorToolStripButton.Text = " ";
            backgroundColorToolStripButton.ToolTipText = "Background Color";

            // bgBlackToolStripMenuItem
            bgBlackToolStripMenuItem.BackColor = Color.Black;
            bgBlackToolStripMenuItem.ForeColor = Color.White;
            bgBlackToolStripMenuItem.Name = "bgBlackToolStripMenuItem";
            bgBlackToolStripMenuItem.Size = new Size(108, 22);
            bgBlackToolStripMenuItem.Text = "Black";
            bgBlackToolStripMenuItem.Click += BgBlackToolStripMenuItem_Click;

            // bgRedToolStripMenuItem
            bgRedToolStripMenuItem.BackColor = Color.Red;
            bgRedToolStripMenuItem.ForeColor = Color.White;
            bgRedToolStripMenuItem.Name = "bgRedToolStripMenuItem";
            bgRedToolStripMenuItem.Size = new Size(108, 22);
            bgRedToolStripMenuItem.Text = "Red";
            bgRedToolStripMenuItem.Click += BgRedToolStripMenuItem_Click;

            // bgGreenToolStripMenuItem
            bgGreenToolStripMenuItem.BackColor = Color.Green;
            bgGreenToolStripMenuItem.ForeColor = Color.White;
            bgGreenToolStripMenuItem.Name = "bgGreenToolStripMenuItem";
            bgGreenToolStripMenuItem.Size = new Size(108, 22);
            bgGreenToolStripMenuItem.Text = "Green";
            bgGreenToolStripMenuItem.Click += BgGreenToolStripMenuItem_Click;

            // bgYellowToolStripMenuItem
            bgYellowToolStripMenuItem.BackColor = Color.Yellow;
            bgYellowToolStripMenuItem.ForeColor = Color.Black;
            bgYellowToolStripMenuItem.Name = "bgYellowToolStripMenuItem";
            bgYellowToolStripMenuItem.Size = new Size(108, 22);
            bgYellowToolStripMenuItem.Text = "Yellow";
            bgYellowToolStripMenuItem.Click += BgYellowToolStripMenuItem_Click;

            // bgBlueToolStripMenuItem
            bgBlueToolStripMenuItem.BackColor = Color.Blue;
            bgBlueToolStripMenuItem.ForeColor = Color.White;
            bgBlueToolStripMenuItem.Name = "bgBlueToolStripMenuItem";
            bgBlueToolStripMenuItem.Size = new Size(108, 22);
            bgBlueToolStripMenuItem.Text = "Blue";
            bgBlueToolStripMenuItem.Click += BgBlueToolStripMenuItem_Click;

            // bgPurpleToolStripMenuItem
            bgPurpleToolStripMenuItem.BackColor = Color.Purple;
            bgPurpleToolStripMenuItem.ForeColor = Color.White;
            bgPurpleToolStripMenuItem.Name = "bgPurpleToolStripMenuItem";
            bgPurpleToolStripMenuItem.Size = new Size(108, 22);
            bgPurpleToolStripMenuItem.Text = "Purple";
            bgPurpleToolStripMenuItem.Click += BgPurpleToolStripMenuItem_Click;

            // bgCyanToolStripMenuItem
            bgCyanToolStripMenuItem.BackColor = Color.Cyan;
            bgCyanToolStripMenuItem.ForeColor = Color.Black;
            bgCyanToolStripMenuItem.Name = "bgCyanToolStripMenuItem";
            bgCyanToolStripMenuItem.Size = new Size(108, 22);
            bgCyanToolStripMenuItem.Text = "Cyan";
            bgCyanToolStripMenuItem.Click += BgCyanToolStripMenuItem_Click;

            // bgWhiteToolStripMenuItem
            bgWhiteToolStripMenuItem.BackColor = Color.White;
            bgWhiteToolStripMenuItem.ForeColor = Color.Black;
            bgWhiteToolStripMenuItem.Name = "bgWhiteToolStripMenuItem";
            bgWhiteToolStripMenuItem.Size = new Size(108, 22);
            bgWhiteToolStripMenuItem.Text = "White";
            bgWhiteToolStripMenuItem.Click += BgWhiteToolStripMenuItem_Click;

            // toolStripSeparator6
            toolStripSeparator6.Margin = new Padding(3, 0, 3, 0);
            toolStripSeparator6.Name = "toolStripSeparator6";
            toolStripSeparator6.Size = new Size(6, 27);

            // BoldButton
            BoldButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            BoldButton.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            BoldButton.Image = (Image)resources.GetObject("BoldButton.Image");
            BoldButton.ImageTransparentColor = Color.Magenta;
            BoldButton.Name = "BoldButton";
            BoldButton.Size = new Size(23, 24);
            BoldButton.Text = "B";
            BoldButton.ToolTipText = ":bold:\r\n\r\nBold or brighten foreground text.";
            BoldButton.Click += BoldButton_Click;

            // ItalicButton
            ItalicButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            ItalicButton.Font = new Font("Segoe UI", 11.25F, FontStyle.Italic, GraphicsUnit.Point, 0);
            ItalicButton.Image = (Image)resources.GetObject("ItalicButton.Image");
            ItalicButton.ImageTransparentColor = Color.Magenta;
            ItalicButton.Name = "ItalicButton";
            ItalicButton.Size = new Size(23, 24);
            ItalicButton.Text = "I";
            ItalicButton.ToolTipText = ":italic:\r\n\r\nItalicize foreground text.";
            ItalicButton.Click += ItalicButton_Click;

            // UnderlineButton
            UnderlineButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            UnderlineButton.Font = new Font("Segoe UI", 11.25F, FontStyle.Underline, GraphicsUnit.Point, 0);
            UnderlineButton.Image = (Image)resources.GetObject("UnderlineButton.Image");
            UnderlineButton.ImageTransparentColor = Color.Magenta;
            UnderlineButton.Name = "UnderlineButton";
            UnderlineButton.Size = new Size(23, 24);
            UnderlineButton.Text = "U";
            UnderlineButton.ToolTipText = ":underline:\r\n\r\nUnderline foreground text.";
            UnderlineButton.Click += UnderlineButton_Click;

            // ResetButton
            ResetButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            ResetButton.Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ResetButton.Image = (Image)resources.GetObject("ResetButton.Image");
            ResetButton.ImageTransparentColor = Color.Magenta;
            ResetButton.Name = "ResetButton";
            ResetButton.Size = new Size(23, 24);
            ResetButton.Text = "R";
            ResetButton.ToolTipText = ":reset:\r\n\r\nReset all active color and style codes.";
            ResetButton.Click += ResetButton_Click;

            // StrikeButton
            StrikeButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            StrikeButton.Font = new Font("Segoe UI", 11.25F, FontStyle.Strikeout, GraphicsUnit.Point, 0);
            StrikeButton.Image = (Image)resources.GetObject("StrikeButton.Image");
            StrikeButton.ImageTransparentColor = Color.Magenta;
            StrikeButton.Name = "StrikeButton";
            StrikeButton.Size = new Size(23, 24);
            StrikeButton.Text = "S";
            StrikeButton.ToolTipText = ":strike:\r\n\r\nStrike-out foreground text.";
            StrikeButton.Click += StrikeButton_Click;

            // FaintButton
            FaintButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            FaintButton.Font = new Font("Segoe UI Light", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FaintButton.ForeColor = Color.DarkGray;
            FaintButton.Image = (Image)resources.GetObject("FaintButton.Image");
            FaintButton.ImageTransparentColor = Color.Magenta;
            FaintButton.Name = "FaintButton";
            FaintButton.Size = new Size(23, 24);
            FaintButton.Text = "F";
            FaintButton.ToolTipText = ":faint:\r\n\r\nLighten foreground text.";
            FaintButton.Click += FaintButton_Click;

            // ReverseButton
            ReverseButton.BackColor = Color.Black;
            ReverseButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            ReverseButton.Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ReverseButton.ForeColor = Color.White;
            ReverseButton.Image = (Image)resources.GetObject("ReverseButton.Image");
            ReverseButton.ImageTransparentColor = Color.Magenta;
            ReverseButton.Name = "ReverseButton";
            ReverseButton.Size = new Size(23, 24);
            ReverseButton.Text = "R";
            ReverseButton.ToolTipText = ":reverse:\r\n\r\nSwap the background and foreground colors.";
            ReverseButton.Click += ReverseButton_Click;

            // toolStripSeparator7
            toolStripSeparator7.Margin = new Padding(3, 0, 3, 0);
            toolStripSeparator7.Name = "toolStripSeparator7";
            toolStripSeparator7.Size = new Size(6, 27);

            // CenterButton
            CenterButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            CenterButton.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            CenterButton.Image = (Image)resources.GetObject("CenterButton.Image");
            CenterButton.ImageScaling = ToolStripItemImageScaling.None;
            CenterButton.ImageTransparentColor = Color.Magenta;
            CenterButton.Name = "CenterButton";
            CenterButton.Size = new Size(23, 24);
            CenterButton.ToolTipText = ":center:\r\n\r\nCenter a line of text.";
            CenterButton.Click += CenterButton_Click;

            // BoxButton
            BoxButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            BoxButton.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            BoxButton.Image = (Image)resources.GetObject("BoxButton.Image");
            BoxButton.ImageScaling = ToolStripItemImageScaling.None;
            BoxButton.ImageTransparentColor = Color.Magenta;
            BoxButton.Name = "BoxButton";
            BoxButton.Size = new Size(23, 24);
            BoxButton.ToolTipText = ":box:\r\n\r\nEnclose text in a box.";
            BoxButton.Click += BoxButton_Click;

            // NewlineButton
            NewlineButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            NewlineButton.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            NewlineButton.Image = (Image)resources.GetObject("NewlineButton.Image");
            NewlineButton.ImageScaling = ToolStripItemImageScaling.None;
            NewlineButton.ImageTransparentColor = Color.Magenta;
            NewlineButton.Name = "NewlineButton";
            NewlineButton.Size = new Size(23, 24);
            NewlineButton.ToolTipText = ":newline:\r\n\r\nInsert a newline character (\\n); necessary for multi-line boxes.";
            NewlineButton.Click += NewlineButton_Click;

            // NoneButton
            NoneButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            NoneButton.Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            NoneButton.Image = (Image)resources.GetObject("NoneButton.Image");
            NoneButton.ImageTransparentColor = Color.Magenta;
            NoneButton.Name = "NoneButton";
            NoneButton.Size = new Size(23, 24);
            NoneButton.ToolTipText = ":none:\r\n\r\nPrevent Night code from being interpreted.";
            NoneButton.Click += NoneButton_Click;

            // toolStripSeparator8
            toolStripSeparator8.Margin = new Padding(3, 0, 3, 0);
            toolStripSeparator8.Name = "toolStripSeparator8";
            toolStripSeparator8.Size = new Size(6, 27);

            // ClearButton
            ClearButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ClearButton.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            ClearButton.Image = (Image)resources.GetObject("ClearButton.Image");
            ClearButton.ImageScaling = ToolStripItemImageScaling.None;
            ClearButton.ImageTransparentColor = Color.Magenta;
            ClearButton.Name = "ClearButton";
            ClearButton.Size = new Size(23, 24);
            ClearButton.ToolTipText = ":clear:\r\n\r\nClear screen contents.";
            ClearButton.Click += ClearButton_Click;

            // CursorButton
            CursorButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            CursorButton.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            CursorButton.Image = (Image)resources.GetObject("CursorButton.Image");
            CursorButton.ImageScaling = ToolStripItemImageScaling.None;
            CursorButton.ImageTransparentColor = Color.Magenta;
            CursorButton.Name = "CursorButton";
            CursorButton.Size = new Size(23, 24);
            CursorButton.ToolTipText = ":cursor:\r\n\r\nReset cursor to 0,0.";
            CursorButton.Click += CursorButton_Click;

            // StartButton
            StartButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            StartButton.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            StartButton.Image = (Image)resources.GetObject("StartButton.Image");
            StartButton.ImageScaling = ToolStripItemImageScaling.None;
            StartButton.ImageTransparentColor = Color.Magenta;
            StartButton.Name = "StartButton";
            StartButton.Size = new Size(23, 24);
            StartButton.ToolTipText = ":start:\r\n\r\nSave the current cursor position to be recalled later by :restore:.";
            StartButton.Click += StartButton_Click;

            // RestoreButton
            RestoreButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            RestoreButton.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            RestoreButton.Image = (Image)resources.GetObject("RestoreButton.Image");
            RestoreButton.ImageScaling = ToolStripItemImageScaling.None;
            RestoreButton.ImageTransparentColor = Color.Magenta;
            RestoreButton.Name = "RestoreButton";
            RestoreButton.Size = new Size(23, 24);
            RestoreButton.ToolTipText = ":restore:\r\n\r\nRestore the cursor to the position saved by :start:.";
            RestoreButton.Click += RestoreButton_Click;

            // UpButton
            UpButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            UpButton.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            UpButton.Image = (Image)resources.GetObject("UpButton.Image");
            UpButton.ImageScaling = ToolStripItemImageScaling.None;
            UpButton.ImageTransparentColor = Color.Magenta;
            UpButton.Name = "UpButton";
            UpButton.Size = new Size(23, 24);
            UpButton.ToolTipText = ":up:\r\n\r\nMove the cursor up one line.";
            UpButton.Click += UpButton_Click;

            // DownButton
            DownButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            DownButton.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            DownButton.Image = (Image)resources.GetObject("DownButton.Image");
            DownButton.ImageScaling = ToolStripItemImageScaling.None;
            DownButton.ImageTransparentColor = Color.Magenta;
            DownButton.Name = "DownButton";
            DownButton.Size = new Size(23, 24);
            DownButton.ToolTipText = ":down:\r\n\r\nMove the cursor down one line.";
            DownButton.Click += DownButton_Click;

            // LeftButton
            LeftButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            LeftButton.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            LeftButton.Image = (Image)resources.GetObject("LeftButton.Image");
            LeftButton.ImageScaling = ToolStripItemImageScaling.None;
            LeftButton.ImageTransparentColor = Color.Magenta;
            LeftButton.Name = "LeftButton";
            LeftButton.Size = new Size(23, 24);
            LeftButton.ToolTipText = ":left:\r\n\r\nMove the cursor left one column.";
            LeftButton.Click += LeftButton_Click;

            // RightButton
            RightButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            RightButton.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            RightButton.Image = (Image)resources.GetObject("RightButton.Image");
            RightButton.ImageScaling = ToolStripItemImageScaling.None;
            RightButton.ImageTransparentColor = Color.Magenta;
            RightButton.Name = "RightButton";
            RightButton.Size = new Size(23, 24);
            RightButton.ToolTipText = ":right:\r\n\r\nMove the cursor right one column.";
            RightButton.Click += RightButton_Click;

            // OpenFile
            OpenFile.Filter = "Night files|*.nt|Text files|*.txt|All files|*.*";
            OpenFile.Title = "Open File";

            // SaveFile
            SaveFile.Filter = "Night files|*.nt|Text files|*.txt|All files|*.*";
            SaveFile.Title = "Save File";

            // Input
            Input.AcceptsTab = true;
            Input.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Input.BorderStyle = BorderStyle.FixedSingle;
            Input.ContextMenuStrip = RightClickMenu;
            Input.DetectUrls = false;
            Input.Font = new Font("Consolas", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Input.Location = new Point(12, 79);
            Input.Name = "Input";
            Input.Size = new Size(776, 349);
            Input.TabIndex = 3;
            Input.Text = "";
            Input.WordWrap = false;
            Input.SelectionChanged += Input_SelectionChanged;
            Input.TextChanged += Input_TextChanged;

            // RightClickMenu
            RightClickMenu.Items.AddRange(new ToolStripItem[] { UndoContextMenuItem, RedoContextMenuItem, toolStripSeparator9, SelectAllContextMenuItem, CutContextMenuItem, CopyContextMenuItem, PasteContextMenuItem });
            RightClickMenu.Name = "RightClickMenu";
            RightClickMenu.Size = new Size(165, 142);

            // UndoContextMenuItem
            UndoContextMenuItem.Name = "UndoContextMenuItem";
            UndoContextMenuItem.ShortcutKeyDisplayString = "Ctrl+Z";
            UndoContextMenuItem.Size = new Size(164, 22);
            UndoContextMenuItem.Text = "Undo";
            UndoContextMenuItem.Click += UndoContextMenuItem_Click;

            // RedoContextMenuItem
            RedoContextMenuItem.Name = "RedoContextMenuItem";
            RedoContextMenuItem.ShortcutKeyDisplayString = "Ctrl+Y";
            RedoContextMenuItem.Size = new Size(164, 22);
            RedoContextMenuItem.Text = "Redo";
            RedoContextMenuItem.Click += RedoContextMenuItem_Click;

            // toolStripSeparator9
            toolStripSeparator9.Name = "toolStripSeparator9";
            toolStripSeparator9.Size = new Size(161, 6);

            // SelectAllContextMenuItem
            SelectAllContextMenuItem.Name = "SelectAllContextMenuItem";
            SelectAllContextMenuItem.ShortcutKeyDisplayString = "Ctrl+A";
            SelectAllContextMenuItem.Size = new Size(164, 22);
            SelectAllContextMenuItem.Text = "Select All";
            SelectAllContextMenuItem.Click += SelectAllContextMenuItem_Click;

            // CutContextMenuItem
            CutContextMenuItem.Name = "CutContextMenuItem";
            CutContextMenuItem.ShortcutKeyDisplayString = "Ctrl+X";
            CutContextMenuItem.Size = new Size(164, 22);
            CutContextMenuItem.Text = "Cut";
            CutContextMenuItem.Click += CutContextMenuItem_Click;

            // CopyContextMenuItem
            CopyContextMenuItem.Name = "CopyContextMenuItem";
            CopyContextMenuItem.ShortcutKeyDisplayString = "Ctrl+C";
            CopyContextMenuItem.Size = new Size(164, 22);
            CopyContextMenuItem.Text = "Copy";
            CopyContextMenuItem.Click += CopyContextMenuItem_Click;

            // PasteContextMenuItem
            PasteContextMenuItem.Name = "PasteContextMenuItem";
            PasteContextMenuItem.ShortcutKeyDisplayString = "Ctrl+V";
            PasteContextMenuItem.Size = new Size(164, 22);
            PasteContextMenuItem.Text = "Paste";
            PasteContextMenuItem.Click += PasteContextMenuItem_Click;

            // Status
            Status.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            Status.AutoSize = true;
            Status.Location = new Point(12, 441);
            Status.Name = "Status";
            Status.Size = new Size(0, 15);
            Status.TabIndex = 4;

            // PositionLabel
            PositionLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            PositionLabel.AutoSize = true;
            PositionLabel.Enabled = false;
            PositionLabel.Location = new Point(12, 456);
            PositionLabel.Name = "PositionLabel";
            PositionLabel.Size = new Size(0, 15);
            PositionLabel.TabIndex = 5;

            // LengthLabel
            LengthLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            LengthLabel.AutoSize = true;
            LengthLabel.Enabled = false;
            LengthLabel.Location = new Point(630, 456);
            LengthLabel.Name = "LengthLabel";
            LengthLabel.Size = new Size(0, 15);
            LengthLabel.TabIndex = 6;

            // NTEditor
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(800, 484);
            Controls.Add(LengthLabel);
            Controls.Add(PositionLabel);
            Controls.Add(Status);
            Controls.Add(Input);
            Controls.Add(NightCodeToolbar);
            Controls.Add(FileToolbar);
            Controls.Add(menuStrip1);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            KeyPreview = true;
            MainMenuStrip = menuStrip1;
            MinimumSize = new Size(512, 212);
            Name = "NTEditor";
            Text = "NT Editor";
            FormClosing += NTEditor_FormClosing;
            Load += NTEditor_Load;
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            FileToolbar.ResumeLayout(false);
            FileToolbar.PerformLayout();
            NightCodeToolbar.ResumeLayout(false);
            NightCodeToolbar.PerformLayout();
            RightClickMenu.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }


        // Data used by the About dialog.
        public static class ProgramInformation
        {
            /// <summary>
            /// Static auto-properties, null until NTEditor_Load assigns them; every form in the
            /// process sees the same values.
            /// </summary>
            public static string? Name
            {
                get;
                set;
            }
            public static string? Description
            {
                get;
                set;
            }
            public static string? Version
            {
                get;
                set;
            }
            public static string? AuthorName
            {
                get;
                set;
            }
            public static string? AuthorEmail
            {
                get;
                set;
            }

            public static string? AuthorWebsite
            {
                get;
                set;
            }

            public static string? Copyright
            {
                get;
                set;
            }
        }


        // Data used to access the Input content and manage saving and opening.
        internal static class State
        {
            /// <summary>
            /// "untitled" marks a document without a path. Save and New compare against this exact
            /// text.
            /// </summary>
            internal static string CurrentFile = "untitled";
            /// <summary>
            /// ASCII, to match the ASCII menu item that the designer checks at start.
            /// </summary>
            internal static Encoding FileEncoding = Encoding.ASCII;
            /// <summary>
            /// "LF" or "CRLF", kept in step with the End of Line menu checks by their Click
            /// handlers.
            /// </summary>
            internal static string EndOfLine = "LF";
        }


        // Night commands and codes.
        internal static class NightCode
        {
            /// <summary>
            /// Static, non-readonly strings. WriteCode compares codes with ==, which compares
            /// string content.
            /// </summary>
            internal static string Bold = ":bold:";
            internal static string Italic = ":italic:";
            internal static string Underline = ":underline:";
            internal static string Strikeout = ":strike:";
            internal static string Faint = ":faint:";
            internal static string Reverse = ":reverse:";
            /// <summary>
            /// WriteCode pairs this with EndCenter when wrapping a selection.
            /// </summary>
            internal static string BeginCenter = ":center:";
            internal static string EndCenter = ":.center:";
            internal static string BeginBox = ":box:";
            internal static string EndBox = ":.box:";

            /// <summary>
            /// This group matches WriteCode's ResetCodes list; these codes get no closing code when
            /// wrapped around a selection.
            /// </summary>
            internal static string Newline = ":newline:";
            internal static string None = ":none:";
            internal static string Reset = ":reset:";
            internal static string Clear = ":clear:";
            internal static string Cursor = ":cursor:";
            internal static string Start = ":start:";
            internal static string Restore = ":restore:";
            internal static string Up = ":up:";
            internal static string Down = ":down:";
            internal static string Left = ":left:";
            internal static string Right = ":right:";

            // Pattern for matching code names only.
            internal static string SyntaxPattern = @"(:black:|:red:|:green:|:yellow:|:blue:|:purple:|:cyan:|:white:|:bgblack:|:bgred:" +
                @"|:bggreen:|:bgyellow:|:bgblue:|:bgpurple:|:bgcyan:|:bgwhite:|:bold:|:faint:|:italic:|:underline:|:strike:" +
                @"|:reverse:|:reset:|:center:|:.center:|:box:|:.box:|:newline:|:none:|:clear:|:cursor:|:start:|:restore:|:up:|:down:|:left:|:right:)";


            /// <summary>
            /// Abstract with a protected constructor, so it is never created and only groups the
            /// foreground codes under NightCode.Foreground.
            /// </summary>
            internal abstract class Foreground
            {
                protected Foreground() { }

                internal static string Black = ":black:";
                internal static string Red = ":red:";
                internal static string Green = ":green:";
                internal static string Yellow = ":yellow:";
                internal static string Blue = ":blue:";
                internal static string Purple = ":purple:";
                internal static string Cyan = ":cyan:";
                internal static string White = ":white:";
            }
            /// <summary>
            /// Same shape as Foreground; each of these codes carries a bg prefix inside the colons.
            /// </summary>
            internal abstract class Background
            {
                protected Background() { }

                internal static string Black = ":bgblack:";
                internal static string Red = ":bgred:";
                internal static string Green = ":bggreen:";
                internal static string Yellow = ":bgyellow:";
                internal static string Blue = ":bgblue:";
                internal static string Purple = ":bgpurple:";
                internal static string Cyan = ":bgcyan:";
                internal static string White = ":bgwhite:";
            }
        }


        // Data used to store Input text changes.
        internal class UndoPacket
        {
            /// <summary>
            /// The full text at snapshot time, not a diff. Undo compares it with Input.Text to spot
            /// the duplicate on top.
            /// </summary>
            internal string Text;
            /// <summary>
            /// The caret index (SelectionStart) when the snapshot was taken. Undo and Redo put the
            /// caret here with a zero-length selection.
            /// </summary>
            internal int Position;

            internal UndoPacket(string text, int pos)
            {
                Text = text;
                Position = pos;
            }
        }
    }
}
