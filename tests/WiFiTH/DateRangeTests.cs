/*
 * Checks the daterange page against readings files written into the real Documents folder under
 * 'WiFi Sensor Software'. The constructor starts the program, registers logger 1 and writes seven
 * files. Each file name is a logger MAC with dashes, followed by the start and end as
 * day_month_year_hour_minute_second, and each file gets a chosen number of readings. Dispose
 * deletes the files by name. Each test adds the sensor row it needs, opens the page for a sensor
 * id and reads the labels in panel1 row by row.
 */
extern alias WiFiTHExe;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using W = WiFiTHExe::WiFi_TH;

namespace Tests.WiFiTH
{
    /// <summary>
    /// The date range page: the stored readings files of the chosen logger, with the dates their
    /// names carry.
    /// </summary>
    public class DateRangeTests : IDisposable
    {
        readonly string db;
        readonly string documents = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "WiFi Sensor Software");
        readonly string[] names =
        {
            "Sensor00-1E-C0-11-22-33_16_11_2026_10_0_0_17_11_2026_10_30_5.sdf",
            // The same start with an earlier end: the longer file covers it.
            "Sensor00-1E-C0-11-22-33_16_11_2026_10_0_0_16_11_2026_18_0_0.sdf",
            "Sensor00-1E-C0-11-22-33_20_11_2026_8_15_0_21_11_2026_9_0_0_current.sdf",
            // No readings, an archived copy and another logger's file: none is listed.
            "Sensor00-1E-C0-11-22-33_7_11_2026_1_0_0_8_11_2026_1_0_0.sdf",
            "oldSensor00-1E-C0-11-22-33_9_11_2026_1_0_0_10_11_2026_1_0_0.sdf",
            "Sensor00-1E-C0-44-55-66_11_11_2026_1_0_0_12_11_2026_1_0_0.sdf",
            // Logger 2: readings over more than a week.
            "Sensor00-1E-C0-AA-BB-CC_13_11_2026_0_0_0_28_11_2026_0_0_0.sdf"
        };

        public DateRangeTests()
        {
            db = WiFiTHStart.Start();
            Repo.Scalar(db, "INSERT INTO sensors (sensorid,sensorno,so,macaddress,sensorname,sensortype,firmwareversion,sampleperiod,tempunit,dateadded) VALUES (1,1,1,'00.1E.C0.11.22.33','Cold Room','EL-WiFi-TH','3.1',60,1,'2026-11-01 10:00:00')");
            // Readings per file, in the order of names: the two listed logger 1 files hold 2 and
            // 3, the covered file holds 1 and the empty one holds 0.
            int[] readings = { 2, 1, 3, 0, 1, 1, 1 };
            for (int i = 0; i < names.Length; i++)
            {
                string file = Repo.MakeDb("002_WiFiTH/src/blsensor.sql", Path.Combine(documents, names[i]));
                for (int r = 0; r < readings[i]; r++)
                    Repo.Scalar(file, "INSERT INTO readings (readingdate,reading1,reading2,samplestart,sensorid) VALUES ('2026-11-05 10:00:00',5,50," + r + ",1)");
            }
        }

        public void Dispose()
        {
            // The files live outside any temporary folder, so they are removed one by one before
            // the program is stopped.
            foreach (string name in names)
                File.Delete(Path.Combine(documents, name));
            WiFiTHStart.Stop();
        }

        static string Range(DateTime start, DateTime end)
        {
            // For 16 Nov 2026 10:00:00 to 17 Nov 2026 10:30:05 this gives each moment's short date
            // and long time in the current culture, joined by ' - ', which is how the page's
            // labels are expected to read.
            return start.ToShortDateString() + " " + start.ToLongTimeString() + " - " + end.ToShortDateString() + " " + end.ToLongTimeString();
        }

        [Fact]
        public void Files_AreListedWithTheDatesOfTheirNames()
        {
            W.outerwin main = new W.outerwin();
            // A logger with no readings file yet opens the page with nothing listed.
            Repo.Scalar(db, "INSERT INTO sensors (sensorid,sensorno,so,macaddress,sensorname,sensortype,firmwareversion,sampleperiod,tempunit,dateadded) VALUES (3,3,3,'00.1E.C0.77.88.99','Freezer','EL-WiFi-TH','3.1',60,1,'2026-11-01 10:00:00')");
            W.daterange empty = new W.daterange(main, 3);
            empty.Show();
            Assert.Empty(empty.Controls.Find("panel1", true)[0].Controls.OfType<Label>());
            empty.Close();
            W.daterange page = new W.daterange(main, 1);
            page.Show();
            try
            {
                // Files less than a week apart open on the month of the latest.
                Label[] rows = page.Controls.Find("panel1", true)[0].Controls.OfType<Label>().OrderBy(l => l.Top).ThenBy(l => l.Left).ToArray();
                Assert.Equal(new[]
                {
                    Range(new DateTime(2026, 11, 16, 10, 0, 0), new DateTime(2026, 11, 17, 10, 30, 5)), "2 READINGS",
                    // The current file is listed last.
                    Range(new DateTime(2026, 11, 20, 8, 15, 0), new DateTime(2026, 11, 21, 9, 0, 0)), "3 READINGS"
                }, rows.Select(l => l.Text).ToArray());
            }
            finally
            {
                page.Close();
            }
        }

        [Fact]
        public void ReadingsOverMoreThanAWeek_OpenOnTheLastFile()
        {
            Repo.Scalar(db, "INSERT INTO sensors (sensorid,sensorno,so,macaddress,sensorname,sensortype,firmwareversion,sampleperiod,tempunit,dateadded) VALUES (2,2,2,'00.1E.C0.AA.BB.CC','Store','EL-WiFi-TH','3.1',60,1,'2026-11-01 10:00:00')");
            W.daterange page = new W.daterange(new W.outerwin(), 2);
            page.Show();
            try
            {
                Label[] rows = page.Controls.Find("panel1", true)[0].Controls.OfType<Label>().OrderBy(l => l.Top).ThenBy(l => l.Left).ToArray();
                // Only logger 2's single file is listed, with the midnight times from its name and
                // the one reading written to it.
                Assert.Equal(new[] { Range(new DateTime(2026, 11, 13), new DateTime(2026, 11, 28)), "1 READINGS" }, rows.Select(l => l.Text).ToArray());
            }
            finally
            {
                page.Close();
            }
        }
    }
}
