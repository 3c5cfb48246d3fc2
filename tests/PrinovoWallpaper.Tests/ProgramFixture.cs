/*
 * Builds one running program for the "Program" test collection in a fresh temporary root.
 * Environment variables point the data, config, desktop, shell log, help viewer and PATH at files
 * under that root or the repo's stubs/bin. The constructor then makes the pictures and starts the
 * python vendor server on a free loopback port. Next it starts the shared UI thread and arms the
 * first-run wizard's answer before the WallpaperInstance is created on that thread. It finishes by
 * waiting for indexing to finish. Dispose stops both workers and the server.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using BravoLia.Wallpaper.Common;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BravoLia.Wallpaper.Tests
{
    /// <summary>
    /// The program as its start joins it, on a home of its own: pictures made here, the desktop
    /// stand-in, the vendor stand-in on 127.0.0.1, the shell and help viewer stand-in, and one
    /// WallpaperInstance whose first-run wizard is answered like a user would.
    /// </summary>
    public class ProgramFixture : IDisposable
    {
        /// <summary>
        /// Five levels above the test binaries' folder is taken as the repository root, where
        /// stubs/ lives.
        /// </summary>
        public static readonly string Repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
        /// <summary>
        /// A new Guid per fixture keeps each run's files apart from earlier runs.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "prinovo-tests-" + Guid.NewGuid().ToString("N"));
        public string Pictures, Desktop, ShellLog, Pad, Inbox;
        public int Port;
        public WallpaperInstance Wi;
        private Process server;

        public ProgramFixture()
        {
            // The program reads its data as BaseDirectory + name, as under its own start.
            // (the test runner's domain gives its base without the closing separator).
            if (!AppDomain.CurrentDomain.BaseDirectory.EndsWith("/"))
            {
                // The private setup field is written directly because the runtime exposes no
                // setter for the application base; the trailing separator is appended only when it
                // is missing.
                object setup = typeof(AppDomain).GetProperty("SetupInformationNoCopy", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(AppDomain.CurrentDomain);
                setup.GetType().GetField("application_base", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(setup, AppDomain.CurrentDomain.BaseDirectory + "/");
            }
            Directory.CreateDirectory(Root);
            // Per-user data and config are pointed into Root, so no state from another run is
            // read.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Root, "data"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
            Desktop = Path.Combine(Root, "desktop.txt");
            Environment.SetEnvironmentVariable("WINSTUB_DESKTOP", Desktop);
            ShellLog = Path.Combine(Root, "shell.log");
            Environment.SetEnvironmentVariable("SHELL_STUB_LOG", ShellLog);
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", Path.Combine(Repo, "stubs/bin/xdg-open"));
            Environment.SetEnvironmentVariable("PATH", Path.Combine(Repo, "stubs/bin") + ":" + Environment.GetEnvironmentVariable("PATH"));
            // The desktop key is created before the program starts, so it already exists when the
            // program reaches it.
            Registry.CurrentUser.CreateSubKey("Control Panel\\Desktop").Close();

            Pictures = Path.Combine(Root, "pictures");
            MakePictures(Pictures);
            StartVendorServer("6.1.0");

            Ui.Start();
            // The handler is armed first because Ui.Run blocks until the constructor returns, and
            // a wizard shown modally during it is answered only by this timer.
            Ui.When<StartWizard>(wizard =>
            {
                Ui.Control<ListBox>(wizard, "listBoxLayouts").SelectedIndex = 0;
                ComboBox interval = Ui.Control<ComboBox>(wizard, "comboIntervall");
                foreach (PrinovoDictionaryDictionaryElement iv in interval.Items)
                    if (iv.RealValue == "0")
                        interval.SelectedItem = iv;
                ListBox folders = Ui.Control<ListBox>(wizard, "listBoxFolders");
                // Clearing the wizard's folder list leaves Pictures as the only folder to index.
                folders.Items.Clear();
                folders.Items.Add(Pictures);
                Ui.Control<Button>(wizard, "buttonFinish").PerformClick();
            });
            Wi = Ui.Run(() => new WallpaperInstance());
            // The test waits up to 30 seconds for the selector's list to hold 6 files, and a
            // timeout fails the fixture.
            Assert.True(Ui.WaitFor(() => Wi.SelectorWorker.FileList.File.Length == 6, 30), "indexing after the wizard");
        }

        /// <summary>
        /// Pictures of several sizes; one too small, one not a picture, one hidden, one in a folder
        /// that tests exclude, one in a subfolder.
        /// </summary>
        public static void MakePictures(string dir)
        {
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            Directory.CreateDirectory(Path.Combine(dir, "excluded"));
            Picture(Path.Combine(dir, "a.jpg"), 800, 600, Color.Red);
            Picture(Path.Combine(dir, "b.png"), 640, 480, Color.Green);
            Picture(Path.Combine(dir, "small.jpg"), 100, 100, Color.Yellow);
            Picture(Path.Combine(dir, ".hidden.jpg"), 800, 600, Color.White);
            Picture(Path.Combine(dir, "sub", "c.jpg"), 1024, 768, Color.Blue);
            Picture(Path.Combine(dir, "excluded", "e.png"), 700, 500, Color.Orange);
            File.WriteAllText(Path.Combine(dir, "bad.jpg"), "not a picture");
            File.WriteAllText(Path.Combine(dir, "notes.txt"), "not a picture either");
        }

        public static void Picture(string file, int width, int heigth, Color color)
        {
            using (Bitmap bmp = new Bitmap(width, heigth))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    g.Clear(color);
                // The format follows the extension, so the .jpg names hold real JPEG data and the
                // .png names hold PNG data.
                bmp.Save(file, file.EndsWith(".png") ? ImageFormat.Png : ImageFormat.Jpeg);
            }
        }

        public void StartVendorServer(string version)
        {
            Pad = Path.Combine(Root, "pad_file.xml");
            Inbox = Path.Combine(Root, "inbox.txt");
            // The repo's pad file is copied with its version text replaced, so a test can offer a
            // different version.
            File.WriteAllText(Pad, File.ReadAllText(Path.Combine(Repo, "stubs/pad_file.xml")).Replace("6.1.0", version));
            // Binding port 0 lets the system choose a free port. The listener is stopped at once
            // so the server can bind that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            server = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}\" --port {1} --pad \"{2}\" --inbox \"{3}\"", Path.Combine(Repo, "stubs/vendor_server.py"), Port, Pad, Inbox)) { UseShellExecute = false });
            // The test polls with connects for up to 10 seconds until the server accepts.
            Assert.True(Ui.WaitFor(() => { try { new TcpClient("127.0.0.1", Port).Close(); return true; } catch { return false; } }, 10), "vendor stand-in");
            // The exe's config points the program here; this process reads its defaults, so the test does.
            Properties.Settings.Default["CalteRio_email_bravolia_Email"] = "http://127.0.0.1:" + Port + "/email.asmx";
        }

        /// <summary>The file the desktop stand-in was handed last, and when.</summary>
        public string DesktopFile
        {
            // Null means the program has not yet handed any file to the desktop.
            get { return File.Exists(Desktop) ? File.ReadAllText(Desktop) : null; }
        }

        public void Dispose()
        {
            // Both workers are stopped before the server is killed.
            Wi.SelectorWorker.Stop();
            Wi.ChangerWorker.Stop();
            server.Kill();
        }
    }

    /// <summary>
    /// Every test class in the "Program" collection shares one ProgramFixture, and the assembly
    /// attribute runs tests one at a time.
    /// </summary>
    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<ProgramFixture>
    {
    }
}
