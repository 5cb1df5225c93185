/*
 * Assembles one 512-byte flash row of 128 words from hex lines, and words that no line writes stay
 * all ones. The Low method stores the part of a line that fits in this row, and the High method
 * stores the part that spills past the row's end, moved to its start.
 */
using System;

namespace TelvoTor
{
    internal class FlashRow
    {
        internal UInt32[] Words;
        internal FlashRow()
        {
            Words = new UInt32[128];
            for (var i = (UInt32)0; i < 128; i++)
            {
                Words[i] = 0xFFFFFFFF;
            }
        }
        internal void AddFromHexLineLow(HexLine Hex)
        {
            // Example: FullAddress 0x21F8 gives offset 0x1F8, which is word 126, so a four-word
            // line fills words 126 and 127 and then stops.
            var BaseAddress = Hex.FullAddress & 0x1FF;   // 512 byte records
            BaseAddress = BaseAddress >> 2;
            var Leng = (UInt32)Hex.Words.Length;
            for (var i = (UInt32)0; i < Leng; i++)
            {
                Words[BaseAddress] = Hex.Words[i];
                BaseAddress++;
                if (BaseAddress > 127) return;
            }
        }
        internal void AddFromHexLineHigh(HexLine Hex)
        {
            var BaseAddress = Hex.FullAddress & 0x1FF;   // 512 byte records
            BaseAddress = BaseAddress >> 2;
            var Leng = (UInt32)Hex.Words.Length;
            for (var i = (UInt32)0; i < Leng; i++)
            {
                // For that same line, indices 128 and 129 land in words 0 and 1.
                if (BaseAddress >= 128)
                {
                    Words[BaseAddress - 128] = Hex.Words[i];
                }
                BaseAddress++;
            }
        }
    }
}
