/*
 * Edits the full-screen layout's FillStyle in place on the changer's own data and shows a live
 * preview. Picking either radio button writes its FILL_FACTOR straight into the changer's data and
 * then calls UpdateUI. UpdateUI asks the changer to render a reduced bitmap from the shared file
 * list and swaps it into the picture box. Only the OK button marks the result as accepted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BravoLia.Wallpaper;
using BravoLia.Wallpaper.Common;

namespace BravoLia.Wallpaper.Changers
{
	/// <summary>
	/// FillStyle values the full-screen layout stores; the dialog maps FF_FULLPICTURE to the "Fit
	/// Picture" radio and anything else to "Fill Screen".
	/// </summary>
	public enum FILL_FACTOR
	{
		FF_FULLSCREEN = 1,
		FF_FULLPICTURE = 2
	}

	public class FullScreenChangerSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBoxPreview;

		/// <summary>
		/// Not a copy: every radio click changes this changer's settings immediately, before OK is
		/// pressed.
		/// </summary>
		private FullScreenChanger fcs;
		private Last100 Last100;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.RadioButton radioButtonFillScreen;
		private System.Windows.Forms.RadioButton radioButtonFullPicture;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox2;

		public FullScreenChangerSettings(FullScreenChanger cc_in, Last100 l100_in)
		{
			fcs=cc_in;
			Last100=l100_in;
			InitializeComponent();

			// Setting Checked here fires CheckedChanged, which writes FillStyle back and draws the
			// first preview, so InitializeComponent must run first.
			if (fcs.data.FillStyle == FILL_FACTOR.FF_FULLPICTURE) 
					radioButtonFullPicture.Checked=true;
			else
					radioButtonFillScreen.Checked=true;
			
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FullScreenChangerSettings));
			this.pictureBoxPreview = new System.Windows.Forms.PictureBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.radioButtonFillScreen = new System.Windows.Forms.RadioButton();
			this.radioButtonFullPicture = new System.Windows.Forms.RadioButton();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).BeginInit();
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
			// radioButtonFillScreen
			// 
			this.radioButtonFillScreen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.radioButtonFillScreen.AutoSize = true;
			this.radioButtonFillScreen.Location = new System.Drawing.Point(456, 12);
			this.radioButtonFillScreen.Name = "radioButtonFillScreen";
			this.radioButtonFillScreen.Size = new System.Drawing.Size(74, 17);
			this.radioButtonFillScreen.TabIndex = 11;
			this.radioButtonFillScreen.TabStop = true;
			this.radioButtonFillScreen.Text = "Fill Screen";
			this.radioButtonFillScreen.UseVisualStyleBackColor = true;
			this.radioButtonFillScreen.CheckedChanged += new System.EventHandler(this.radioButtonFillScreen_CheckedChanged);
			// 
			// radioButtonFullPicture
			// 
			this.radioButtonFullPicture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.radioButtonFullPicture.AutoSize = true;
			this.radioButtonFullPicture.Location = new System.Drawing.Point(458, 133);
			this.radioButtonFullPicture.Name = "radioButtonFullPicture";
			this.radioButtonFullPicture.Size = new System.Drawing.Size(72, 17);
			this.radioButtonFullPicture.TabIndex = 12;
			this.radioButtonFullPicture.TabStop = true;
			this.radioButtonFullPicture.Text = "Fit Picture";
			this.radioButtonFullPicture.UseVisualStyleBackColor = true;
			this.radioButtonFullPicture.CheckedChanged += new System.EventHandler(this.radioButtonFullPicture_CheckedChanged);
			// 
			// textBox1
			// 
			this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox1.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox1.Location = new System.Drawing.Point(456, 35);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(131, 91);
			this.textBox1.TabIndex = 13;
			this.textBox1.Text = "Fill the screen with your picture. Prinovo could cut your picture to cover all available space.";
			// 
			// textBox2
			// 
			this.textBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox2.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox2.Location = new System.Drawing.Point(457, 156);
			this.textBox2.Multiline = true;
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(131, 135);
			this.textBox2.TabIndex = 14;
			this.textBox2.Text = "Show your picture on the screen maximizing his size. Because picture and screen aspect ratio can be different, some areas of your desktop could remain empty.\r\n";
			// 
			// FullScreenChangerSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(600, 332);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.radioButtonFullPicture);
			this.Controls.Add(this.radioButtonFillScreen);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.pictureBoxPreview);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FullScreenChangerSettings";
			this.Text = "Full Screen Layout Settings";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FullScreenChangerSettings_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Only OK sets DialogResult; the caller reloads saved state for any other result,
			// undoing the radio changes.
			this.DialogResult=DialogResult.OK;
			this.Close();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Closing a modal form without setting DialogResult ends it with Cancel, so the caller
			// sees a non-OK result.
			this.Close();
		}

		private void radioButtonFillScreen_CheckedChanged(object sender, System.EventArgs e)
		{
			fcs.data.FillStyle=FILL_FACTOR.FF_FULLSCREEN;
			UpdateUI();
		}

		private void UpdateUI()
		{
			// The preview is drawn at one fifth of the primary screen, e.g. 1920x1080 gives
			// 384x216, and the picture box zooms it to fit.
			Image preview = pictureBoxPreview.Image;
			pictureBoxPreview.Image=fcs.GetPreviewBitmap(Screen.PrimaryScreen.Bounds.Width/5, Screen.PrimaryScreen.Bounds.Height/5, Last100);
			// The old image is disposed only after the new one is assigned, so the picture box
			// never shows a disposed bitmap.
			if (preview != null)
				preview.Dispose();
		}

		private void radioButtonFullPicture_CheckedChanged(object sender, System.EventArgs e)
		{
			fcs.data.FillStyle=FILL_FACTOR.FF_FULLPICTURE;
			UpdateUI();
		}

		private void FullScreenChangerSettings_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			WallpaperHelp wh = new WallpaperHelp();
			// Pressing F1 on the form raises HelpRequested, which opens the "fullscreenlayout"
			// help topic.
			wh.ShowHelp(null, "fullscreenlayout");
		}

	}



}
