using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Xunit;

// Windows Forms controls are kept to one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Brarovex.Tests
{
    /// <summary>
    /// Builds small images in the layout that Rom reads.
    /// </summary>
    static class TestImage
    {
        public static readonly Color Start = Color.FromArgb(0, 160, 0);
        public static readonly Color Door = Color.FromArgb(160, 80, 0);

        /// <summary>
        /// Level i has theme i + 1, start (1, 2), door (3, 4), tile 5 at (0, 0) and tile i in
        /// every other cell; each is 22 bytes long. Level 1 has enemy 2B at (5, 6) and the others
        /// have none. The last level byte is the level count.
        /// </summary>
        public static string Write(int levelCount)
        {
            byte[] image = new byte[0x8000];
            new byte[] { 0x4E, 0x45, 0x53, 0x1A, 0x02, 0x04, 0x31 }.CopyTo(image, 0);
            List<byte> enemies = new List<byte> { 0x03, 0x2B, 0x56 };
            int offset = 0x6F8F;

            for (int i = 0; i < levelCount; i++)
            {
                List<byte> level = new List<byte> { (byte)(i + 1), 0x12, 0x03, 0x04, 0x05, (byte)(0xE0 | i) };
                for (int run = 0; run < 15; run++)
                    level.Add((byte)(0xF0 | i));
                level.Add(0xFF);
                level.CopyTo(image, offset);
                offset += level.Count;

                // The level's end as a big-endian pointer.
                image[0x5842 + 2 * i] = (byte)((offset + 0x7FF0) >> 8);
                image[0x5843 + 2 * i] = (byte)(offset + 0x7FF0);
                if (i > 0)
                    enemies.Add(0x01);
            }

            enemies.CopyTo(image, 0x33DB);
            image[0xBD3] = (byte)levelCount;
            return WriteFile(image);
        }

        public static string WriteFile(byte[] bytes)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".nes");
            File.WriteAllBytes(path, bytes);
            return path;
        }

        /// <summary>
        /// The colour in the part of a map cell where the start and door images stand.
        /// </summary>
        public static Color ImageCorner(Form1 form, int x, int y)
        {
            Color color = ((Bitmap)form.mapBox.Image).GetPixel(x * 32 + 24, y * 32 + 24);
            return Color.FromArgb(color.R, color.G, color.B);
        }
    }

    /// <summary>
    /// The main window with its message boxes kept instead of shown.
    /// </summary>
    class TestForm : Form1
    {
        public readonly List<string> Messages = new List<string>();

        protected override void ShowMessage(string text)
        {
            Messages.Add(text);
        }
    }
}
