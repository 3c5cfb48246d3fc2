/*
 * A dialog that takes an optional sender address and a feedback text and passes both, with a
 * subject that carries the product version, to Email.Send. Send is enabled only while the text
 * holds more than blanks.
 */
namespace BravoLia.Wallpaper
{
    using BravoLia.Wallpaper.CalteRio.email.bravolia;
    using BravoLia.Wallpaper.Common;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The user writes a feedback; Send hands it to the e-mail web service. A failure is told to
    /// the user and the text stays for another try.
    /// </summary>
    public class FeedbackForm : Form
    {
        private Label labelFrom;
        private TextBox textBoxFrom;
        private Label labelFeedback;
        private TextBox textBoxFeedback;
        private Button buttonSend;
        private Button buttonCancel;

        public FeedbackForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Closes with OK only after Send returns without throwing; on an exception the form stays
        /// open with both boxes unchanged.
        /// </summary>
        private void buttonSend_Click(object sender, EventArgs e)
        {
            try
            {
                Email email = new Email();
                // The subject is built from Application.ProductVersion, so the mail names the
                // running version. The sender box may be empty.
                email.Send(this.textBoxFrom.Text, "Prinovo Wallpaper " + Application.ProductVersion + " feedback", this.textBoxFeedback.Text);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception exception)
            {
                WallpaperException.DebugWrite(exception);
                // The user sees only the exception's message; the full exception text goes to the
                // trace log just above.
                MessageBox.Show(this, "Your feedback could not be sent: " + exception.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void UpdateUI(object sender, EventArgs e)
        {
            // Called on each text change. Text made only of spaces or line breaks trims to length
            // 0 and keeps Send disabled, as it starts in InitializeComponent.
            this.buttonSend.Enabled = this.textBoxFeedback.Text.Trim().Length > 0;
        }

        private void InitializeComponent()
        {
            this.labelFrom = new Label();
            this.textBoxFrom = new TextBox();
            this.labelFeedback = new Label();
            this.textBoxFeedback = new TextBox();
            this.buttonSend = new Button();
            this.buttonCancel = new Button();
            base.SuspendLayout();
            this.labelFrom.AutoSize = true;
            this.labelFrom.Location = new Point(12, 15);
            this.labelFrom.Name = "labelFrom";
            this.labelFrom.TabIndex = 0;
            this.labelFrom.Text = "Your e-mail (optional)";
            this.textBoxFrom.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxFrom.Location = new Point(130, 12);
            this.textBoxFrom.Name = "textBoxFrom";
            this.textBoxFrom.Size = new Size(292, 20);
            this.textBoxFrom.TabIndex = 1;
            this.labelFeedback.AutoSize = true;
            this.labelFeedback.Location = new Point(12, 44);
            this.labelFeedback.Name = "labelFeedback";
            this.labelFeedback.TabIndex = 2;
            this.labelFeedback.Text = "Your feedback";
            this.textBoxFeedback.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxFeedback.Location = new Point(12, 62);
            this.textBoxFeedback.Multiline = true;
            this.textBoxFeedback.Name = "textBoxFeedback";
            this.textBoxFeedback.ScrollBars = ScrollBars.Vertical;
            this.textBoxFeedback.Size = new Size(410, 200);
            this.textBoxFeedback.TabIndex = 3;
            this.textBoxFeedback.TextChanged += new EventHandler(this.UpdateUI);
            this.buttonSend.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonSend.Enabled = false;
            this.buttonSend.Location = new Point(266, 268);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new Size(75, 23);
            this.buttonSend.TabIndex = 4;
            this.buttonSend.Text = "&Send";
            this.buttonSend.UseVisualStyleBackColor = true;
            this.buttonSend.Click += new EventHandler(this.buttonSend_Click);
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.Location = new Point(347, 268);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            base.CancelButton = this.buttonCancel;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(434, 303);
            base.Controls.Add(this.buttonCancel);
            base.Controls.Add(this.buttonSend);
            base.Controls.Add(this.textBoxFeedback);
            base.Controls.Add(this.labelFeedback);
            base.Controls.Add(this.textBoxFrom);
            base.Controls.Add(this.labelFrom);
            base.Name = "FeedbackForm";
            this.Text = "Send feedbacks";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
