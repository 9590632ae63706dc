/*
 * Writes the sensor settings held in globalclass to a sensor over serialPort1 one command at a
 * time, then records the sensor in the sensors table. After each command the method spins on
 * Application.DoEvents until the shared field checkit reaches that step's reply code. Each success
 * code is odd and the next even code means failure: #SC 1/2, #DS 3/4, #PK 5/6, #TC 7/8, #SM 11/12
 * and #AS 13/14, while the probe step accepts only 9. A reply of 100 after #SC, #DS, #PK or #TC
 * runs the #AK exchange, which restarts the whole sequence from #SC. Once #TC succeeds, the MAC
 * address decides whether an existing row is updated after its stored data is handled, or a new
 * row is inserted and a fresh data store created.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Management;
using System.Data.OleDb;

namespace WiFi_TH
{
  public partial class serialportform:Form
  {
    /// <summary>
    /// Returns true when the full sequence and the database save succeed, and also when a step ends
    /// on a reply code that none of the branches handles. Returns false on a handled failure code,
    /// on an exception not caught by the inner handlers, or on the fourth failed #AK in one call.
    /// paramstring is sent unchanged after #SC=.
    /// </summary>
    public bool saveTCP(string paramstring)
    {
    readingval.Text = "";
    whatdoin = 10;
    // c counts failed #AK attempts for the whole call. goto Start does not reset it, so a call
    // tolerates three failures in total and returns false on the fourth.
    int c = 0;
    try
    {
    // Start is where control re-enters after a successful #AK reply, so #SC is sent again with the
    // same paramstring and every later step repeats.
    Start:
    while(true){
    // SerialPort.WriteLine appends the port's own NewLine, so each command ends with
    // Environment.NewLine followed by that terminator. #SC is always sent first: a reply of 1
    // continues, 100 goes to the access-key exchange, and any other code leaves the loop to be
    // judged after it.
    serialPort1.WriteLine("#SC=" + paramstring + Environment.NewLine);
    // Clearing checkit to 0 keeps a code left over from an earlier exchange from ending the wait
    // below at once.
    checkit = 0;
    retryval = 0;
    checktimer.Enabled = true;
    // This loop can only end when an event handler run through Application.DoEvents raises
    // checkit, and the UI keeps processing messages while it waits. Every wait in this method
    // follows the same pattern with a different target code.
    while(checkit<1)
    {
    Application.DoEvents();
    }
    
    if(checkit == 1)
    {
    //set probe type
    if(globalclass.probetype>0 && globalclass.sensortype.ToLower().Contains("el-wifi-tp"))
    {//ext probe
    // Only sensors whose type contains el-wifi-tp and whose probetype is above 0 send #TP. checkit
    // starts at 7, so the wait ends at 9 or any higher code, and any value other than 9 abandons
    // the save.
    checkit = 7;
    readingval.Text = "";
    serialPort1.WriteLine("#TP=" + globalclass.probetype + Environment.NewLine);
    retryval = 0;
    checktimer.Enabled = true;
    while(checkit<9)
    {
    Application.DoEvents();
    }
    checktimer.Enabled = false;
    retryval = 0;
      if(checkit == 9)
      {
      //set sample mode
      checkit = 9;
      readingval.Text = "";
      // #SM carries globalclass.audit. Its wait runs from 9 until checkit reaches 11 or more, and
      // only 12 counts as failure, so other codes go on to the alarm step.
      serialPort1.WriteLine("#SM=" + globalclass.audit + Environment.NewLine);
      retryval = 0;
      checktimer.Enabled = true;
      while(checkit<11)
      {
      Application.DoEvents();
      }
      checktimer.Enabled = false;
      retryval = 0;
        if(checkit == 12)
        {
        return false;
        }
        //save temp alarms
      checkit = 11;
      readingval.Text = "";
      // The alarm mask ORs flag values: minimum alarm 1, maximum alarm 16, and the hold setting
      // adds both 2 and 32. With min, max and hold all on the mask is 1|2|16|32 = 51, and with
      // only the max alarm on it is 16.
      uint alarm1 = 0;
      if(globalclass.tempminalarm == 1)
      {
      alarm1 = alarm1 | 1;
      }
      if(globalclass.tempalarmhold == 1)
      {
      alarm1 = alarm1 | 2;
      }
      if(globalclass.tempmaxalarm == 1)
      {
      alarm1 = alarm1 | 16;
      }
      if(globalclass.tempalarmhold == 1)
      {
      alarm1 = alarm1 | 32;
      }
      // Fields are channel, mask, maximum, minimum (with a decimal point, as in #SC), then the
      // alarm delay sent twice.
      serialPort1.WriteLine("#AS=" + "1," + alarm1 + "," + (globalclass.tempmax.ToString().Replace(",",".")) + "," + (globalclass.tempmin.ToString().Replace(",",".")) + "," + globalclass.alarmdelay.ToString() + "," + (globalclass.alarmdelay.ToString()) + Environment.NewLine);
      retryval = 0;
      checktimer.Enabled = true;
      while(checkit<13)
      {
      Application.DoEvents();
      }
      checktimer.Enabled = false;
      retryval = 0;
        // In this branch only 13 passes and every other code returns false. Setting checkit back
        // to 1 keeps it below 3, so the #DS wait further down actually waits.
        if(checkit == 13)
        {
        checkit = 1;
        }
        else
        {
        return false;
        }
      }
      else
      {
      return false;
      }
    }
    else if(globalclass.sensortype.ToLower().Contains("el-wifi-dtc") || globalclass.sensortype.ToLower().Contains("el-wifi-dtp"))
    {
    // Sensor types containing el-wifi-dtc or el-wifi-dtp send both probe types in one #SP command,
    // then one #AS for each channel, using the same 7-to-9 wait as the TP branch.
    checkit = 7;
    readingval.Text = "";
    serialPort1.WriteLine("#SP=" + globalclass.probetype + "," + globalclass.probetype2 + Environment.NewLine);
    retryval = 0;
    checktimer.Enabled = true;
    while(checkit<9)
    {
    Application.DoEvents();
    }
    checktimer.Enabled = false;
    retryval = 0;
      if(checkit == 9)
      {
      //set sample mode
      readingval.Text = "";
      // checkit is already 9 from the probe reply here, so the #SM wait runs until it reaches 11.
      serialPort1.WriteLine("#SM=" + globalclass.audit + Environment.NewLine);
      retryval = 0;
      checktimer.Enabled = true;
      while(checkit<11)
      {
      Application.DoEvents();
      }
      checktimer.Enabled = false;
      retryval = 0;
        if(checkit == 12)
        {
        return false;
        }
        //save temp alarms
      checkit = 11;
      readingval.Text = "";
      uint alarm1 = 0;
      if(globalclass.tempminalarm == 1)
      {
      alarm1 = alarm1 | 1;
      }
      if(globalclass.tempalarmhold == 1)
      {
      alarm1 = alarm1 | 2;
      }
      if(globalclass.tempmaxalarm == 1)
      {
      alarm1 = alarm1 | 16;
      }
      if(globalclass.tempalarmhold == 1)
      {
      alarm1 = alarm1 | 32;
      }
      serialPort1.WriteLine("#AS=" + "1," + alarm1 + "," + (globalclass.tempmax.ToString().Replace(",",".")) + "," + (globalclass.tempmin.ToString().Replace(",",".")) + "," + globalclass.alarmdelay.ToString() + "," + (globalclass.alarmdelay.ToString()) + Environment.NewLine);
      retryval = 0;
      checktimer.Enabled = true;
      while(checkit<13)
      {
      Application.DoEvents();
      }
      checktimer.Enabled = false;
      retryval = 0;
        // In this branch only 14 fails the channel 1 alarm step, and any other code continues to
        // channel 2.
        if(checkit == 14)
        {
        return false;
        }
        //save channel 2 temp alarms
      checkit = 11;
      readingval.Text = "";
      alarm1 = 0;
      if(globalclass.tempminalarm2 == 1)
      {
      alarm1 = alarm1 | 1;
      }
      if(globalclass.tempalarmhold2 == 1)
      {
      alarm1 = alarm1 | 2;
      }
      if(globalclass.tempmaxalarm2 == 1)
      {
      alarm1 = alarm1 | 16;
      }
      if(globalclass.tempalarmhold2 == 1)
      {
      alarm1 = alarm1 | 32;
      }
      serialPort1.WriteLine("#AS=" + "2," + alarm1 + "," + (globalclass.tempmax2.ToString().Replace(",",".")) + "," + (globalclass.tempmin2.ToString().Replace(",",".")) + "," + globalclass.alarmdelay2.ToString() + "," + (globalclass.alarmdelay2.ToString()) + Environment.NewLine);
      retryval = 0;
      checktimer.Enabled = true;
      while(checkit<13)
      {
      Application.DoEvents();
      }
      checktimer.Enabled = false;
      retryval = 0;
        if(checkit == 14)
        {
        return false;
        }
        // Reset to 1 so the #DS wait starts below its target of 3.
        checkit = 1;
        }
        else
        {
        return false;
        }
      }
    else if(globalclass.sensortype.ToLower().Contains("el-wifi-tc"))
    {//ext probe
    // Sensor types containing el-wifi-tc send a single probe type with #SP, then the same
    // sample-mode step and channel 1 alarm step.
    checkit = 7;
    readingval.Text = "";
    serialPort1.WriteLine("#SP=" + globalclass.probetype + Environment.NewLine);
    retryval = 0;
    checktimer.Enabled = true;
    while(checkit<9)
    {
    Application.DoEvents();
    }
    checktimer.Enabled = false;
    retryval = 0;
      if(checkit == 9)
      {
      //set sample mode
      readingval.Text = "";
      serialPort1.WriteLine("#SM=" + globalclass.audit + Environment.NewLine);
      retryval = 0;
      checktimer.Enabled = true;
      while(checkit<11)
      {
      Application.DoEvents();
      }
      checktimer.Enabled = false;
      retryval = 0;
        if(checkit == 12)
        {
        return false;
        }
        //save temp alarms
      checkit = 11;
      readingval.Text = "";
      uint alarm1 = 0;
      if(globalclass.tempminalarm == 1)
      {
      alarm1 = alarm1 | 1;
      }
      if(globalclass.tempalarmhold == 1)
      {
      alarm1 = alarm1 | 2;
      }
      if(globalclass.tempmaxalarm == 1)
      {
      alarm1 = alarm1 | 16;
      }
      if(globalclass.tempalarmhold == 1)
      {
      alarm1 = alarm1 | 32;
      }
      serialPort1.WriteLine("#AS=" + "1," + alarm1 + "," + (globalclass.tempmax.ToString().Replace(",",".")) + "," + (globalclass.tempmin.ToString().Replace(",",".")) + "," + globalclass.alarmdelay.ToString() + "," + (globalclass.alarmdelay.ToString()) + Environment.NewLine);
      retryval = 0;
      checktimer.Enabled = true;
      while(checkit<13)
      {
      Application.DoEvents();
      }
      checktimer.Enabled = false;
      retryval = 0;
        if(checkit == 14)
        {
        return false;
        }
        checkit = 1;
      }
      else
      {
      return false;
      }
    }//int probe
    else
    {
    // Sensors that match none of the probe branches skip the probe step, including a TP sensor
    // whose probetype is 0. checkit is set straight to 9 so the #SM wait runs until 11.
    checkit = 9;
    readingval.Text = "";
    serialPort1.WriteLine("#SM=" + globalclass.audit + Environment.NewLine);
    retryval = 0;
    checktimer.Enabled = true;
    while(checkit<11)
    {
    Application.DoEvents();
    }
    checktimer.Enabled = false;
    retryval = 0;
      if(checkit == 12)
      {
      return false;
      }//save temp alarms
    checkit = 11;
    readingval.Text = "";
    uint alarm1 = 0;
    if(globalclass.tempminalarm == 1)
    {
    alarm1 = alarm1 | 1;
    }
    if(globalclass.tempalarmhold == 1)
    {
    alarm1 = alarm1 | 2;
    }
    if(globalclass.tempmaxalarm == 1)
    {
    alarm1 = alarm1 | 16;
    }
    if(globalclass.tempalarmhold == 1)
    {
    alarm1 = alarm1 | 32;
    }
    serialPort1.WriteLine("#AS=" + "1," + alarm1 + "," + (globalclass.tempmax.ToString().Replace(",",".")) + "," + (globalclass.tempmin.ToString().Replace(",",".")) + "," + (globalclass.alarmdelay.ToString()) + "," + (globalclass.alarmdelay.ToString()) +  Environment.NewLine);
    retryval = 0;
    checktimer.Enabled = true;
    while(checkit<13)
    {
    Application.DoEvents();
    }
    checktimer.Enabled = false;
    retryval = 0;
      // After a reply of 13, only sensor types containing el-wifi-th also send humidity alarms as
      // channel 2. A reply of 14 aborts, and any other code still goes on to #DS.
      if(checkit == 13)
      {
        if(globalclass.sensortype.ToLower().Contains("el-wifi-th"))
        {//save humid alarms
        checkit = 11;
        readingval.Text = "";
        alarm1 = 0;
        // The humidity mask uses the same flag values as the temperature mask, built from the
        // humid flags.
        if(globalclass.humidminalarm == 1)
        {
        alarm1 = alarm1 | 1;
        }
        if(globalclass.humidalarmhold == 1)
        {
        alarm1 = alarm1 | 2;
        }
        if(globalclass.humidmaxalarm == 1)
        {
        alarm1 = alarm1 | 16;
        }
        if(globalclass.humidalarmhold == 1)
        {
        alarm1 = alarm1 | 32;
        }
        // Humidity limits are inserted as they stand, and channel 2's alarmdelay2 is sent twice.
        serialPort1.WriteLine("#AS=" + "2," + alarm1 + "," + (globalclass.humidmax) + "," + (globalclass.humidmin) + "," + (globalclass.alarmdelay2.ToString()) + "," + (globalclass.alarmdelay2.ToString()) + Environment.NewLine);
        retryval = 0;
        checktimer.Enabled = true;
        while(checkit<13)
        {
        Application.DoEvents();
        }
        checktimer.Enabled = false;
        retryval = 0;
          if(checkit == 14)
          {
          return false;
          }
        }
      }
      else if(checkit == 14)
      {
      return false;
      }
    // All probe branches that succeed arrive here with checkit at 1, below the #DS target.
    checkit = 1;
    }

    readingval.Text = "";
    // #DS sends realhostip followed by port 10080. A reply of 3 moves on to #PK, 4 returns false,
    // 100 runs the access-key exchange, and any other code returns true without saving anything.
    serialPort1.WriteLine("#DS=" + globalclass.realhostip +  ",10080" + Environment.NewLine);
    retryval = 0;
    checktimer.Enabled = true;
    while(checkit<3)
    {
    Application.DoEvents();
    }
    if(checkit == 3)
    {//reset sensor
    readingval.Text = "";
    // The #PK wait runs from 3 until 5 or more: 5 goes on to #TC, 6 returns false, 100 runs #AK,
    // and any other code returns true.
    serialPort1.WriteLine("#PK" + Environment.NewLine);
    retryval = 0;
    checktimer.Enabled = true;
    while(checkit<5)
    {
    Application.DoEvents();
    }
    if(checkit == 5)
    {
    // globalclass.testmacaddress holds the sensor's MAC only while the #TC reply is awaited, and
    // it is cleared right after whatever the outcome.
    globalclass.testmacaddress = globalclass.sensormac;

    readingval.Text = "";
    serialPort1.WriteLine("#TC" + Environment.NewLine);
    retryval = 0;
    checktimer.Enabled = true;
    while(checkit<7)
    {
    Application.DoEvents();
    }
    globalclass.testmacaddress = "";
    if(checkit == 7)
    {
      //check if duplicate and new sensor or replace
    bool success = false;
    // The copied MAC is the key for every query below except the sensorsup deletes for a new
    // sensor, which use sensorid.
    globalclass.macaddress = globalclass.sensormac;
    int sensorno = 0;
    bool sensorfound = false;
    // OleDb ignores parameter names and binds each ? by position, so the order of the AddWithValue
    // calls must match the order of the ? marks in every command here.
    OleDbCommand recbox4command = new OleDbCommand("SELECT count(*) from sensors where macaddress = ?", globalclass.dbconn);
    recbox4command.Parameters.AddWithValue("@macaddress", globalclass.macaddress.ToString());
    // A known MAC keeps its existing sensorno. An unknown MAC gets one more than the current
    // maximum, so 4 becomes 5, and an empty table, where max returns DBNull, gives 1.
    if(Convert.ToInt32(recbox4command.ExecuteScalar()) > 0)
    {
    recbox4command = new OleDbCommand("SELECT sensorno from sensors where macaddress = ?", globalclass.dbconn);
    recbox4command.Parameters.AddWithValue("@macaddress", globalclass.macaddress.ToString());
    sensorno = Convert.ToInt32(recbox4command.ExecuteScalar());
    sensorfound = true;
    }
    else
    {
    recbox4command = new OleDbCommand("SELECT max(sensorno) from sensors", globalclass.dbconn);
      // ExecuteScalar runs the query twice here, once for the DBNull test and once more to read
      // the value.
      if(recbox4command.ExecuteScalar() != DBNull.Value)
      {
      sensorno = Convert.ToInt32(recbox4command.ExecuteScalar());
      }
      else
      {
      sensorno = 0;
      }
    sensorno = sensorno + 1;
    }
    recbox4command.Dispose();
      if(sensorfound)
      {
      // For a known sensor the old data is handled before the row is overwritten. With useSQL,
      // deleteAllData runs only after replaceSQLdata returns true; otherwise createCSV is called
      // with the flags shown. A false result from either call shows a message and clears success.
      recbox4command = new OleDbCommand("SELECT sensorid from sensors where macaddress = ?", globalclass.dbconn);
      recbox4command.Parameters.AddWithValue("@macaddress", globalclass.macaddress.ToString());
        // If sensorid comes back as DBNull, success stays false even though the update below still
        // runs.
        if(recbox4command.ExecuteScalar() != DBNull.Value)
        {//delete old data
        int idval = Convert.ToInt32(recbox4command.ExecuteScalar());
        recbox4command.Dispose();
        success = true;
          if(globalclass.useSQL)
          {//sqldb
            if(!sqlBits.replaceSQLdata(idval,true))
            {
            MessageBox.Show("Error creating SQL data file");//file storage error
            success = false;
            }
            else
            {
            sqlBits.deleteAllData(idval);
            }
          }//sqldb
          else
          {//csv
            if(!globalclass.createCSV(idval,false,true,true,false))
            {
            MessageBox.Show("Error creating data file");//file storage error
            success = false;
            }
          }//txt
        }
      // Dual-channel types store channel 2's temperature flags, limits and hold setting in the
      // humid columns and also save probetype2. Other types store the humidity settings there. DTC
      // is matched by equality in this test, but by Contains in the command steps above.
      if(globalclass.sensortype.ToLower() == "el-wifi-dtc" || globalclass.sensortype.ToLower().Contains("el-wifi-dtp"))
      {
      // Numbers are inlined into the SQL. Replace(",", ".") keeps comma-decimal locales valid,
      // turning 21,5 into 21.5. Every temperature limit calls it; the other values are whole.
      recbox4command = new OleDbCommand("UPDATE sensors set sensorname = ?, tempunit = " + globalclass.tempunit + ", ipaddress = ?, dateadded = now(), sampleperiod = " + globalclass.sampleperiod + ", oldsampleperiod = " + globalclass.sampleperiod + ", nosamples = " + globalclass.nosamples + ", tempminalarm = " + globalclass.tempminalarm + ", tempmin = " + globalclass.tempmin.ToString().Replace(",",".") + ", tempmaxalarm = " + globalclass.tempmaxalarm + ", tempmax = " + globalclass.tempmax.ToString().Replace(",",".") + ", humidminalarm = " + globalclass.tempminalarm2 + ", humidmin = " + globalclass.tempmin2.ToString().Replace(",",".") + ", humidmaxalarm = " + globalclass.tempmaxalarm2 + ", humidmax = " + globalclass.tempmax2.ToString().Replace(",",".") + ", tempalarmhold = " + globalclass.tempalarmhold + ", humidalarmhold = " + globalclass.tempalarmhold2 + ", updated = 0, ssid = ?, sensortype = ?, firmwareversion = ?, probetype = " + globalclass.probetype + ", probetype2 = " + globalclass.probetype2 + ", alarmdelay = " + globalclass.alarmdelay + ", audit = " + globalclass.audit + ", adaptorname = ?, channel2alarmdelay = " + globalclass.alarmdelay2 + ", tempmin_label = " + globalclass.tempmin_label.ToString().Replace(",",".") + ", tempmax_label = " + globalclass.tempmax_label.ToString().Replace(",",".") + ", humidmin_label = " + globalclass.tempmin2_label.ToString().Replace(",",".") + ", humidmax_label = " + globalclass.tempmax2_label.ToString().Replace(",",".") + ", maxrecdate = null, maxreaddate = null, maxsamplestart = null, maxnoprobes = " + globalclass.noprobes + ", fullsensorfv = ?,ch1name = ?, ch2name = ? where macaddress = ?", globalclass.dbconn);
      }
      else
      {
      recbox4command = new OleDbCommand("UPDATE sensors set sensorname = ?, tempunit = " + globalclass.tempunit + ", ipaddress = ?, dateadded = now(), sampleperiod = " + globalclass.sampleperiod + ", oldsampleperiod = " + globalclass.sampleperiod + ", nosamples = " + globalclass.nosamples + ", tempminalarm = " + globalclass.tempminalarm + ", tempmin = " + globalclass.tempmin.ToString().Replace(",",".") + ", tempmaxalarm = " + globalclass.tempmaxalarm + ", tempmax = " + globalclass.tempmax.ToString().Replace(",",".") + ", humidminalarm = " + globalclass.humidminalarm + ", humidmin = " + globalclass.humidmin + ", humidmaxalarm = " + globalclass.humidmaxalarm + ", humidmax = " + globalclass.humidmax + ", tempalarmhold = " + globalclass.tempalarmhold + ", humidalarmhold = " + globalclass.humidalarmhold + ", updated = 0, ssid = ?, sensortype = ?, firmwareversion = ?, probetype = " + globalclass.probetype + ", alarmdelay = " + globalclass.alarmdelay + ", audit = " + globalclass.audit + ", adaptorname = ?, channel2alarmdelay = " + globalclass.alarmdelay2 + ", tempmin_label = " + globalclass.tempmin_label.ToString().Replace(",",".") + ", tempmax_label = " + globalclass.tempmax_label.ToString().Replace(",",".") + ", humidmin_label = " + globalclass.tempmin2_label.ToString().Replace(",",".") + ", humidmax_label = " + globalclass.tempmax2_label.ToString().Replace(",",".") + ", maxrecdate = null, maxreaddate = null, maxsamplestart = null, maxnoprobes = " + globalclass.noprobes + ", fullsensorfv = ?,ch1name = ?, ch2name = ? where macaddress = ?", globalclass.dbconn);
      }
      // The parameters are bound in ? order: name, IP, ssid, type, firmware, adaptor, full
      // firmware and the two channel names, then the MAC for the WHERE clause. A null string is
      // bound as empty.
      recbox4command.Parameters.AddWithValue("@sensorname", globalclass.sensorname ?? "");
      recbox4command.Parameters.AddWithValue("@ipaddress", globalclass.sensorip ?? "");
      recbox4command.Parameters.AddWithValue("@ssid", globalclass.ssid ?? "");
      recbox4command.Parameters.AddWithValue("@sensortype", globalclass.sensortype ?? "");
      recbox4command.Parameters.AddWithValue("@firmwareversion", globalclass.sensorfv ?? "");
      recbox4command.Parameters.AddWithValue("@adaptorname", globalclass.networkadaptor ?? "");
      recbox4command.Parameters.AddWithValue("@fullsensorfv", globalclass.fullsensorfv.ToString());
      recbox4command.Parameters.AddWithValue("@ch1name", globalclass.channel1name ?? "");
      recbox4command.Parameters.AddWithValue("@ch2name", globalclass.channel2name ?? "");
      recbox4command.Parameters.AddWithValue("@macaddress", globalclass.macaddress.ToString());
        try
        {
        // A failed update shows the error and clears success, but it does not stop the sensorsup
        // delete below.
        recbox4command.ExecuteNonQuery();
        }
        catch(Exception ex)
        {
        MessageBox.Show("Error saving to data" + Environment.NewLine + Environment.NewLine + ex.Message.ToString());
        success = false;
        }
      // Rows in sensorsup for this MAC are deleted after the update, with the same error handling.
      recbox4command = new OleDbCommand("DELETE from sensorsup where macaddress = ?", globalclass.dbconn);
      recbox4command.Parameters.AddWithValue("@macaddress", globalclass.macaddress.ToString());
        try
        {
        recbox4command.ExecuteNonQuery();
        }
        catch(Exception ex)
        {
        MessageBox.Show("Error saving to data" + Environment.NewLine + Environment.NewLine + ex.Message.ToString());
        success = false;
        }
      }
      else
      {//new sensor
      // The order value so is one past the current maximum, or 1 when the table is empty, so a
      // maximum so of 7 gives 8.
      int sensororder = 0;
      recbox4command = new OleDbCommand("SELECT max(so) from sensors", globalclass.dbconn);
        if(recbox4command.ExecuteScalar() != DBNull.Value)
        {
        sensororder = Convert.ToInt32(recbox4command.ExecuteScalar()) + 1;
        }
        else
        {
        sensororder = 1;
        }
      // sensorid stays -1 unless the lookup after the insert succeeds.
      int sensorid = -1;
      bool errorval = false;
      // The same type test as the update picks which columns hold channel 2 or humidity settings.
      if(globalclass.sensortype.ToLower() == "el-wifi-dtc" || globalclass.sensortype.ToLower().Contains("el-wifi-dtp"))
      {
      recbox4command = new OleDbCommand("INSERT INTO sensors(sensorno,macaddress,sensorname,tempunit,ipaddress,dateadded,sampleperiod,oldsampleperiod,nosamples,tempminalarm,tempmin,tempmaxalarm,tempmax,humidminalarm,humidmin,humidmaxalarm,humidmax,tempalarmhold,humidalarmhold,updated,so,ssid,sensortype,firmwareversion,probetype,probetype2,alarmdelay,audit,resetalarm,adaptorname,channel2alarmdelay,tempmin_label,tempmax_label,humidmin_label,humidmax_label,maxnoprobes,fullsensorfv,ch1name,ch2name) VALUES (" + sensorno + ",?,?," + globalclass.tempunit + ",?,now()," + globalclass.sampleperiod + "," + globalclass.sampleperiod + "," + globalclass.nosamples + "," + globalclass.tempminalarm + "," + globalclass.tempmin.ToString().Replace(",",".") + "," + globalclass.tempmaxalarm + "," + globalclass.tempmax.ToString().Replace(",",".") + "," + globalclass.tempminalarm2 + "," + globalclass.tempmin2.ToString().Replace(",",".") + "," + globalclass.tempmaxalarm2 + "," + globalclass.tempmax2.ToString().Replace(",",".") + "," + globalclass.tempalarmhold + "," + globalclass.tempalarmhold2 + ",0," + sensororder + ",?,?,?," + globalclass.probetype + "," + globalclass.probetype2 + "," + globalclass.alarmdelay + "," + globalclass.audit + ",0,?," + globalclass.alarmdelay2 + "," + globalclass.tempmin_label.ToString().Replace(",",".") + "," + globalclass.tempmax_label.ToString().Replace(",",".") + "," + globalclass.tempmin2_label.ToString().Replace(",",".") + "," + globalclass.tempmax2_label.ToString().Replace(",",".") + "," + globalclass.noprobes + ",?,?,?)", globalclass.dbconn);
      }
      else
      {
      recbox4command = new OleDbCommand("INSERT INTO sensors(sensorno,macaddress,sensorname,tempunit,ipaddress,dateadded,sampleperiod,oldsampleperiod,nosamples,tempminalarm,tempmin,tempmaxalarm,tempmax,humidminalarm,humidmin,humidmaxalarm,humidmax,tempalarmhold,humidalarmhold,updated,so,ssid,sensortype,firmwareversion,probetype,alarmdelay,audit,resetalarm,adaptorname,channel2alarmdelay,tempmin_label,tempmax_label,humidmin_label,humidmax_label,maxnoprobes,fullsensorfv,ch1name,ch2name) VALUES (" + sensorno + ",?,?," + globalclass.tempunit + ",?,now()," + globalclass.sampleperiod + "," + globalclass.sampleperiod + "," + globalclass.nosamples + "," + globalclass.tempminalarm + "," + globalclass.tempmin.ToString().Replace(",",".") + "," + globalclass.tempmaxalarm + "," + globalclass.tempmax.ToString().Replace(",",".") + "," + globalclass.humidminalarm + "," + globalclass.humidmin.ToString() + "," + globalclass.humidmaxalarm + "," + globalclass.humidmax.ToString() + "," + globalclass.tempalarmhold + "," + globalclass.humidalarmhold + ",0," + sensororder + ",?,?,?," + globalclass.probetype + "," + globalclass.alarmdelay + "," + globalclass.audit + ",0,?," + globalclass.alarmdelay2 + "," + globalclass.tempmin_label.ToString().Replace(",",".") + "," + globalclass.tempmax_label.ToString().Replace(",",".") + "," + globalclass.tempmin2_label.ToString().Replace(",",".") + "," + globalclass.tempmax2_label.ToString().Replace(",",".") + "," + globalclass.noprobes + ",?,?,?)", globalclass.dbconn);
      }
      // The MAC is bound first because it fills the first ? in VALUES, and the remaining
      // parameters follow the same order as in the update.
      recbox4command.Parameters.AddWithValue("@macaddress", globalclass.macaddress.ToString());
      recbox4command.Parameters.AddWithValue("@sensorname", globalclass.sensorname ?? "");
      recbox4command.Parameters.AddWithValue("@ipaddress", globalclass.sensorip ?? "");
      recbox4command.Parameters.AddWithValue("@ssid", globalclass.ssid ?? "");
      recbox4command.Parameters.AddWithValue("@sensortype", globalclass.sensortype ?? "");
      recbox4command.Parameters.AddWithValue("@firmwareversion", globalclass.sensorfv ?? "");
      recbox4command.Parameters.AddWithValue("@adaptorname", globalclass.networkadaptor ?? "");
      recbox4command.Parameters.AddWithValue("@fullsensorfv", globalclass.fullsensorfv.ToString());
      recbox4command.Parameters.AddWithValue("@ch1name", globalclass.channel1name ?? "");
      recbox4command.Parameters.AddWithValue("@ch2name", globalclass.channel2name ?? "");
        try
        {
        recbox4command.ExecuteNonQuery();
        }
        catch(Exception ex)
        {
        // The insert's error text is kept in the form field debug for the message shown further
        // down.
        debug=ex.Message.ToString();
        errorval = true;
        }
      if(!errorval)
      {
      // The insert command does not return the new id, so it is read back as the largest sensorid
      // carrying this MAC.
      recbox4command = new OleDbCommand("SELECT max(sensorid) from sensors where macaddress = ?", globalclass.dbconn);
      recbox4command.Parameters.AddWithValue("@macaddress", globalclass.macaddress.ToString());
      //get unique sensorid
        try
        {
          sensorid = Convert.ToInt32(recbox4command.ExecuteScalar());
        }
        catch
        {
        errorval = true;
        }
        if(!errorval)
        {
          // With useSQL, createSQLData builds a store for the new id. Otherwise any existing data
          // file for that id under the Config.softwarename folder in the user's Personal folder is
          // archived first, then createData makes a new one and recreateData is flagged.
          if(globalclass.useSQL)
          {//sqldb
            if(!sqlBits.createSQLData(sensorid,true))
            {
            MessageBox.Show("Error Creating SQL Data File");//file storage error
            }
            else
            {
            success = true;
            }
          }//sqldb
          else
          {//txt
              //archive existing data file
            string tempval = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string donpath = System.IO.Path.Combine(tempval,Config.softwarename);
            globalclass.archiveIt(donpath,sensorid);
              //create new data file
            if(!globalclass.createData(sensorid))
            {
            MessageBox.Show("Error Creating Data File");//file storage error
            }
            else
            {
            globalclass.recreateData = true;
            success = true;
            }
          }//txt
        }
        else
        {
        MessageBox.Show("Error identifying sensor");
        }
      }
      else
      {
      // This statement is built only for the message, with its values inlined and quotes in the
      // name doubled. It lists fewer columns than the command actually run and is never executed.
      MessageBox.Show("Error saving sensor data" + Environment.NewLine + Environment.NewLine + "Error Message: " + debug + Environment.NewLine + Environment.NewLine + "INSERT INTO sensors(sensorno,macaddress,sensorname,tempunit,ipaddress,dateadded,sampleperiod,oldsampleperiod,nosamples,tempminalarm,tempmin,tempmaxalarm,tempmax,humidminalarm,humidmin,humidmaxalarm,humidmax,tempalarmhold,humidalarmhold,updated,so,ssid,sensortype,firmwareversion) VALUES (" + sensorno + ",'" + globalclass.macaddress.ToString() + "','" + globalclass.sensorname.Replace("'","''") + "'," + globalclass.tempunit + ",'" + globalclass.sensorip.ToString() + "',now()," + globalclass.sampleperiod + "," + globalclass.sampleperiod + "," + globalclass.nosamples + "," + globalclass.tempminalarm + "," + globalclass.tempmin.ToString().Replace(",",".") + "," + globalclass.tempmaxalarm + "," + globalclass.tempmax.ToString().Replace(",",".") + "," + globalclass.humidminalarm + "," + globalclass.humidmin.ToString() + "," + globalclass.humidmaxalarm + "," + globalclass.humidmax.ToString() + "," + globalclass.tempalarmhold + "," + globalclass.humidalarmhold + ",0," + sensororder + ",'" + globalclass.ssid + "','" + globalclass.sensortype + "','" + globalclass.sensorfv + "')");
      }
      // These deletes key on sensorid, which is still -1 if the insert or the id lookup failed.
      // Their errors show a message but leave success unchanged.
      recbox4command = new OleDbCommand("DELETE from sensorsup where sensorid = " + sensorid, globalclass.dbconn);
        try
        {
        recbox4command.ExecuteNonQuery();
        }
        catch(Exception ex)
        {
        MessageBox.Show("Error saving to data" + Environment.NewLine + Environment.NewLine + ex.Message.ToString());
        }
      recbox4command = new OleDbCommand("DELETE from sensorsup where sensorid = " + sensorid, globalclass.dbconn);
        try
        {
        recbox4command.ExecuteNonQuery();
        }
        catch(Exception ex)
        {
        MessageBox.Show("Error saving to data" + Environment.NewLine + Environment.NewLine + ex.Message.ToString());
        }
      }
    recbox4command.Dispose();
    // success carries the outcome gathered above for either the update path or the insert path.
    return success;
    }
    else if(checkit == 100)
    {
      //set access key
      while(true)
      {
      // A reply of 100 to #TC starts the access-key exchange. The port is reopened if it is
      // closed, #AK is sent with checktimer's interval set to 500, and a reply of 101 jumps back
      // to Start.
      if(!serialPort1.IsOpen)
      {
      serialPort1.Open();
      }
      serialPort1.WriteLine("#AK" + Environment.NewLine);
      retryval = 0;
      readingval.Text = "";
      checktimer.Interval = 500;
      checktimer.Enabled = true;
      while(checkit<101)
      {
      Application.DoEvents();
      }
      checktimer.Enabled = false;
      if(checkit == 101)
      {
      goto Start;
      }
      else
      {
        // After a failed #AK, checkit goes back to 100 so the wait runs again. With c starting at
        // 0, the fourth failure returns false.
        if(c<3)
        {
        c++;
        checkit = 100;
        }
        else
        {
        c = 0;
        return false;
        }
      }
      }
    }
    else if(checkit == 8)
    {
    //sensor name error
    return false;
    }
    else
    {
    return true;
    }
    }
    else if(checkit == 100)
    {
      //set access key
      while(true)
      {
      // This is the same exchange for a 100 reply to #PK, and success likewise restarts from #SC.
      if(!serialPort1.IsOpen)
      {
      serialPort1.Open();
      }
      serialPort1.WriteLine("#AK" + Environment.NewLine);
      retryval = 0;
      readingval.Text = "";
      checktimer.Interval = 500;
      checktimer.Enabled = true;
      while(checkit<101)
      {
      Application.DoEvents();
      }
      checktimer.Enabled = false;
      if(checkit == 101)
      {
      goto Start;
      }
      else
      {
        if(c<3)
        {
        c++;
        checkit = 100;
        }
        else
        {
        c = 0;
        return false;
        }
      }
      }
    }
    else if(checkit == 6)
    {//name error
    // 6 is the #PK failure code.
    return false;
    }
    else
    {
    // Any other code after #PK returns true without sending #TC.
    return true;
    }
    }
    else if(checkit == 100)
    {
    //set access key
    while(true)
    {
    // This is the same exchange for a 100 reply to #DS.
    if(!serialPort1.IsOpen)
    {
    serialPort1.Open();
    }
    serialPort1.WriteLine("#AK" + Environment.NewLine);
    retryval = 0;
    readingval.Text = "";
    checktimer.Interval = 500;
    checktimer.Enabled = true;
    while(checkit<101)
    {
    Application.DoEvents();
    }
    checktimer.Enabled = false;
    if(checkit == 101)
    {
    goto Start;
    }
    else
    {
        if(c<3)
        {
        c++;
        checkit = 100;
        }
        else
        {
        c = 0;
        return false;
        }
    }
    }
    }
    else if(checkit == 4)
    {
    // 4 is the #DS failure code.
    return false;
    }
    else
    {
    return true;
    }
    }
    else if(checkit == 100)
    {
    //set access key
    while(true)
    {
    // This is the same exchange for a 100 reply to #SC, so success re-sends #SC itself.
    if(!serialPort1.IsOpen)
    {
    serialPort1.Open();
    }
    serialPort1.WriteLine("#AK" + Environment.NewLine);
    retryval = 0;
    readingval.Text = "";
    checktimer.Interval = 500;
    checktimer.Enabled = true;
    while(checkit<101)
    {
    Application.DoEvents();
    }
    checktimer.Enabled = false;
    if(checkit == 101)
    {
    goto Start;
    }
    else
    {
        if(c<3)
        {
        c++;
        checkit = 100;
        }
        else
        {
        c = 0;
        return false;
        }
    }
    }
    }
    else
    {
    // Any #SC reply other than 1 or 100 leaves the loop and is judged below.
    break;
    }
    }
    // 2 is the #SC failure code, and any other leftover code counts as success.
    if(checkit == 2)
    {
    return false;
    }
    }
    catch
    {
    // Any exception not handled inside, whether from the serial port, the database or a
    // conversion, makes the call return false.
    return false;
    }
    return true;
    }
  }
}
