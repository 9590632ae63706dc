-- The data file corewifidata.bdf, as the build makes it beside WiFi_TH.exe. Column types follow the Jet types the
-- code reads (Long = INT, Byte = TINYINT, Yes/No = BIT, Single, Double, Date/Time); number columns default to 0 as
-- Access number fields do, but the latest temperature and humidity, which stay empty until a reading, and the alarm
-- labels, set only when a logger reports its own. The config row also holds the Cloud service address and the Cloud
-- listener the loggers are sent to (this machine).
CREATE TABLE config (
    configid INTEGER PRIMARY KEY,
    sensorname VARCHAR(255), sensornametitle VARCHAR(255), imgprefix VARCHAR(50), skipsections VARCHAR(255),
    softwarename VARCHAR(255),
    redval INT, greenval INT, blueval INT, backredval INT, backgreenval INT, backblueval INT,
    selbackredval INT, selbackgreenval INT, selbackblueval INT,
    sampleperiod INT, nosamples INT, setupfilecopy VARCHAR(255),
    cloudurl VARCHAR(255), listenerurl VARCHAR(255), listenerport INT
);
INSERT INTO config (configid, sensorname, sensornametitle, imgprefix, skipsections, softwarename,
    backredval, backgreenval, backblueval, selbackredval, selbackgreenval, selbackblueval,
    sampleperiod, nosamples, cloudurl, listenerurl, listenerport)
VALUES (1, 'Sensor', 'Sensor', '', '', 'WiFi Sensor Software', 43, 43, 43, 90, 90, 90, 10, 6,
    'http://127.0.0.1:8080', '127.0.0.1', 10080);
CREATE TABLE sensors (
    sensorid INTEGER PRIMARY KEY, sensorno INT DEFAULT 0, so INT DEFAULT 0, macaddress VARCHAR(50), sensorname VARCHAR(255),
    ipaddress VARCHAR(50), ssid VARCHAR(255), sensortype VARCHAR(50), firmwareversion VARCHAR(50),
    fullsensorfv VARCHAR(50), adaptorname VARCHAR(255), ch1name VARCHAR(255), ch2name VARCHAR(255),
    dateadded DATETIME, maxreaddate DATETIME, maxrecdate DATETIME,
    sampleperiod INT DEFAULT 0, oldsampleperiod INT DEFAULT 0, nosamples INT DEFAULT 0, tempunit INT DEFAULT 0,
    tempmaxalarm INT DEFAULT 0, tempminalarm INT DEFAULT 0, humidmaxalarm INT DEFAULT 0, humidminalarm INT DEFAULT 0, tempalarmhold INT DEFAULT 0, humidalarmhold INT DEFAULT 0,
    probetype INT DEFAULT 0, probetype2 INT DEFAULT 0, alarmdelay INT DEFAULT 0, channel2alarmdelay INT DEFAULT 0, audit INT DEFAULT 0, maxnoprobes INT DEFAULT 0,
    rssi INT DEFAULT 0, battery INT DEFAULT 0, updated INT DEFAULT 0, alertvol INT DEFAULT 0, alerttone INT DEFAULT 0, alertmute INT DEFAULT 0,
    errorcode TINYINT DEFAULT 0, resetalarm TINYINT DEFAULT 0, listenerbusy TINYINT DEFAULT 0, maxsamplestart INT DEFAULT 0,
    tempmax DOUBLE DEFAULT 0, tempmin DOUBLE DEFAULT 0, tempmin_label DOUBLE, tempmax_label DOUBLE, humidmin_label DOUBLE, humidmax_label DOUBLE,
    humidmax SINGLE DEFAULT 0, humidmin SINGLE DEFAULT 0, temperature SINGLE, humidity SINGLE,
    alarmon BIT DEFAULT 0, insync BIT DEFAULT 0, noprobe BIT DEFAULT 0, isAlert BIT DEFAULT 0, visualalert BIT DEFAULT 0
);
CREATE TABLE sensorsup (
    sensorid INT, sensorno INT DEFAULT 0, macaddress VARCHAR(50), sensorname VARCHAR(255), tempunit INT DEFAULT 0,
    sampleperiod INT DEFAULT 0, nosamples INT DEFAULT 0, tempminalarm INT DEFAULT 0, tempmin DOUBLE DEFAULT 0, tempmaxalarm INT DEFAULT 0, tempmax DOUBLE DEFAULT 0,
    humidminalarm INT DEFAULT 0, humidmin SINGLE DEFAULT 0, humidmaxalarm INT DEFAULT 0, humidmax SINGLE DEFAULT 0, tempalarmhold INT DEFAULT 0, humidalarmhold INT DEFAULT 0,
    probetype INT DEFAULT 0, probetype2 INT DEFAULT 0, audit INT DEFAULT 0, alarmdelay INT DEFAULT 0, channel2alarmdelay INT DEFAULT 0,
    tempmin_label DOUBLE, tempmax_label DOUBLE, humidmin_label DOUBLE, humidmax_label DOUBLE,
    ch1name VARCHAR(255), ch2name VARCHAR(255), alertVol INT DEFAULT 0, alerttone INT DEFAULT 0, visualalert BIT DEFAULT 0, alertmute INT DEFAULT 0
);
CREATE TABLE oldsensors (sensorid INT, sensorname VARCHAR(255), tempunit INT);
CREATE TABLE closing (closeid INTEGER PRIMARY KEY, request_close INT, safe_to_close INT);
INSERT INTO closing (closeid, request_close, safe_to_close) VALUES (1, 0, 1);
CREATE TABLE testdec (testnum DOUBLE);
INSERT INTO testdec (testnum) VALUES (1.5);
