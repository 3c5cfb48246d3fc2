namespace BravoLia.Wallpaper
{
    partial class Options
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Options));
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("this is a simple DEMO item...");
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Selection list", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("D:\\MyDocuments\\My Pictures\\");
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("D:\\MyDocuments\\My Pictures\\muffins\\");
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("D:\\MyDocuments\\My Pictures\\download\\temp\\per ebay\\IMG_3601.jpg");
            this.imageListSelection = new System.Windows.Forms.ImageList(this.components);
            this.imageListChangers = new System.Windows.Forms.ImageList(this.components);
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tabLayout = new System.Windows.Forms.TabPage();
            this.labelSelectedChanger = new System.Windows.Forms.Label();
            this.buttonChangerSettings = new System.Windows.Forms.Button();
            this.listViewChanger = new System.Windows.Forms.ListView();
            this.tabSelectionManager = new System.Windows.Forms.TabPage();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.labelInfo = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonExcludeFolder = new System.Windows.Forms.Button();
            this.buttonExcludeFile = new System.Windows.Forms.Button();
            this.buttonDeleteRow = new System.Windows.Forms.Button();
            this.buttonIncludeFolder = new System.Windows.Forms.Button();
            this.buttonIncludeFile = new System.Windows.Forms.Button();
            this.listViewSelection = new System.Windows.Forms.ListView();
            this.HeaderFullPath = new System.Windows.Forms.ColumnHeader();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.labelSlowDownWarning = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioDCBChangeNow = new System.Windows.Forms.RadioButton();
            this.radioDCBActivate = new System.Windows.Forms.RadioButton();
            this.buttonBrowseCourtesyBackground = new System.Windows.Forms.Button();
            this.labelCourtesyBackground = new System.Windows.Forms.Label();
            this.textBoxCourtesyBackground = new System.Windows.Forms.TextBox();
            this.checkActivate = new System.Windows.Forms.CheckBox();
            this.checkBoxShowUpdatingFileListBaloon = new System.Windows.Forms.CheckBox();
            this.labelShowWizardWarning = new System.Windows.Forms.Label();
            this.checkBoxShowWizardOnStart = new System.Windows.Forms.CheckBox();
            this.checkRandomize = new System.Windows.Forms.CheckBox();
            this.labelChangeIntervall = new System.Windows.Forms.Label();
            this.comboIntervall = new System.Windows.Forms.ComboBox();
            this.checkActivateScheduler = new System.Windows.Forms.CheckBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.contextMenuStripSelectionManager = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showContentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabLayout.SuspendLayout();
            this.tabSelectionManager.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.contextMenuStripSelectionManager.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListSelection
            // 
            this.imageListSelection.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSelection.ImageStream")));
            this.imageListSelection.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListSelection.Images.SetKeyName(0, "GenericFile_in.ico");
            this.imageListSelection.Images.SetKeyName(1, "GenericFile_out.ico");
            this.imageListSelection.Images.SetKeyName(2, "GenericFolder_in.ico");
            this.imageListSelection.Images.SetKeyName(3, "GenericFolder_out.ico");
            // 
            // imageListChangers
            // 
            this.imageListChangers.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageListChangers.ImageSize = new System.Drawing.Size(48, 48);
            this.imageListChangers.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(457, 493);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "&OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(538, 493);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // tabLayout
            // 
            this.tabLayout.Controls.Add(this.labelSelectedChanger);
            this.tabLayout.Controls.Add(this.buttonChangerSettings);
            this.tabLayout.Controls.Add(this.listViewChanger);
            this.tabLayout.Location = new System.Drawing.Point(4, 22);
            this.tabLayout.Name = "tabLayout";
            this.tabLayout.Padding = new System.Windows.Forms.Padding(3);
            this.tabLayout.Size = new System.Drawing.Size(593, 449);
            this.tabLayout.TabIndex = 3;
            this.tabLayout.Text = "Layouts";
            this.tabLayout.UseVisualStyleBackColor = true;
            // 
            // labelSelectedChanger
            // 
            this.labelSelectedChanger.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSelectedChanger.Location = new System.Drawing.Point(457, 45);
            this.labelSelectedChanger.Name = "labelSelectedChanger";
            this.labelSelectedChanger.Size = new System.Drawing.Size(131, 369);
            this.labelSelectedChanger.TabIndex = 14;
            this.labelSelectedChanger.Text = "...selected...";
            this.labelSelectedChanger.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonChangerSettings
            // 
            this.buttonChangerSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonChangerSettings.Location = new System.Drawing.Point(457, 6);
            this.buttonChangerSettings.Name = "buttonChangerSettings";
            this.buttonChangerSettings.Size = new System.Drawing.Size(130, 36);
            this.buttonChangerSettings.TabIndex = 13;
            this.buttonChangerSettings.Text = "Layout &Settings...";
            this.buttonChangerSettings.UseVisualStyleBackColor = true;
            this.buttonChangerSettings.Click += new System.EventHandler(this.buttonChangerSettings_Click);
            // 
            // listViewChanger
            // 
            this.listViewChanger.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewChanger.FullRowSelect = true;
            this.listViewChanger.HideSelection = false;
            this.listViewChanger.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1});
            this.listViewChanger.LargeImageList = this.imageListChangers;
            this.listViewChanger.Location = new System.Drawing.Point(4, 6);
            this.listViewChanger.MultiSelect = false;
            this.listViewChanger.Name = "listViewChanger";
            this.listViewChanger.ShowGroups = false;
            this.listViewChanger.ShowItemToolTips = true;
            this.listViewChanger.Size = new System.Drawing.Size(447, 408);
            this.listViewChanger.TabIndex = 12;
            this.listViewChanger.TileSize = new System.Drawing.Size(350, 48);
            this.listViewChanger.UseCompatibleStateImageBehavior = false;
            this.listViewChanger.View = System.Windows.Forms.View.Tile;
            this.listViewChanger.SelectedIndexChanged += new System.EventHandler(this.listViewChanger_SelectedIndexChanged);
            // 
            // tabSelectionManager
            // 
            this.tabSelectionManager.Controls.Add(this.flowLayoutPanel2);
            this.tabSelectionManager.Controls.Add(this.flowLayoutPanel1);
            this.tabSelectionManager.Controls.Add(this.buttonExcludeFolder);
            this.tabSelectionManager.Controls.Add(this.buttonExcludeFile);
            this.tabSelectionManager.Controls.Add(this.buttonDeleteRow);
            this.tabSelectionManager.Controls.Add(this.buttonIncludeFolder);
            this.tabSelectionManager.Controls.Add(this.buttonIncludeFile);
            this.tabSelectionManager.Controls.Add(this.listViewSelection);
            this.tabSelectionManager.Location = new System.Drawing.Point(4, 22);
            this.tabSelectionManager.Name = "tabSelectionManager";
            this.tabSelectionManager.Padding = new System.Windows.Forms.Padding(3);
            this.tabSelectionManager.Size = new System.Drawing.Size(593, 449);
            this.tabSelectionManager.TabIndex = 1;
            this.tabSelectionManager.Text = "Selection Manager";
            this.tabSelectionManager.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel2.Controls.Add(this.labelInfo);
            this.flowLayoutPanel2.Controls.Add(this.button1);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(7, 411);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(580, 34);
            this.flowLayoutPanel2.TabIndex = 11;
            // 
            // labelInfo
            // 
            this.labelInfo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelInfo.AutoSize = true;
            this.labelInfo.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInfo.Location = new System.Drawing.Point(3, 10);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(62, 14);
            this.labelInfo.TabIndex = 8;
            this.labelInfo.Text = "labelInfo";
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(71, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(70, 29);
            this.button1.TabIndex = 9;
            this.button1.Text = "show...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Location = new System.Drawing.Point(7, 476);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(200, 50);
            this.flowLayoutPanel1.TabIndex = 10;
            // 
            // buttonExcludeFolder
            // 
            this.buttonExcludeFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExcludeFolder.Location = new System.Drawing.Point(457, 132);
            this.buttonExcludeFolder.Name = "buttonExcludeFolder";
            this.buttonExcludeFolder.Size = new System.Drawing.Size(130, 36);
            this.buttonExcludeFolder.TabIndex = 6;
            this.buttonExcludeFolder.Text = "Exclude Folder...";
            this.buttonExcludeFolder.UseVisualStyleBackColor = true;
            this.buttonExcludeFolder.Click += new System.EventHandler(this.buttonExcludeFolder_Click);
            // 
            // buttonExcludeFile
            // 
            this.buttonExcludeFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExcludeFile.Location = new System.Drawing.Point(457, 90);
            this.buttonExcludeFile.Name = "buttonExcludeFile";
            this.buttonExcludeFile.Size = new System.Drawing.Size(130, 36);
            this.buttonExcludeFile.TabIndex = 5;
            this.buttonExcludeFile.Text = "Exclude file...";
            this.buttonExcludeFile.UseVisualStyleBackColor = true;
            this.buttonExcludeFile.Click += new System.EventHandler(this.buttonExcludeFile_Click);
            // 
            // buttonDeleteRow
            // 
            this.buttonDeleteRow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDeleteRow.Location = new System.Drawing.Point(457, 174);
            this.buttonDeleteRow.Name = "buttonDeleteRow";
            this.buttonDeleteRow.Size = new System.Drawing.Size(130, 36);
            this.buttonDeleteRow.TabIndex = 4;
            this.buttonDeleteRow.Text = "Delete row";
            this.buttonDeleteRow.UseVisualStyleBackColor = true;
            this.buttonDeleteRow.Click += new System.EventHandler(this.buttonDeleteRow_Click);
            // 
            // buttonIncludeFolder
            // 
            this.buttonIncludeFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonIncludeFolder.Location = new System.Drawing.Point(457, 48);
            this.buttonIncludeFolder.Name = "buttonIncludeFolder";
            this.buttonIncludeFolder.Size = new System.Drawing.Size(130, 36);
            this.buttonIncludeFolder.TabIndex = 3;
            this.buttonIncludeFolder.Text = "Include Folder...";
            this.buttonIncludeFolder.UseVisualStyleBackColor = true;
            this.buttonIncludeFolder.Click += new System.EventHandler(this.buttonIncludeFolder_Click);
            // 
            // buttonIncludeFile
            // 
            this.buttonIncludeFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonIncludeFile.Location = new System.Drawing.Point(457, 6);
            this.buttonIncludeFile.Name = "buttonIncludeFile";
            this.buttonIncludeFile.Size = new System.Drawing.Size(130, 36);
            this.buttonIncludeFile.TabIndex = 2;
            this.buttonIncludeFile.Text = "Include File...";
            this.buttonIncludeFile.UseVisualStyleBackColor = true;
            this.buttonIncludeFile.Click += new System.EventHandler(this.buttonIncludeFile_Click);
            // 
            // listViewSelection
            // 
            this.listViewSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewSelection.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.HeaderFullPath});
            this.listViewSelection.FullRowSelect = true;
            listViewGroup1.Header = "Selection list";
            listViewGroup1.Name = "MyGroup";
            this.listViewSelection.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1});
            this.listViewSelection.HideSelection = false;
            this.listViewSelection.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem2,
            listViewItem3,
            listViewItem4});
            this.listViewSelection.LargeImageList = this.imageListSelection;
            this.listViewSelection.Location = new System.Drawing.Point(6, 6);
            this.listViewSelection.MultiSelect = false;
            this.listViewSelection.Name = "listViewSelection";
            this.listViewSelection.Size = new System.Drawing.Size(445, 402);
            this.listViewSelection.SmallImageList = this.imageListSelection;
            this.listViewSelection.TabIndex = 0;
            this.listViewSelection.TileSize = new System.Drawing.Size(400, 48);
            this.listViewSelection.UseCompatibleStateImageBehavior = false;
            this.listViewSelection.View = System.Windows.Forms.View.Tile;
            this.listViewSelection.SelectedIndexChanged += new System.EventHandler(this.Buttons_UpdateUI);
            // 
            // HeaderFullPath
            // 
            this.HeaderFullPath.Text = "";
            this.HeaderFullPath.Width = 396;
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.labelSlowDownWarning);
            this.tabGeneral.Controls.Add(this.groupBox1);
            this.tabGeneral.Controls.Add(this.buttonBrowseCourtesyBackground);
            this.tabGeneral.Controls.Add(this.labelCourtesyBackground);
            this.tabGeneral.Controls.Add(this.textBoxCourtesyBackground);
            this.tabGeneral.Controls.Add(this.checkActivate);
            this.tabGeneral.Controls.Add(this.checkBoxShowUpdatingFileListBaloon);
            this.tabGeneral.Controls.Add(this.labelShowWizardWarning);
            this.tabGeneral.Controls.Add(this.checkBoxShowWizardOnStart);
            this.tabGeneral.Controls.Add(this.checkRandomize);
            this.tabGeneral.Controls.Add(this.labelChangeIntervall);
            this.tabGeneral.Controls.Add(this.comboIntervall);
            this.tabGeneral.Controls.Add(this.checkActivateScheduler);
            this.tabGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabGeneral.Size = new System.Drawing.Size(593, 449);
            this.tabGeneral.TabIndex = 0;
            this.tabGeneral.Text = "General";
            this.tabGeneral.UseVisualStyleBackColor = true;
            this.tabGeneral.Click += new System.EventHandler(this.tabGeneral_Click);
            // 
            // labelSlowDownWarning
            // 
            this.labelSlowDownWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSlowDownWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSlowDownWarning.ForeColor = System.Drawing.Color.Red;
            this.labelSlowDownWarning.Location = new System.Drawing.Point(118, 109);
            this.labelSlowDownWarning.Name = "labelSlowDownWarning";
            this.labelSlowDownWarning.Size = new System.Drawing.Size(451, 21);
            this.labelSlowDownWarning.TabIndex = 17;
            this.labelSlowDownWarning.Text = "WARNING: This value could slow down your system!";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.radioDCBChangeNow);
            this.groupBox1.Controls.Add(this.radioDCBActivate);
            this.groupBox1.Location = new System.Drawing.Point(6, 169);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(581, 74);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tray Icon double click behavior";
            // 
            // radioDCBChangeNow
            // 
            this.radioDCBChangeNow.AutoSize = true;
            this.radioDCBChangeNow.Location = new System.Drawing.Point(7, 43);
            this.radioDCBChangeNow.Name = "radioDCBChangeNow";
            this.radioDCBChangeNow.Size = new System.Drawing.Size(87, 17);
            this.radioDCBChangeNow.TabIndex = 1;
            this.radioDCBChangeNow.TabStop = true;
            this.radioDCBChangeNow.Text = "Change Now";
            this.radioDCBChangeNow.UseVisualStyleBackColor = true;
            // 
            // radioDCBActivate
            // 
            this.radioDCBActivate.AutoSize = true;
            this.radioDCBActivate.Location = new System.Drawing.Point(7, 20);
            this.radioDCBActivate.Name = "radioDCBActivate";
            this.radioDCBActivate.Size = new System.Drawing.Size(158, 17);
            this.radioDCBActivate.TabIndex = 0;
            this.radioDCBActivate.TabStop = true;
            this.radioDCBActivate.Text = "Activate Wallpaper Changer";
            this.radioDCBActivate.UseVisualStyleBackColor = true;
            // 
            // buttonBrowseCourtesyBackground
            // 
            this.buttonBrowseCourtesyBackground.Location = new System.Drawing.Point(289, 42);
            this.buttonBrowseCourtesyBackground.Name = "buttonBrowseCourtesyBackground";
            this.buttonBrowseCourtesyBackground.Size = new System.Drawing.Size(29, 20);
            this.buttonBrowseCourtesyBackground.TabIndex = 15;
            this.buttonBrowseCourtesyBackground.Text = "...";
            this.buttonBrowseCourtesyBackground.UseVisualStyleBackColor = true;
            this.buttonBrowseCourtesyBackground.Click += new System.EventHandler(this.buttonBrowseCourtesyBackground_Click);
            // 
            // labelCourtesyBackground
            // 
            this.labelCourtesyBackground.AutoSize = true;
            this.labelCourtesyBackground.Location = new System.Drawing.Point(21, 26);
            this.labelCourtesyBackground.Name = "labelCourtesyBackground";
            this.labelCourtesyBackground.Size = new System.Drawing.Size(336, 13);
            this.labelCourtesyBackground.TabIndex = 14;
            this.labelCourtesyBackground.Text = "Courtesy Background (visible when Prinovo Wallpaper Changer is off)";
            // 
            // textBoxCourtesyBackground
            // 
            this.textBoxCourtesyBackground.Location = new System.Drawing.Point(24, 42);
            this.textBoxCourtesyBackground.Name = "textBoxCourtesyBackground";
            this.textBoxCourtesyBackground.Size = new System.Drawing.Size(259, 20);
            this.textBoxCourtesyBackground.TabIndex = 13;
            // 
            // checkActivate
            // 
            this.checkActivate.AutoSize = true;
            this.checkActivate.Location = new System.Drawing.Point(6, 6);
            this.checkActivate.Name = "checkActivate";
            this.checkActivate.Size = new System.Drawing.Size(162, 17);
            this.checkActivate.TabIndex = 12;
            this.checkActivate.Text = "Activate Wallpaper Changer ";
            this.checkActivate.UseVisualStyleBackColor = true;
            this.checkActivate.CheckedChanged += new System.EventHandler(this.Buttons_UpdateUI);
            // 
            // checkBoxShowUpdatingFileListBaloon
            // 
            this.checkBoxShowUpdatingFileListBaloon.AutoSize = true;
            this.checkBoxShowUpdatingFileListBaloon.Location = new System.Drawing.Point(6, 126);
            this.checkBoxShowUpdatingFileListBaloon.Name = "checkBoxShowUpdatingFileListBaloon";
            this.checkBoxShowUpdatingFileListBaloon.Size = new System.Drawing.Size(249, 17);
            this.checkBoxShowUpdatingFileListBaloon.TabIndex = 11;
            this.checkBoxShowUpdatingFileListBaloon.Text = "&Show \"Prinovo is updating file list...\" balloon tip";
            this.checkBoxShowUpdatingFileListBaloon.UseVisualStyleBackColor = true;
            // 
            // labelShowWizardWarning
            // 
            this.labelShowWizardWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelShowWizardWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelShowWizardWarning.ForeColor = System.Drawing.Color.Red;
            this.labelShowWizardWarning.Location = new System.Drawing.Point(136, 146);
            this.labelShowWizardWarning.Name = "labelShowWizardWarning";
            this.labelShowWizardWarning.Size = new System.Drawing.Size(451, 21);
            this.labelShowWizardWarning.TabIndex = 10;
            this.labelShowWizardWarning.Text = "WARNING: this option will reset your selection list!";
            // 
            // checkBoxShowWizardOnStart
            // 
            this.checkBoxShowWizardOnStart.AutoSize = true;
            this.checkBoxShowWizardOnStart.Location = new System.Drawing.Point(6, 146);
            this.checkBoxShowWizardOnStart.Name = "checkBoxShowWizardOnStart";
            this.checkBoxShowWizardOnStart.Size = new System.Drawing.Size(124, 17);
            this.checkBoxShowWizardOnStart.TabIndex = 9;
            this.checkBoxShowWizardOnStart.Text = "&Show wizard on start";
            this.checkBoxShowWizardOnStart.UseVisualStyleBackColor = true;
            this.checkBoxShowWizardOnStart.CheckedChanged += new System.EventHandler(this.Buttons_UpdateUI);
            // 
            // checkRandomize
            // 
            this.checkRandomize.AutoSize = true;
            this.checkRandomize.Location = new System.Drawing.Point(289, 89);
            this.checkRandomize.Name = "checkRandomize";
            this.checkRandomize.Size = new System.Drawing.Size(110, 17);
            this.checkRandomize.TabIndex = 8;
            this.checkRandomize.Text = "Randomize file list";
            this.checkRandomize.UseVisualStyleBackColor = true;
            // 
            // labelChangeIntervall
            // 
            this.labelChangeIntervall.AutoSize = true;
            this.labelChangeIntervall.Location = new System.Drawing.Point(21, 88);
            this.labelChangeIntervall.Name = "labelChangeIntervall";
            this.labelChangeIntervall.Size = new System.Drawing.Size(94, 13);
            this.labelChangeIntervall.TabIndex = 6;
            this.labelChangeIntervall.Text = "Change frequency";
            // 
            // comboIntervall
            // 
            this.comboIntervall.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboIntervall.FormattingEnabled = true;
            this.comboIntervall.Items.AddRange(new object[] {
            "qqq",
            "www",
            "",
            "rrr"});
            this.comboIntervall.Location = new System.Drawing.Point(121, 85);
            this.comboIntervall.Name = "comboIntervall";
            this.comboIntervall.Size = new System.Drawing.Size(162, 21);
            this.comboIntervall.TabIndex = 5;
            this.comboIntervall.SelectedIndexChanged += new System.EventHandler(this.comboIntervall_SelectedIndexChanged);
            // 
            // checkActivateScheduler
            // 
            this.checkActivateScheduler.AutoSize = true;
            this.checkActivateScheduler.Location = new System.Drawing.Point(6, 68);
            this.checkActivateScheduler.Name = "checkActivateScheduler";
            this.checkActivateScheduler.Size = new System.Drawing.Size(210, 17);
            this.checkActivateScheduler.TabIndex = 4;
            this.checkActivateScheduler.Text = "Activate Wallpaper Changer Scheduler";
            this.checkActivateScheduler.UseVisualStyleBackColor = true;
            this.checkActivateScheduler.CheckedChanged += new System.EventHandler(this.Buttons_UpdateUI);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabGeneral);
            this.tabControl1.Controls.Add(this.tabSelectionManager);
            this.tabControl1.Controls.Add(this.tabLayout);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(601, 475);
            this.tabControl1.TabIndex = 4;
            // 
            // contextMenuStripSelectionManager
            // 
            this.contextMenuStripSelectionManager.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showContentToolStripMenuItem,
            this.deleteRowToolStripMenuItem});
            this.contextMenuStripSelectionManager.Name = "contextMenuStripSelectionManager";
            this.contextMenuStripSelectionManager.Size = new System.Drawing.Size(159, 48);
            // 
            // showContentToolStripMenuItem
            // 
            this.showContentToolStripMenuItem.Name = "showContentToolStripMenuItem";
            this.showContentToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.showContentToolStripMenuItem.Text = "Show Content...";
            // 
            // deleteRowToolStripMenuItem
            // 
            this.deleteRowToolStripMenuItem.Name = "deleteRowToolStripMenuItem";
            this.deleteRowToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.deleteRowToolStripMenuItem.Text = "Delete row...";
            // 
            // Options
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(625, 524);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Options";
            this.Text = "Prinovo Automatic Wallpaper Changer Options";
            this.Load += new System.EventHandler(this.Options_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Options_HelpRequested);
            this.tabLayout.ResumeLayout(false);
            this.tabSelectionManager.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.contextMenuStripSelectionManager.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ImageList imageListSelection;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ImageList imageListChangers;
        private System.Windows.Forms.TabPage tabLayout;
        private System.Windows.Forms.Label labelSelectedChanger;
        private System.Windows.Forms.Button buttonChangerSettings;
        private System.Windows.Forms.ListView listViewChanger;
        private System.Windows.Forms.TabPage tabSelectionManager;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.Button buttonExcludeFolder;
        private System.Windows.Forms.Button buttonExcludeFile;
        private System.Windows.Forms.Button buttonDeleteRow;
        private System.Windows.Forms.Button buttonIncludeFolder;
        private System.Windows.Forms.Button buttonIncludeFile;
        private System.Windows.Forms.ListView listViewSelection;
        private System.Windows.Forms.ColumnHeader HeaderFullPath;
        private System.Windows.Forms.TabPage tabGeneral;
        private System.Windows.Forms.CheckBox checkBoxShowWizardOnStart;
        private System.Windows.Forms.CheckBox checkRandomize;
        private System.Windows.Forms.Label labelChangeIntervall;
        private System.Windows.Forms.ComboBox comboIntervall;
        private System.Windows.Forms.CheckBox checkActivateScheduler;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.Label labelShowWizardWarning;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripSelectionManager;
        private System.Windows.Forms.ToolStripMenuItem deleteRowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showContentToolStripMenuItem;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.CheckBox checkBoxShowUpdatingFileListBaloon;
        private System.Windows.Forms.Button buttonBrowseCourtesyBackground;
        private System.Windows.Forms.Label labelCourtesyBackground;
        private System.Windows.Forms.TextBox textBoxCourtesyBackground;
        private System.Windows.Forms.CheckBox checkActivate;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioDCBChangeNow;
        private System.Windows.Forms.RadioButton radioDCBActivate;
        private System.Windows.Forms.Label labelSlowDownWarning;
    }
}
