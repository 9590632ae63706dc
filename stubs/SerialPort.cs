// Stand-in for System.IO.Ports.SerialPort, compiled as source into 002_WiFiTH and 004_FieldUpdate.
// Mono's own SerialPort never raises DataReceived, throws NotImplementedException from ParityReplace,
// ReceivedBytesThreshold and DiscardNull, and cannot open a pseudo-terminal (it sets modem lines). This one holds
// the members the two programs call: it opens any device path, sets the line with stty as it is told, and raises
// DataReceived from a reader thread when bytes arrive.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace System.IO.Ports
{
    public delegate void SerialDataReceivedEventHandler(object sender, SerialDataReceivedEventArgs e);

    public class SerialDataReceivedEventArgs : EventArgs
    {
        public SerialDataReceivedEventArgs(SerialData eventType)
        {
            EventType = eventType;
        }

        public SerialData EventType { get; private set; }
    }

    public class SerialPort : Component
    {
        [DllImport("libc", SetLastError = true)]
        private static extern int open(string path, int flags);
        [DllImport("libc", SetLastError = true)]
        private static extern int close(int fd);
        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)]
        private static extern int poll([In, Out] PollFd[] fds, uint nfds, int timeout);

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        private const int O_RDWR = 2, O_NOCTTY = 0x100, POLLIN = 1;

        private int fd = -1;
        private Thread reader;
        private volatile bool running;
        private readonly StringBuilder received = new StringBuilder();
        private PortStream stream;

        public SerialPort()
        {
            PortName = "COM1";
            BaudRate = 9600;
            DataBits = 8;
            Parity = Parity.None;
            StopBits = StopBits.One;
            Handshake = Handshake.None;
            Encoding = Encoding.ASCII;
            NewLine = "\n";
            ReceivedBytesThreshold = 1;
            ReadBufferSize = 4096;
            WriteBufferSize = 2048;
        }

        public SerialPort(IContainer container) : this()
        {
            container.Add(this);
        }

        public event SerialDataReceivedEventHandler DataReceived;

        public string PortName { get; set; }
        public int BaudRate { get; set; }
        public int DataBits { get; set; }
        public Parity Parity { get; set; }
        public StopBits StopBits { get; set; }
        public Handshake Handshake { get; set; }
        public byte ParityReplace { get; set; }
        /// <summary>
        /// Stored only: DataReceived is raised after every read of one or more bytes, whatever the
        /// threshold, and ParityReplace, RtsEnable and DtrEnable are never applied to the line
        /// either, unlike the .NET class.
        /// </summary>
        public int ReceivedBytesThreshold { get; set; }
        public bool DiscardNull { get; set; }
        public bool RtsEnable { get; set; }
        public bool DtrEnable { get; set; }
        public int ReadBufferSize { get; set; }
        public int WriteBufferSize { get; set; }
        public Encoding Encoding { get; set; }
        public string NewLine { get; set; }
        public bool IsOpen { get { return fd >= 0; } }
        public Stream BaseStream { get { return stream; } }

        /// <summary>
        /// The serial devices the WMI stand-in lists, as their device paths.
        /// </summary>
        public static string[] GetPortNames()
        {
            System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
            // Names come from a WMI query of Win32_SerialPort, each taken as the text inside its
            // last parentheses, where the .NET class reads the registry's serial device map.
            foreach (System.Management.ManagementObject o in new System.Management.ManagementObjectSearcher("select * from Win32_SerialPort").Get())
            {
                string name = o["Name"].ToString();
                names.Add(name.Substring(name.LastIndexOf("(") + 1).TrimEnd(')'));
            }
            return names.ToArray();
        }

        public void Open()
        {
            if (IsOpen)
            {
                throw new InvalidOperationException("The port is already open.");
            }
            string path = PortName.Replace('\\', '/');
            // A failed or missing stty is ignored, so the port opens with the line as it already
            // was, where the .NET class fails Open when it cannot set the line.
            SetLine(path);
            int f = open(path, O_RDWR | O_NOCTTY);
            if (f < 0)
            {
                throw new IOException("Cannot open " + PortName + " (errno " + Marshal.GetLastWin32Error() + ")");
            }
            fd = f;
            stream = new PortStream(this);
            running = true;
            reader = new Thread(ReadLoop);
            reader.IsBackground = true;
            reader.Start();
        }

        private void SetLine(string path)
        {
            // Mark and Space come out as even parity, and only RequestToSend sets a handshake, so
            // XOnXOff is not applied, unlike the .NET class.
            string parity = Parity == Parity.None ? "-parenb" : (Parity == Parity.Odd ? "parenb parodd" : "parenb -parodd");
            string args = "-F " + path + " " + BaudRate + " raw -echo cs" + DataBits + " " + parity + (StopBits == StopBits.Two ? " cstopb" : " -cstopb")
                + (Handshake == Handshake.RequestToSend ? " crtscts" : " -crtscts");
            try
            {
                Process p = Process.Start(new ProcessStartInfo("stty", args) { UseShellExecute = false, RedirectStandardError = true });
                p.WaitForExit(2000);
            }
            catch
            {
            }
        }

        private void ReadLoop()
        {
            byte[] buf = new byte[Math.Max(64, ReadBufferSize)];
            PollFd[] fds = new PollFd[1];
            while (running)
            {
                int f = fd;
                if (f < 0)
                {
                    break;
                }
                fds[0].fd = f;
                fds[0].events = POLLIN;
                fds[0].revents = 0;
                if (poll(fds, 1, 100) <= 0)
                {
                    continue;
                }
                int n = (int)read(f, buf, (IntPtr)buf.Length);
                if (n <= 0)
                {
                    Thread.Sleep(50);
                    continue;
                }
                lock (received)
                {
                    for (int i = 0; i < n; i++)
                    {
                        if (!(DiscardNull && buf[i] == 0))
                        {
                            // Each byte becomes one char by its value, without the Encoding, so
                            // ReadExisting gives bytes above 127 as Latin-1 characters where the
                            // .NET class decodes them.
                            received.Append((char)buf[i]);
                        }
                    }
                }
                SerialDataReceivedEventHandler handler = DataReceived;
                if (handler != null)
                {
                    handler(this, new SerialDataReceivedEventArgs(SerialData.Chars));
                }
            }
        }

        public string ReadExisting()
        {
            lock (received)
            {
                string s = received.ToString();
                received.Length = 0;
                return s;
            }
        }

        public void Write(string text)
        {
            if (!IsOpen)
            {
                throw new InvalidOperationException("The port is closed.");
            }
            byte[] data = Encoding.GetBytes(text);
            WriteBytes(data, 0, data.Length);
        }

        internal void WriteBytes(byte[] data, int offset, int count)
        {
            byte[] rest = new byte[count];
            Array.Copy(data, offset, rest, 0, count);
            while (rest.Length > 0)
            {
                int n = (int)write(fd, rest, (IntPtr)rest.Length);
                if (n < 0)
                {
                    throw new IOException("Write to " + PortName + " failed (errno " + Marshal.GetLastWin32Error() + ")");
                }
                byte[] left = new byte[rest.Length - n];
                Array.Copy(rest, n, left, 0, left.Length);
                rest = left;
            }
        }

        public void WriteLine(string text)
        {
            Write(text + NewLine);
        }

        public void DiscardInBuffer()
        {
            lock (received)
            {
                received.Length = 0;
            }
        }

        /// <summary>
        /// Empty, with no check that the port is open, where the .NET class throws
        /// InvalidOperationException on a closed port.
        /// </summary>
        public void DiscardOutBuffer()
        {
        }

        public void Close()
        {
            running = false;
            if (reader != null && reader != Thread.CurrentThread)
            {
                reader.Join(500);
            }
            reader = null;
            if (fd >= 0)
            {
                close(fd);
                fd = -1;
            }
        }

        protected override void Dispose(bool disposing)
        {
            Close();
            base.Dispose(disposing);
        }

        private class PortStream : Stream
        {
            private readonly SerialPort port;

            public PortStream(SerialPort port)
            {
                this.port = port;
            }

            public override bool CanRead { get { return true; } }
            public override bool CanSeek { get { return false; } }
            public override bool CanWrite { get { return true; } }
            public override long Length { get { throw new NotSupportedException(); } }
            public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
            public override void Flush() { }
            public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
            public override void SetLength(long value) { throw new NotSupportedException(); }

            /// <summary>
            /// Returns 0 at once when nothing has arrived, where the .NET BaseStream blocks until a
            /// byte comes or the read timeout passes.
            /// </summary>
            public override int Read(byte[] buffer, int offset, int count)
            {
                string s = port.ReadExisting();
                int n = Math.Min(count, s.Length);
                for (int i = 0; i < n; i++)
                {
                    buffer[offset + i] = (byte)s[i];
                }
                return n;
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                port.WriteBytes(buffer, offset, count);
            }
        }
    }
}
