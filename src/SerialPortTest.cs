/*
 * Checks whether a named serial port can be opened, by opening it with fixed settings and closing
 * it again at once; null or blank names give false.
 */
using System;
using System.IO.Ports;
namespace TelvoTor
{
    class SerialPortTest
    {
        internal bool PortIsAvailable(string Port)
        {
            if (Port == null) { return false; }
            string UsePort = Port.Trim();
            if (UsePort == "") { return false; }

            SerialPort SPort = null;

            try
            {
                SPort = new SerialPort();
                try
                {
                    SPort.PortName = UsePort;
                    SPort.BaudRate = 57600;
                    SPort.DiscardNull = false;
                    SPort.Encoding = System.Text.Encoding.ASCII;
                    SPort.Parity = System.IO.Ports.Parity.None;
                    SPort.DataBits = 8;
                    // SerialPortPulse.OpenOnePort uses two stop bits, but here the test only
                    // checks that the port opens.
                    SPort.StopBits = System.IO.Ports.StopBits.One;
                    SPort.Handshake = System.IO.Ports.Handshake.None;
                    SPort.ReadTimeout = 500;
                    SPort.WriteTimeout = 500;
                    SPort.ParityReplace = 0xFF;
                    SPort.ReadBufferSize = 8192;
                    SPort.ReceivedBytesThreshold = SPort.ReadBufferSize;//Everything from the above call.
                    SPort.WriteBufferSize = 2048;

                    // Open throws when the name is invalid or the port is missing or in use, and
                    // the outer catch turns that into false.
                    SPort.Open();

                    if (SPort.IsOpen)
                    {
                        SPort.Close();
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                finally
                {
                    // Runs on every exit from the inner block. Setting SPort to null keeps the
                    // outer catch from disposing it a second time.
                    if (SPort != null) { SPort.Dispose(); SPort = null; }
                }
            }
            catch (Exception)
            {
                if (SPort != null) { SPort.Dispose(); SPort = null; }
                return false;
            }
        }
    }
}
