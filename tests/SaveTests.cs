/*
 * Edits each kind of field, adds levels, saves to a second path and reopens it to check that every
 * change survived and the opened file was left unchanged.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Brarovex.Tests
{
    public class SaveTests
    {
        [Fact]
        public void ASavedCopyReopensWithEveryEdit()
        {
            string original = TestImage.Write(3);
            byte[] originalBytes = File.ReadAllBytes(original);
            // An empty file at another path, so SaveRom copies the original over it before
            // writing.
            string saved = TestImage.WriteFile(new byte[0]);

            using (TestForm form = new TestForm())
            {
                form.OpenRom(original);
                form.tileValue.Value = 9;
                form.EditCell(15, 0, MouseButtons.Left);
                form.startMode.Checked = true;
                form.EditCell(4, 5, MouseButtons.Left);
                form.doorMode.Checked = true;
                form.EditCell(6, 7, MouseButtons.Left);
                form.enemyMode.Checked = true;
                form.enemyValue.Value = 0xA5;
                form.EditCell(1, 1, MouseButtons.Left);
                form.themeValue.Value = 0x20;
                // Ten added levels pass file offset 0x7010, where the pointers turn a page.
                for (int x = 0; x < 10; x++)
                    form.addLevelToolStripMenuItem.PerformClick();
                // 13 levels in all: 3 read and 10 added. The Rom stores 12.
                form.lastLevelValue.Value = 13;

                form.SaveRom(saved);

                Assert.Empty(form.Messages);
            }

            Assert.Equal(originalBytes, File.ReadAllBytes(original));
            using (TestForm form = new TestForm())
            {
                form.OpenRom(saved);
                Level level = form.rom.Levels[0];

                // Tiles 5 and 0 come from the image, and 9 comes from the edit.
                Assert.Equal(new[] { 5, 9, 0 }, new[] { level.Map[0, 0], level.Map[15, 0], level.Map[1, 0] });
                Assert.Equal(new[] { 4, 5, 6, 7, 0x20 }, new[] { level.StartX, level.StartY, level.EndX, level.EndY, level.Theme });
                Assert.Equal("A5", level.Enemies[1, 1]);
                // An enemy the image already had stays beside the placed one.
                Assert.Equal("2B", level.Enemies[5, 6]);
                Assert.Equal(2, form.rom.Levels[2].Map[1, 0]);
                Assert.Equal(13, form.levelList.Items.Count);
                Assert.Equal(13, form.lastLevelValue.Value);

                // Saving a saved file again keeps its last level.
                form.SaveRom(saved);
                // Saving to the opened path skips the copy and writes in place.
                form.OpenRom(saved);

                Assert.Equal(13, form.rom.Levels.Count);
            }
        }
    }
}
