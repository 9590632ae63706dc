/*
 * Drives the program's UDP listener on port 8010 and its TCP listener on port 10080 with
 * hand-built logger messages sent from loopback sockets. It then checks the reply bytes and the
 * rows written to the logger's readings file (WiFiTHStart.LoggerFile) and to the program database.
 * The constructor starts the program and registers logger 1 with the MAC in mac, and Dispose stops
 * the program. Packet builds the messages and Int16s encodes samples. Answer polls for a reply
 * while pumping WinForms messages, so the listener forms shown on the test thread can run.
 */
extern alias WiFiTHExe;
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Xunit;
using W = WiFiTHExe::WiFi_TH;

namespace Tests.WiFiTH
{
    /// <summary>
    /// A logger's readings reaching the program: the UDP listener (port 8010) and the TCP listener
    /// (port 10080, whose workers hand the packets to the UDP listener's processing).
    /// </summary>
    public class ListenerTests : IDisposable
    {
        static readonly byte[] mac = { 0x00, 0x1E, 0xC0, 0x11, 0x22, 0x33 };
        readonly string db;
        readonly string sdf;

        public ListenerTests()
        {
            db = WiFiTHStart.Start();
            sdf = WiFiTHStart.LoggerFile;
            // Alarms are enabled with temperature limits 8 and 2 and humidity limits 80 and 20, a
            // sample period of 60 and one sample per message.
            Repo.Scalar(db, "INSERT INTO sensors (sensorid,sensorno,so,macaddress,sensorname,sensortype,firmwareversion,sampleperiod,oldsampleperiod,nosamples,tempunit,updated,listenerbusy,tempmaxalarm,tempminalarm,humidmaxalarm,humidminalarm,tempmax,tempmin,humidmax,humidmin,tempalarmhold,humidalarmhold,maxsamplestart,dateadded,adaptorname) "
                + "VALUES (1,1,1,'00.1E.C0.11.22.33','Cold Room','EL-WiFi-TH','3.1',60,60,1,1,0,0,1,1,1,1,8,2,80,20,0,0,0,'2026-12-01 10:00:00','')");
            // No set-up connection test is waiting for this logger.
            W.globalclass.testmacaddress = "";
        }

        public void Dispose()
        {
            WiFiTHStart.Stop();
        }

