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
}
