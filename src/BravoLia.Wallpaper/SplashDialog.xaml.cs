namespace BravoLia.Wallpaper
{
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;
    using BravoLia.Wallpaper.Common;

    /// <summary>
    /// Interaction logic for SplashDialog.xaml
    /// </summary>
    public partial class SplashDialog
    {
        /// <summary>
        /// The timer.
        /// </summary>
        private DispatcherTimer timer;

        /// <summary>
        /// Initializes a new instance of the <see cref="SplashDialog"/> class.
        /// </summary>
        /// <param name="AutoExit">if set to <c>true</c> [auto exit].</param>
        public SplashDialog(bool AutoExit)
        {
            // With AutoExit the dialog closes itself after four seconds and hides the Close
            // button; otherwise it stays open until the user presses Close.
            this.InitializeComponent();

            // The version comes from the Windows Forms product version of the running assembly, so
            // it shows the same value as the rest of the application.
            this.labelVersion.Content = "V" + System.Windows.Forms.Application.ProductVersion + " cardware";
            if (AutoExit)
            {
                this.buttonClose.Visibility = System.Windows.Visibility.Hidden;
                // DispatcherTimer raises Tick on the dialog's own UI thread, so calling Close from
                // the handler needs no marshalling.
                this.timer = new DispatcherTimer();
                this.timer.Interval = TimeSpan.FromSeconds(4);
                this.timer.Tick += (s, e) => this.Close();
                // Closing, by the timer or by the user, stops the timer, so it never ticks again.
                this.Closed += (s, e) => this.timer.Stop();
                this.timer.Start();
            }
            else
            {
                this.buttonClose.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Handles the Click event of the buttonClose control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void buttonClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Handles the MouseUp event of the labelURL control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void labelURL_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Process.Start("http://www.vendor.example");
        }

        /// <summary>
        /// Handles the Help event of the cb control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        private void cb_Help(object sender, ExecutedRoutedEventArgs e)
        {
            // The Help command (F1 by default) opens the help at the "introduction" topic.
            PrinovoHelp prinovoHelp = new WallpaperHelp();
            prinovoHelp.ShowHelp(null, "introduction");
        }
    }
}