        /// <summary>
        /// A data message of the model (product id bytes 2 and 3) with its samples as the logger
        /// encodes them, from sample number start, with the given alarm bits in its status.
        /// </summary>
        static byte[] Packet(byte[] source, uint start, byte model1, byte model2, int count, byte[] samples, uint alarms = 0)
        {
            // Layout: 'CT' and the model at 0–3, the source MAC at 4–9, the fixed bytes 1 and 7 at
            // 10–11, the status at 12–15, the name zero-padded at 16–27, 60 at 28, 200 at 30, the
            // start sample at 32, a timestamp at 36, the count at 40 and the samples from 44 on.
            // Two TH samples of 4 bytes therefore make 52 bytes, the length the tests send.
            byte[] p = new byte[44 + samples.Length];
            p[0] = (byte)'C'; p[1] = (byte)'T'; p[2] = model1; p[3] = model2;
            source.CopyTo(p, 4);
            p[10] = 1; p[11] = 7;
            // Status before alarms is 2 + 80 + 8192 = 8274; the alarm bits are ORed on top, so 1u
            // << 7 adds 128.
            BitConverter.GetBytes((uint)((1 << 1) | (10 << 3) | (1 << 13)) | alarms).CopyTo(p, 12);
            Encoding.ASCII.GetBytes("Cold Room").CopyTo(p, 16);
            BitConverter.GetBytes((ushort)60).CopyTo(p, 28);
            p[30] = 200;
            BitConverter.GetBytes(start).CopyTo(p, 32);
            // Seconds since 1970 counted from the local clock, less 120, so the message claims to
            // be two minutes old.
            BitConverter.GetBytes((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds - 120).CopyTo(p, 36);
            BitConverter.GetBytes((ushort)count).CopyTo(p, 40);
            samples.CopyTo(p, 44);
            return p;
        }

        /// <summary>
        /// A TH data message: two samples of (°C x 10, %rh).
        /// </summary>
        static byte[] Packet(byte[] source, uint start)
        {
            // Model bytes 1 and 2 with two samples; the tests read back 21.5 as the first
            // temperature, 46 as the last humidity and 22.0 as the sensor's latest temperature.
            return Packet(source, start, 1, 2, 2, new byte[] { 215, 0, 45, 0, 220, 0, 46, 0 });
        }

        /// <summary>
        /// Waits for an answer while the forms' messages are pumped; null when none comes.
        /// </summary>
        static byte[] Answer(Func<byte[]> read)
        {
            // Polls every 20 ms for up to 8 s and calls DoEvents on each pass so the forms' queued
            // work runs. Tests also use it as a plain wait by returning an empty array once a
            // condition holds. A reply that never comes costs the full 8 s.
            DateTime until = DateTime.Now.AddSeconds(8);
            while (DateTime.Now < until)
            {
                Application.DoEvents();
                byte[] r = read();
                if (r != null)
                    return r;
                System.Threading.Thread.Sleep(20);
            }
            return null;
        }

        [Fact]
        public void Udp_StoresSamplesAndAcksKnownLoggersOnly()
        {
            W.NewUDPListener udp = new W.NewUDPListener(null);
            udp.Show();
            try
            {
                using (UdpClient logger = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    logger.Send(Packet(mac, 0), 52, new IPEndPoint(IPAddress.Loopback, 8010));
                    byte[] ack = Answer(() => logger.Available > 0 ? logger.Receive(ref from) : null);
                    Assert.NotNull(ack);
                    // The acknowledgement is 24 bytes long, with the logger's MAC echoed at offset
                    // 4.
                    Assert.Equal(24, ack.Length);
                    Assert.Equal(mac, new ArraySegment<byte>(ack, 4, 6));

                    Assert.Equal(2L, Repo.Scalar(sdf, "select count(*) from readings"));
                    Assert.Equal(21.5, Convert.ToDouble(Repo.Scalar(sdf, "select reading1 from readings order by readingid limit 1")));
                    // typeof checks that SQLite stored the temperature as a real, not as text or
                    // an integer.
                    Assert.Equal("real", Repo.Scalar(sdf, "select typeof(reading1) from readings limit 1"));
                    Assert.Equal(46.0, Convert.ToDouble(Repo.Scalar(sdf, "select reading2 from readings order by readingid desc limit 1")));
                    // The sensors row keeps the latest temperature, 22.0 from the second sample.
                    Assert.Equal(22.0, Convert.ToDouble(Repo.Scalar(db, "select temperature from sensors")));

                    // An unknown logger is dropped without an answer.
                    logger.Send(Packet(new byte[] { 0, 0x1E, 0xC0, 9, 9, 9 }, 0), 52, new IPEndPoint(IPAddress.Loopback, 8010));
                    Assert.Null(Answer(() => logger.Available > 0 ? logger.Receive(ref from) : null));
                }
            }
            finally
            {
                udp.Close();
            }
        }

        static byte[] Int16s(params short[] values)
        {
            byte[] b = new byte[values.Length * 2];
            for (int i = 0; i < values.Length; i++)
                BitConverter.GetBytes(values[i]).CopyTo(b, i * 2);
            return b;
        }

        /// <summary>
        /// An alarm the logger reports in its status (bit 7, temperature high) shows on its row of
        /// the sensor list.
        /// </summary>
        [Fact]
        public void Udp_AlarmInTheStatusShowsOnTheSensorList()
        {
            W.NewUDPListener udp = new W.NewUDPListener(null);
            udp.Show();
            W.globalclass.sensorview = "normal";
            W.sensorlist list = new W.sensorlist(new W.outerwin());
            list.Show();
            try
            {
                Control alarm = list.Controls.Find("alarm_1", true)[0];
                using (UdpClient logger = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    logger.Send(Packet(mac, 0, 1, 2, 2, new byte[] { 215, 0, 45, 0, 220, 0, 46, 0 }, 1u << 7), 52, new IPEndPoint(IPAddress.Loopback, 8010));
                    Assert.NotNull(Answer(() => logger.Available > 0 ? logger.Receive(ref from) : null));
                }
                // Just after the reply the row still reads Enabled; the change shows only after
                // the list's next reread.
                Assert.Equal("Enabled", alarm.Text);
                // The list rereads the loggers every 5 s.
                Answer(() => alarm.Text == "On" ? new byte[0] : null);
                Assert.Equal("On", alarm.Text);
            }
            finally
            {
                list.Close();
                udp.Close();
            }
        }

        /// <summary>
        /// The sample formats of the models: T, TP and TC in tenths, T+ and TP+ in hundredths, TH+
        /// with a 16-bit humidity in tenths; a value of -30000 or less is an error code.
        /// </summary>
        [Fact]
        public void Udp_ReadsEachModelsSampleFormat()
        {
            W.NewUDPListener udp = new W.NewUDPListener(null);
            udp.Show();
            try
            {
                using (UdpClient logger = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    // Sends one packet, requires an answer to it, and returns reading1 and
                    // reading2 of the newest row.
                    Func<byte[], double[]> send = packet =>
                    {
                        logger.Send(packet, packet.Length, new IPEndPoint(IPAddress.Loopback, 8010));
                        Assert.NotNull(Answer(() => logger.Available > 0 ? logger.Receive(ref from) : null));
                        return new[] { Convert.ToDouble(Repo.Scalar(sdf, "select reading1 from readings order by readingid desc limit 1")),
                            Convert.ToDouble(Repo.Scalar(sdf, "select reading2 from readings order by readingid desc limit 1")) };
                    };
                    Assert.Equal(new[] { 22.0, 46.0 }, send(Packet(mac, 0)));
                    // Start numbers carry on from the first packet's samples 0 and 1, so none of
                    // these packets starts a new session. Model bytes 2 and 1 read -182 as -18.2,
                    // in tenths.
                    Assert.Equal(-18.2, send(Packet(mac, 2, 2, 1, 1, Int16s(-182)))[0], 3);
                    // Model 6, 1 reads -1825 in hundredths as -18.25; comparisons are made to
                    // three decimals.
                    Assert.Equal(-18.25, send(Packet(mac, 3, 6, 1, 1, Int16s(-1825)))[0], 3);
                    // Model 8, 1 sends two 16-bit values: 2155 gives 21.55 °C and 456 gives 45.6
                    // %rh.
                    double[] thplus = send(Packet(mac, 4, 8, 1, 1, Int16s(2155, 456)));
                    Assert.Equal(21.55, thplus[0], 3);
                    Assert.Equal(45.6, thplus[1], 3);
                    // -32768 is at or below -30000, so it is taken as an error code on the sensor
                    // row, which is checked as 1.
                    send(Packet(mac, 5, 2, 1, 1, Int16s(-32768)));
                    Assert.Equal(1, Convert.ToInt32(Repo.Scalar(db, "select errorcode from sensors")));

                    // A new session (sample start 0) archives the readings so far and starts a new file.
                    send(Packet(mac, 6));
                    string archive = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), W.Config.softwarename);
                    // The archive folder may not exist before the first archive is made, in which
                    // case it counts as empty.
                    int before = Directory.Exists(archive) ? Directory.GetFiles(archive, "Sensor00-1E-C0-11-22-33_*.sdf").Length : 0;
                    send(Packet(mac, 0));
                    Assert.Equal(before + 1, Directory.GetFiles(archive, "Sensor00-1E-C0-11-22-33_*.sdf").Length);
                    // The new file holds only the two samples of the packet that opened the
                    // session.
                    Assert.Equal(2L, Repo.Scalar(sdf, "select count(*) from readings"));
                }
            }
            finally
            {
                udp.Close();
            }
        }

