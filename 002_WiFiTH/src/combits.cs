/*
 * Opens the named serial port at 115200 baud, 8 data bits, no parity, one stop bit and no
 * handshake. It returns 1 when the port ends up open and 0 otherwise. A port that is already open
 * is closed first, because its name cannot change while it is open.
 */
using System;

//Reusable class for setting up com port parameters

namespace WiFi_TH
{
    /// <summary>
    /// Port setup helper. It reports failure through its return value rather than by throwing.
    /// </summary>
    class combits
    {
        //Set up communication port parameters
        public static int initialiseComm(string commport, System.IO.Ports.SerialPort sport)
        {
            try
            {
                if (sport.IsOpen == true)
                {
                    sport.Close();
                }
            }
            catch
            {
                // If the close fails, the settings are left untouched and 0 is returned.
                return 0;
            }
            try
            {
                sport.PortName = commport;
                sport.BaudRate = 115200;
                sport.Parity = System.IO.Ports.Parity.None;
                sport.DataBits = 8;
                sport.StopBits = System.IO.Ports.StopBits.One;
                sport.Handshake = System.IO.Ports.Handshake.None;
                sport.ParityReplace = 0;
                sport.ReceivedBytesThreshold = 1;
                // Null bytes are dropped from the input, and DataReceived fires as soon as one
                // byte has arrived.
                sport.DiscardNull = true;
                sport.RtsEnable = false;
                sport.DtrEnable = true;
                sport.ReadBufferSize = 1024;
                sport.WriteBufferSize = 1024;
                try
                {
                    sport.Open();
                    // With its finalizer suppressed, the base stream is released only when the
                    // port is closed.
                    System.GC.SuppressFinalize(sport.BaseStream);
                }
                catch
                {
                    // An exception raised after the port opened still counts as success, since
                    // only a port that is not open returns 0.
                    if (sport.IsOpen == false)
                    {
                        return 0;
                    }
                }
                return 1;
            }
            catch
            {
                // A setting the port rejects, such as an invalid port name, returns 0.
                return 0;
            }
        }
    }
}
