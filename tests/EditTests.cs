/*
 * Drives Form1 through its internal members the way the mouse and the menu would. Each test opens
 * a three-level image, then edits cells, fields or the level list and checks the changed Level,
 * its re-encoded Data, the drawn map or the messages. Tile, start, door and theme edits go through
 * SaveCurrentLevel, which re-encodes and redraws. Enemy edits change only Enemies. Either path can
 * warn of a cut before SaveRom reports it.
 */
using System.Windows.Forms;
using Xunit;

namespace Brarovex.Tests
{
    public class EditTests
    {
        [Fact]
        public void ATileClickSetsTheCellAndReEncodesTheLevel()
        {
            using (TestForm form = new TestForm())
            {
                form.OpenRom(TestImage.Write(3));
                Level level = form.rom.Levels[0];

                // tileMode starts checked, so a left click with no other mode chosen writes
                // tileValue into Map.
                form.tileValue.Value = 7;
                form.EditCell(2, 3, MouseButtons.Left);

                Assert.Equal(7, level.Map[2, 3]);
                // Tile 5, 49 zeros as runs of 16, 16, 16 and 1, then tile 7.
                Assert.StartsWith("0112030405F0F0F00007", level.Data);
                // SaveLevel recalculates the pointers, so re-encoding level 1 moves the start
                // offset of level 2.
                Assert.Equal("6FA7", form.rom.Levels[1].StartOffset);
            }
        }

        [Fact]
        public void StartAndDoorModesPlaceThemOnTheClickedCell()
        {
            using (TestForm form = new TestForm())
            {
                form.OpenRom(TestImage.Write(3));
                Level level = form.rom.Levels[0];

                // Checking one radio button unchecks the others, so the door click changes only
                // EndX and EndY.
                form.startMode.Checked = true;
                form.EditCell(4, 5, MouseButtons.Left);
                form.doorMode.Checked = true;
                form.EditCell(6, 7, MouseButtons.Left);

                Assert.Equal(new[] { 4, 5, 6, 7 }, new[] { level.StartX, level.StartY, level.EndX, level.EndY });
                Assert.StartsWith("01450607", level.Data);
                Assert.Equal(TestImage.Start, TestImage.ImageCorner(form, 4, 5));
                Assert.Equal(TestImage.Door, TestImage.ImageCorner(form, 6, 7));
            }
        }

        [Fact]
        public void EnemyModePlacesTheChosenIdAndARightClickClearsIt()
        {
            using (TestForm form = new TestForm())
            {
                form.OpenRom(TestImage.Write(3));
                Level level = form.rom.Levels[0];

                form.enemyMode.Checked = true;
                form.enemyValue.Value = 0xA5;
                form.EditCell(1, 1, MouseButtons.Left);
                // A right click clears the cell in any mode; this cell already held an enemy from
                // the image.
                form.EditCell(5, 6, MouseButtons.Right);

                Assert.Equal("A5", level.Enemies[1, 1]);
                Assert.Null(level.Enemies[5, 6]);
                // One more enemy still fits, so EnemyTruncationCalculation stays negative and
                // nothing is shown.
                Assert.Empty(form.Messages);
            }
        }

        [Fact]
        public void EnemiesPastTheEnemySpaceAreReportedWhenPlacedAndWhenSaved()
        {
            using (TestForm form = new TestForm())
            {
                string path = TestImage.Write(3);
                form.OpenRom(path);
                // 104 enemies in level 1 and the three length bytes fill 211 of the 212 bytes.
                for (int cell = 0; cell < 104; cell++)
                    form.rom.Levels[0].Enemies[cell % 16, cell / 16] = "01";

                form.levelList.SelectedIndex = 1;
                form.enemyMode.Checked = true;
                // This enemy makes EnemyTruncationCalculation return index 2, shown as Level 3.
                // EditCell warns at once, and SaveRom repeats it as a cut.
                form.EditCell(0, 0, MouseButtons.Left);
                form.SaveRom(path);

                Assert.Equal(2, form.Messages.Count);
                Assert.Contains("Enemies from Level 3 on no longer fit", form.Messages[0]);
                Assert.Equal("Enemies from Level 3 on were cut.", form.Messages[1]);
            }
        }

        [Fact]
        public void TheThemeAndLastLevelFieldsSetTheRom()
        {
            using (TestForm form = new TestForm())
            {
                form.OpenRom(TestImage.Write(3));

                // Setting the field fires themeValue_ValueChanged, which stores the theme and
                // re-encodes level 1 because the value differs.
                form.themeValue.Value = 0x20;
                form.lastLevelValue.Value = 9;

                Assert.Equal(0x20, form.rom.Levels[0].Theme);
                Assert.StartsWith("20120304", form.rom.Levels[0].Data);
                // The field shows a count, and the Rom keeps one less, so 9 becomes 8.
                Assert.Equal(8, form.rom.LastLevelNumber);
            }
        }

        [Fact]
        public void AddLevelListsAndShowsANewLevelWithRoomForEnemies()
        {
            using (TestForm form = new TestForm())
            {
                form.OpenRom(TestImage.Write(3));

                // PerformClick runs the menu handler: it appends the level, lists it as Level 4
                // and selects it.
                form.addLevelToolStripMenuItem.PerformClick();

                Assert.Equal("Level 4", form.levelList.Items[3]);
                Assert.Equal(3, form.levelList.SelectedIndex);
                Assert.Equal(-1, form.rom.EnemyTruncationCalculation());
                Assert.Empty(form.Messages);
            }
        }

        [Fact]
        public void LevelsPastTheLevelSpaceAreReportedWhenAddedAndWhenSaved()
        {
            using (TestForm form = new TestForm())
            {
                string path = TestImage.Write(3);
                form.OpenRom(path);
                // Three levels of 22 bytes and 203 of 19 end at 0x7EE2, inside the level space; the
                // 204th added level, Level 207, passes its end.
                for (int x = 0; x < 204; x++)
                    form.addLevelToolStripMenuItem.PerformClick();
                // Each add asks CalculateNewPointers again, but only the last add passes the end.
                // One warning comes before the save and one from it, and the level shown is
                // levelCut + 1 = 207.
                form.SaveRom(path);

                Assert.Equal(2, form.Messages.Count);
                Assert.Contains("Levels from Level 207 on pass the end of the level space", form.Messages[0]);
                Assert.Equal("Level data from Level 207 on was cut.", form.Messages[1]);
            }
        }
    }
}
