/*
 * Loads a ROM image's first 0x8000 bytes, checks its opening bytes against a fixed header, then
 * decodes a two-byte pointer table, a run-length encoded level table and a per-level enemy table
 * into Level objects. ReadRomData must run after RomFile, MapWidth, MapHeight and the Pointers,
 * LevelStartOffsets and Levels lists are set, since the loaders only add to those lists. SaveLevel
 * and AddEmptyLevel re-encode level bytes, shift later start offsets and recompute pointers.
 * SaveFile then overwrites the tables in place in an existing file and reports the first level
 * that no longer fits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Brarovex
{
    class Rom
    {
        //offset to the start of the first level pointer
        const int LevelPointerOffsetStart = 0x5842;
        //offset to the end of the level pointer chart
        const int LevelPointerOffsetEnd = 0x58B0;
        //offset to the start of the first level
        const int LevelOffsetStart = 0x6F8F;
        //offset to the end of the level chart
        const int LevelOffsetEnd = 0x7EEA;
        //offset to the start of the enemy data
        const int EnemyOffsetStart = 0x33DB;
        //offset to the end of the enemy data
        const int EnemyOffsetEnd = 0x34AF;
        //Total length of rom bytes
        const int LengthOfRomRead = 0x8000;

        /// <summary>
        /// Column count of every level grid; Map and Enemies are indexed [x, y] with x below this,
        /// and enemy positions store x as one hex digit.
        /// </summary>
        private int mapWidth;

        public int MapWidth
        {
            get { return mapWidth; }
            set { mapWidth = value; }
        }
        /// <summary>
        /// Row count of every level grid; set both sizes before ReadRomData, because ReadLevel and
        /// ReadEnemies size their arrays from them.
        /// </summary>
        private int mapHeight;

        public int MapHeight
        {
            get { return mapHeight; }
            set { mapHeight = value; }
        }

        /// <summary>
        /// Path read by ReadRomData; null or empty makes it return false before opening anything.
        /// </summary>
        private string romFile;

        public string RomFile
        {
            get { return romFile; }
            set { romFile = value; }
        }
        /// <summary>
        /// Bytes read from file position 0, so each table offset indexes this array and the file
        /// alike.
        /// </summary>
        private byte[] romData;

        public byte[] RomData
        {
            get { return romData; }
            set { romData = value; }
        }

        /// <summary>
        /// Compared with the first bytes of RomData; one mismatch makes ReadRomData return false.
        /// </summary>
        byte[] header = { 0x4e, 0x45, 0x53, 0x1a, 0x02, 0x04, 0x31 };

        /// <summary>
        /// Raw pointer table copied by ReadPointers, two bytes per entry, the first byte being the
        /// high half of the value.
        /// </summary>
        private byte[] pointerData;

        public byte[] PointerData
        {
            get { return pointerData; }
            set { pointerData = value; }
        }

        /// <summary>
        /// SaveFile writes this plus one to offset 0x00BD3; the sum goes through byte.Parse, so
        /// values above 254 throw OverflowException.
        /// </summary>
        private int lastLevelNumber;

        public int LastLevelNumber
        {
            get { return lastLevelNumber; }
            set { lastLevelNumber = value; }
        }

        public int LastLevelNumberInFile
        {
            get { return RomData[0x00BD3]; }
        }


        /// <summary>
        /// Four-digit hex start offsets, the first being LevelOffsetStart; LoadLevelTable only
        /// adds, so the list must exist beforehand.
        /// </summary>
        private List<string> levelStartOffsets;

        public List<string> LevelStartOffsets
        {
            get { return levelStartOffsets; }
            set { levelStartOffsets = value; }
        }

        /// <summary>
        /// Hex pointer strings with a placeholder at index 0, so entry x yields the start of level
        /// x, which is also where level x - 1 ends.
        /// </summary>
        private List<string> pointers;

        public List<string> Pointers
        {
            get { return pointers; }
            set { pointers = value; }
        }

        /// <summary>
        /// Decoded levels in table order; ReadLevel adds one per accepted byte range, and the save
        /// methods index it by position.
        /// </summary>
        private List<Level> levels;

        public List<Level> Levels
        {
            get { return levels; }
            set { levels = value; }
        }


        /// <summary>
        /// Returns true only when the file name is set, at least 0x8000 bytes were read and the
        /// header matches. It then loads pointers, levels and enemies in that order, since the
        /// level table is built from PointerData and ReadEnemies fills grids on levels that must
        /// already exist.
        /// </summary>
        public bool ReadRomData()
        {
            if (!string.IsNullOrEmpty(RomFile))
            {
                using (FileStream fileStream = new FileStream(RomFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (BinaryReader reader = new BinaryReader(fileStream))
                    {
                        reader.BaseStream.Position = 0;
                        // ReadBytes returns fewer bytes for a short file, which the length test
                        // below rejects.
                        RomData = reader.ReadBytes(LengthOfRomRead);
                    }
                }
                    
                

                if (RomData.Length > 0x7fff)
                {

                    bool headerValid = true;

                    //7 constant bytes make a valid NES file
                    for (int x = 0; x < header.Length; x++)
                    {
                        if (RomData[x] != header[x])
                            headerValid = false;
                    }

                    if (headerValid)
                    {
                        ReadPointers(); //Load the pointer data

                        LoadLevelTable(); //Load the level data

                        ReadEnemies(); //Load the enemy data
                        return true;
                    }
                    else
                        return false;
                }
                else
                    return false;

            }
            return false;
        }

        /// <summary>
        /// Re-encodes one level's Map into its Data, then moves every following level's start and
        /// recomputes pointers. Values are collected as bytes but printed as unpadded hex, so a
        /// value below 16 becomes one digit and two neighbouring entries form one encoded byte. For
        /// example, StartX 2 and StartY 9 give "29", and a zero before EndX 5 gives "05". These
        /// values must stay below 16 for the pairing to hold.
        /// </summary>
        public void SaveLevel(int currentLevel)
        {
            //Save the map changes
            List<int> blocks = new List<int>();
            // Cells are flattened row by row with x changing fastest, the order ReadLevel fills
            // them.
            for (int y = 0; y < MapHeight; y++)
            {
                for (int x = 0; x < MapWidth; x++)
                {
                    blocks.Add(Levels[currentLevel].Map[x, y]);
                }
            }

            // A theme below 16 prints as one digit, so a zero entry goes before it to keep it a
            // whole byte.
            List<byte> blockData = new List<byte>();

            //save level themes
            if(Levels[currentLevel].Theme < 16)
                blockData.Add(0x00);
            blockData.Add((byte)Levels[currentLevel].Theme);
          
            //save start and end locations
            blockData.Add((byte)Levels[currentLevel].StartX);
            blockData.Add((byte)Levels[currentLevel].StartY);
            blockData.Add(0);
            blockData.Add((byte)Levels[currentLevel].EndX);
            blockData.Add(0);
            blockData.Add((byte)Levels[currentLevel].EndY);


            //save blocks
            int counter = 0;
            // Run-length coding: counter counts extra repeats and becomes the high digit beside
            // the block value. Example: a row 5, 5, 5, 2 gives "25" then "02", which ReadLevel
            // expands back to three 5s and one 2.
            for (int x = 0; x < blocks.Count(); x++)
            {
                if (x != blocks.Count() - 1)
                {

                    // Runs stop at 15 extra repeats, the largest count one hex digit holds.
                    if (blocks[x] == blocks[x + 1] && counter < 15)
                        counter++;
                    else
                    {
                        blockData.Add((byte)counter);
                        blockData.Add((byte)blocks[x]);
                        counter = 0;
                    }
                }
                else
                {
                    blockData.Add((byte)counter);
                    blockData.Add((byte)blocks[x]);
                    counter = 0;
                }
            }

            //save the EOL marker
            blockData.Add(0xFF);

            string mapData = new string(blockData.SelectMany(x => x.ToString("X").ToCharArray()).ToArray());
            // Length takes two characters per encoded byte; the 0xFF marker prints as two digits.
            int dataLength = mapData.Length / 2;
            Levels[currentLevel].Data = mapData;
            Levels[currentLevel].Length = dataLength.ToString("X2");

            // Each later level moves to start where the previous one now ends, keeping the level
            // data contiguous.
            for (int x = currentLevel + 1; x < Levels.Count; x++)
            {
                Levels[x].StartOffset = (int.Parse(Levels[x - 1].StartOffset, System.Globalization.NumberStyles.HexNumber)
                    + int.Parse(Levels[x - 1].Length, System.Globalization.NumberStyles.HexNumber)).ToString("X4");

            }

            //save the pointers
            CalculateNewPointers();

        }

        /// <summary>
        /// Derives each level's Pointer from where it ends: end offset plus 0x8000 minus 0x10, as
        /// four hex digits. Returns the index of the first level ending past 0x7EEB, or 0 when none
        /// does.
        /// </summary>
        public int CalculateNewPointers()
        {
            List<string> tempPointers = new List<string>();
            int levelOverEdgeLimit = 0;


            //save the level start and end offsets as shifted pointers
            for (int x = 0; x < Levels.Count; x++)
            {
                int currentLevelStartOffset = int.Parse(Levels[x].StartOffset, System.Globalization.NumberStyles.HexNumber);
                int currentLevelEndOffset = int.Parse(Levels[x].StartOffset, System.Globalization.NumberStyles.HexNumber)
                    + int.Parse(Levels[x].Length, System.Globalization.NumberStyles.HexNumber);

                if (currentLevelEndOffset > 0x7EEB && levelOverEdgeLimit == 0)
                    levelOverEdgeLimit = x;

                // Example: a level ending at 0x6FA0 gives 0x6FA0 + 0x8000 - 0x10 = 0xEF90.
                string pointer = (currentLevelEndOffset + LengthOfRomRead - 0x10).ToString("X4");
                // A level that starts below 0x7010 but ends at or past it has 0x100 taken off its
                // pointer.
                if (currentLevelStartOffset < 0x7010 && currentLevelEndOffset >= 0x7010)
                {
                    int pointerInt = int.Parse(pointer, System.Globalization.NumberStyles.HexNumber);
                    pointer = (pointerInt - 0x100).ToString("X4");
                }

                tempPointers.Add(pointer);

            }

            // The first pointer is kept as computed; each later one is compared with its
            // predecessor.
            Levels[0].Pointer = tempPointers[0];

            for (int x = 1; x < Levels.Count; x++)
            {
                // Compares the second hex digit of neighbouring raw pointers: with "E7F0" before
                // "E812", 7 < 8, so the stored pointer becomes "E712". The comparison uses the
                // unadjusted tempPointers values.
                int currentPointerPreviousAddressOverflow = int.Parse(tempPointers[x - 1].Substring(1, 1), System.Globalization.NumberStyles.HexNumber);
                int currentPointerCurrentAddressOverflow = int.Parse(tempPointers[x].Substring(1, 1), System.Globalization.NumberStyles.HexNumber);


                if (currentPointerPreviousAddressOverflow < currentPointerCurrentAddressOverflow)
                {

                    int pointerInt = int.Parse(tempPointers[x], System.Globalization.NumberStyles.HexNumber);
                    Levels[x].Pointer = (pointerInt - 0x100).ToString("X4");
                }
                else
                {
                    Levels[x].Pointer = tempPointers[x];
                }

            }

            return levelOverEdgeLimit;

        }

        /// <summary>
        /// Overwrites the pointer table, level data, level count byte and enemy table in an
        /// existing file, in that order. Each table is built in a buffer sized to its region, so
        /// bytes past the new data are written as zero and data past the region is dropped. Returns
        /// the first level index that overran the level region and the enemy region, each -1 when
        /// it fit.
        /// </summary>
        public int[] SaveFile(string file)
        {

            //Save the pointer changes
            byte[] pointerBytes = new byte[LevelPointerOffsetEnd - LevelPointerOffsetStart];
            //Save the new level changes
            byte[] levelBytes = new byte[LevelOffsetEnd - LevelOffsetStart];
            //Save the new enemy changes
            byte[] enemyBytes = new byte[EnemyOffsetEnd - EnemyOffsetStart];

            List<byte> pointerData = new List<byte>();

            int numOfLevels = Levels.Count;
            // The pointer region holds 0x6E bytes, which is 55 two-byte entries.
            if (numOfLevels > 0x37)
                numOfLevels = 0x37; //limits to 55 levels

            for (int x = 0; x < numOfLevels; x++)
            {
                // The first two digits of each pointer become the first byte and the last two the
                // second, the order LoadLevelTable reads them back.
                pointerData.Add(byte.Parse(Levels[x].Pointer.Substring(0, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture));
                pointerData.Add(byte.Parse(Levels[x].Pointer.Substring(2, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture));
            }

            for (int x = 0; x < numOfLevels * 2; x++)
            {
                pointerBytes[x] = pointerData[x];
            }

            //Save the pointer changes
            WriteHex(file, LevelPointerOffsetStart, pointerBytes);

            List<byte> levelData = new List<byte>();

            int dataLength = 0;
            int levelOverEdgeLimit = -1;

            //Find the truncation point
            for (int x = 0; x < Levels.Count; x++)
            {
                int levelLength = Levels[x].Data.Length;
                for (int y = 0; y < levelLength; y += 2)
                {
                    levelData.Add(byte.Parse(Levels[x].Data.Substring(y, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture));
                    dataLength++;
                }


                // The level region is 0xF5B bytes; the first level whose bytes push the running
                // total past that is recorded.
                if (levelOverEdgeLimit == -1 && dataLength > levelBytes.Length)
                {
                    //We hit the truncation point, Set it.
                    levelOverEdgeLimit = x;
                }

            }

            int levelBytesLength = levelData.Count;
            if (levelBytesLength > levelBytes.Length)
                levelBytesLength = levelBytes.Length;

            for (int x = 0; x < levelBytesLength; x++)
            {
                levelBytes[x] = levelData[x];
            }

            WriteHex(file, LevelOffsetStart, levelBytes);

            byte[] levelCount = new byte[1];
            // The count is the last level number plus one, parsed from its decimal text.
            levelCount[0] = byte.Parse((LastLevelNumber + 1).ToString());

            WriteHex(file, 0x00BD3, levelCount);

            //Save the enemy data chunk
            List<byte> enemyData = new List<byte>();

            int enemyOverEdgeLimit = -1;

            //Calculate the new enemy list
            for (int x = 0; x < Levels.Count; x++)
            {
                int enemyLength = 1; //Always start with a one since all levels will have at least a 0x00
                List<byte> levelEnemyList = new List<byte>();

                // Enemies are gathered column by column, x outer and y inner.
                for (int currentX = 0; currentX < MapWidth; currentX++)
                {
                    for (int currentY = 0; currentY < MapHeight; currentY++)
                    {
                        if (!string.IsNullOrEmpty(Levels[x].Enemies[currentX, currentY]))
                        {
                            // The position byte holds x as the high digit and y as the low one; x
                            // 3, y 10 gives 0x3A.
                            string position = currentX.ToString("X1") + currentY.ToString("X1");
                            levelEnemyList.Add(byte.Parse(Levels[x].Enemies[currentX, currentY], System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture));
                            levelEnemyList.Add(byte.Parse(position, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture));
                            enemyLength = enemyLength + 2;
                        }
                    }
                }

                // Each level's record starts with a count of its own bytes: two enemies give 5,
                // then enemy, position, enemy, position. A level with no enemies is the single
                // byte 1.
                enemyData.Add(byte.Parse(enemyLength.ToString()));
                foreach (byte enemy in levelEnemyList)
                {
                    enemyData.Add(enemy);
                }
                // The enemy region is 0xD4 bytes; the first level whose record ends beyond it is
                // recorded.
                if (enemyData.Count > enemyBytes.Length && enemyOverEdgeLimit == -1)
                {
                    //We hit the edge, set it
                    enemyOverEdgeLimit = x;
                }              
            }


            int enemyBytesLength = enemyBytes.Length;
            if (enemyData.Count < enemyBytesLength)
                enemyBytesLength = enemyData.Count;

            for (int x = 0; x < enemyBytesLength; x++)
            {
                enemyBytes[x] = enemyData[x];
            }

            //Save the enemy changes
            WriteHex(file, EnemyOffsetStart, enemyBytes);

            int[] returnResult = { levelOverEdgeLimit, enemyOverEdgeLimit };

            return returnResult;
        }

        /// <summary>
        /// Sums the enemy record sizes SaveFile would write, one count byte plus two per enemy for
        /// each level. Returns the first level that pushes the total past 0xD4 bytes, or -1,
        /// without touching the file.
        /// </summary>
        public int EnemyTruncationCalculation()
        {
            int enemyOverEdgeLimit = -1;
            int enemySize = EnemyOffsetEnd - EnemyOffsetStart;
            
            int enemyDataLength = 0;
             for (int x = 0; x < Levels.Count; x++)
            {
                enemyDataLength = enemyDataLength + 1; //Always start with a one since all levels will have at least a 0x00

                for (int currentX = 0; currentX < MapWidth; currentX++)
                {
                    for (int currentY = 0; currentY < MapHeight; currentY++)
                    {
                        if (!string.IsNullOrEmpty(Levels[x].Enemies[currentX, currentY]))
                        {
                            enemyDataLength = enemyDataLength + 2;
                        }
                    }
                }

                if (enemyDataLength > enemySize)
                {
                    //We hit the edge, set it
                    enemyOverEdgeLimit = x;
                    break;
                }
            }

             return enemyOverEdgeLimit;
        }


        /// <summary>
        /// Appends a level with an all-zero map, no enemies, start and end at 0 and theme 3, placed
        /// right after the last level's bytes, then recomputes every pointer. Levels must hold at
        /// least one level, because Last throws on an empty list.
        /// </summary>
        public void AddEmptyLevel()
        {
            Level temp = new Level();

            int[,] tempMap = new int[MapWidth, MapHeight];

            string tempData = "03000000FFFFFFFFFFFFFFFFFFFFFFFFFFFFFF";

            temp.StartOffset = (int.Parse(Levels.Last().StartOffset, System.Globalization.NumberStyles.HexNumber)
                + int.Parse(Levels.Last().Length, System.Globalization.NumberStyles.HexNumber)).ToString("X4");

            temp.Length = (tempData.Length / 2).ToString("X2");
            temp.StartX = 0x00;
            temp.StartY = 0x00;
            temp.EndX = 0x00;
            temp.EndY = 0x00;
            temp.Data = tempData;
            temp.Map = tempMap;
            temp.Enemies = new string[MapWidth, MapHeight];
            temp.Theme = 0x03;

            Levels.Add(temp);


            CalculateNewPointers();
        }


        /// <summary>
        /// Copies the 0x6E-byte pointer table out of RomData into PointerData for LoadLevelTable.
        /// </summary>
        private void ReadPointers()
        {
            int length = LevelPointerOffsetEnd - LevelPointerOffsetStart;
            byte[] pointerBytes = new byte[length];

            Array.Copy(RomData, LevelPointerOffsetStart, pointerBytes, 0, length);
            PointerData = pointerBytes;
        }

        /// <summary>
        /// Turns the pointer table into start offsets and decodes each range between consecutive
        /// offsets with ReadLevel; the last range ends at LevelOffsetEnd.
        /// </summary>
        private void LoadLevelTable()
        {
            Pointers.Add("1111"); //add in the starting pointer, which doesn't exist at all, so it just needs to be something

            //load the level start and end offsets
            for (int x = 0; x < PointerData.Length; x += 2)
            {
                Pointers.Add(PointerData[x].ToString("X2") + PointerData[x + 1].ToString("X2"));
            }

            LevelStartOffsets.Add(LevelOffsetStart.ToString("X4"));

            for (int x = 1; x < Pointers.Count; x++)
            {
                // A pointer maps back as pointer - 0x8000 + 0x10, the inverse of
                // CalculateNewPointers: 0xEF90 gives 0x6FA0.
                int currentPointer = System.Convert.ToInt32(Pointers[x], 16);
                int previousPointer = System.Convert.ToInt32(Pointers[x - 1], 16);


                // A pointer lower than its predecessor gets the 0x100 back that
                // CalculateNewPointers can take off.
                if (currentPointer < previousPointer)
                {
                    //we need to change the address lines if the current one is lower than the previous, we'll get a false positive.
                    LevelStartOffsets.Add((currentPointer - LengthOfRomRead + 0x10 + 0x100).ToString("X4"));
                }
                else
                {
                    LevelStartOffsets.Add((currentPointer - LengthOfRomRead + 0x10).ToString("X4"));
                }

            }

            Levels.Clear();

            // Level x - 1 spans start offset x - 1 up to start offset x and keeps Pointers[x], the
            // pointer to its end.
            for (int x = 1; x < LevelStartOffsets.Count; x++)
            {
                ReadLevel(LevelStartOffsets[x - 1], LevelStartOffsets[x], Pointers[x]);
            }
            ReadLevel(LevelStartOffsets.Last(), LevelOffsetEnd.ToString("X4"), Pointers.Last());
        }

        /// <summary>
        /// Decodes one level from RomData. Byte 0 is the theme, byte 1 holds start x and y as high
        /// and low digits, and bytes 2 and 3 give end x and end y in their low digits. Each later
        /// byte is a run of high digit plus one cells of the low digit's block value, filled row by
        /// row; 0x25 writes block 5 into three cells.
        /// </summary>
        private void ReadLevel(string beginning, string ending, string pointer)
        {
            int beginningHex = System.Convert.ToInt32(beginning, 16);
            int endingHex = System.Convert.ToInt32(ending, 16);

            int levelLength = endingHex - beginningHex;

            // Ranges shorter than 0x10 or longer than 0xF0 bytes are skipped and add no Level, so
            // Levels can hold fewer entries than the table.
            if (levelLength > 0xF0 || levelLength < 0x10)
                return; //bad level

            byte[] fullMap = new byte[levelLength];

            Array.Copy(RomData, beginningHex, fullMap, 0, levelLength);

            int currentX = 0;
            int currentY = 0;
            int mapOffset = 0;
            int theme = 0;
            int startX = 0;
            int startY = 0;
            int endX = 0;
            int endY = 0;
            int[,] map = new int[MapWidth, MapHeight];

            Level levelSaveData = new Level();

            StringBuilder levelData = new StringBuilder();
            

            foreach (byte curByte in fullMap)
            {
                string curHex = curByte.ToString("X2");

                levelData.Append(curHex);

                int rep = int.Parse(curHex.Substring(0, 1), System.Globalization.NumberStyles.HexNumber);
                int value = int.Parse(curHex.Substring(1, 1), System.Globalization.NumberStyles.HexNumber);

                if (mapOffset == 0)
                {
                    theme = int.Parse(curHex, System.Globalization.NumberStyles.HexNumber);
                }

                if (mapOffset == 1)
                {
                    startX = rep;
                    startY = value;
                }


                if (mapOffset == 2)
                {
                    //skip bytes
                    endX = value;
                }

                if (mapOffset == 3)
                {
                    //skip bytes
                    endY = value;
                }


                if (mapOffset > 3)
                {
                    for (int i = 0; i <= rep; i++)
                    {
                        if (currentX < MapWidth && currentY < MapHeight)
                        {
                            map[currentX, currentY] = value;
                            if (currentX == MapWidth - 1 && currentY == MapHeight - 1)
                                if(map[currentX, currentY] == 15)
                                    map[currentX, currentY] = 00; //snag replacement on final block of castles

                            currentX++;
                        }
                        else if (currentY < MapHeight)
                        {
                            // The end of a row wraps to the start of the next before writing; once
                            // the last row is passed, remaining repeats are dropped.
                            currentX = 0;
                            currentY++;

                            if (currentY >= MapHeight)
                            {
                                break;
                            }

                            map[currentX, currentY] = value;
                            currentX++;
                        }
                        if (currentX == MapWidth && currentY == MapHeight)
                        {
                            break;
                        }

                    }

                }

                if (currentX == MapWidth && currentY == MapHeight)
                {
                    break;
                }

                mapOffset++;



            }

            levelSaveData.StartOffset = beginning; 
            levelSaveData.Pointer = pointer;
            // Length is the number of bytes the loop walked, as two hex digits.
            levelSaveData.Length = mapOffset.ToString("X2");
            levelSaveData.StartX = startX;
            levelSaveData.StartY = startY;
            levelSaveData.EndX = endX;
            levelSaveData.EndY = endY;
            levelSaveData.Data = levelData.ToString();
            levelSaveData.Map = map;
            levelSaveData.Theme = theme;

            Levels.Add(levelSaveData);

        }

        /// <summary>
        /// Gives every level an empty enemy grid, then walks the enemy table assigning one record
        /// per level in Levels order. A byte above 1 starts a record whose length includes itself,
        /// followed by enemy and position byte pairs; a byte of 0 or 1 is a level without enemies.
        /// Stops once each level has a record or the table ends.
        /// </summary>
        private void ReadEnemies()
        {
            int length = EnemyOffsetEnd - EnemyOffsetStart;
            byte[] enemyData = new byte[length];

            Array.Copy(RomData, EnemyOffsetStart, enemyData, 0, length);

            foreach (Level curLevel in Levels)
            {
                // A level without a record keeps every cell null, meaning no enemies.
                curLevel.Enemies = new string[MapWidth, MapHeight];
            }

            //start the conversion process
            int expect = 0;
            int levelCounter = 0;
            string currentEnemy = string.Empty;

            for (int x = 0; x < length; x++)
            {
                if (levelCounter == Levels.Count)
                    return; //we're done

                if (enemyData[x] > 1 && expect == 0)
                {
                    expect = enemyData[x];
                    if (x + expect <= length)
                    {


                        for (int currentExpect = 2; currentExpect <= expect; currentExpect = currentExpect + 2)
                        {
                            currentEnemy = enemyData[x + currentExpect - 1].ToString("X2");

                            // High digit is x and low digit is y, as SaveFile writes them.
                            int xPos = System.Convert.ToInt32(enemyData[x + currentExpect].ToString("X2").Substring(0, 1), 16);
                            int yPos = System.Convert.ToInt32(enemyData[x + currentExpect].ToString("X2").Substring(1, 1), 16);

                            Levels[levelCounter].Enemies[xPos, yPos] = currentEnemy;

                        }
                    }
                    else
                        break;

                    x = x + expect - 1; //we need to decrement by one since we're going to increment at the top of the for loop since we can't modify x
                }

                levelCounter++;
                expect = 0;
            }

        }

        /// <summary>
        /// Overwrites bytes in place at the given position; the file must already exist, because
        /// FileMode.Open does not create it.
        /// </summary>
        private void WriteHex(string file, long position, byte[] bytes)
        {
            using (FileStream fileStream = new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.Read))
            {
                using (BinaryWriter writer = new BinaryWriter(fileStream))
                {
                    writer.BaseStream.Position = position;
                    writer.Write(bytes);
                }
            }
        }

    }
}
