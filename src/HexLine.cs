using System;
using System.IO;

namespace TelvoTor
{
    //-------------------------------------------
    // Data and methods for reading and processing one line of a PIC microcontroller hex file.
    //
    internal class HexLine
    {
        // Store the bytes to be programmed in 32 bit words, not single bytes.

        #region Variables

        public uint ByteCount;
        public uint FullAddress;

        // 0 = Normal Data, 1 = End of File, 4 = High Address Bits.
        public uint TypeCode;


        public byte[] Bytes;
        public uint[] Words;
        #endregion

        //*****************************************************************************
        // Constructor
        //
        internal HexLine()
        {
            return;
        } // End of HexLine()

        //*****************************************************************************
        // Reads a single line from the input file.
        //
        // Input data string, a string of characters, starting with the ":" string.
        // The input line must be upper case hexidecimal numbers.
        //
        // Format of the output data:
        // Byte 1 of the hex line (1 to 16 bytes) goes into Bytes[0]
        // Byte 1 + 4 of the hex line goes into Words[0]
        // Address of byte in Bytes[0] is uint Address * 256;

        internal bool ReadOneLine(string Line, uint UpperAddress)
        {
            // The shortest line, ":" plus count, address, type and checksum, is 11 characters.
            if (Line.Length < 11) return false;

            // The layout is ":" followed by count at index 1, address at 3 to 6, type at 7 and
            // data from 9. The checksum is not checked.
            ByteCount = HexStringToUint(Line,1);
            TypeCode = HexStringToUint(Line, 7);

            if (TypeCode == 1)  // End of file
            {
                return true;
            }
            if (TypeCode == 4) // High address
            {
                FullAddress = HexStringToUint(Line, 9);
                // Only index 9 is guaranteed by the length check. A type 4 line shorter than 13
                // characters throws in HexStringToUint.
                FullAddress <<= 8;
                FullAddress |= HexStringToUint(Line, 11);
                // The two bytes become the upper 16 bits. For example, data "1D00" gives
                // 0x1D000000.
                FullAddress <<= 16;
                return true;
            }
            if (TypeCode == 0)
            {
                FullAddress = HexStringToUint(Line, 3);
                FullAddress <<= 8;
                FullAddress |= HexStringToUint(Line, 5);
                // The 16 bit line address is OR'd with the upper address, which already has the
                // top bit set by the caller.
                FullAddress |= UpperAddress;

                Bytes = new byte[ByteCount];

                int j = 9;
                // If the line is shorter than ByteCount data bytes, HexStringToUint throws.
                for (int i = 0; i < ByteCount; i++)
                {
                    Bytes[i] = (byte)HexStringToUint(Line, j);
                    j += 2;
                }

                MakeWordsFromHexBytes();
            }

            return true; // ReadHexLine()
            
        } // End of ReadOneLine()

        //*****************************************************************************
        // Converts two hex characters of the line to a uint.
        //
        internal uint HexStringToUint(string Line, int StartAt)
        {
            if (Line.Length < (StartAt+2))
            {
                throw new Exception("HexStringToInt() Line too short.");
            }
            // Get the two characters
            string HStr = Char.ToString(Line[StartAt]) + Char.ToString(Line[StartAt+1]);
            
            // Parse throws on characters that are not hex digits. Lower case is accepted too,
            // though the caller upper cases each line.
            uint Ret = (uint) Int32.Parse(HStr, System.Globalization.NumberStyles.AllowHexSpecifier);

            return Ret;
        } // End of HexStringToInt()

        // Make Words from Bytes
        private void MakeWordsFromHexBytes()
        {
            // Data lines must hold 4 to 16 bytes and start on a 4 byte boundary. ByteCount values
            // that are not multiples of 4 drop their trailing bytes.
            if (ByteCount > 16) throw new Exception("ByteCount > 16 in MakeWordsFromHexBytes().");
            if (ByteCount < 4) throw new Exception("ByteCount < 4 in MakeWordsFromHexBytes().");
            if ((FullAddress & 3) != 0) throw new Exception("(FullAddress & 3) != 0 in MakeWordsFromHexBytes() " +
                FullAddress.ToString("X"));

            Words = new uint[ByteCount >> 2];

            int j = 0;
            for (uint i = 0; i + 3 < ByteCount; i += 4)
            {
                uint Temp;

                // Bytes are little endian within a word. For example, bytes 01 02 03 04 give
                // 0x04030201.
                Temp = (uint)Bytes[i + 3];
                Temp <<= 8;
                Temp |= (uint)Bytes[i + 2];
                Temp <<= 8;
                Temp |= (uint)Bytes[i + 1];
                Temp <<= 8;
                Temp |= (uint)Bytes[i + 0];

                Words[j] = Temp;
                j++;
            }
        } // End of MakeWordsFromHexBytes()

    } // End of class HexLine
} // End of namespace
