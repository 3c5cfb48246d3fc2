/*
 * Shows a dialog that previews one image file, lists its folder, name, pixel size, file size and
 * creation time, and lets the user exclude that file or its whole folder from the wallpaper
 * selection. The constructor fills every control from the path it is given; if any step fails,
 * placeholders are shown and the exclusion controls are turned off. Each exclusion handler builds
 * an entry with Include set to false, passes it to Selection.Add, and closes with OK. When desktop
 * composition is on, Detail_Load turns the bottom of the client area into glass, OnPaint draws
 * that band, and WndProc applies it again whenever composition is switched.
 */
namespace BravoLia.Wallpaper
{
    using BravoLia.Wallpaper.Common;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class Detail : Form
    {
        private Button buttonDirectoryOperation;
        private Button buttonFileOperation;
        private Button buttonOK;
        /// <summary>
        /// Only the two exclusion handlers use this, and only through Add.
        /// </summary>
        private PrinovoWallpaperSelectionFile Selection;
        /// <summary>
        /// Detail_Load sets this and OnPaint reads its bottom height; until Detail_Load sets it,
        /// every field is 0.
        /// </summary>
        private MARGINS marg;
        /// <summary>
        /// Owns the tooltip, so Dispose releases both.
        /// </summary>
        private IContainer components;
        private ToolTip DetailTooltip;
        private FlowLayoutPanel flowLayoutPanel1;
        private GroupBox groupBox1;
        private Label label1;
        private Label labelDate;
        private Label labelSize;
        private LinkLabel linkFile;
        private LinkLabel linkPath;
        private PictureBox picture_Preview;

        /// <summary>
        /// Shows one image file and can append exclusion entries to the caller's selection. The
        /// selection is held by reference, so Add changes the caller's object.
        /// </summary>
        public Detail(string filename, ref PrinovoWallpaperSelectionFile selection)
        {
            this.Selection = selection;
            // This must run before the try block, because both the try and the catch write to
            // controls that it creates.
            this.InitializeComponent();
            try
            {
                // The split is at the last directory separator, so "C:\Pics\a.jpg" gives folder
                // "C:\Pics" and file "a.jpg". A name with no separator makes LastIndexOf return -1,
                // Substring throws, and the catch below handles it.
                this.linkPath.Text = filename.Substring(0, filename.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
                this.linkFile.Text = filename.Substring(filename.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);
                // A missing or unreadable image throws here, after both link labels are already
                // filled, so the catch leaves them showing the path but disabled.
                this.picture_Preview.Load(filename);
                // Pixels are divided by 1000*1000 and bytes by 1024*1024. A 1920x1080 image shows
                // 2.07 million pixels, and a 2,097,152-byte file shows 2.00MB.
                this.labelSize.Text = string.Format("size: {0}x{1}   ({2:0.00} million pixels)   {3:0.00}MB", this.picture_Preview.Image.Width, this.picture_Preview.Image.Height, this.picture_Preview.Image.Height * this.picture_Preview.Image.Width / 1000f / 1000f, new System.IO.FileInfo(filename).Length / 1024f / 1024f);
                // Both parts use the current culture's long date and long time formats.
                this.labelDate.Text = System.IO.File.GetCreationTime(filename).ToLongDateString() + " " + System.IO.File.GetCreationTime(filename).ToLongTimeString();
                // InitializeComponent set the title to "Detail", so for "C:\Pics\a.jpg" the title
                // becomes "Detail a.jpg".
                this.Text = this.Text + " " + this.linkFile.Text;
            }
            catch (Exception exception)
            {
                WallpaperException.DebugWrite(exception, "FILENAME:" + filename);
                // An embedded icon, converted to a bitmap, stands in for the preview that could
                // not be loaded.
                this.picture_Preview.Image = BravoLia.Wallpaper.Properties.Resources.empty.ToBitmap();
                this.labelSize.Text = this.labelDate.Text = "???";
                this.linkPath.Enabled = false;
                this.linkFile.Enabled = false;
                // With both buttons off, Add cannot be reached, so Selection stays unchanged after
                // a failed load.
                this.buttonDirectoryOperation.Enabled = false;
                this.buttonFileOperation.Enabled = false;
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // DialogResult is set before Close, so ShowDialog returns Cancel.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void buttonDirectoryOperation_Click(object sender, EventArgs e)
        {
            string text = string.Format("Do you want to remove directory '{0}' from Prinovo Wallpaper selection list?", this.linkPath.Text);
            // The caption is the form title, which already contains the file name.
            if (MessageBox.Show(text, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                PrinovoWallpaperSelectionFileSelection item = new PrinovoWallpaperSelectionFileSelection();
                item.Include = false;
                item.IsFile = false;
                // The trailing backslash makes the directory prefix match only whole folder names,
                // so "C:\Pics\" does not match "C:\Pictures".
                item.Value = this.linkPath.Text + @"\";
                // For linkPath "C:\Pics", Value is "C:\Pics\", and Add drops entries such as
                // "C:\Pics\a.jpg" or "C:\Pics\Sub\" before it appends this one.
                this.Selection.Add(item);
                // OK tells the caller that Selection was changed and may need saving.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void buttonFileOperation_Click(object sender, EventArgs e)
        {
            string text = string.Format("Do you want to remove file '{0}' from Prinovo Wallpaper selection list?", this.linkFile.Text);
            if (MessageBox.Show(text, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                PrinovoWallpaperSelectionFileSelection item = new PrinovoWallpaperSelectionFileSelection();
                item.Include = false;
                item.IsFile = true;
                // This rebuilds the full path from the two labels, so Add replaces only an entry
                // with exactly this path, ignoring case.
                item.Value = this.linkPath.Text + System.IO.Path.DirectorySeparatorChar + this.linkFile.Text;
                this.Selection.Add(item);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// The Exit button reports Cancel, so the caller sees OK only after an exclusion was added.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // components is null if InitializeComponent never ran.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This overload has PreserveSig=false, so a failing HRESULT is raised as an exception. The
        /// return value comes from the out parameter.
        /// </summary>
        [DllImport("dwmapi.dll", PreserveSig=false)]
        public static extern bool DwmIsCompositionEnabled();
        /// <summary>
        /// No native return value is declared here, so Detail_Load learns the result only through
        /// pfEnabled.
        /// </summary>
        [DllImport("dwmapi.dll")]
        private static extern void DwmIsCompositionEnabled(ref bool pfEnabled);
        /// <summary>
        /// The margins are passed by ref to match the native pointer argument.
        /// </summary>
        [DllImport("dwmapi.dll")]
        private static extern void DwmExtendFrameIntoClientArea(IntPtr hWnd, ref MARGINS pMargins);
        private void Detail_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // F1 on the dialog opens the help topic for this dialog.
            new WallpaperHelp().ShowHelp(null, "currentwallpaperdialog");
        }

        private void Detail_Load(object sender, EventArgs e)
        {
            // DWM exists only on Windows Vista and later, which report a major version of 6 or
            // higher. Calling into dwmapi.dll on earlier systems would fail to load the DLL.
            if (Environment.OSVersion.Version.Major >= 6)
            {
                bool pfEnabled = false;
                DwmIsCompositionEnabled(ref pfEnabled);
                if (pfEnabled)
                {
                    // The bottom 110 pixels become glass behind the button row. OnPaint fills this
                    // same band with black so glass shows through.
                    this.marg = new MARGINS(0, 0, 0, 110);
                    // The frame extension needs a window handle, which exists by the time Load
                    // fires.
                    DwmExtendFrameIntoClientArea(this.Handle, ref this.marg);
                    // Invalidate forces a repaint, so OnPaint draws the black band straight away.
                    base.Invalidate();
                }
            }
        }

        /// <summary>
        /// Built in the designer. The client area is 435 pixels high, so the 110-pixel glass band
        /// starts at 325; the buttons, bottom-anchored at y 332 with height 91, end at 423, inside
        /// the band.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Detail));
            this.picture_Preview = new PictureBox();
            this.groupBox1 = new GroupBox();
            this.labelDate = new Label();
            this.labelSize = new Label();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.linkPath = new LinkLabel();
            this.label1 = new Label();
            this.linkFile = new LinkLabel();
            this.buttonOK = new Button();
            this.DetailTooltip = new ToolTip(this.components);
            this.buttonFileOperation = new Button();
            this.buttonDirectoryOperation = new Button();
            ((ISupportInitialize) this.picture_Preview).BeginInit();
            this.groupBox1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            base.SuspendLayout();
            this.picture_Preview.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.picture_Preview.Location = new Point(12, 12);
            this.picture_Preview.Name = "picture_Preview";
            this.picture_Preview.Size = new Size(554, 216);
            this.picture_Preview.SizeMode = PictureBoxSizeMode.Zoom;
            this.picture_Preview.TabIndex = 0;
            this.picture_Preview.TabStop = false;
            this.groupBox1.Anchor = AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.labelDate);
            this.groupBox1.Controls.Add(this.labelSize);
            this.groupBox1.Controls.Add(this.flowLayoutPanel1);
            this.groupBox1.Location = new Point(12, 238);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(554, 81);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Information";
            this.labelDate.AutoSize = true;
            this.labelDate.Location = new Point(16, 58);
            this.labelDate.Name = "labelDate";
            this.labelDate.Size = new Size(52, 13);
            this.labelDate.TabIndex = 6;
            this.labelDate.Text = "labelDate";
            this.labelSize.AutoSize = true;
            this.labelSize.Location = new Point(16, 38);
            this.labelSize.Name = "labelSize";
            this.labelSize.Size = new Size(49, 13);
            this.labelSize.TabIndex = 5;
            this.labelSize.Text = "labelSize";
            this.flowLayoutPanel1.Anchor = AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right;
            this.flowLayoutPanel1.Controls.Add(this.linkPath);
            this.flowLayoutPanel1.Controls.Add(this.label1);
            this.flowLayoutPanel1.Controls.Add(this.linkFile);
            this.flowLayoutPanel1.Location = new Point(13, 18);
            this.flowLayoutPanel1.Margin = new Padding(2);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(536, 18);
            this.flowLayoutPanel1.TabIndex = 1;
            this.flowLayoutPanel1.WrapContents = false;
            this.linkPath.Anchor = AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right;
            this.linkPath.AutoSize = true;
            this.linkPath.Location = new Point(3, 0);
            this.linkPath.Name = "linkPath";
            this.linkPath.Size = new Size(36, 13);
            this.linkPath.TabIndex = 1;
            this.linkPath.TabStop = true;
            this.linkPath.Text = "Folder";
            this.linkPath.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkFullPath_LinkClicked);
            this.linkPath.MouseHover += new EventHandler(this.linkPath_MouseHover);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(45, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(12, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "\\";
            this.linkFile.AutoSize = true;
            this.linkFile.Location = new Point(63, 0);
            this.linkFile.Name = "linkFile";
            this.linkFile.Size = new Size(20, 13);
            this.linkFile.TabIndex = 2;
            this.linkFile.TabStop = true;
            this.linkFile.Text = "file";
            this.linkFile.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkFile_LinkClicked);
            this.linkFile.MouseHover += new EventHandler(this.linkFile_MouseHover);
            this.buttonOK.Anchor = AnchorStyles.Bottom;
            this.buttonOK.Location = new Point(249, 332);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 91);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "&Exit";
            this.buttonOK.TextImageRelation = TextImageRelation.ImageAboveText;
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonFileOperation.Anchor = AnchorStyles.Bottom;
            this.buttonFileOperation.Image = (Image) resources.GetObject("buttonFileOperation.Image");
            this.buttonFileOperation.Location = new Point(168, 332);
            this.buttonFileOperation.Name = "buttonFileOperation";
            this.buttonFileOperation.Size = new Size(75, 91);
            this.buttonFileOperation.TabIndex = 4;
            this.buttonFileOperation.Text = "Exclude File";
            this.buttonFileOperation.TextAlign = ContentAlignment.BottomCenter;
            this.buttonFileOperation.TextImageRelation = TextImageRelation.ImageAboveText;
            this.buttonFileOperation.UseVisualStyleBackColor = true;
            this.buttonFileOperation.Click += new EventHandler(this.buttonFileOperation_Click);
            this.buttonDirectoryOperation.Anchor = AnchorStyles.Bottom;
            this.buttonDirectoryOperation.Image = (Image) resources.GetObject("buttonDirectoryOperation.Image");
            this.buttonDirectoryOperation.Location = new Point(330, 332);
            this.buttonDirectoryOperation.Name = "buttonDirectoryOperation";
            this.buttonDirectoryOperation.Size = new Size(75, 91);
            this.buttonDirectoryOperation.TabIndex = 5;
            this.buttonDirectoryOperation.Text = "Exclude directory";
            this.buttonDirectoryOperation.TextAlign = ContentAlignment.BottomCenter;
            this.buttonDirectoryOperation.TextImageRelation = TextImageRelation.ImageAboveText;
            this.buttonDirectoryOperation.UseVisualStyleBackColor = true;
            this.buttonDirectoryOperation.Click += new EventHandler(this.buttonDirectoryOperation_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(578, 435);
            base.Controls.Add(this.buttonDirectoryOperation);
            base.Controls.Add(this.buttonFileOperation);
            base.Controls.Add(this.buttonOK);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.picture_Preview);
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.Name = "Detail";
            this.Text = "Detail";
            base.Load += new EventHandler(this.Detail_Load);
            base.HelpRequested += new HelpEventHandler(this.Detail_HelpRequested);
            ((ISupportInitialize) this.picture_Preview).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// The path is rebuilt from the labels in the same way as in buttonFileOperation_Click.
        /// </summary>
        private void linkFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The path is opened through the shell, so the image opens in its associated
                // program. Failures are only logged.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(this.linkPath.Text + System.IO.Path.DirectorySeparatorChar + this.linkFile.Text) { UseShellExecute = true, CreateNoWindow = true });
            }
            catch (Exception exception)
            {
                WallpaperException.DebugWrite(exception);
            }
        }

        private void linkFile_MouseHover(object sender, EventArgs e)
        {
            // The tooltip is shown on every hover instead of being set once at construction.
            this.DetailTooltip.Show("Open image", this.linkFile);
        }

        private void linkFullPath_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Opening the folder path through the shell shows it in Explorer.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(this.linkPath.Text) { UseShellExecute = true, CreateNoWindow = true });
            }
            catch (Exception exception)
            {
                WallpaperException.DebugWrite(exception);
            }
        }

        private void linkPath_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void linkPath_MouseHover(object sender, EventArgs e)
        {
            this.DetailTooltip.Show("Open image containing folder", this.linkPath);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Composition is checked on every paint, so the band stops being drawn as soon as
            // composition is off.
            if ((Environment.OSVersion.Version.Major >= 6) && DwmIsCompositionEnabled())
            {
                // A black fill is drawn under the glass margin because DWM renders black pixels as
                // transparent glass. The band height must match marg.cyBottomHeight.
                e.Graphics.FillRectangle(Brushes.Black, Rectangle.FromLTRB(0, this.ClientSize.Height - this.marg.cyBottomHeight, this.ClientSize.Width, this.Height));
            }
            // The base call runs after the fill, so any Paint handlers draw on top of the black
            // band.
            base.OnPaint(e);
        }

        protected override void WndProc(ref Message msg)
        {
            // The base handler runs first, so the message gets its normal handling before the
            // glass is updated.
            base.WndProc(ref msg);
            // 0x31e is WM_DWMCOMPOSITIONCHANGED, which is sent when desktop composition is turned
            // on or off. Turned back on, the glass band is extended again as at load; turned off,
            // the form is repainted without the black band.
            if (msg.Msg == 0x31e)
            {
                if (DwmIsCompositionEnabled())
                {
                    // Calling the Load handler again sets marg again, extends the frame again and
                    // invalidates the form.
                    this.Detail_Load(this, EventArgs.Empty);
                }
                else
                {
                    base.Invalidate();
                }
            }
        }

        /// <summary>
        /// The field order must match the native MARGINS layout, which is left, right, top, bottom.
        /// The constructor parameters follow the same order.
        /// </summary>
        public struct MARGINS
        {
            public int cxLeftWidth;
            public int cxRightWidth;
            public int cyTopHeight;
            public int cyBottomHeight;
            /// <summary>
            /// Arguments are assigned to fields by name, so the order of the assignments below does
            /// not affect the layout.
            /// </summary>
            public MARGINS(int left, int right, int top, int bottom)
            {
                this.cxLeftWidth = left;
                this.cyTopHeight = top;
                this.cxRightWidth = right;
                this.cyBottomHeight = bottom;
            }
        }
    }
}
