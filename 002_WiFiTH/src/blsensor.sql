-- The template blsensor.sdf that each logger's Sensor_<mac>.sdf is copied from, as the build makes it beside
-- WiFi_TH.exe. sqlBits.updateblData/updateData add sampleperiod, newalarms and audit at start.
CREATE TABLE sensors (
    sensorid INT, sensorname NVARCHAR(255), tempunit INT, sensortype NVARCHAR(50),
    channel1minalarm TINYINT, channel1minalarmvalue FLOAT, channel1maxalarm TINYINT, channel1maxalarmvalue FLOAT,
    channel2minalarm TINYINT, channel2minalarmvalue FLOAT, channel2maxalarm TINYINT, channel2maxalarmvalue FLOAT
);
CREATE TABLE readings (
    readingid INTEGER PRIMARY KEY AUTOINCREMENT, readingdate DATETIME, reading1 REAL, reading2 REAL,
    samplestart INT, sensorid INT
);
