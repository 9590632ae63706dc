/*
 * Builds a sensor database from the shipped schema and adds three columns to it. It fills in one
 * sensor and three readings, turns them into a readings text file with WiFi_TH's
 * sqlBits.createCSV, loads that file with the chart library's LogFile and checks what the reader
 * parsed.
 */
extern alias WiFiTHExe;
extern alias ChartLib;
using System;
using System.IO;
using Xunit;
using W = WiFiTHExe::WiFi_TH;
using L = ChartLib::Lansano.Library.Component.LogFile;

namespace Tests.Chart
{
    public class LogFileTests
    {
        /// <summary>
        /// The graph program's reader on the readings file 002 makes for it (sqlBits.createCSV):
        /// name, series on two axes with their units, alarm levels, dates and period.
        /// </summary>
        [Fact]
        public void ReadsTheReadingsFileWiFiTHWrites()
        {
            string sdf = Repo.MakeDb("002_WiFiTH/src/blsensor.sql", Path.Combine(Repo.TempDir(), "Sensor_00-1E-C0-11-22-33.sdf"));
            // ALTER TABLE appends the new columns after the schema's own, so the positional
            // sensors INSERT below ends with sampleperiod 60 and newalarms 1; that 60 comes back
            // as Frequency.
            Repo.Scalar(sdf, "ALTER TABLE sensors ADD COLUMN sampleperiod int");
            Repo.Scalar(sdf, "ALTER TABLE sensors ADD COLUMN newalarms tinyint NOT NULL DEFAULT 0");
            Repo.Scalar(sdf, "ALTER TABLE readings ADD COLUMN audit tinyint NOT NULL default 0");
            Repo.Scalar(sdf, "INSERT INTO sensors VALUES (1, 'Cold Room', 1, 'EL-WiFi-TH', 1, 2.0, 1, 8.0, 0, 0, 1, 80.0, 60, 1)");
            Repo.Scalar(sdf, "INSERT INTO readings (readingdate, reading1, reading2, samplestart, sensorid, audit) VALUES "
                + "('2026-12-01 10:00:00', 4.5, 55, 0, 1, 0), ('2026-12-01 10:01:00', 5.5, 56, 0, 1, 0), ('2026-12-01 10:02:00', 9.0, 70, 0, 1, 0)");

            string txt = W.sqlBits.createCSV(sdf);
            Assert.True(File.Exists(txt), txt);

            L.LogFile log = new L.LogFile();
            Assert.True(log.Load(txt), log.ErrorMessage + " " + log.ErrorDetails + "\n" + File.ReadAllText(txt));
            Assert.Equal("Cold Room", log.Title);
            Assert.Equal(3, log.RecordCount);
            // Temperature and dew point share the °C axis; humidity has the second axis.
            Assert.Equal(2, log.Y1Positions.Count);
            Assert.Single(log.Y2Positions);
            Assert.Equal(new DateTime(2026, 12, 1, 10, 0, 0), log.StartTime);
            Assert.Equal(60, log.Frequency);
            // Maxima are taken over the readings: reading1 values 4.5, 5.5 and 9.0 give 9.0, and
            // reading2 values 55, 56 and 70 give 70; the alarm levels 8.0 and 2.0 come from the
            // sensor row.
            Assert.Equal(9.0, log.Y1Max);
            Assert.Equal(70, log.Y2Max);
            Assert.Equal(8.0, log.Y1HighAlarm);
            Assert.Equal(2.0, log.Y1LowAlarm);
            Assert.Equal(5.5, log.Records[1].y1List[0]);
        }
    }
}
