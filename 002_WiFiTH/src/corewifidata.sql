-- The data file corewifidata.bdf, as the build makes it beside WiFi_TH.exe. Column types follow the Jet
-- types the code reads (Long = INT, Byte = TINYINT, Yes/No = BIT, Single, Double, Date/Time). The config row
-- also holds the Cloud service address and the Cloud listener the loggers are sent to (this machine).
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
    sensorid INTEGER PRIMARY KEY, sensorno INT, so INT, macaddress VARCHAR(50), sensorname VARCHAR(255),
    ipaddress VARCHAR(50), ssid VARCHAR(255), sensortype VARCHAR(50), firmwareversion VARCHAR(50),
    fullsensorfv VARCHAR(50), adaptorname VARCHAR(255), ch1name VARCHAR(255), ch2name VARCHAR(255),
    dateadded DATETIME, maxreaddate DATETIME, maxrecdate DATETIME,
    sampleperiod INT, oldsampleperiod INT, nosamples INT, tempunit INT,
    tempmaxalarm INT, tempminalarm INT, humidmaxalarm INT, humidminalarm INT, tempalarmhold INT, humidalarmhold INT,
    probetype INT, probetype2 INT, alarmdelay INT, channel2alarmdelay INT, audit INT, maxnoprobes INT,
    rssi INT, battery INT, updated INT, alertvol INT, alerttone INT, alertmute INT,
    errorcode TINYINT, resetalarm TINYINT, listenerbusy TINYINT, maxsamplestart INT,
    tempmax DOUBLE, tempmin DOUBLE, tempmin_label DOUBLE, tempmax_label DOUBLE, humidmin_label DOUBLE, humidmax_label DOUBLE,
    humidmax SINGLE, humidmin SINGLE, temperature SINGLE, humidity INT,
    alarmon BIT DEFAULT 0, insync BIT DEFAULT 0, noprobe BIT DEFAULT 0, isAlert BIT DEFAULT 0, visualalert BIT DEFAULT 0
);
CREATE TABLE sensorsup (
    sensorid INT, sensorno INT, macaddress VARCHAR(50), sensorname VARCHAR(255), tempunit INT,
    sampleperiod INT, nosamples INT, tempminalarm INT, tempmin DOUBLE, tempmaxalarm INT, tempmax DOUBLE,
    humidminalarm INT, humidmin SINGLE, humidmaxalarm INT, humidmax SINGLE, tempalarmhold INT, humidalarmhold INT,
    probetype INT, probetype2 INT, audit INT, alarmdelay INT, channel2alarmdelay INT,
    tempmin_label DOUBLE, tempmax_label DOUBLE, humidmin_label DOUBLE, humidmax_label DOUBLE,
    ch1name VARCHAR(255), ch2name VARCHAR(255), alertVol INT, alerttone INT, visualalert BIT DEFAULT 0, alertmute INT
);
CREATE TABLE oldsensors (sensorid INT, sensorname VARCHAR(255), tempunit INT);
CREATE TABLE closing (closeid INTEGER PRIMARY KEY, request_close INT, safe_to_close INT);
INSERT INTO closing (closeid, request_close, safe_to_close) VALUES (1, 0, 1);
CREATE TABLE testdec (testnum DOUBLE);
INSERT INTO testdec (testnum) VALUES (1.5);
