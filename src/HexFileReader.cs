/*
 * Parses an Intel Hex firmware image held in a MemoryStream into 512-byte flash rows and then
 * sends those rows to a Wi Gi through the boot-loader form. ReadMemStreamForHexLines must run
 * first. It reads each record with HexLine, tracks the upper address from type 4 records, and
 * fills RowDictionary. Only rows inside the allowed flash ranges are kept. SendNewRecords then
 * gets the device into boot mode, restarting USB if needed, and walks RowDictionary in ascending
 * address order. For each row, SendAWholeRow emits nine 52-byte messages and one 44-byte message,
 * and SendNewRecords waits on the form's waiting-on-flash flag before moving to the next row.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace TelvoTor
{
    //-------------------------------------------
    // Reads the hex file of the firmware/firmware update for a Wi Gi
    //
    internal class HexFileReader
    {
        /// <summary>
        /// Every status line, USB action, ping and message send goes through this form, so it must
        /// not be null or disposed when sending.
        /// </summary>
        private WiGiBootLoaderForm WiGiBootForm;

        internal ArrayList HexLines;
        /// <summary>
        /// Keyed by the 512-byte-aligned row address. The sorted dictionary is what makes
        /// SendNewRecords write rows in ascending address order.
        /// </summary>
        private SortedDictionary <uint, FlashRow> RowDictionary;

        /// <summary>
        /// Every word and every address sent to the device is passed through DiamondData.Substitute
        /// just before it is packed into a message.
        /// </summary>
        private DiamondVeryLight DiamondData;

        //*****************************************************************************
        // Constructor
        //
        internal HexFileReader(WiGiBootLoaderForm UseWiGiBootForm)
        {
            WiGiBootForm = UseWiGiBootForm;
            DiamondData = new DiamondVeryLight();

            HexLines = new ArrayList();
            RowDictionary = new SortedDictionary<uint,FlashRow>();
        } // End of constructor

        //*********************************************************************************
        // Read a memory (to simulate a file) stream.
        // The file is in Intel Hex format (32 bit version)
        //
        internal bool ReadMemStreamForHexLines(MemoryStream MemStream)
        {
            HexLine HLine;
            string Line;
            int LineNumber;
            uint UpperAddress;

            // Clearing first means a second read replaces the rows from the first one instead of
            // merging with them.
            RowDictionary.Clear();

            try
            {
                // Data records are offset by zero until the first type 4 record sets the upper
                // address bits.
                UpperAddress = 0;
                using (StreamReader MStreamReader = new StreamReader(MemStream))
                {
                    LineNumber = 0;

                    while (MStreamReader.Peek() >= 0)
                    {
                        Line = MStreamReader.ReadLine();

                        LineNumber++;

                        if (Line != null)
                        {
                            Line = Line.Trim();

                            // Not a blank line
                            if (Line.Contains(":"))
                            {
                                // HexLine.ReadOneLine documents that it expects upper case
                                // hexadecimal digits.
                                Line = Line.ToUpper();

                                HLine = new HexLine();

                                // A line shorter than 11 characters makes ReadOneLine return
                                // false, and that line is skipped. Malformed hex, a byte count
                                // outside 4..16, or an address that is not 4-byte aligned all
                                // throw instead, which ends the whole read in the catch below.
                                if (HLine.ReadOneLine(Line, UpperAddress))
                                {
                                    if (HLine.TypeCode == 1)
                                    {
                                        break;  // Reached End of File 
                                    }
                                    else if (HLine.TypeCode == 4)
                                    {
                                        // A type 4 record holds the upper 16 bits of the address
                                        // already shifted into place. For example, a value of
                                        // 0x1D00 gives 0x1D000000, and setting the top bit turns
                                        // that into 0x9D000000, which is the base of the ranges
                                        // that IsInGoodAddressRange accepts.
                                        UpperAddress = HLine.FullAddress;
                                        UpperAddress |= 0x80000000;
                                        continue;
                                    }

                                    uint Row;
                                    uint NextRow;  // Some lines may overlap from one flash row to the next.
                                    uint Temp;

                                    // Clearing the low 9 bits gives the start of the 512-byte row.
                                    // For example, 0x9D008234 becomes row 0x9D008200.
                                    Temp = HLine.FullAddress & 0xFFFFFE00;

                                    Row = Temp;

                                    // These are the flash memory limits.
                                    if (IsInGoodAddressRange(Row))
                                    {

                                        FlashRow FlashingRow;
                                        // The first line that touches a row creates that row.
                                        if (!RowDictionary.ContainsKey(Row))
                                        {
                                            FlashingRow = new FlashRow();
                                            RowDictionary.Add(Row, FlashingRow);
                                        }

                                        NextRow = uint.MaxValue;
                                        // This is the word offset within the row. For 0x9D008234,
                                        // the low 9 bits are 0x34 (52 bytes), and 52 bytes is 13
                                        // words.
                                        Temp = HLine.FullAddress & 0x1FF;
                                        Temp >>= 2;

                                        // 128 words per flash memory row.
                                        if ((Temp + HLine.Words.Length) > 128)
                                        {
                                            // This line goes past the end of the flash memory row.
                                            // Increment Row without modifying the lower two bits.
                                            NextRow = Row + 512;
                                        }

                                        // Unlike Row, the spill-over row is created without an
                                        // address range check.
                                        if ((NextRow != uint.MaxValue) && !RowDictionary.ContainsKey(NextRow))
                                        {
                                            FlashingRow = new FlashRow();
                                            RowDictionary.Add(NextRow, FlashingRow);
                                        }

                                        // The part of the line that fits in this row goes into
                                        // Row; AddFromHexLineHigh places the rest in NextRow.
                                        RowDictionary[Row].AddFromHexLineLow(HLine);

                                        if (NextRow != uint.MaxValue)
                                        {
                                            RowDictionary[NextRow].AddFromHexLineHigh(HLine);
                                        }
                                    } // End if in an allowed address range.

                                } // End If ReadOneLine was OK.

                            } // End if a hex data line.
                        } // End If a NULL line.

                    } // End of while (MStreamReader.Peek() >= 0)
                } // End of using MStreamReader

            } // End of a big TRY
            catch (Exception exc)
            {
                // Any exception ends the read with false. Rows parsed before the failure stay in
                // RowDictionary.
                MessageBox.Show("Hex file reader could not read the memory stream: \r\n" + exc.Message,
                    "GeigerGraph", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            WiGiBootForm.ShowStatus("Finished reading the file.");
            WiGiBootForm.ShowStatus("Rows: " + RowDictionary.Count.ToString("N0"));

            // A file that parses but has no data inside the allowed ranges counts as a failure.
            if (RowDictionary.Count == 0) return false;

            return true;

        } // End of ReadMemStreamForHexLines(MemoryStream MemStream)

        //*********************************************************************************
        // Send the hex file data to a Wi Gi.
        // Sends a 52 byte message to update a 52 byte segment or part of a 512 byte row.
        //
        private bool SendOneRow52Message(FlashRow Row, uint Address, int StartAt, byte[] OutBuffer)
        {
            uint Temp;
            int j, k;

            // OutBuffer is the one 52-byte buffer that SendNewRecords reuses for every message.
            if (OutBuffer.Length != 52) throw new Exception("OutBuffer.Length != 52");

            j = StartAt;
            k = 0;
            // Thirteen 32-bit words times 4 bytes fill exactly 52 bytes. StartAt is a word index
            // into Row.Words, not a byte offset.
            for (int i = 0; i < 13; i++)
            {
                Temp = DiamondData.Substitute(Row.Words[j]);
                j++;

                // Each substituted word is packed least significant byte first.
                OutBuffer[k] = (byte)(Temp & 0xFF);
                k++;

                OutBuffer[k] = (byte)((Temp >> 8) & 0xFF);
                k++;

                OutBuffer[k] = (byte)((Temp >> 16) & 0xFF);
                k++;

                OutBuffer[k] = (byte)((Temp >> 24) & 0xFF);
                k++;
            }

            // The address is substituted too. The form's send result becomes this method's result.
            return WiGiBootForm.SendRowData52(OutBuffer, DiamondData.Substitute(Address));
        } // End of SendOneRow52Message(uint Address, int StartAt, byte[] OutBuffer)

        //*********************************************************************************
        // Send the hex file data to a Wi Gi.
        // Sends a 44 byte message to update a 44 byte segment or the end part of a 512 byte row.
        //
        private bool SendOneRow44Message(FlashRow Row, uint Address, int StartAt, byte[] OutBuffer)
        {
            uint Temp;
            int j, k;

            // The buffer is still 52 bytes long. Only the first 44 are filled, so the last 8 bytes
            // still hold the previous 52-byte message.
            if (OutBuffer.Length != 52) throw new Exception("OutBuffer.Length != 52");

            j = StartAt;
            k = 0;
            // Eleven words make 44 bytes. When called from SendAWholeRow, StartAt is 117, so j
            // runs from 117 to 127 and ends exactly at the 128-word row limit.
            for (int i = 0; i < 11; i++)
            {
                if (j >= 128)
                {
                    // Problem.
                    WiGiBootForm.ShowStatus("FromWhere >= 128 at: " + i);
                    return false;
                }

                Temp = DiamondData.Substitute(Row.Words[j]);

                OutBuffer[k] = (byte)(Temp & 0xFF);
                k++;

                OutBuffer[k] = (byte)((Temp >> 8) & 0xFF);
                k++;

                OutBuffer[k] = (byte)((Temp >> 16) & 0xFF);
                k++;

                OutBuffer[k] = (byte)((Temp >> 24) & 0xFF);
                k++;

                j++;
            }

            return WiGiBootForm.SendRowData44(OutBuffer, DiamondData.Substitute(Address));

        } // End of SendOneRow44Message()

        /// <summary>
        /// Puts the device into boot mode if it is not already there, reconnecting USB, then writes
        /// every row with up to three resends per row, checks for device errors, and sends the boot
        /// message again at the end. Returns false on any failure or when CheckEvents asks to stop.
        /// </summary>
        internal bool SendNewRecords()
        {
            if (WiGiBootForm == null) return false;
            if (WiGiBootForm.IsDisposed) return false;

            // One buffer is shared by all the 52-byte and 44-byte messages for every row.
            byte[] RowBytes = new byte[52];

            // Explicitly check the Windows event system,
            // because we are not in the Form's main thread.
            if (!WiGiBootForm.CheckEvents()) return false;

            Thread.Sleep(200);

            if (!WiGiBootForm.CheckEvents()) return false;

            Thread.Sleep(200);

            if (!WiGiBootForm.CheckEvents()) return false;

            Thread.Sleep(200);

            if (!WiGiBootForm.CheckEvents()) return false;

            uint PingValue;
            string Message;
            int Count;

            Message = "";

            // A ping value of 1 skips the whole boot-mode switch and USB restart. Any other value
            // is handled as the device running its application.
            PingValue = WiGiBootForm.GetRecentPingValue();

            // Is in application.
            if (PingValue != 1)
            {
                WiGiBootForm.ShowStatus("Sending boot message...");
                WiGiBootForm.SendBootMessage();
                // Count goes from 1 to 11, so this loop sleeps 10 times at 200 ms, about 2 seconds
                // after the boot message.
                Count = 0;
                while (true)
                {
                    if (!WiGiBootForm.CheckEvents()) return false;

                    Count++;

                    if (Count > 10) break;

                    WiGiBootForm.ShowStatus("Waiting for Wi Gi... " + Count.ToString());
                    Thread.Sleep(200);
                } // End of while(true)
            } // End of if (PingValue != 1)

            // PingValue is not read again after the boot message, so this restart always follows
            // it.
            if (PingValue != 1)
            {
                // Restart
                WiGiBootForm.FreeEverything();

                // The fixed waits from here up to "Starting USB" add up to about 5.1 seconds (200
                // + 9×500 + 2×200 ms), with events pumped between them.
                WiGiBootForm.ShowStatus("Restarting USB connection.");
                Thread.Sleep(200);

                if (!WiGiBootForm.CheckEvents()) return false;

                WiGiBootForm.ShowStatus("Waiting for Wi Gi...");
                Thread.Sleep(500);

                if (!WiGiBootForm.CheckEvents()) return false;

                Thread.Sleep(500);

                if (!WiGiBootForm.CheckEvents()) return false;

                Thread.Sleep(500);

                if (!WiGiBootForm.CheckEvents()) return false;

                WiGiBootForm.ShowStatus("Waiting 2...");
                Thread.Sleep(500);

                if (!WiGiBootForm.CheckEvents()) return false;

                Thread.Sleep(500);

                if (!WiGiBootForm.CheckEvents()) return false;

                Thread.Sleep(500);

                if (!WiGiBootForm.CheckEvents()) return false;

                WiGiBootForm.ShowStatus("Waiting 3...");
                Thread.Sleep(500);

                if (!WiGiBootForm.CheckEvents()) return false;

                Thread.Sleep(500);

                if (!WiGiBootForm.CheckEvents()) return false;

                Thread.Sleep(500);

                if (!WiGiBootForm.CheckEvents()) return false;

                WiGiBootForm.ShowStatus("Waiting 4...");
                Thread.Sleep(200);

                if (!WiGiBootForm.CheckEvents()) return false;

                Thread.Sleep(200);

                if (!WiGiBootForm.CheckEvents()) return false;

                WiGiBootForm.ShowStatus("Starting USB...");

                Count = 0;
                // OpenUSB is retried every 200 ms. After more than 200 failures, about 40 seconds,
                // the update is abandoned.
                while (!WiGiBootForm.OpenUSB())
                {
                    Count++;

                    if (Count > 200)
                    {
                        Message = "Error: Unable to open the " +
                            "USB connection to the Wi Gi. " +
                            "Try restarting the program. " +
                            "Please tell Tech Support " +
                            "about this problem.";

                        MessageBox.Show(Message,
                            "GeigerGraph",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);

                        return false;
                    }

                    WiGiBootForm.ShowStatus("Waiting on USB connection... " + Count.ToString());

                    Thread.Sleep(200);

                    if (!WiGiBootForm.CheckEvents()) return false;
                } // End of while

                // Count is not reset here, so USB retries and ping polls share the same limit of
                // 100. For example, if USB opened after 5 retries, about 95 ping polls (around 19
                // seconds) remain.
                PingValue = 0;

                for (; ; )
                {
                    Thread.Sleep(200);

                    if (!WiGiBootForm.CheckEvents()) return false;

                    PingValue = WiGiBootForm.GetRecentPingValue();

                    if (PingValue == 1) break;

                    Count++;
                    if (Count > 100)
                    {
                        Message = "Error: The Wi Gi is not responding. " +
                            "Try restarting the program. " +
                            "Please tell Tech Support " +
                            "about this problem.";

                        MessageBox.Show(Message,
                            "GeigerGraph",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);

                        return false;
                    }

                    WiGiBootForm.ShowStatus("Waiting for Wi Gi... " + Count.ToString());
                } // End of for(;;)
            } // End of if (PingValue != 1)

            WiGiBootForm.ShowStatus(" ");
            WiGiBootForm.ShowStatus(" ");

            WiGiBootForm.ShowStatus("Starting to send records...");

            // From here on, Count numbers the rows for the status display.
            Count = 0;

            uint ErrorStatus;
            DateTime ValidMessageTime, SimulatedNow;
            TimeSpan Delta;

            foreach (KeyValuePair<uint, FlashRow> Entry in RowDictionary)
            {
                // An error reported by the device before any row stops the update before more rows
                // are written.
                if (WiGiBootForm.GetErrorStatus() != 0)
                {
                    WiGiBootForm.ShowStatus("The Wi Gi sent an error message.");
                    ErrorStatus = WiGiBootForm.GetErrorStatus();
                    WiGiBootForm.ShowStatus("Error Status Code: " + ErrorStatus.ToString("X"));
                    WiGiBootForm.ShowStatus("Cancelling the firmware update.");
                    return false;
                }

                ValidMessageTime = WiGiBootForm.GetLastValidMessageTime();

                SimulatedNow = DateTime.Now;

                Delta = SimulatedNow.Subtract(ValidMessageTime);

                // If no valid message has arrived for more than 5 seconds, the link is treated as
                // lost.
                if (Delta.TotalSeconds > 5)
                {
                    WiGiBootForm.ShowStatus("There was an error sending the update.");
                    WiGiBootForm.ShowStatus("The Wi Gi is not communicating.");
                    return false;
                }

                if (!WiGiBootForm.CheckEvents()) return false;

                Count++;

                WiGiBootForm.ShowStatus("Sending Record: " + Count.ToString("N0"));

                uint RowAddress = Entry.Key;
                FlashRow Row = Entry.Value;

                // SendAWholeRow sets the form's waiting-on-flash flag before its last message. The
                // loop below polls that flag about every millisecond until the form clears it.
                if (!SendAWholeRow(RowAddress, Row, RowBytes)) return false;

                DateTime TimeOfSend = DateTime.Now;
                int ResendCount = 0;
                do
                {
                    Thread.Sleep(1);

                    if (!WiGiBootForm.CheckEvents()) return false;

                    SimulatedNow = DateTime.Now;

                    Delta = SimulatedNow.Subtract(TimeOfSend);

                    // Every 5 seconds without the flag clearing, the whole row is sent again, at
                    // most 3 times. So a single row can wait about 20 seconds before the update
                    // gives up.
                    if (Delta.TotalSeconds > 5)
                    {
                        ResendCount++;
                        if (ResendCount <= 3)
                        {
                            WiGiBootForm.ShowStatus("Repeating sending a record: " + RowAddress.ToString("X8"));

                            if (!SendAWholeRow(RowAddress, Row, RowBytes)) return false;

                            TimeOfSend = DateTime.Now;
                        }
                        else
                        {
                            WiGiBootForm.ShowStatus("Error: Timed out waiting for the Wi Gi to write");
                            WiGiBootForm.ShowStatus("row data. " + Entry.Key.ToString("X"));

                            Message = "The Wi Gi is not responding to programming messages. " +
                                "Please start the procedure from the beginning.";

                            MessageBox.Show(Message,
                                "GeigerGraph",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);

                            return false;
                        }

                    }

                } while (WiGiBootForm.GetWaitingOnFlash() == true);

            } // End for each key-value pair.

            Thread.Sleep(200);

            if (!WiGiBootForm.CheckEvents()) return false;

            Thread.Sleep(200);

            if (!WiGiBootForm.CheckEvents()) return false;

            // The error status is checked once more after the last row, because the sleeps above
            // give the device time to report on the final write.
            if (WiGiBootForm.GetErrorStatus() != 0)
            {
                WiGiBootForm.ShowStatus("The Wi Gi sent an error message.");
                ErrorStatus = WiGiBootForm.GetErrorStatus();
                WiGiBootForm.ShowStatus("Error Status Code: " + ErrorStatus.ToString("X"));
                WiGiBootForm.ShowStatus("Cancelling the firmware update.");
                return false;
            }

            // The same boot message used at the start is sent after all rows are written, and then
            // the form's FreeEverything is called.
            WiGiBootForm.SendBootMessage();

            Thread.Sleep(200);

            if (!WiGiBootForm.CheckEvents()) return false;

            Thread.Sleep(200);

            if (!WiGiBootForm.CheckEvents()) return false;

            WiGiBootForm.FreeEverything();

            WiGiBootForm.ShowStatus(" ");
            WiGiBootForm.ShowStatus("Finished sending records.");

            return true;
        } // End of SendNewRecords()

        //*********************************************************************************
        // Called by SendNewRecords().
        //
        private bool SendAWholeRow(uint Address, FlashRow Row, byte[] RowBytes)
        {
            int j;

            j = 0;
            // 52 * 9 + 44 = 512 bytes

            // Send 52 byte records first
            for (int i = 0; i < 9; i++)
            {
                // Nine 52-byte messages cover words 0..116 and bytes 0..467 of the row. Both j (in
                // words) and Address (in bytes) advance in step.
                if (!SendOneRow52Message(Row, Address, j, RowBytes))
                {
                    WiGiBootForm.ShowStatus("Error Sending Row (52) Data. " + Address.ToString("X"));
                    return false;
                }

                // Skip the 13 words.
                j += 13;

                // For the next 52 bytes.
                Address += 52;
            }

            // Next send the 44 byte end part of the row.
            WiGiBootForm.SetWaitingOnFlash(true);
            // After the loop, Address is the row base plus 468 and j is 117, so this last message
            // covers the remaining 44 bytes (9×52 + 44 = 512). The flag is raised before the send
            // so SendNewRecords can wait for the form to clear it.
            if (!SendOneRow44Message(Row, Address, j, RowBytes))
            {
                WiGiBootForm.ShowStatus("Error Sending Row Data. " + Address.ToString("X"));
                return false;
            }

            return true;
        } // End of SendAWholeRow()

        //*********************************************************************************
        // These are the addresses allowed in the hex file
        //
        private bool IsInGoodAddressRange(uint Address)
        {
            // Accepts two half-open ranges: 0x9D008000 up to 0x9D070000, and 0x9D07C000 up to
            // 0x9D080000. For example, 0x9D070200 is rejected and 0x9D07C000 is accepted.
            if (Address < 0x9D008000) return false;

            if (Address < 0x9D070000) return true;

            if (Address < 0x9D07C000) return false;

            if (Address >= 0x9D080000) return false;

            return true;

        } // End of IsInGoodAddressRange(uint Address)

    }
}
