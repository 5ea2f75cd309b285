/*
 * Holds one level as Rom reads, edits and writes it: hex-string offset, pointer and length, the
 * encoded bytes as hex text, the decoded block and enemy grids, and the start, end and theme
 * values.
 */
namespace Brarovex
{
    class Level
    {
        /// <summary>
        /// Four-digit hex file offset where this level's bytes begin; SaveLevel rewrites it for
        /// every later level.
        /// </summary>
        private string startOffset;

        public string StartOffset
        {
            get { return startOffset; }
            set { startOffset = value; }
        }

        private string pointer;

        public string Pointer
        {
            get { return pointer; }
            set { pointer = value; }
        }

        /// <summary>
        /// Block values indexed [x, y], sized by Rom's MapWidth and MapHeight.
        /// </summary>
        private int[,] map;

        public int[,] Map
        {
            get { return map; }
            set { map = value; }
        }

        /// <summary>
        /// Two-digit hex enemy bytes indexed [x, y]; a null or empty cell means no enemy there.
        /// </summary>
        private string[,] enemies;

        public string[,] Enemies
        {
            get { return enemies; }
            set { enemies = value; }
        }

        private string length;

        public string Length
        {
            get { return length; }
            set { length = value; }
        }
        private string data;

        public string Data
        {
            get { return data; }
            set { data = value; }
        }

        private int startX;

        public int StartX
        {
            get { return startX; }
            set { startX = value; }
        }

        private int startY;

        public int StartY
        {
            get { return startY; }
            set { startY = value; }
        }

        private int endX;

        public int EndX
        {
            get { return endX; }
            set { endX = value; }
        }


        private int endY;

        public int EndY
        {
            get { return endY; }
            set { endY = value; }
        }

        private int theme;

        public int Theme
        {
            get { return theme; }
            set { theme = value; }
        }

    }
}