        /// <summary>
        /// Changing settings over WiFi: wifisuccess stores them for the logger, and the listener's
        /// next answer to it is the settings message with them.
        /// </summary>
        [Fact]
        public void WifiSettings_StoredThenSentInTheNextReply()
        {
            // wifisuccess takes the new settings from these globals when it is shown.
            W.globalclass.sensortype = "EL-WiFi-TH";
            W.globalclass.sensorfv = "3.1";
            W.globalclass.minsensorfv = "3.1";
            W.globalclass.sensorlistvals = "1";
            W.globalclass.sensorname = "Freezer";
            W.globalclass.sampleperiod = 120;
            W.globalclass.nosamples = 2;
            W.globalclass.tempunit = 1;
            W.globalclass.tempmax = 30; W.globalclass.tempmaxalarm = 1;
            W.globalclass.tempmin = 2; W.globalclass.tempminalarm = 1;
            W.globalclass.humidmax = 80; W.globalclass.humidmaxalarm = 1;
            W.globalclass.humidmin = 20; W.globalclass.humidminalarm = 1;
            W.globalclass.newsession = true;
            W.outerwin main = new W.outerwin();
            W.wifisuccess store = new W.wifisuccess(main);
            store.Show();
            // Waits until the sensors row is marked updated = 1, by which time the settings sit in
            // sensorsup.
            Answer(() => Convert.ToInt32(Repo.Scalar(db, "select updated from sensors")) == 1 ? new byte[0] : null);
            store.Close();
            Assert.Equal("Freezer", Repo.Scalar(db, "select sensorname from sensorsup"));

            W.NewUDPListener udp = new W.NewUDPListener(null);
            udp.Show();
            try
            {
                using (UdpClient logger = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    logger.Send(Packet(mac, 0), 52, new IPEndPoint(IPAddress.Loopback, 8010));
                    byte[] reply = Answer(() => logger.Available > 0 ? logger.Receive(ref from) : null);
                    Assert.NotNull(reply);
                    // The settings reply is 46 bytes: the name zero-padded in 12 bytes at 24, the
                    // sample period 120 at 36, the samples per message 2 at 38, 300 at 40 for the
                    // high temperature 30 in tenths, and the high humidity 80 at 44.
                    Assert.Equal(46, reply.Length);
                    Assert.Equal("Freezer", Encoding.ASCII.GetString(reply, 24, 12).TrimEnd('\0'));
                    Assert.Equal(120, BitConverter.ToUInt16(reply, 36));
                    Assert.Equal(2, BitConverter.ToUInt16(reply, 38));
                    Assert.Equal(300, BitConverter.ToInt16(reply, 40));
                    Assert.Equal(80, reply[44]);
                    // updated goes from 1 to 2 once the settings have gone out.
                    Assert.Equal(2, Convert.ToInt32(Repo.Scalar(db, "select updated from sensors")));
                }
            }
            finally
            {
                udp.Close();
            }
        }

