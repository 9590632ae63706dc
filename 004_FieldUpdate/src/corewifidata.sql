-- The data file corewifidata.bdf, as the build makes it beside FieldUpdate.exe: the config row that
-- databits.populateConfig reads (databits.checkver adds firmwarelink itself) and the sensors table that
-- Config.getSensorConfig reads.
CREATE TABLE config (
    configid integer PRIMARY KEY,
    sensorname varchar(255), sensornametitle varchar(255), imgprefix varchar(50), skipsections varchar(255),
    softwarename varchar(255),
    redval int, greenval int, blueval int, backredval int, backgreenval int, backblueval int,
    selbackredval int, selbackgreenval int, selbackblueval int,
    sampleperiod int, nosamples int, setupfilecopy varchar(255)
);
INSERT INTO config (configid, sensorname, sensornametitle, imgprefix, skipsections, softwarename, sampleperiod, nosamples)
VALUES (1, 'Sensor', 'SENSOR', '', '', 'WiFi Sensor Software', 10, 6);
CREATE TABLE sensors (
    sensorid integer PRIMARY KEY, macaddress varchar(50), sensorname varchar(255), sampleperiod int, tempunit int,
    tempmaxalarm int, tempminalarm int, humidmaxalarm int, humidminalarm int, nosamples int,
    tempmax real, tempmin real, humidmax real, humidmin real, humidalarmhold int, tempalarmhold int,
    ssid varchar(255), sensortype varchar(50), firmwareversion varchar(50), noprobe int, probetype int, rssi int, battery int
);
