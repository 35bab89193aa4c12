namespace Linkersoft2
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.debugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stressTestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.restartLNETWarmToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restartLNETColdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.useBetaDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.homeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calibrateControlsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.balanceControlsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.versionHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutLinkersoftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkForUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.checkingForUpdateThrobber = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.statusButton = new System.Windows.Forms.Button();
            this.homeButton = new System.Windows.Forms.Button();
            this.menuButton = new System.Windows.Forms.Button();
            this.balButton = new System.Windows.Forms.Button();
            this.calButton = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(8, 2, 0, 2);
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.menuStrip1.Size = new System.Drawing.Size(744, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.preferencesToolStripMenuItem,
            this.toolStripSeparator2,
            this.debugToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "Edit";
            // 
            // preferencesToolStripMenuItem
            // 
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            this.preferencesToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.preferencesToolStripMenuItem.Text = "Preferences...";
            this.preferencesToolStripMenuItem.Click += new System.EventHandler(this.preferencesToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(141, 6);
            // 
            // debugToolStripMenuItem
            // 
            this.debugToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.debugModeToolStripMenuItem,
            this.stressTestToolStripMenuItem,
            this.toolStripSeparator1,
            this.restartLNETWarmToolStripMenuItem,
            this.restartLNETColdToolStripMenuItem,
            this.toolStripSeparator3,
            this.useBetaDatabaseToolStripMenuItem});
            this.debugToolStripMenuItem.Name = "debugToolStripMenuItem";
            this.debugToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.debugToolStripMenuItem.Text = "Debug";
            // 
            // debugModeToolStripMenuItem
            // 
            this.debugModeToolStripMenuItem.Name = "debugModeToolStripMenuItem";
            this.debugModeToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.debugModeToolStripMenuItem.Text = "Debug Mode";
            this.debugModeToolStripMenuItem.Click += new System.EventHandler(this.debugModeToolStripMenuItem_Click);
            // 
            // stressTestToolStripMenuItem
            // 
            this.stressTestToolStripMenuItem.Name = "stressTestToolStripMenuItem";
            this.stressTestToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.stressTestToolStripMenuItem.Text = "LNET Stress Test";
            this.stressTestToolStripMenuItem.Click += new System.EventHandler(this.stressTestToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(173, 6);
            // 
            // restartLNETWarmToolStripMenuItem
            // 
            this.restartLNETWarmToolStripMenuItem.Name = "restartLNETWarmToolStripMenuItem";
            this.restartLNETWarmToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.restartLNETWarmToolStripMenuItem.Text = "Restart LNET Warm";
            this.restartLNETWarmToolStripMenuItem.Click += new System.EventHandler(this.restartLNETWarmToolStripMenuItem_Click);
            // 
            // restartLNETColdToolStripMenuItem
            // 
            this.restartLNETColdToolStripMenuItem.Name = "restartLNETColdToolStripMenuItem";
            this.restartLNETColdToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.restartLNETColdToolStripMenuItem.Text = "Restart LNET Cold";
            this.restartLNETColdToolStripMenuItem.Click += new System.EventHandler(this.restartLNETColdToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(173, 6);
            // 
            // useBetaDatabaseToolStripMenuItem
            // 
            this.useBetaDatabaseToolStripMenuItem.Name = "useBetaDatabaseToolStripMenuItem";
            this.useBetaDatabaseToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.useBetaDatabaseToolStripMenuItem.Text = "Use Beta Database";
            this.useBetaDatabaseToolStripMenuItem.Click += new System.EventHandler(this.useBetaDatabaseToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.homeToolStripMenuItem,
            this.calibrateControlsToolStripMenuItem,
            this.balanceControlsToolStripMenuItem,
            this.menuViewToolStripMenuItem,
            this.statusToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewToolStripMenuItem.Text = "View";
            // 
            // homeToolStripMenuItem
            // 
            this.homeToolStripMenuItem.Enabled = false;
            this.homeToolStripMenuItem.Name = "homeToolStripMenuItem";
            this.homeToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.homeToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.homeToolStripMenuItem.Text = "Home";
            this.homeToolStripMenuItem.Click += new System.EventHandler(this.GoHome);
            // 
            // calibrateControlsToolStripMenuItem
            // 
            this.calibrateControlsToolStripMenuItem.Enabled = false;
            this.calibrateControlsToolStripMenuItem.Name = "calibrateControlsToolStripMenuItem";
            this.calibrateControlsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.calibrateControlsToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.calibrateControlsToolStripMenuItem.Text = "Calibrate Controls";
            this.calibrateControlsToolStripMenuItem.Click += new System.EventHandler(this.GoCalibrate);
            // 
            // balanceControlsToolStripMenuItem
            // 
            this.balanceControlsToolStripMenuItem.Enabled = false;
            this.balanceControlsToolStripMenuItem.Name = "balanceControlsToolStripMenuItem";
            this.balanceControlsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.balanceControlsToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.balanceControlsToolStripMenuItem.Text = "Balance Controls";
            this.balanceControlsToolStripMenuItem.Click += new System.EventHandler(this.GoBalance);
            // 
            // menuViewToolStripMenuItem
            // 
            this.menuViewToolStripMenuItem.Enabled = false;
            this.menuViewToolStripMenuItem.Name = "menuViewToolStripMenuItem";
            this.menuViewToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.menuViewToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.menuViewToolStripMenuItem.Text = "Menu View";
            this.menuViewToolStripMenuItem.Click += new System.EventHandler(this.GoMenu);
            // 
            // statusToolStripMenuItem
            // 
            this.statusToolStripMenuItem.Name = "statusToolStripMenuItem";
            this.statusToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F9;
            this.statusToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.statusToolStripMenuItem.Text = "Status";
            this.statusToolStripMenuItem.Click += new System.EventHandler(this.GoStatus);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.versionHistoryToolStripMenuItem,
            this.aboutLinkersoftToolStripMenuItem,
            this.checkForUpdateToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // versionHistoryToolStripMenuItem
            // 
            this.versionHistoryToolStripMenuItem.Name = "versionHistoryToolStripMenuItem";
            this.versionHistoryToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.versionHistoryToolStripMenuItem.Text = "Version History...";
            this.versionHistoryToolStripMenuItem.Click += new System.EventHandler(this.versionHistoryToolStripMenuItem_Click);
            // 
            // aboutLinkersoftToolStripMenuItem
            // 
            this.aboutLinkersoftToolStripMenuItem.Name = "aboutLinkersoftToolStripMenuItem";
            this.aboutLinkersoftToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.aboutLinkersoftToolStripMenuItem.Text = "About Linkersoft2...";
            this.aboutLinkersoftToolStripMenuItem.Click += new System.EventHandler(this.aboutLinkersoftToolStripMenuItem_Click);
            // 
            // checkForUpdateToolStripMenuItem
            // 
            this.checkForUpdateToolStripMenuItem.Name = "checkForUpdateToolStripMenuItem";
            this.checkForUpdateToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.checkForUpdateToolStripMenuItem.Text = "Check for Updates";
            this.checkForUpdateToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdateToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel3,
            this.toolStripStatusLabel4,
            this.toolStripStatusLabel5,
            this.checkingForUpdateThrobber});
            this.statusStrip1.Location = new System.Drawing.Point(0, 679);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 18, 0);
            this.statusStrip1.Size = new System.Drawing.Size(744, 23);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(114, 17);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(79, 18);
            this.toolStripStatusLabel1.Text = "Disconnected";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.AutoSize = false;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(12, 18);
            this.toolStripStatusLabel2.Text = "-";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(18, 18);
            this.toolStripStatusLabel3.Text = "of";
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.AutoSize = false;
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(12, 18);
            this.toolStripStatusLabel4.Text = "-";
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Size = new System.Drawing.Size(16, 18);
            this.toolStripStatusLabel5.Text = "...";
            // 
            // checkingForUpdateThrobber
            // 
            this.checkingForUpdateThrobber.AutoSize = false;
            this.checkingForUpdateThrobber.Image = ((System.Drawing.Image)(resources.GetObject("checkingForUpdateThrobber.Image")));
            this.checkingForUpdateThrobber.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkingForUpdateThrobber.Name = "checkingForUpdateThrobber";
            this.checkingForUpdateThrobber.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.checkingForUpdateThrobber.Size = new System.Drawing.Size(400, 18);
            this.checkingForUpdateThrobber.Text = "Checking for Update";
            this.checkingForUpdateThrobber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkingForUpdateThrobber.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.checkingForUpdateThrobber.Visible = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.statusButton);
            this.panel1.Controls.Add(this.homeButton);
            this.panel1.Controls.Add(this.menuButton);
            this.panel1.Controls.Add(this.balButton);
            this.panel1.Controls.Add(this.calButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(144, 655);
            this.panel1.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(9, 599);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(126, 19);
            this.label2.TabIndex = 7;
            this.label2.Text = "Diag1";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.label2.Visible = false;
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(9, 618);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(126, 19);
            this.label1.TabIndex = 6;
            this.label1.Text = "0";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.label1.Visible = false;
            // 
            // statusButton
            // 
            this.statusButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.statusButton.FlatAppearance.BorderSize = 0;
            this.statusButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DimGray;
            this.statusButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.statusButton.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.statusButton.Image = global::Linkersoft2.Properties.Resources.AutoList;
            this.statusButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.statusButton.Location = new System.Drawing.Point(0, 465);
            this.statusButton.Name = "statusButton";
            this.statusButton.Padding = new System.Windows.Forms.Padding(1, 8, 1, 12);
            this.statusButton.Size = new System.Drawing.Size(144, 105);
            this.statusButton.TabIndex = 5;
            this.statusButton.Text = "Status";
            this.statusButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.statusButton.UseVisualStyleBackColor = true;
            this.statusButton.Click += new System.EventHandler(this.GoStatus);
            // 
            // homeButton
            // 
            this.homeButton.Enabled = false;
            this.homeButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.homeButton.FlatAppearance.BorderSize = 0;
            this.homeButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DimGray;
            this.homeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.homeButton.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.homeButton.Image = global::Linkersoft2.Properties.Resources.AllAnnotations_Info_48x48_72;
            this.homeButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.homeButton.Location = new System.Drawing.Point(0, 45);
            this.homeButton.Name = "homeButton";
            this.homeButton.Padding = new System.Windows.Forms.Padding(1, 8, 1, 12);
            this.homeButton.Size = new System.Drawing.Size(144, 105);
            this.homeButton.TabIndex = 1;
            this.homeButton.Text = "Home";
            this.homeButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.homeButton.UseVisualStyleBackColor = true;
            this.homeButton.Click += new System.EventHandler(this.GoHome);
            // 
            // menuButton
            // 
            this.menuButton.Enabled = false;
            this.menuButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.menuButton.FlatAppearance.BorderSize = 0;
            this.menuButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DimGray;
            this.menuButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.menuButton.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.menuButton.Image = global::Linkersoft2.Properties.Resources.settings_48;
            this.menuButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.menuButton.Location = new System.Drawing.Point(0, 360);
            this.menuButton.Name = "menuButton";
            this.menuButton.Padding = new System.Windows.Forms.Padding(1, 8, 1, 8);
            this.menuButton.Size = new System.Drawing.Size(144, 105);
            this.menuButton.TabIndex = 4;
            this.menuButton.Text = "Menu View (Advanced)";
            this.menuButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.menuButton.UseVisualStyleBackColor = true;
            this.menuButton.Click += new System.EventHandler(this.GoMenu);
            // 
            // balButton
            // 
            this.balButton.Enabled = false;
            this.balButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.balButton.FlatAppearance.BorderSize = 0;
            this.balButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DimGray;
            this.balButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.balButton.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.balButton.Image = global::Linkersoft2.Properties.Resources.RefreshArrow_Green_48x48_72;
            this.balButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.balButton.Location = new System.Drawing.Point(0, 255);
            this.balButton.Name = "balButton";
            this.balButton.Padding = new System.Windows.Forms.Padding(1, 8, 1, 12);
            this.balButton.Size = new System.Drawing.Size(144, 105);
            this.balButton.TabIndex = 3;
            this.balButton.Text = "Balance";
            this.balButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.balButton.UseVisualStyleBackColor = true;
            this.balButton.Click += new System.EventHandler(this.GoBalance);
            // 
            // calButton
            // 
            this.calButton.Enabled = false;
            this.calButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.calButton.FlatAppearance.BorderSize = 0;
            this.calButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DimGray;
            this.calButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.calButton.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.calButton.Image = global::Linkersoft2.Properties.Resources.Task_48x48_72;
            this.calButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.calButton.Location = new System.Drawing.Point(0, 150);
            this.calButton.Name = "calButton";
            this.calButton.Padding = new System.Windows.Forms.Padding(1, 8, 1, 12);
            this.calButton.Size = new System.Drawing.Size(144, 105);
            this.calButton.TabIndex = 2;
            this.calButton.Text = "Calibrate";
            this.calButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.calButton.UseVisualStyleBackColor = true;
            this.calButton.Click += new System.EventHandler(this.GoCalibrate);
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(144, 24);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(600, 655);
            this.panel2.TabIndex = 5;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(744, 702);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Linkersoft2 v";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem balanceControlsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutLinkersoftToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem preferencesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calibrateControlsToolStripMenuItem;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button homeButton;
        private System.Windows.Forms.Button menuButton;
        private System.Windows.Forms.Button balButton;
        private System.Windows.Forms.Button calButton;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolStripMenuItem homeToolStripMenuItem;
        private System.Windows.Forms.Button statusButton;
        private System.Windows.Forms.ToolStripMenuItem statusToolStripMenuItem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripMenuItem debugToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem debugModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem restartLNETWarmToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem restartLNETColdToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stressTestToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem versionHistoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem useBetaDatabaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel checkingForUpdateThrobber;
        private System.Windows.Forms.ToolStripMenuItem checkForUpdateToolStripMenuItem;
    }
}
