namespace BravoLia.Wallpaper
{
    using System;
    using System.Threading;
    using System.Windows.Forms;

    static class Program
    {
        /// <summary>
        /// Set by /nocheck: the new instance skips the version check that BuildContextMenu runs.
        /// </summary>
        public static bool NoCheck;

        /// <summary>
        /// /delayed waits before starting (resume from sleep), /nosplash skips the splash dialog,
        /// /nocheck skips the splash and the version check (restart after a tray double click).
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            bool splash = true;
            foreach (string arg in args)
            {
                switch (arg.ToLower())
                {
                    case "/delayed":
                        Thread.Sleep(10 * 1000);
                        break;
                    case "/nosplash":
                        splash = false;
                        break;
                    case "/nocheck":
                        splash = false;
                        NoCheck = true;
                        break;
                }
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (splash)
            {
                ShowSplash();
            }

            Application.Run(new WallpaperInstance());
        }

        /// <summary>
        /// SplashDialog is WPF; it is loaded only when this method runs.
        /// </summary>
        static void ShowSplash()
        {
            new SplashDialog(true).ShowDialog();
        }
    }
}
