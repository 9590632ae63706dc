/*
 * Deletes a sensor in stages from timer ticks, refreshes the sensor list and scrollbar, restarts
 * listening on request, and opens a properties dialog for a single selected sensor. A deletion
 * runs only when globalclass.deleteData and globalclass.archiveIt both return true for
 * globalclass.delsensorid. The row is then removed from the sensors, sensorsup and oldsensors
 * tables, and the sort order is closed up. Shared state passes through globalclass fields:
 * delsensorid, recreateData, restartlisten and dbconn.
 */
namespace WiFi_TH
{
	using System;
	using System.Windows.Forms;
	using System.IO;
	using System.Data.OleDb;
	using System.Data.SqlServerCe;

	public partial class sensorlist : System.Windows.Forms.Form
	{
		private void delsensortimer_Tick(object sender, System.EventArgs e)
		{
			// Disabling the timer first makes each enabling run at most one deletion, even while a
			// modal MessageBox keeps pumping messages.
			delsensortimer.Enabled = false;

			// An id of zero or less means nothing is queued, so the code goes straight to clearing
			// the id and calling deletesensor.
			if (globalclass.delsensorid > 0)
				if (globalclass.deleteData(globalclass.delsensorid))
				{
					// archive deleted sensor first
					string temppath;
					// The archive folder is a subfolder named after Config.softwarename inside the
					// user's Personal folder.
					temppath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
					temppath = Path.Combine(temppath, Config.softwarename);
					if (globalclass.archiveIt(temppath, globalclass.delsensorid))
					{
						// delete sensor
						int so;
						// If the so query returns DBNull, so stays 0, and the later renumbering
						// decrements every row with so above 0.
						so = 0;
						
						// The sensor's sort position is read before its row is deleted, because
						// the renumbering step needs it afterwards.
						OleDbCommand cmd = new OleDbCommand("SELECT so from sensors where sensorid = " + globalclass.delsensorid.ToString(), globalclass.dbconn);
						if (cmd.ExecuteScalar() != DBNull.Value)
							so = Convert.ToInt32(cmd.ExecuteScalar());

						// Both branches delete the same three tables; this branch first copies the
						// archive to archiveDelPath.
						if (archiveDelData)
						{
							if (!globalclass.archiveToFolder(temppath, archiveDelPath,  globalclass.delsensorid))
							{
								MessageBox.Show("Error archiving data, please restart and try again", "Error Archiving", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								// This return comes before delsensorid is cleared and before
								// deletesensor is called.
								return;
							}

							cmd = new OleDbCommand("DELETE from sensors where sensorid = " + globalclass.delsensorid.ToString(), globalclass.dbconn);
							try
							{
								cmd.ExecuteNonQuery();
							}
							catch
							{
								MessageBox.Show("Error deleting " + Config.sensorname + ", please restart and try again", "Error Connecting", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								// A failed delete clears the queued id and returns without calling
								// deletesensor.
								globalclass.delsensorid = 0;
								return;
							}

							cmd = new OleDbCommand("DELETE from sensorsup where sensorid = " + globalclass.delsensorid.ToString(), globalclass.dbconn); 
							try
							{
								cmd.ExecuteNonQuery();
							}
							catch
							{
								MessageBox.Show("Error deleting " + Config.sensorname + ", please restart and try again", "Error Connecting", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								globalclass.delsensorid = 0;
								return;
							}

							cmd = new OleDbCommand("DELETE from oldsensors where sensorid = " + globalclass.delsensorid.ToString(), globalclass.dbconn);
							try
							{
								cmd.ExecuteNonQuery();
							}
							catch
							{
								MessageBox.Show("Error deleting " + Config.sensorname + ", please restart and try again", "Error Connecting", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								globalclass.delsensorid = 0;
								return;
							}

							// The flag is set only once all three deletes have succeeded.
							globalclass.recreateData = true;

							// Closes the gap left by the removed sensor: if it had so = 3, rows
							// with so 4 and 5 become 3 and 4.
							cmd = new OleDbCommand("UPDATE sensors set so = so - 1 where so > " + so.ToString(), globalclass.dbconn);
							cmd.ExecuteNonQuery();
							cmd.Dispose();
						}
						else
						{
							cmd = new OleDbCommand("DELETE from sensors where sensorid = " + globalclass.delsensorid.ToString(), globalclass.dbconn);
							try
							{
								cmd.ExecuteNonQuery();
							}
							catch
							{
								MessageBox.Show("Error deleting " + Config.sensorname + ", please restart and try again", "Error Connecting", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								globalclass.delsensorid = 0;
								return;
							}

							cmd = new OleDbCommand("DELETE from sensorsup where sensorid = " + globalclass.delsensorid.ToString(), globalclass.dbconn); 
							try
							{
								cmd.ExecuteNonQuery();
							}
							catch
							{
								MessageBox.Show("Error deleting " + Config.sensorname + ", please restart and try again", "Error Connecting", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								globalclass.delsensorid = 0;
								return;
							}

							cmd = new OleDbCommand("DELETE from oldsensors where sensorid = " + globalclass.delsensorid.ToString(), globalclass.dbconn);
							try
							{
								cmd.ExecuteNonQuery();
							}
							catch
							{
								MessageBox.Show("Error deleting sensor, please restart and try again", "Error Connecting", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								globalclass.delsensorid = 0;
								return;
							}

							globalclass.recreateData = true;

							cmd = new OleDbCommand("UPDATE sensors set so = so - 1 where so > " + so.ToString(), globalclass.dbconn);
							cmd.ExecuteNonQuery();
							cmd.Dispose();
						}
					}
				}

			// Reached when deletion was skipped, deleteData or archiveIt returned false, or every
			// step succeeded.
			globalclass.delsensorid = 0;

			deletesensor();
		}


		private void resetTimer_Tick(object sender, System.EventArgs e)
		{
			resetTimer.Enabled = false;
			// The scrollbar is set up only when populatesensors(0) reports success.
			if (populatesensors(0))
			{
				customScrollbar1.Minimum = 0;
				customScrollbar1.Maximum = innerPanel.DisplayRectangle.Height;
				// Integer division: a Maximum of 600 with a scrollbar Height of 200 gives 3 plus
				// the panel height.
				customScrollbar1.LargeChange = customScrollbar1.Maximum / customScrollbar1.Height + innerPanel.Height;
				customScrollbar1.SmallChange = 15;
				// AutoScrollPosition.Y is zero or negative while scrolled, so its absolute value
				// gives the scrollbar position.
				customScrollbar1.Value = Math.Abs(innerPanel.AutoScrollPosition.Y);
				gotdata = false;
				// The row count comes from the first table of ds, which readtimer then works
				// through.
				norows = ds.Tables[0].Rows.Count;
				readtimer.Enabled = true;
			}
		}


		private void button1_Click(object sender, System.EventArgs e)
		{
			
			// The button stays disabled until other code clears restartlisten, which timer1 polls
			// for.
			globalclass.restartlisten = true;
			button1.Enabled = false;
			timer1.Enabled = true;
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// The button is re-enabled and polling stops only once the flag has been cleared.
			if (!globalclass.restartlisten)
			{
				button1.Enabled = true;
				timer1.Enabled = false;
			}
		}

		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
			short totsensor = 0;
			int sensor_no = 0;
			
			// Counts the non-zero entries in selectsensor; sensor_no keeps the last one found.
			for (int i = 0; i < selectsensor.Length;i ++)
				if (selectsensor[i] != 0)
				{
					sensor_no = selectsensor[i];
					totsensor++;
				}
			

			// Only exactly one selection opens the dialog; more than one or none shows a warning
			// instead.
			if (totsensor == 1)
			{
				// The dialog is keyed by sensorid, so the selected sensorno is looked up first.
				OleDbCommand cmd = new OleDbCommand(@"SELECT sensorid from sensors where sensorno = " + sensor_no.ToString() , globalclass.dbconn);
				if (cmd.ExecuteScalar() != DBNull.Value)
				{
					int sensoritem = Convert.ToInt32(cmd.ExecuteScalar());
					cmd.Dispose();

					moreinfo mrinfo = new moreinfo(sensoritem);
					mrinfo.ShowDialog();
					mrinfo.Dispose();
				}
			}
			else
				if (totsensor > 1)
				MessageBox.Show("To display " + Config.sensorname + " properties please select a single " + Config.sensorname, "Unable to show properties", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			else
				MessageBox.Show("You have not selected a " + Config.sensorname + " to display properties", "Unable to show properties", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Disposes the designer components container only on an explicit dispose, then lets the
		/// base form release its own resources.
		/// </summary>
		protected override void Dispose( bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

	}
}
