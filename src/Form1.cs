using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Brarovex
{
    /// <summary>
    /// The main window: a level list, the map of the chosen level and the tools that edit it.
    /// </summary>
    public partial class Form1 : Form
    {
        // Enemy positions are single nibbles, so maps are 16 by 16.
        const int MapSize = 16;
        const int CellSize = 32;

        readonly Bitmap startImage = Properties.Resources.start1;
        readonly Bitmap doorImage = Properties.Resources.door_ico;

        internal Rom rom;

        public Form1()
        {
            InitializeComponent();
            DrawMap();
        }

        private Level CurrentLevel
        {
            get { return rom == null || levelList.SelectedIndex < 0 ? null : rom.Levels[levelList.SelectedIndex]; }
        }

        protected virtual void ShowMessage(string text)
        {
            MessageBox.Show(this, text, Text);
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    OpenRom(dialog.FileName);
            }
        }

        /// <summary>
        /// Reads a ROM into a fresh Rom and lists its levels. A file that Rom refuses leaves what
        /// was open as it was.
        /// </summary>
        internal void OpenRom(string file)
        {
            Rom newRom = new Rom();
            newRom.MapWidth = MapSize;
            newRom.MapHeight = MapSize;
            newRom.Pointers = new List<string>();
            newRom.LevelStartOffsets = new List<string>();
            newRom.Levels = new List<Level>();
            newRom.RomFile = file;

            if (!newRom.ReadRomData())
            {
                ShowMessage(file + " is not a valid ROM.");
                return;
            }

            rom = newRom;
            rom.LastLevelNumber = rom.LastLevelNumberInFile - 1;
            lastLevelValue.Value = rom.LastLevelNumber + 1;

            levelList.Items.Clear();
            for (int x = 0; x < rom.Levels.Count; x++)
                levelList.Items.Add("Level " + (x + 1));
            if (levelList.Items.Count > 0)
                levelList.SelectedIndex = 0;
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (rom == null)
                return;

            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.InitialDirectory = Path.GetDirectoryName(rom.RomFile);
                dialog.FileName = Path.GetFileName(rom.RomFile);
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    SaveRom(dialog.FileName);
            }
        }

        /// <summary>
        /// SaveFile writes into a file that must exist, so another path gets a copy of the opened
        /// file first.
        /// </summary>
        internal void SaveRom(string file)
        {
            if (file != rom.RomFile)
                File.Copy(rom.RomFile, file, true);

            int[] cut = rom.SaveFile(file);
            if (cut[0] >= 0)
                ShowMessage("Level data from Level " + (cut[0] + 1) + " on was cut.");
            if (cut[1] >= 0)
                ShowMessage("Enemies from Level " + (cut[1] + 1) + " on were cut.");
        }

        private void addLevelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (rom == null || rom.Levels.Count == 0)
                return;

            rom.AddEmptyLevel();
            levelList.Items.Add("Level " + rom.Levels.Count);
            levelList.SelectedIndex = rom.Levels.Count - 1;
            CheckLevelSpace();
        }

        private void levelList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CurrentLevel != null)
                themeValue.Value = CurrentLevel.Theme;
            DrawMap();
        }

        private void themeValue_ValueChanged(object sender, EventArgs e)
        {
            // Showing a level sets this field too, and that must not re-encode the level.
            if (CurrentLevel == null || CurrentLevel.Theme == (int)themeValue.Value)
                return;

            CurrentLevel.Theme = (int)themeValue.Value;
            SaveCurrentLevel();
        }

        private void lastLevelValue_ValueChanged(object sender, EventArgs e)
        {
            if (rom != null)
                rom.LastLevelNumber = (int)lastLevelValue.Value - 1;
        }

        private void mapBox_MouseDown(object sender, MouseEventArgs e)
        {
            EditCell(e.X / CellSize, e.Y / CellSize, e.Button);
        }

        /// <summary>
        /// A right click clears the enemy in the cell. A left click sets what the chosen mode
        /// edits.
        /// </summary>
        internal void EditCell(int x, int y, MouseButtons button)
        {
            Level level = CurrentLevel;
            if (level == null)
                return;

            if (button == MouseButtons.Right || enemyMode.Checked)
            {
                // SaveFile writes enemies from Enemies, so the level's bytes stay as they are.
                level.Enemies[x, y] = button == MouseButtons.Right ? null : ((int)enemyValue.Value).ToString("X2");
                int enemyCut = rom.EnemyTruncationCalculation();
                if (enemyCut >= 0)
                    ShowMessage("Enemies from Level " + (enemyCut + 1) + " on no longer fit and will be cut when the file is saved.");
                DrawMap();
                return;
            }

            if (startMode.Checked)
            {
                level.StartX = x;
                level.StartY = y;
            }
            else if (doorMode.Checked)
            {
                level.EndX = x;
                level.EndY = y;
            }
            else
                level.Map[x, y] = (int)tileValue.Value;

            SaveCurrentLevel();
        }

        private void SaveCurrentLevel()
        {
            rom.SaveLevel(levelList.SelectedIndex);
            CheckLevelSpace();
            DrawMap();
        }

        // SaveLevel and AddEmptyLevel discard the result of CalculateNewPointers, so it is asked
        // again here.
        private void CheckLevelSpace()
        {
            int levelCut = rom.CalculateNewPointers();
            if (levelCut > 0)
                ShowMessage("Levels from Level " + (levelCut + 1) + " on pass the end of the level space and will be cut when the file is saved.");
        }

        /// <summary>
        /// Draws each cell's tile value, the enemy id below it, and the start and door images.
        /// </summary>
        private void DrawMap()
        {
            Bitmap map = new Bitmap(MapSize * CellSize, MapSize * CellSize);
            Level level = CurrentLevel;

            using (Graphics graphics = Graphics.FromImage(map))
            {
                graphics.Clear(Color.White);
                if (level != null)
                {
                    for (int x = 0; x < MapSize; x++)
                    {
                        for (int y = 0; y < MapSize; y++)
                        {
                            graphics.DrawRectangle(Pens.LightGray, x * CellSize, y * CellSize, CellSize, CellSize);
                            graphics.DrawString(level.Map[x, y].ToString("X"), Font, Brushes.Black, x * CellSize + 1, y * CellSize + 1);
                            if (!string.IsNullOrEmpty(level.Enemies[x, y]))
                                graphics.DrawString(level.Enemies[x, y], Font, Brushes.Red, x * CellSize + 1, y * CellSize + CellSize / 2);
                        }
                    }
                    graphics.DrawImage(startImage, new Rectangle(level.StartX * CellSize + CellSize / 2, level.StartY * CellSize + CellSize / 2, CellSize / 2, CellSize / 2));
                    graphics.DrawImage(doorImage, new Rectangle(level.EndX * CellSize + CellSize / 2, level.EndY * CellSize + CellSize / 2, CellSize / 2, CellSize / 2));
                }
            }

            if (mapBox.Image != null)
                mapBox.Image.Dispose();
            mapBox.Image = map;
        }
    }
}
