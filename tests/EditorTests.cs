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
}
