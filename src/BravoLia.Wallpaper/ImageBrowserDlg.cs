/*
 * Shows a list of file paths beside a zoomed preview of the selected one. The Details button or a
 * double click hands the path to WallpaperInstance.ShowMoreInformation, and the dialog's own
 * result reports whether any of those calls returned OK.
 */
namespace BravoLia.Wallpaper
{
    using BravoLia.Wallpaper.Common;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Lists the given pictures with a preview of the selected one; opening one shows its Detail.
    /// Closes with OK when a Detail returned OK (an exclusion was added to the selection).
    /// </summary>
    public class ImageBrowserDlg : Form
    {
        private WallpaperInstance WallpaperInstance;
        /// <summary>
        /// Goes true on the first Details call that returns OK and never goes back, so later
        /// cancelled calls do not undo it.
        /// </summary>
        private bool SelectionChanged;
        private ListView listViewFiles;
        private ColumnHeader HeaderFile;
        private PictureBox picture_Preview;
        private Button buttonOpen;
        private Button buttonClose;

        public ImageBrowserDlg(string title, PrinovoWallpaperFileListFile[] files, WallpaperInstance wp_in)
        {
            this.WallpaperInstance = wp_in;
            this.InitializeComponent();
            this.Text = title;
            if (files != null)
            {
                foreach (PrinovoWallpaperFileListFile file in files)
                {
                    ListViewItem lvi = new ListViewItem(file.Value);
                    // The path is kept in Tag as well as the text; SelectedFile reads it back from
                    // Tag.
                    lvi.Tag = file.Value;
                    this.listViewFiles.Items.Add(lvi);
                }
            }
            this.UpdateUI();
        }

        private string SelectedFile
        {
            get
            {
                // MultiSelect is off, so at most one item is selected; with none the property is
                // null.
                return (this.listViewFiles.SelectedItems.Count > 0) ? (string) this.listViewFiles.SelectedItems[0].Tag : null;
            }
        }

        private void UpdateUI()
        {
            this.buttonOpen.Enabled = this.SelectedFile != null;
            // The preview is loaded again on every selection change; with no selection the picture
            // box is cleared.
            this.picture_Preview.Image = (this.SelectedFile != null) ? ImageLoader.Load(this.SelectedFile) : null;
        }

        private void listViewFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateUI();
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            // The null check comes first, so a double click on empty space in the list never
            // reaches ShowMoreInformation.
            if (this.SelectedFile != null && this.WallpaperInstance.ShowMoreInformation(this.SelectedFile) == DialogResult.OK)
            {
                this.SelectionChanged = true;
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ImageBrowserDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs however the dialog closes, including the Close button and the window's close
            // box, so the result is set in one place.
            this.DialogResult = this.SelectionChanged ? DialogResult.OK : DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.listViewFiles = new ListView();
            this.HeaderFile = new ColumnHeader();
            this.picture_Preview = new PictureBox();
            this.buttonOpen = new Button();
            this.buttonClose = new Button();
            ((System.ComponentModel.ISupportInitialize) this.picture_Preview).BeginInit();
            base.SuspendLayout();
            this.listViewFiles.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.listViewFiles.Columns.AddRange(new ColumnHeader[] { this.HeaderFile });
            this.listViewFiles.FullRowSelect = true;
            this.listViewFiles.HideSelection = false;
            this.listViewFiles.Location = new Point(12, 12);
            this.listViewFiles.MultiSelect = false;
            this.listViewFiles.Name = "listViewFiles";
            this.listViewFiles.Size = new Size(300, 340);
            this.listViewFiles.TabIndex = 0;
            this.listViewFiles.UseCompatibleStateImageBehavior = false;
            this.listViewFiles.View = View.Details;
            this.listViewFiles.SelectedIndexChanged += new EventHandler(this.listViewFiles_SelectedIndexChanged);
            this.listViewFiles.DoubleClick += new EventHandler(this.buttonOpen_Click);
            this.HeaderFile.Text = "File";
            this.HeaderFile.Width = 1000;
            this.picture_Preview.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.picture_Preview.Location = new Point(318, 12);
            this.picture_Preview.Name = "picture_Preview";
            this.picture_Preview.Size = new Size(320, 340);
            this.picture_Preview.SizeMode = PictureBoxSizeMode.Zoom;
            this.picture_Preview.TabIndex = 1;
            this.picture_Preview.TabStop = false;
            this.buttonOpen.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOpen.Location = new Point(482, 358);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new Size(75, 23);
            this.buttonOpen.TabIndex = 2;
            this.buttonOpen.Text = "&Details...";
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new EventHandler(this.buttonOpen_Click);
            this.buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonClose.Location = new Point(563, 358);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(75, 23);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "&Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(650, 393);
            base.Controls.Add(this.buttonClose);
            base.Controls.Add(this.buttonOpen);
            base.Controls.Add(this.picture_Preview);
            base.Controls.Add(this.listViewFiles);
            base.Name = "ImageBrowserDlg";
            base.FormClosing += new FormClosingEventHandler(this.ImageBrowserDlg_FormClosing);
            ((System.ComponentModel.ISupportInitialize) this.picture_Preview).EndInit();
            base.ResumeLayout(false);
        }
    }
}
