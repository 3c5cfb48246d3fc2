/*
 * A borderless, top-most wait window with one centred message and no control box, so the user
 * cannot close it.
 */
namespace BravoLia.Wallpaper
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// "Please wait" while the wallpaper is drawn; shown on the UI thread, closed from the drawing
    /// thread.
    /// </summary>
    public class WaitDialog2 : Form
    {
        private Label labelWait;

        public WaitDialog2()
        {
            this.InitializeComponent();
        }

        public void ThreadSafeClose()
        {
            // When called from another thread, Invoke blocks that thread until the UI thread has
            // run Close.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker) delegate { this.Close(); });
            }
            else
            {
                this.Close();
            }
        }

        private void InitializeComponent()
        {
            this.labelWait = new Label();
            base.SuspendLayout();
            this.labelWait.Dock = DockStyle.Fill;
            this.labelWait.Name = "labelWait";
            this.labelWait.TabIndex = 0;
            this.labelWait.Text = "Prinovo is changing your wallpaper, please wait...";
            this.labelWait.TextAlign = ContentAlignment.MiddleCenter;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(300, 60);
            base.ControlBox = false;
            base.Controls.Add(this.labelWait);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "WaitDialog2";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            base.TopMost = true;
            this.Text = "Prinovo Wallpaper";
            base.ResumeLayout(false);
        }
    }
}
