extern alias FieldUpdateExe;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using FU = FieldUpdateExe::FieldUpdate;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests.FieldUpdate
{
    public class FieldUpdateTests
    {
        /// <summary>
        /// The start: the data file opens, checkver's upgrade runs and the config row fills Config.
        /// </summary>
        static FU.databits Start()
        {
            string db = Repo.MakeDb("004_FieldUpdate/src/corewifidata.sql", Path.Combine(Repo.TempDir(), "corewifidata.bdf"));
            FU.databits data = new FU.databits();
            Assert.True(data.dataconnect(db, true));
            Assert.True(data.populateConfig());
            return data;
        }

        [Fact]
        public void Start_ReadsConfigRowFromShippedSchema()
        {
            FU.databits data = Start();
            Assert.Equal("WiFi Sensor Software", FU.Config.softwarename);
            Assert.Equal("Sensor", FU.Config.sensorname);
            Assert.Equal(-1, FU.Config.redval);
            Assert.Equal("http://download.firmware.example", FU.Config.firmwarelink);
            data.closedata();
        }

        [Fact]
        public void Start_MissingDataFileDoesNotConnect()
        {
            // No MakeDb call precedes this, so the path names a file that this test never built,
            // and dataconnect must return false.
            Assert.False(new FU.databits().dataconnect(Path.Combine(Repo.TempDir(), "corewifidata.bdf"), true));
        }

        /// <summary>
        /// Writes the image to image.bin in dir and zips it there with ZipHelp.Zip; the returned
        /// zip path is what readPackage takes.
        /// </summary>
        static string Package(string dir, byte[] image)
        {
            string file = Path.Combine(dir, "image.bin");
            File.WriteAllBytes(file, image);
            string zip = Path.Combine(dir, "fw.zip");
            FU.ZipHelp.Zip(file, zip, 4096);
            return zip;
        }

        /// <summary>
        /// The first 16 bytes carry the version's characters, zero-padded, and the body counts up
        /// from 1. For example, Image("2.10", 100) is 116 bytes: '2', '.', '1', '0', twelve zeros,
        /// then 0x01 through 0x64.
        /// </summary>
        static byte[] Image(string version, int bodyLength)
        {
            byte[] image = new byte[16 + bodyLength];
            for (int i = 0; i < version.Length; i++)
            {
                image[i] = (byte)version[i];
            }
            for (int i = 0; i < bodyLength; i++)
            {
                image[16 + i] = (byte)(i + 1);
            }
            return image;
        }

        /// <summary>
        /// The firmware page as the program joins it: the package is unpacked and split, the
        /// updateFirmware dialog's bar steps, serialportform sends it to the logger, and the final
        /// check reads the version of the flashed image back.
        /// </summary>
        [Fact]
        public void Upload_SendsBodyThenFinalCheckSeesNewVersion()
        {
            Start().closedata();
            using (StandInLogger logger = new StandInLogger("--fw 2.01"))
            {
                string dir = Repo.TempDir();
                FU.globalclass.temppath = dir;
                FU.globalclass.doingfinal = false;
                byte[] image = Image("2.10", 100);
                // A run of FF in the body's second block: the blocks after it are still sent.
                for (int i = 48; i < 80; i++)
                {
                    // Image bytes 48–79 are body bytes 32–63.
                    image[i] = 0xFF;
                }
                FU.serialportform sport = new FU.serialportform(null);
                sport.Show();
                Assert.True(sport.runPluginTest(logger.Port));
                Assert.True(sport.runNetworkScan());

                FU.FirmUpdate page = new FU.FirmUpdate(null, sport);
                Assert.True(page.readPackage(Package(dir, image)));
                FU.updateFirmware dialog = new FU.updateFirmware(null, sport, page, 4);
                // upfrm is private, so reflection sets it; without it the upload would not step
                // this dialog's bar.
                typeof(FU.FirmUpdate).GetField("upfrm", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page, dialog);
                ProgressBar bar = (ProgressBar)dialog.Controls["p1"].Controls["progressBar1"];
                bar.Maximum = 4;

                Assert.True(page.uploadfirmware());
                Assert.Equal(4, bar.Value);
                string state = logger.State;
                // The 100-byte body is padded with FF to 128 bytes, which is 256 hex characters.
                // That makes four 32-byte blocks, matching the bar's four steps.
                string body = BitConverter.ToString(image, 16).Replace("-", "") + new string('F', 2 * (128 - 100));
                // The 16-byte header goes separately from the body, as hex without dashes.
                Assert.Contains("\"header\": \"" + BitConverter.ToString(image, 0, 16).Replace("-", "") + "\"", state);
                Assert.Contains(body.Substring(0, 64), state);
                // Hex characters 192–255 are padded bytes 96–127: body bytes 0x61–0x64 followed by
                // 28 bytes of FF padding.
                Assert.Contains("\"00000070\": \"" + body.Substring(192, 64) + "\"", state);

                FU.globalclass.oldsensorfv = page.headerVersion();
                FU.globalclass.doingfinal = true;
                Assert.True(sport.runPluginTest(logger.Port));
                Assert.True(sport.runNetworkScan());
                Assert.Equal("2.10", FU.globalclass.sensorfv);
                Assert.Equal(FU.globalclass.oldsensorfv, FU.globalclass.sensorfv);
                FU.globalclass.doingfinal = false;
                sport.Close();
            }
        }

        [Fact]
        public void SerialErrors_CtIsAcknowledgedAndErrorsFail()
        {
            FU.serialportform sport = new FU.serialportform(null);
            sport.Show();
            using (StandInLogger logger = new StandInLogger("--ct 1"))
            {
                // #CT: #AK until #AK:1, then the command again.
                Assert.True(sport.runPluginTest(logger.Port));
                // Splitting on the quoted #AK and subtracting one counts how many times it occurs
                // in the logger's state.
                Assert.Equal(3, logger.State.Split(new[] { "\"#AK\"" }, StringSplitOptions.None).Length - 1);
            }
            using (StandInLogger logger = new StandInLogger("--fail AK"))
            {
                Assert.False(sport.runPluginTest(logger.Port));
            }
            using (StandInLogger logger = new StandInLogger("--fail WF"))
            {
                // With WF failing, the plug-in test and erase still succeed, and only the header
                // send returns false.
                Assert.True(sport.runPluginTest(logger.Port));
                Assert.True(sport.eraseFlash());
                Assert.False(sport.sendHeader(new byte[16]));
            }
            sport.Close();
        }
    }
}
