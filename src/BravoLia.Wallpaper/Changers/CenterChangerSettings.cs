/*
 * Dialog that edits a CenterChanger's settings while showing a live preview: the border
 * percentage, whether the background is a blurred copy of the picture, and a background picture
 * path. Every control change writes straight into cc.data and redraws the preview from
 * cc.GetPreviewBitmap with the shared Last100 history. As a result, cc.data already holds the
 * edits whether OK or Cancel closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BravoLia.Wallpaper;
using BravoLia.Wallpaper.Common;

namespace BravoLia.Wallpaper.Changers
{
	public class CenterChangerSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBoxPreview;

		private CenterChanger cc;
		private Last100 Last100;
		private bool loading;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelBorder;
		private System.Windows.Forms.NumericUpDown numericUpDownBorder;
		private System.Windows.Forms.CheckBox checkBoxSameOfForeground;
		private System.Windows.Forms.Label labelBackgroundPicture;
		private System.Windows.Forms.TextBox textBoxBackgroundPicture;
		private System.Windows.Forms.Button buttonBrowseBackgroundPicture;

		public CenterChangerSettings(CenterChanger cc_in, Last100 l100_in)
		{
			cc=cc_in;
			Last100=l100_in;
			InitializeComponent();

			// The controls take the saved values first; each change then writes back to data and
			// draws the preview.
			loading=true;
			// Clamps the stored border into the control's range, because setting Value outside
			// Minimum..Maximum throws. Minimum defaults to 0 and Maximum is 90, so a saved 120
			// shows as 90.
			numericUpDownBorder.Value=Math.Max(numericUpDownBorder.Minimum, Math.Min(numericUpDownBorder.Maximum, cc.data.border));
			checkBoxSameOfForeground.Checked=cc.data.SameOfForeground;
			textBoxBackgroundPicture.Text=cc.data.BackgroundPicture;
			loading=false;
			// Called once by hand because the guarded handlers skipped the three assignments
			// above. This call sets the enabled state of the picture controls and draws the first
			// preview.
			Settings_Changed(null, null);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.pictureBoxPreview = new System.Windows.Forms.PictureBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.labelBorder = new System.Windows.Forms.Label();
			this.numericUpDownBorder = new System.Windows.Forms.NumericUpDown();
			this.checkBoxSameOfForeground = new System.Windows.Forms.CheckBox();
			this.labelBackgroundPicture = new System.Windows.Forms.Label();
			this.textBoxBackgroundPicture = new System.Windows.Forms.TextBox();
			this.buttonBrowseBackgroundPicture = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBorder)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBoxPreview
			// 
			this.pictureBoxPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBoxPreview.Location = new System.Drawing.Point(12, 12);
			this.pictureBoxPreview.Name = "pictureBoxPreview";
			this.pictureBoxPreview.Size = new System.Drawing.Size(438, 308);
			this.pictureBoxPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBoxPreview.TabIndex = 1;
			this.pictureBoxPreview.TabStop = false;
			// 
			// labelBorder
			// 
			this.labelBorder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelBorder.AutoSize = true;
			this.labelBorder.Location = new System.Drawing.Point(456, 14);
			this.labelBorder.Name = "labelBorder";
			this.labelBorder.Size = new System.Drawing.Size(55, 13);
			this.labelBorder.TabIndex = 2;
			this.labelBorder.Text = "Border (%)";
			// 
			// numericUpDownBorder
			// 
			this.numericUpDownBorder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.numericUpDownBorder.Location = new System.Drawing.Point(530, 12);
			this.numericUpDownBorder.Maximum = new decimal(new int[] {90, 0, 0, 0});
			this.numericUpDownBorder.Name = "numericUpDownBorder";
			this.numericUpDownBorder.Size = new System.Drawing.Size(58, 20);
			this.numericUpDownBorder.TabIndex = 3;
			this.numericUpDownBorder.ValueChanged += new System.EventHandler(this.Settings_Changed);
			// 
			// checkBoxSameOfForeground
			// 
			this.checkBoxSameOfForeground.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxSameOfForeground.Location = new System.Drawing.Point(456, 44);
			this.checkBoxSameOfForeground.Name = "checkBoxSameOfForeground";
			this.checkBoxSameOfForeground.Size = new System.Drawing.Size(132, 45);
			this.checkBoxSameOfForeground.TabIndex = 4;
			this.checkBoxSameOfForeground.Text = "Background: the same picture, blurred";
			this.checkBoxSameOfForeground.UseVisualStyleBackColor = true;
			this.checkBoxSameOfForeground.CheckedChanged += new System.EventHandler(this.Settings_Changed);
			// 
			// labelBackgroundPicture
			// 
			this.labelBackgroundPicture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelBackgroundPicture.AutoSize = true;
			this.labelBackgroundPicture.Location = new System.Drawing.Point(456, 100);
			this.labelBackgroundPicture.Name = "labelBackgroundPicture";
			this.labelBackgroundPicture.Size = new System.Drawing.Size(102, 13);
			this.labelBackgroundPicture.TabIndex = 5;
			this.labelBackgroundPicture.Text = "Background picture";
			// 
			// textBoxBackgroundPicture
			// 
			this.textBoxBackgroundPicture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxBackgroundPicture.Location = new System.Drawing.Point(456, 118);
			this.textBoxBackgroundPicture.Name = "textBoxBackgroundPicture";
			this.textBoxBackgroundPicture.Size = new System.Drawing.Size(100, 20);
			this.textBoxBackgroundPicture.TabIndex = 6;
			this.textBoxBackgroundPicture.TextChanged += new System.EventHandler(this.Settings_Changed);
			// 
			// buttonBrowseBackgroundPicture
			// 
			this.buttonBrowseBackgroundPicture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBrowseBackgroundPicture.Location = new System.Drawing.Point(559, 117);
			this.buttonBrowseBackgroundPicture.Name = "buttonBrowseBackgroundPicture";
			this.buttonBrowseBackgroundPicture.Size = new System.Drawing.Size(29, 22);
			this.buttonBrowseBackgroundPicture.TabIndex = 7;
			this.buttonBrowseBackgroundPicture.Text = "...";
			this.buttonBrowseBackgroundPicture.UseVisualStyleBackColor = true;
			this.buttonBrowseBackgroundPicture.Click += new System.EventHandler(this.buttonBrowseBackgroundPicture_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.Location = new System.Drawing.Point(525, 297);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(63, 23);
			this.buttonCancel.TabIndex = 10;
			this.buttonCancel.Text = "&Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Location = new System.Drawing.Point(456, 297);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(63, 23);
			this.buttonOK.TabIndex = 9;
			this.buttonOK.Text = "&OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// CenterChangerSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(600, 332);
			this.Controls.Add(this.buttonBrowseBackgroundPicture);
			this.Controls.Add(this.textBoxBackgroundPicture);
			this.Controls.Add(this.labelBackgroundPicture);
			this.Controls.Add(this.checkBoxSameOfForeground);
			this.Controls.Add(this.numericUpDownBorder);
			this.Controls.Add(this.labelBorder);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.pictureBoxPreview);
			this.Name = "CenterChangerSettings";
			this.Text = "Center Layout Settings";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.CenterChangerSettings_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBorder)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Only OK sets DialogResult; the caller reloads saved state for any other result.
			this.DialogResult=DialogResult.OK;
			this.Close();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void Settings_Changed(object sender, System.EventArgs e)
		{
			if (loading)
				return;
			cc.data.border=(int)numericUpDownBorder.Value;
			cc.data.SameOfForeground=checkBoxSameOfForeground.Checked;
			cc.data.BackgroundPicture=textBoxBackgroundPicture.Text;
			// The background picture is only used without the blurred copy.
			textBoxBackgroundPicture.Enabled=buttonBrowseBackgroundPicture.Enabled=!checkBoxSameOfForeground.Checked;
			UpdateUI();
		}

		private void UpdateUI()
		{
			// The preview is drawn at one fifth of the primary screen, as the full screen layout does.
			Image preview = pictureBoxPreview.Image;
			// The division is integer division, so a 1920x1080 screen gives a 384x216 preview.
			pictureBoxPreview.Image=cc.GetPreviewBitmap(Screen.PrimaryScreen.Bounds.Width/5, Screen.PrimaryScreen.Bounds.Height/5, Last100);
			// The old image is disposed only after the new one is assigned, so the PictureBox
			// never holds a disposed bitmap.
			if (preview != null)
				preview.Dispose();
		}

		private void buttonBrowseBackgroundPicture_Click(object sender, System.EventArgs e)
		{
			string file = ImageLoader.Selector(this);
			if (file != null)
				textBoxBackgroundPicture.Text=file;
		}

		private void CenterChangerSettings_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			WallpaperHelp wh = new WallpaperHelp();
			wh.ShowHelp(null, "centerlayout");
		}
	}
}
