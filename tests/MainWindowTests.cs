/*
 * Checks what the main window shows: a new Form1's menu and blank map, the list after repeated
 * OpenRom calls, the refusal of a bad file, and the pixels DrawMap paints. Cell and IsRed sample
 * half cells of the map image.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Brarovex.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void StartsWithOpenAndSaveInTheFileMenuAndAnEmptyMap()
        {
            // A plain Form1 does here, since nothing is opened; its constructor already draws a
            // white map.
            using (Form1 form = new Form1())
            {
                Assert.Equal(new[] { "&Open...", "&Save..." }, form.fileToolStripMenuItem.DropDownItems.Cast<ToolStripItem>().Select(item => item.Text));
                Assert.Equal(Color.FromArgb(255, 255, 255), TestImage.ImageCorner(form, 1, 2));
            }
        }

        [Fact]
        public void OpeningARomReplacesTheOpenOneAndShowsItsFirstLevel()
        {
            using (TestForm form = new TestForm())
            {
                // No level is read from an image whose level table is empty.
                form.OpenRom(TestImage.Write(0));
                Assert.Empty(form.levelList.Items);

                form.OpenRom(TestImage.Write(2));
                // Each open clears the list first, so three items remain, not five.
                form.OpenRom(TestImage.Write(3));

                Assert.Equal(new[] { "Level 1", "Level 2", "Level 3" }, form.levelList.Items.Cast<string>());
                Assert.Equal(0, form.levelList.SelectedIndex);
                Assert.Equal(3, form.rom.Levels.Count);
                Assert.Equal(2, form.rom.LastLevelNumber);
                Assert.Empty(form.Messages);
            }
        }

        [Fact]
        public void AShortFileOrAWrongHeaderIsRefusedAndTheOpenRomStays()
        {
            using (TestForm form = new TestForm())
            {
                string good = TestImage.Write(3);
                form.OpenRom(good);
                Rom open = form.rom;
                byte[] bytes = File.ReadAllBytes(good);

                // A file one byte short of 0x8000 and a file with byte 6 changed are both refused
                // before rom is replaced.
                form.OpenRom(TestImage.WriteFile(bytes.Take(0x7FFF).ToArray()));
                bytes[6] = 0x30;
                form.OpenRom(TestImage.WriteFile(bytes));

                Assert.Same(open, form.rom);
                Assert.Equal(3, form.levelList.Items.Count);
                Assert.Equal(2, form.Messages.Count);
                Assert.All(form.Messages, message => Assert.Contains("is not a valid ROM", message));
            }
        }

        [Fact]
        public void AChosenLevelShowsItsTilesStartDoorEnemiesThemeAndLastLevel()
        {
            using (TestForm form = new TestForm())
            {
                form.OpenRom(TestImage.Write(3));
                Bitmap map = (Bitmap)form.mapBox.Image;

                // Cell (0,0) holds tile 5 and (1,0) tile 0, and (2,0) draws the same digit as
                // (1,0).
                Assert.NotEqual(Cell(map, 0, 0, 0), Cell(map, 1, 0, 0));
                Assert.Equal(Cell(map, 1, 0, 0), Cell(map, 2, 0, 0));
                Assert.Contains(Cell(map, 5, 6, 16), IsRed);
                Assert.Equal(TestImage.Start, TestImage.ImageCorner(form, 1, 2));
                Assert.Equal(TestImage.Door, TestImage.ImageCorner(form, 3, 4));
                Assert.Equal(3, form.lastLevelValue.Value);

                form.levelList.SelectedIndex = 1;

                // Changing the selection redraws the map and loads that level's theme; level 2 has
                // no enemy at (5,6).
                Assert.DoesNotContain(Cell((Bitmap)form.mapBox.Image, 5, 6, 16), IsRed);
                Assert.Equal(2, form.themeValue.Value);
            }
        }

        /// <summary>
        /// Uses thresholds, not an exact colour, since text edges can blend red with the white
        /// background.
        /// </summary>
        static bool IsRed(Color color)
        {
            return color.R > 150 && color.G < 100;
        }

        // Half a map cell: the tile value stands in the upper half, an enemy id in the lower.
        static Color[] Cell(Bitmap map, int x, int y, int top)
        {
            // Reads 512 pixels, 32 per row; i = 33 gives column 1 of row top + 1 within cell (x,
            // y).
            return Enumerable.Range(0, 32 * 16).Select(i => map.GetPixel(x * 32 + i % 32, y * 32 + top + i / 32)).ToArray();
        }
    }
}