        /// <summary>
        /// Changing an alert module's settings over WiFi: wifisuccess stores them for the module,
        /// and the listener's answer to its next message (new protocol, type 10) carries them in
        /// the alert block (0x8019), after which the module's row holds them.
        /// </summary>
        [Fact]
        public void WifiAlertSettings_SentInTheNextNewProtocolReply()
        {
            // Makes logger 1 an alert module with volume 5 beforehand, so the 9 read later shows
            // that the new settings were applied.
            Repo.Scalar(db, "UPDATE sensors SET sensortype = 'EL-WiFi-ALERT', alertvol = 5, alerttone = 1, visualalert = 0, alertmute = 0");
            W.globalclass.sensortype = "el-wifi-alert";
            W.globalclass.sensorlistvals = "1";
            W.globalclass.sensorname = "Buzzer";
            W.globalclass.audioalert = true;
            W.globalclass.alertsound = "Audio 2";
            W.globalclass.alertvol = 9;
            W.globalclass.visualalert = true;
            W.globalclass.alertmute = 30;
            W.outerwin main = new W.outerwin();
            W.wifisuccess store = new W.wifisuccess(main);
            store.Show();
            // Waits for the module's pending row to appear in sensorsup; the reply later empties
            // that table.
            Answer(() => Convert.ToInt32(Repo.Scalar(db, "select count(*) from sensorsup")) == 1 ? new byte[0] : null);
            store.Close();

            W.NewUDPListener udp = new W.NewUDPListener(null);
            udp.Show();
            try
            {
                using (UdpClient module = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] p = new byte[26];
                    // Header: 'CT', product bytes 48 and 1, and bytes 10 and 11 set to 10 and 3,
                    // with the rest zero.
                    p[0] = (byte)'C'; p[1] = (byte)'T'; p[2] = 48; p[3] = 1; p[10] = 10; p[11] = 3;
                    // One data block: the module's MAC (0x8006).
                    p[16] = 1; p[17] = 0x06; p[18] = 0x80; p[19] = 6;
                    mac.CopyTo(p, 20);
                    module.Send(p, p.Length, new IPEndPoint(IPAddress.Loopback, 8010));
                    byte[] reply = Answer(() => module.Available > 0 ? module.Receive(ref from) : null);
                    Assert.NotNull(reply);
                    Assert.Equal(mac, new ArraySegment<byte>(reply, 4, 6));
                    int at = -1;
                    // Searches for the alert block id 0x8019 (bytes 25 and 128, low byte first)
                    // followed by a length byte of 12, keeping 18 bytes in range from the start.
                    for (int i = 0; i + 18 <= reply.Length && at < 0; i++)
                        if (reply[i] == 25 && reply[i + 1] == 128 && reply[i + 2] == 12)
                            at = i;
                    Assert.True(at > 0);
                    // The three bytes at offset 11 of the block read 2, 9 and 1, and the 16-bit
                    // value at offset 16 is the alertmute of 30 set above.
                    Assert.Equal(new byte[] { 2, 9, 1 }, new ArraySegment<byte>(reply, at + 11, 3));
                    Assert.Equal(30, BitConverter.ToUInt16(reply, at + 16));
                    Assert.Equal(9, Convert.ToInt32(Repo.Scalar(db, "select alertvol from sensors")));
                    // Once the settings are sent, the module's row holds the new volume and its
                    // pending settings are gone.
                    Assert.Equal(0L, Repo.Scalar(db, "select count(*) from sensorsup"));
                }
            }
            finally
            {
                udp.Close();
            }
        }

        [Fact]
        public void Tcp_HandsPacketsToTheListenerAndAnswersOnTheConnection()
        {
            W.NewUDPListener udp = new W.NewUDPListener(null);
            udp.Show();
            W.newTCPlistener tcp = new W.newTCPlistener(null);
            tcp.Show();
            try
            {
                using (TcpClient logger = new TcpClient())
                {
                    logger.Connect(IPAddress.Loopback, 10080);
                    NetworkStream stream = logger.GetStream();
                    // The same 52-byte packet as over UDP, written to the TCP connection.
                    stream.Write(Packet(mac, 0), 0, 52);
                    byte[] buf = new byte[100];
                    // Reads whatever has arrived, up to 100 bytes, as the answer.
                    byte[] ack = Answer(() =>
                    {
                        if (!stream.DataAvailable) return null;
                        int n = stream.Read(buf, 0, buf.Length);
                        byte[] r = new byte[n];
                        Array.Copy(buf, r, n);
                        return r;
                    });
                    Assert.NotNull(ack);
                    Assert.Equal(mac, new ArraySegment<byte>(ack, 4, 6));
                    Assert.Equal(2L, Repo.Scalar(sdf, "select count(*) from readings"));
                }
                // Waits up to 8 s for globalclass.threadcount to return to 0 after disposing the
                // client has closed the connection.
                Answer(() => W.globalclass.threadcount == 0 ? new byte[0] : null);
                Assert.Equal(0, W.globalclass.threadcount);
            }
            finally
            {
                // The TCP listener is closed before the UDP listener it hands packets to.
                tcp.Close();
                udp.Close();
            }
        }
    }
}
