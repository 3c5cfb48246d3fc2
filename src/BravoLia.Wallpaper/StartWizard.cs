/*
 * A first-run form that collects a layout, a change interval and the included folders. The
 * constructor fills the controls from the given changers, an intervals file and the Pictures
 * folder. The user's picks only reach output in the closing handler, so callers read output after
 * the form has closed.
 */
namespace BravoLia.Wallpaper
{
    using BravoLia.Wallpaper.Common;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// First-run wizard: the user picks a layout, a change interval and the folders to include.
    /// output holds the choices once the wizard is closed.
    /// </summary>
    public class StartWizard : Form
    {
        /// <summary>
        /// Filled in StartWizard_FormClosing; before the form closes it holds only the defaults of
        /// a new WizardOutput.
        /// </summary>
        public WizardOutput output = new WizardOutput();

        private Label labelWelcome;
        private Label labelLayout;
        private ListBox listBoxLayouts;
        private Label labelInterval;
        private ComboBox comboIntervall;
        private Label labelFolders;
        private ListBox listBoxFolders;
        private Button buttonAddFolder;
        private Button buttonRemoveFolder;
        private Button buttonFinish;

        public StartWizard(IChanger[] changers)
        {
            this.InitializeComponent();

            // Each changer shows in the list as its ToString text.
            this.listBoxLayouts.Items.AddRange(changers);
            // The changers array must not be empty: setting index 0 on an empty ListBox throws
            // ArgumentOutOfRangeException.
            this.listBoxLayouts.SelectedIndex = 0;

            // The same intervals as the Options dialog, starting on the saved one.
            PrinovoDictionary intervals = PrinovoDictionary.Load(AppDomain.CurrentDomain.BaseDirectory + "intervals.xml");
            this.comboIntervall.Items.AddRange(intervals.DictionaryElement);
            foreach (PrinovoDictionaryDictionaryElement iv in intervals.DictionaryElement)
            {
                // Every element whose RealValue equals the saved interval is selected in turn, so
                // with duplicates the last one wins; with no match nothing is selected and the
                // closing handler falls back to the saved interval.
                if (Convert.ToInt64(iv.RealValue) == WallpaperInstance.Settings.ChangeInterval)
                {
                    this.comboIntervall.SelectedItem = iv;
                }
            }

            string pictures = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            // GetFolderPath returns an empty string when the system has no such folder, and then
            // the list starts empty.
            if (pictures != "")
            {
                this.listBoxFolders.Items.Add(pictures);
            }
            this.UpdateUI(null, null);
        }

        private void UpdateUI(object sender, EventArgs e)
        {
            this.buttonRemoveFolder.Enabled = this.listBoxFolders.SelectedIndex >= 0;
        }

        private void buttonAddFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.ShowNewFolderButton = true;
            fbd.Description = "Please select a folder to include";
            // Contains compares the strings exactly, so a path already listed is skipped, but the
            // same folder typed in a different case is added twice.
            if (fbd.ShowDialog(this) == DialogResult.OK && !this.listBoxFolders.Items.Contains(fbd.SelectedPath))
            {
                this.listBoxFolders.Items.Add(fbd.SelectedPath);
            }
            this.UpdateUI(null, null);
        }

        private void buttonRemoveFolder_Click(object sender, EventArgs e)
        {
            if (this.listBoxFolders.SelectedIndex >= 0)
            {
                this.listBoxFolders.Items.RemoveAt(this.listBoxFolders.SelectedIndex);
            }
            this.UpdateUI(null, null);
        }

