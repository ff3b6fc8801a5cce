using System.IO;
using System.Linq;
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
            Assert.True(editor.Shortcut(Keys.F1));
            editor.Press("manualToolStripMenuItem");
            editor.Press("helpToolStripButton");

            var manuals = Application.OpenForms.OfType<NTEditor.Manual>().ToList();
            Assert.Equal(3, manuals.Count);
            string file = Path.Combine(Application.StartupPath, "Manual.html");
            // Mono's WebBrowser has no engine and keeps no Url: a path that named no file, or a
            // Uri that did not parse, would have shown a message.
            Assert.Empty(Editor.Messages);

            File.Move(file, file + ".away");
            try
            {
                editor.Press("manualToolStripMenuItem");
            }
            finally
            {
                File.Move(file + ".away", file);
            }
            Assert.Equal(["Manual File Missing"], Editor.Messages);
        });
    }

    [Fact]
    public void OpenWithNightRunsNight2OnATempFileAndDeletesIt()
    {
        Editor.Run(editor =>
        {
            editor.Get<RichTextBox>("Input").Text = ":red:hello:reset:";
            string[] before = Directory.GetFiles(Path.GetTempPath(), "tmp*.tmp");

            Assert.True(editor.Key(Keys.F5));

            // night2's output is no terminal here, so it ends at once, and the editor deletes the file.
            string file = Assert.Single(Directory.GetFiles(Path.GetTempPath(), "tmp*.tmp").Except(before));
            Assert.Equal(":red:hello:reset:", File.ReadAllText(file));
            for (int waited = 0; File.Exists(file) && waited < 20000; waited += 50)
            {
                System.Threading.Thread.Sleep(50);
            }
            Assert.False(File.Exists(file));
            Assert.Empty(Editor.Messages);

            string night2 = Path.Combine(Application.StartupPath, "night2.exe");
            File.Move(night2, night2 + ".away");
            try
            {
                editor.Key(Keys.F5);
            }
            finally
            {
                File.Move(night2 + ".away", night2);
            }
            Assert.Equal(["night2.exe File Missing"], Editor.Messages);
        });
    }

    [Fact]
    public void UndoRestoresTheTextBeforeEachChangeAndRedoBringsItBack()
    {
        Editor.Run(editor =>
        {
            RichTextBox input = editor.Get<RichTextBox>("Input");
            editor.Type("ab");
            editor.Press("BoldButton");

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
            editor.Press("undoToolStripMenuItem");
            editor.Press("undoToolStripMenuItem");
            Assert.Equal("", input.Text);
        });
    }
}
