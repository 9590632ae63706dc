extern alias WiFiTHExe;
using System.IO;
using System.Windows.Forms;
using Xunit;
using W = WiFiTHExe::WiFi_TH;

namespace Tests.WiFiTH
{
    public class StartTests
    {
        /// <summary>
        /// The start as outerwin_Load runs it: the data file and its config row (with the Cloud
        /// and listener addresses), then the start-up upgrades of the readings template.
        /// </summary>
        [Fact]
        public void Start_ReadsConfigAndUpgradesTemplate()
        {
            string db = Repo.MakeDb("002_WiFiTH/src/corewifidata.sql", Path.Combine(Repo.TempDir(), "corewifidata.bdf"));
            W.databits data = new W.databits();
            Assert.True(data.dataconnect(db, true));
            data.populateConfig();
            Assert.Equal("WiFi Sensor Software", W.Config.softwarename);
            Assert.Equal("http://127.0.0.1:8080", W.globalclass.cloudUrl);
            Assert.Equal(10080, W.globalclass.listenerPort);
            Assert.Equal(43, W.Config.getBGColour().R);

            string template = Path.Combine(Application.StartupPath, "blsensor.sdf");
            Repo.MakeDb("002_WiFiTH/src/blsensor.sql", template);
            try
            {
                Assert.True(W.sqlBits.updateblData());
                Assert.Equal(1L, Repo.Scalar(template, "select count(*) from pragma_table_info('readings') where name = 'audit'"));
                Assert.Equal(1L, Repo.Scalar(template, "select count(*) from pragma_table_info('sensors') where name = 'newalarms'"));
                // Run again at the next start, the upgrade leaves the file as it is.
                Assert.True(W.sqlBits.updateblData());
            }
            finally
            {
                File.Delete(template);
                data.closedata();
            }
        }
    }
}