        private void buttonFinish_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// However the wizard is closed, output takes what the controls show.
        /// </summary>
        private void StartWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected; Math.Max turns that into 0, the first
            // changer.
            this.output.SelectedChanger = Math.Max(0, this.listBoxLayouts.SelectedIndex);
            if (this.comboIntervall.SelectedItem != null)
            {
                // Items were added as dictionary elements, so the cast yields the selected element
                // and its RealValue is read as a long.
                this.output.SelectedInterval = Convert.ToInt64((this.comboIntervall.SelectedItem as PrinovoDictionaryDictionaryElement).RealValue);
            }
            else
            {
                this.output.SelectedInterval = WallpaperInstance.Settings.ChangeInterval;
            }
            // The selection is replaced with a fresh empty list rather than appended to, so output
            // always mirrors the folder list even if this handler runs more than once. For
            // example, two listed folders give exactly two rows, each with Include true and IsFile
            // false.
            this.output.Selection = new WizardOutput().Selection;
            foreach (string folder in this.listBoxFolders.Items)
            {
                PrinovoWallpaperSelectionFileSelection selection = new PrinovoWallpaperSelectionFileSelection();
                selection.Value = folder;
                selection.Include = true;
                selection.IsFile = false;
                this.output.Selection.Add(selection);
            }
        }

        private void InitializeComponent()
        {
            this.labelWelcome = new Label();
            this.labelLayout = new Label();
            this.listBoxLayouts = new ListBox();
            this.labelInterval = new Label();
            this.comboIntervall = new ComboBox();
            this.labelFolders = new Label();
            this.listBoxFolders = new ListBox();
            this.buttonAddFolder = new Button();
            this.buttonRemoveFolder = new Button();
            this.buttonFinish = new Button();
            base.SuspendLayout();
            this.labelWelcome.Location = new Point(12, 9);
            this.labelWelcome.Name = "labelWelcome";
            this.labelWelcome.Size = new Size(410, 30);
            this.labelWelcome.TabIndex = 0;
            this.labelWelcome.Text = "Welcome to Prinovo Wallpaper. Choose how your pictures are shown, how often they change and where they are.";
            this.labelLayout.AutoSize = true;
            this.labelLayout.Location = new Point(12, 45);
            this.labelLayout.Name = "labelLayout";
            this.labelLayout.TabIndex = 1;
            this.labelLayout.Text = "Layout";
            this.listBoxLayouts.Location = new Point(130, 45);
            this.listBoxLayouts.Name = "listBoxLayouts";
            this.listBoxLayouts.Size = new Size(292, 43);
            this.listBoxLayouts.TabIndex = 2;
            this.labelInterval.AutoSize = true;
            this.labelInterval.Location = new Point(12, 100);
            this.labelInterval.Name = "labelInterval";
            this.labelInterval.TabIndex = 3;
            this.labelInterval.Text = "Change frequency";
            this.comboIntervall.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboIntervall.Location = new Point(130, 97);
            this.comboIntervall.Name = "comboIntervall";
            this.comboIntervall.Size = new Size(162, 21);
            this.comboIntervall.TabIndex = 4;
            this.labelFolders.AutoSize = true;
            this.labelFolders.Location = new Point(12, 130);
            this.labelFolders.Name = "labelFolders";
            this.labelFolders.TabIndex = 5;
            this.labelFolders.Text = "Picture folders";
            this.listBoxFolders.Location = new Point(130, 130);
            this.listBoxFolders.Name = "listBoxFolders";
            this.listBoxFolders.Size = new Size(292, 95);
            this.listBoxFolders.TabIndex = 6;
            this.listBoxFolders.SelectedIndexChanged += new EventHandler(this.UpdateUI);
            this.buttonAddFolder.Location = new Point(130, 231);
            this.buttonAddFolder.Name = "buttonAddFolder";
            this.buttonAddFolder.Size = new Size(100, 23);
            this.buttonAddFolder.TabIndex = 7;
            this.buttonAddFolder.Text = "&Add folder...";
            this.buttonAddFolder.UseVisualStyleBackColor = true;
            this.buttonAddFolder.Click += new EventHandler(this.buttonAddFolder_Click);
            this.buttonRemoveFolder.Location = new Point(236, 231);
            this.buttonRemoveFolder.Name = "buttonRemoveFolder";
            this.buttonRemoveFolder.Size = new Size(100, 23);
            this.buttonRemoveFolder.TabIndex = 8;
            this.buttonRemoveFolder.Text = "&Remove folder";
            this.buttonRemoveFolder.UseVisualStyleBackColor = true;
            this.buttonRemoveFolder.Click += new EventHandler(this.buttonRemoveFolder_Click);
            this.buttonFinish.Location = new Point(347, 270);
            this.buttonFinish.Name = "buttonFinish";
            this.buttonFinish.Size = new Size(75, 23);
            this.buttonFinish.TabIndex = 9;
            this.buttonFinish.Text = "&Finish";
            this.buttonFinish.UseVisualStyleBackColor = true;
            this.buttonFinish.Click += new EventHandler(this.buttonFinish_Click);
            base.AcceptButton = this.buttonFinish;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(434, 305);
            base.Controls.Add(this.buttonFinish);
            base.Controls.Add(this.buttonRemoveFolder);
            base.Controls.Add(this.buttonAddFolder);
            base.Controls.Add(this.listBoxFolders);
            base.Controls.Add(this.labelFolders);
            base.Controls.Add(this.comboIntervall);
            base.Controls.Add(this.labelInterval);
            base.Controls.Add(this.listBoxLayouts);
            base.Controls.Add(this.labelLayout);
            base.Controls.Add(this.labelWelcome);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Name = "StartWizard";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Prinovo Wallpaper - Start Wizard";
            base.FormClosing += new FormClosingEventHandler(this.StartWizard_FormClosing);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
