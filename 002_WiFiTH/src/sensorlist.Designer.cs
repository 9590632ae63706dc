namespace WiFi_TH
{
    partial class sensorlist
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.normalheadings = new System.Windows.Forms.Panel();
            this.listhead = new System.Windows.Forms.Panel();
            this.innerPanel = new System.Windows.Forms.Panel();
            this.Outerpanel = new System.Windows.Forms.Panel();
            this.customScrollbar1 = new CustomControls.CustomScrollbar();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.label10 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.muteicon = new System.Windows.Forms.PictureBox();
            this.mutelabel = new System.Windows.Forms.Label();
            this.normalviewoff = new System.Windows.Forms.PictureBox();
            this.normalviewon = new System.Windows.Forms.PictureBox();
            this.gridviewoff = new System.Windows.Forms.PictureBox();
            this.gridviewon = new System.Windows.Forms.PictureBox();
            this.listviewoff = new System.Windows.Forms.PictureBox();
            this.listviewon = new System.Windows.Forms.PictureBox();
            this.closeoff = new System.Windows.Forms.PictureBox();
            this.closeon = new System.Windows.Forms.PictureBox();
            this.selall = new System.Windows.Forms.PictureBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.batch = new System.Windows.Forms.TextBox();
            this.batfl = new System.Windows.Forms.TextBox();
            this.all = new System.Windows.Forms.CheckBox();
            this.mute = new System.Windows.Forms.CheckBox();
            this.buttonpanel = new System.Windows.Forms.Panel();
            this.readtimer = new System.Windows.Forms.Timer(this.components);
            this.nextreadtimer = new System.Windows.Forms.Timer(this.components);
            this.batterytimer = new System.Windows.Forms.Timer(this.components);
            this.delreadtimer = new System.Windows.Forms.Timer(this.components);
            this.delsensortimer = new System.Windows.Forms.Timer(this.components);
            this.resetTimer = new System.Windows.Forms.Timer(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.moveUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveTopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveBottomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sortByNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sortByMACAddressToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteReadingsaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetAlarmToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteSensorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moreInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.muteicon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.normalviewoff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.normalviewon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridviewoff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridviewon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listviewoff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listviewon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeoff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selall)).BeginInit();
            this.normalheadings.SuspendLayout();
            this.listhead.SuspendLayout();
            this.Outerpanel.SuspendLayout();
            this.buttonpanel.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Franklin Gothic Medium", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(20, 12);
            this.label3.Size = new System.Drawing.Size(400, 28);
            this.label3.Text = "Existing Sensors";
            this.label3.Name = "label3";
            this.label3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label3_MouseDown);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(72, 3);
            this.label4.Size = new System.Drawing.Size(120, 18);
            this.label4.Text = "Sensor";
            this.label4.Name = "label4";
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(450, 3);
            this.label5.Size = new System.Drawing.Size(90, 18);
            this.label5.Text = "Temperature";
            this.label5.Name = "label5";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(540, 3);
            this.label6.Size = new System.Drawing.Size(80, 18);
            this.label6.Text = "Humidity";
            this.label6.Name = "label6";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(355, 3);
            this.label7.Size = new System.Drawing.Size(60, 18);
            this.label7.Text = "Alarm";
            this.label7.Name = "label7";
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(290, 3);
            this.label8.Size = new System.Drawing.Size(60, 18);
            this.label8.Text = "Battery";
            this.label8.Name = "label8";
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(14, 3);
            this.label9.Size = new System.Drawing.Size(110, 18);
            this.label9.Text = "Next Reading";
            this.label9.Name = "label9";
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(80, 3);
            this.label13.Size = new System.Drawing.Size(54, 18);
            this.label13.Text = "Signal";
            this.label13.Visible = false;
            this.label13.Name = "label13";
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(14, 3);
            this.label14.Size = new System.Drawing.Size(110, 18);
            this.label14.Text = "Status";
            this.label14.Visible = false;
            this.label14.Name = "label14";
            // 
            // normalheadings
            // 
            this.normalheadings.BackColor = System.Drawing.Color.Transparent;
            this.normalheadings.Location = new System.Drawing.Point(23, 50);
            this.normalheadings.Size = new System.Drawing.Size(620, 22);
            this.normalheadings.Name = "normalheadings";
            // 
            // listhead
            // 
            this.listhead.BackColor = System.Drawing.Color.Transparent;
            this.listhead.Location = new System.Drawing.Point(643, 50);
            this.listhead.Size = new System.Drawing.Size(134, 22);
            this.listhead.Name = "listhead";
            // 
            // innerPanel
            // 
            this.innerPanel.AutoScroll = true;
            this.innerPanel.BackColor = System.Drawing.Color.Transparent;
            this.innerPanel.Location = new System.Drawing.Point(0, 0);
            this.innerPanel.Size = new System.Drawing.Size(774, 330);
            this.innerPanel.Name = "innerPanel";
            // 
            // Outerpanel
            // 
            this.Outerpanel.BackColor = System.Drawing.Color.Transparent;
            this.Outerpanel.Location = new System.Drawing.Point(23, 75);
            this.Outerpanel.Size = new System.Drawing.Size(754, 330);
            this.Outerpanel.Name = "Outerpanel";
            // 
            // customScrollbar1
            // 
            this.customScrollbar1.ChannelColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(43)))), ((int)(((byte)(43)))));
            this.customScrollbar1.LargeChange = 10;
            this.customScrollbar1.Location = new System.Drawing.Point(779, 75);
            this.customScrollbar1.Maximum = 100;
            this.customScrollbar1.Minimum = 0;
            this.customScrollbar1.Size = new System.Drawing.Size(19, 330);
            this.customScrollbar1.SmallChange = 1;
            this.customScrollbar1.Value = 0;
            this.customScrollbar1.Name = "customScrollbar1";
            this.customScrollbar1.Scroll += new System.EventHandler(this.customScrollbar1_Scroll);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox2.Location = new System.Drawing.Point(20, 6);
            this.pictureBox2.Size = new System.Drawing.Size(40, 40);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Click += new System.EventHandler(this.label2_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(62, 16);
            this.label2.Size = new System.Drawing.Size(170, 20);
            this.label2.Text = "Change Sensor Settings";
            this.label2.Name = "label2";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox4.Location = new System.Drawing.Point(240, 6);
            this.pictureBox4.Size = new System.Drawing.Size(40, 40);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox4.TabStop = false;
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Click += new System.EventHandler(this.label10_Click);
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(282, 16);
            this.label10.Size = new System.Drawing.Size(90, 20);
            this.label10.Text = "View Graph";
            this.label10.Name = "label10";
            this.label10.Click += new System.EventHandler(this.label10_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Location = new System.Drawing.Point(375, 6);
            this.pictureBox1.Size = new System.Drawing.Size(40, 40);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // muteicon
            // 
            this.muteicon.BackColor = System.Drawing.Color.Transparent;
            this.muteicon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.muteicon.Location = new System.Drawing.Point(425, 6);
            this.muteicon.Size = new System.Drawing.Size(40, 40);
            this.muteicon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.muteicon.TabStop = false;
            this.muteicon.Name = "muteicon";
            this.muteicon.Click += new System.EventHandler(this.muteicon_Click);
            this.muteicon.MouseEnter += new System.EventHandler(this.muteicon_MouseEnter);
            // 
            // mutelabel
            // 
            this.mutelabel.BackColor = System.Drawing.Color.Transparent;
            this.mutelabel.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mutelabel.ForeColor = System.Drawing.Color.White;
            this.mutelabel.Location = new System.Drawing.Point(467, 16);
            this.mutelabel.Size = new System.Drawing.Size(100, 20);
            this.mutelabel.Text = "Mute Alarm";
            this.mutelabel.Name = "mutelabel";
            // 
            // normalviewoff
            // 
            this.normalviewoff.BackColor = System.Drawing.Color.Transparent;
            this.normalviewoff.Cursor = System.Windows.Forms.Cursors.Hand;
            this.normalviewoff.Location = new System.Drawing.Point(575, 10);
            this.normalviewoff.Size = new System.Drawing.Size(30, 30);
            this.normalviewoff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.normalviewoff.TabStop = false;
            this.normalviewoff.Name = "normalviewoff";
            this.normalviewoff.Click += new System.EventHandler(this.normalviewoff_Click);
            // 
            // normalviewon
            // 
            this.normalviewon.BackColor = System.Drawing.Color.Transparent;
            this.normalviewon.Location = new System.Drawing.Point(575, 10);
            this.normalviewon.Size = new System.Drawing.Size(30, 30);
            this.normalviewon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.normalviewon.TabStop = false;
            this.normalviewon.Name = "normalviewon";
            // 
            // gridviewoff
            // 
            this.gridviewoff.BackColor = System.Drawing.Color.Transparent;
            this.gridviewoff.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridviewoff.Location = new System.Drawing.Point(610, 10);
            this.gridviewoff.Size = new System.Drawing.Size(30, 30);
            this.gridviewoff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.gridviewoff.TabStop = false;
            this.gridviewoff.Name = "gridviewoff";
            this.gridviewoff.Click += new System.EventHandler(this.gridviewoff_Click);
            // 
            // gridviewon
            // 
            this.gridviewon.BackColor = System.Drawing.Color.Transparent;
            this.gridviewon.Location = new System.Drawing.Point(610, 10);
            this.gridviewon.Size = new System.Drawing.Size(30, 30);
            this.gridviewon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.gridviewon.TabStop = false;
            this.gridviewon.Name = "gridviewon";
            // 
            // listviewoff
            // 
            this.listviewoff.BackColor = System.Drawing.Color.Transparent;
            this.listviewoff.Cursor = System.Windows.Forms.Cursors.Hand;
            this.listviewoff.Location = new System.Drawing.Point(645, 10);
            this.listviewoff.Size = new System.Drawing.Size(30, 30);
            this.listviewoff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.listviewoff.TabStop = false;
            this.listviewoff.Name = "listviewoff";
            this.listviewoff.Click += new System.EventHandler(this.listviewoff_Click);
            // 
            // listviewon
            // 
            this.listviewon.BackColor = System.Drawing.Color.Transparent;
            this.listviewon.Location = new System.Drawing.Point(645, 10);
            this.listviewon.Size = new System.Drawing.Size(30, 30);
            this.listviewon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.listviewon.TabStop = false;
            this.listviewon.Name = "listviewon";
            // 
            // closeoff
            // 
            this.closeoff.BackColor = System.Drawing.Color.Transparent;
            this.closeoff.Cursor = System.Windows.Forms.Cursors.Hand;
            this.closeoff.Location = new System.Drawing.Point(700, 10);
            this.closeoff.Size = new System.Drawing.Size(80, 30);
            this.closeoff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.closeoff.TabStop = false;
            this.closeoff.Name = "closeoff";
            this.closeoff.Click += new System.EventHandler(this.closeoff_Click);
            // 
            // closeon
            // 
            this.closeon.BackColor = System.Drawing.Color.Transparent;
            this.closeon.Location = new System.Drawing.Point(700, 10);
            this.closeon.Size = new System.Drawing.Size(80, 30);
            this.closeon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.closeon.TabStop = false;
            this.closeon.Name = "closeon";
            // 
            // selall
            // 
            this.selall.BackColor = System.Drawing.Color.Transparent;
            this.selall.Cursor = System.Windows.Forms.Cursors.Hand;
            this.selall.Location = new System.Drawing.Point(22, 54);
            this.selall.Size = new System.Drawing.Size(13, 13);
            this.selall.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.selall.TabStop = false;
            this.selall.Name = "selall";
            this.selall.Click += new System.EventHandler(this.selall_Click);
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(38, 51);
            this.label11.Size = new System.Drawing.Size(80, 20);
            this.label11.Text = "Select All";
            this.label11.Name = "label11";
            this.label11.Click += new System.EventHandler(this.selall_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(240, 51);
            this.label1.Size = new System.Drawing.Size(330, 20);
            this.label1.Text = "Right click sensor for other options";
            this.label1.Name = "label1";
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.button1.Location = new System.Drawing.Point(640, 50);
            this.button1.Size = new System.Drawing.Size(140, 23);
            this.button1.Text = "Restart Listener";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Name = "button1";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(0, 0);
            this.label12.Size = new System.Drawing.Size(10, 10);
            this.label12.Text = "";
            this.label12.Visible = false;
            this.label12.Name = "label12";
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = System.Drawing.Color.White;
            this.label15.Location = new System.Drawing.Point(0, 0);
            this.label15.Size = new System.Drawing.Size(10, 10);
            this.label15.Text = "";
            this.label15.Visible = false;
            this.label15.Name = "label15";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(0, 0);
            this.textBox1.Size = new System.Drawing.Size(20, 20);
            this.textBox1.Visible = false;
            this.textBox1.Name = "textBox1";
            // 
            // batch
            // 
            this.batch.Location = new System.Drawing.Point(20, 0);
            this.batch.Size = new System.Drawing.Size(20, 20);
            this.batch.Visible = false;
            this.batch.Name = "batch";
            // 
            // batfl
            // 
            this.batfl.Location = new System.Drawing.Point(40, 0);
            this.batfl.Size = new System.Drawing.Size(20, 20);
            this.batfl.Visible = false;
            this.batfl.Name = "batfl";
            // 
            // all
            // 
            this.all.Location = new System.Drawing.Point(60, 0);
            this.all.Size = new System.Drawing.Size(15, 15);
            this.all.Visible = false;
            this.all.Name = "all";
            // 
            // mute
            // 
            this.mute.Location = new System.Drawing.Point(80, 0);
            this.mute.Size = new System.Drawing.Size(15, 15);
            this.mute.Visible = false;
            this.mute.Name = "mute";
            this.mute.CheckedChanged += new System.EventHandler(this.mute_CheckedChanged);
            // 
            // buttonpanel
            // 
            this.buttonpanel.BackColor = System.Drawing.Color.Transparent;
            this.buttonpanel.Location = new System.Drawing.Point(0, 410);
            this.buttonpanel.Size = new System.Drawing.Size(800, 79);
            this.buttonpanel.Name = "buttonpanel";
            // 
            // readtimer
            // 
            this.readtimer.Interval = 5000;
            this.readtimer.Tick += new System.EventHandler(this.readtimer_Tick);
            // 
            // nextreadtimer
            // 
            this.nextreadtimer.Interval = 1000;
            this.nextreadtimer.Tick += new System.EventHandler(this.nextreadtimer_Tick);
            // 
            // batterytimer
            // 
            this.batterytimer.Interval = 500;
            this.batterytimer.Tick += new System.EventHandler(this.batterytimer_Tick);
            // 
            // delreadtimer
            // 
            this.delreadtimer.Interval = 100;
            this.delreadtimer.Tick += new System.EventHandler(this.delreadtimer_Tick);
            // 
            // delsensortimer
            // 
            this.delsensortimer.Interval = 100;
            this.delsensortimer.Tick += new System.EventHandler(this.delsensortimer_Tick);
            // 
            // resetTimer
            // 
            this.resetTimer.Interval = 100;
            this.resetTimer.Tick += new System.EventHandler(this.resetTimer_Tick);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // moveUpToolStripMenuItem
            // 
            this.moveUpToolStripMenuItem.Name = "moveUpToolStripMenuItem";
            this.moveUpToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.moveUpToolStripMenuItem.Text = "Move Up";
            this.moveUpToolStripMenuItem.Click += new System.EventHandler(this.moveUpToolStripMenuItem_Click);
            // 
            // moveDownToolStripMenuItem
            // 
            this.moveDownToolStripMenuItem.Name = "moveDownToolStripMenuItem";
            this.moveDownToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.moveDownToolStripMenuItem.Text = "Move Down";
            this.moveDownToolStripMenuItem.Click += new System.EventHandler(this.moveDownToolStripMenuItem_Click);
            // 
            // moveTopToolStripMenuItem
            // 
            this.moveTopToolStripMenuItem.Name = "moveTopToolStripMenuItem";
            this.moveTopToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.moveTopToolStripMenuItem.Text = "Move To Top";
            this.moveTopToolStripMenuItem.Click += new System.EventHandler(this.moveTopToolStripMenuItem_Click);
            // 
            // moveBottomToolStripMenuItem
            // 
            this.moveBottomToolStripMenuItem.Name = "moveBottomToolStripMenuItem";
            this.moveBottomToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.moveBottomToolStripMenuItem.Text = "Move To Bottom";
            this.moveBottomToolStripMenuItem.Click += new System.EventHandler(this.moveBottomToolStripMenuItem_Click);
            // 
            // sortByNameToolStripMenuItem
            // 
            this.sortByNameToolStripMenuItem.Name = "sortByNameToolStripMenuItem";
            this.sortByNameToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.sortByNameToolStripMenuItem.Text = "Sort By Name";
            this.sortByNameToolStripMenuItem.Click += new System.EventHandler(this.sortByNameToolStripMenuItem_Click);
            // 
            // sortByMACAddressToolStripMenuItem
            // 
            this.sortByMACAddressToolStripMenuItem.Name = "sortByMACAddressToolStripMenuItem";
            this.sortByMACAddressToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.sortByMACAddressToolStripMenuItem.Text = "Sort By MAC Address";
            this.sortByMACAddressToolStripMenuItem.Click += new System.EventHandler(this.sortByMACAddressToolStripMenuItem_Click);
            // 
            // deleteReadingsaToolStripMenuItem
            // 
            this.deleteReadingsaToolStripMenuItem.Name = "deleteReadingsaToolStripMenuItem";
            this.deleteReadingsaToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.deleteReadingsaToolStripMenuItem.Text = "Delete Readings";
            this.deleteReadingsaToolStripMenuItem.Click += new System.EventHandler(this.deleteReadingsaToolStripMenuItem_Click);
            // 
            // resetAlarmToolStripMenuItem
            // 
            this.resetAlarmToolStripMenuItem.Name = "resetAlarmToolStripMenuItem";
            this.resetAlarmToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.resetAlarmToolStripMenuItem.Text = "Reset Alarm";
            this.resetAlarmToolStripMenuItem.Click += new System.EventHandler(this.resetAlarmToolStripMenuItem_Click);
            // 
            // deleteSensorToolStripMenuItem
            // 
            this.deleteSensorToolStripMenuItem.Name = "deleteSensorToolStripMenuItem";
            this.deleteSensorToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.deleteSensorToolStripMenuItem.Text = "Delete Sensor";
            this.deleteSensorToolStripMenuItem.Click += new System.EventHandler(this.deleteSensorToolStripMenuItem_Click);
            // 
            // moreInfoToolStripMenuItem
            // 
            this.moreInfoToolStripMenuItem.Name = "moreInfoToolStripMenuItem";
            this.moreInfoToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.moreInfoToolStripMenuItem.Text = "More Sensor Info";
            this.moreInfoToolStripMenuItem.Click += new System.EventHandler(this.moreInfoToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(190, 22);
            this.toolStripMenuItem1.Text = "Move Up";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.moveUpToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(190, 22);
            this.toolStripMenuItem2.Text = "Move Down";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.moveDownToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(190, 22);
            this.toolStripMenuItem3.Text = "Move To Top";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.moveTopToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(190, 22);
            this.toolStripMenuItem4.Text = "Move To Bottom";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.moveBottomToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(190, 22);
            this.toolStripMenuItem5.Text = "Sort By Name";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.sortByNameToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(190, 22);
            this.toolStripMenuItem6.Text = "Sort By MAC Address";
            this.toolStripMenuItem6.Click += new System.EventHandler(this.sortByMACAddressToolStripMenuItem_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(190, 22);
            this.toolStripMenuItem8.Text = "Reset Alarm";
            this.toolStripMenuItem8.Click += new System.EventHandler(this.resetAlarmToolStripMenuItem_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(190, 22);
            this.toolStripMenuItem9.Text = "Delete Sensor";
            this.toolStripMenuItem9.Click += new System.EventHandler(this.deleteSensorToolStripMenuItem_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(190, 22);
            this.toolStripMenuItem10.Text = "More Sensor Info";
            this.toolStripMenuItem10.Click += new System.EventHandler(this.moreInfoToolStripMenuItem_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moveUpToolStripMenuItem,
            this.moveDownToolStripMenuItem,
            this.moveTopToolStripMenuItem,
            this.moveBottomToolStripMenuItem,
            this.sortByNameToolStripMenuItem,
            this.sortByMACAddressToolStripMenuItem,
            this.deleteReadingsaToolStripMenuItem,
            this.resetAlarmToolStripMenuItem,
            this.deleteSensorToolStripMenuItem,
            this.moreInfoToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5,
            this.toolStripMenuItem6,
            this.toolStripMenuItem8,
            this.toolStripMenuItem9,
            this.toolStripMenuItem10});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.normalheadings.Controls.Add(this.label4);
            this.normalheadings.Controls.Add(this.label5);
            this.normalheadings.Controls.Add(this.label6);
            this.normalheadings.Controls.Add(this.label7);
            this.normalheadings.Controls.Add(this.label8);
            this.listhead.Controls.Add(this.label9);
            this.listhead.Controls.Add(this.label13);
            this.listhead.Controls.Add(this.label14);
            this.Outerpanel.Controls.Add(this.innerPanel);
            this.buttonpanel.Controls.Add(this.closeoff);
            this.buttonpanel.Controls.Add(this.closeon);
            this.buttonpanel.Controls.Add(this.normalviewoff);
            this.buttonpanel.Controls.Add(this.normalviewon);
            this.buttonpanel.Controls.Add(this.gridviewoff);
            this.buttonpanel.Controls.Add(this.gridviewon);
            this.buttonpanel.Controls.Add(this.listviewoff);
            this.buttonpanel.Controls.Add(this.listviewon);
            this.buttonpanel.Controls.Add(this.pictureBox2);
            this.buttonpanel.Controls.Add(this.label2);
            this.buttonpanel.Controls.Add(this.pictureBox4);
            this.buttonpanel.Controls.Add(this.label10);
            this.buttonpanel.Controls.Add(this.pictureBox1);
            this.buttonpanel.Controls.Add(this.muteicon);
            this.buttonpanel.Controls.Add(this.mutelabel);
            this.buttonpanel.Controls.Add(this.selall);
            this.buttonpanel.Controls.Add(this.label11);
            this.buttonpanel.Controls.Add(this.label1);
            this.buttonpanel.Controls.Add(this.button1);
            this.buttonpanel.Controls.Add(this.label12);
            this.buttonpanel.Controls.Add(this.label15);
            this.buttonpanel.Controls.Add(this.textBox1);
            this.buttonpanel.Controls.Add(this.batch);
            this.buttonpanel.Controls.Add(this.batfl);
            this.buttonpanel.Controls.Add(this.all);
            this.buttonpanel.Controls.Add(this.mute);
            // 
            // sensorlist
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.ClientSize = new System.Drawing.Size(800, 489);
            this.ControlBox = false;
            this.Controls.Add(this.customScrollbar1);
            this.Controls.Add(this.Outerpanel);
            this.Controls.Add(this.normalheadings);
            this.Controls.Add(this.listhead);
            this.Controls.Add(this.buttonpanel);
            this.Controls.Add(this.label3);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "sensorlist";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "sensorlist";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.sensorlist_FormClosing);
            this.Load += new System.EventHandler(this.sensorlist_Load);
            this.Shown += new System.EventHandler(this.sensorlist_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.sensorlist_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sensorlist_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.muteicon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.normalviewoff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.normalviewon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridviewoff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridviewon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listviewoff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listviewon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeoff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selall)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.normalheadings.ResumeLayout(false);
            this.listhead.ResumeLayout(false);
            this.Outerpanel.ResumeLayout(false);
            this.buttonpanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
