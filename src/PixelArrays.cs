/*
 * Collects X,Y pixel points in two parallel arrays that share one count. Callers reset with
 * SetToStart, append with AddPixels, then read entries below NumberOfPixels by index. When full,
 * storage grows by 4096 entries; if that fails, an error box is shown and AddPixels returns false.
 */
using System;
using System.Windows.Forms;

namespace TelvoTor
{
    class PixelArrays
    {
        private int[] PixelsX;
        private int[] PixelsY;
        /// <summary>
        /// Count of stored points, which is also the next free index.
        /// </summary>
        private int LastPixel;

        public PixelArrays()
        {
            PixelsX = new int[8192];
            PixelsY = new int[8192];
        }

        internal void SetToStart()
        {
            LastPixel = 0;
        }

        internal int NumberOfPixels()
        {
            return LastPixel;
        }

        internal int GetXPixel(int Index)
        {
            return PixelsX[Index];
        }

        internal int GetYPixel(int Index)
        {
            return PixelsY[Index];
        }

        internal bool AddPixels(int X, int Y)
        {
            if (LastPixel >= PixelsX.Length)
                if (ResizePixelsArray() == false)
                    return false;
            // A point equal to the one just stored is dropped but still reported as success, so
            // adding (3,4) twice keeps one entry.
            if (LastPixel > 0)
                if (PixelsX[LastPixel - 1] == X && PixelsY[LastPixel - 1] == Y)
                    return true;

            PixelsX[LastPixel] = X;
            PixelsY[LastPixel] = Y;
            LastPixel++;
            return true;
        }

        private bool ResizePixelsArray()
        {
            try
            {
                Array.Resize<Int32>(ref PixelsX, PixelsX.Length + 4096);
                // Reads the already grown X length, so both arrays end at the same size, e.g. 8192
                // to 12288.
                Array.Resize<Int32>(ref PixelsY, PixelsX.Length);
            }
            catch (Exception e)
            {
                MessageBox.Show("Not enough memory to resize the State pixel arrays.\r\n" + e.Message,
                                                "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;

        }
    }     
}
