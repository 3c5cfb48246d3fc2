/*
 * Two background threads and a wallpaper helper keep the desktop wallpaper changing on a schedule.
 * ChangerWorker waits 20 seconds, then every 10 seconds compares the time since the last change
 * with the configured interval and asks its WallpaperInstance to change and save state.
 * SelectorWorker rescans the selection list into a file list every FileListRefresh minutes, or
 * sooner after RunNow, and commits the result under a lock on the shared FileList. WallpaperHelper
 * writes the style values to the user's registry, applies a bitmap through SystemParametersInfo
 * and broadcasts the change. Each worker's public fields must be set before Start; after Stop,
 * callers poll Stopped to learn the thread has left Run.
 */
namespace BravoLia.Wallpaper
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Win32;
    using System.Runtime.InteropServices;
    using System.IO;
    using System.Threading;
    using BravoLia.Wallpaper.Common;

    #region PrinovoWorker

    /// <summary>
    /// ChangerWorker
    /// </summary>
    public class ChangerWorker
    {
        /// <summary>
        /// stopLock guards both flags: Stop sets stopping from any thread, and Run's finally block
        /// sets stopped, so a caller can request a stop and then poll Stopped until the thread is
        /// really gone.
        /// </summary>
        private readonly object stopLock = new object();
        private bool stopping;
        private bool stopped;

        /// <summary>
        /// TheThread
        /// </summary>
        public Thread TheThread;
        /// <summary>
        /// WallpaperInstance
        /// </summary>
        public WallpaperInstance wi = null;

        /// <summary>
        /// Gets a value indicating whether Stopping
        /// </summary>
        public bool Stopping
        {
            // Copies the flag inside the lock so a value written by another thread is seen here.
            get
            {
                bool temp;
                lock (stopLock)
                {
                    temp = stopping;
                }

                return temp;
            }
        }

        /// <summary>
        /// Gets a value indicating whether Stopped
        /// </summary>
        public bool Stopped
        {
            get
            {
                bool temp;
                lock (stopLock)
                {
                    temp = stopped;
                }

                return temp;
            }
        }

        /// <summary>
        /// Stop
        /// </summary>
        public void Stop()
        {
            // Only requests the stop; Run sees it after its current 10-second sleep, and the first
            // 20-second wait is never cut short, so Stopped can stay false for up to 20 seconds.
            lock (stopLock)
            {
                stopping = true;
            }
        }

        private void SetStopped()
        {
            lock (stopLock)
            {
                stopped = true;
            }
        }

        /// <summary>
        /// Start
        /// </summary>
        public void Start()
        {
            // A new thread is made on each call; wi must be assigned first, because Run calls
            // wi.ChangeNow and wi.SaveState.
            this.TheThread = new Thread(this.Run);
            this.TheThread.Name = "ChangerWorker";
            this.TheThread.Start();
        }

        private void Run()
        {
            try
            {
                Thread.Sleep(20000);

                do
                {
                    try
                    {
                        // All three must hold: the wallpaper feature on, the scheduler on, and a
                        // positive interval; a ChangeInterval of 0 turns scheduled changes off
                        // without stopping the thread.
                        if (WallpaperInstance.Settings.ActivePrinovoWallpaper && WallpaperInstance.Settings.ActiveScheduler && WallpaperInstance.Settings.ChangeInterval > 0)
                        {
                            // ChangeInterval counts minutes: last change 10:00 and interval 15
                            // give 10:15, so the first check after 10:15 changes the wallpaper, at
                            // most about 10 seconds late.
                            DateTime compareto =
                                WallpaperInstance.Settings.LastChangedDateTime.AddMinutes(WallpaperInstance.Settings.ChangeInterval);

                            if (DateTime.Compare(compareto, DateTime.Now) < 0)
                            {
                                // Whether a later check fires again depends on LastChangedDateTime
                                // moving forward; this loop never updates it itself.
                                this.wi.ChangeNow(false);
                                this.wi.SaveState(); // Save when pointer position are changed.
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure in one check is only logged, so the loop and the schedule keep
                        // going.
                        WallpaperException.DebugWrite(ex);
                    }

                    // Because the loop is do-while, at least one check runs after the first sleep
                    // even if Stop was called earlier.
                    Thread.Sleep(10000);
                }
                while (!this.stopping);

                // The normal exit is sent through the same catch as a user break, so both log the
                // same way.
                throw new BreakException();
            }
            catch (BreakException be)
            {
                WallpaperException.DebugWrite("ChangerWorker: USER BREAK closing thread: " + be.Message);
            }
            catch (ThreadAbortException tae)
            {
                // On the .NET Framework an abort is raised again after this catch; the finally
                // block below still runs first.
                WallpaperException.DebugWrite("ChangerWorker: ABORTING thread" + tae.Message);
            }
            finally
            {
                WallpaperException.DebugWrite("ChangerWorker: I'm gone!");
                // Runs on a break, an abort or any other escaping exception, so Stopped always
                // ends up true once Run is left.
                this.SetStopped();
            }
        }
    }

    #endregion PrinovoWorker

    /// <summary>
    /// Helper class for setting the desktop wallpaper
    /// </summary>
    internal class WallpaperHelper
    {
        /// <summary>
        /// WallpaperStyle
        /// </summary>
        public enum WallpaperStyle : int
        {
            /// <summary>
            /// Tiled Style
            /// </summary>
            Tiled = 0,
            /// <summary>
            /// Centered Style
            /// </summary>
            Centered = 1,
            /// <summary>
            /// Stretched Style
            /// </summary>
            Stretched = 2
        }
        private const int SPI_GETDESKWALLPAPER = 0x73;
        private const int SPI_SETDESKWALLPAPER = 0x14;
        private const int SPIF_UPDATEINIFILE = 0x1;
        private const int SPIF_SENDWININICHANGE = 0x2;
        private const int SPI_SETDOUBLECLICKTIME = 0x20;
        /// <summary>
        /// Two file names are alternated so a new image is never written over the bitmap that is
        /// currently the wallpaper; see SetImageWallpaper.
        /// </summary>
        private const string PRINOVOWALLPAPERFILENAME = "PrinovoWallpaperFile01.bmp";
        private const string PRINOVOWALLPAPERFILENAME2 = "PrinovoWallpaperFile02.bmp";

        /// <summary>
        /// SystemParametersInfo
        /// </summary>
        /// <param name="uAction">uAction</param>
        /// <param name="uParam">uParam</param>
        /// <param name="lpvParam">lpvParam</param>
        /// <param name="fuWinIni">fuWinIni</param>
        /// <returns>int</returns>
        [DllImport("USER32.DLL", SetLastError = true)]
        static extern Int32 SystemParametersInfo(Int32 uAction, Int32 uParam, string lpvParam, Int32 fuWinIni);

        // define constants
        private const int WM_SETTINGCHANGE = 0x1A;
        /// <summary>
        /// Sending to this handle delivers the message to every top-level window.
        /// </summary>
        private const int HWND_BROADCAST = 0xffff;

        /// <summary>
        /// SendNotifyMessage
        /// </summary>
        /// <param name="hWnd">hWnd</param>
        /// <param name="Msg">Msg</param>
        /// <param name="wParam">wParam</param>
        /// <param name="lParam">lParam</param>
        /// <returns>bool</returns>
        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern bool SendNotifyMessage(IntPtr hWnd, UInt32 Msg, UIntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Method to set the wallpaper by filename using SystemParameterInfo.
        /// </summary>
        /// <param name="filename">filename</param>
        /// <param name="Style">Style</param>
        /// <returns>int</returns>
        public static int SetBitmapWallpaper(string filename, WallpaperStyle Style)
        {
            WallpaperException.DebugWrite("Changing Wallpaper using systemparameterinfot (for XP and Vista), file: " + filename);

            Int32 result = 0;

            // Windows XP for WideScreen

            RegistryKey key = Registry.CurrentUser.OpenSubKey("Control Panel\\Desktop", true);

            // The values are strings: Stretched writes style 2 and tile 0, Centered style 1 and
            // tile 0, Tiled style 1 and tile 1. They are written before SystemParametersInfo so
            // the style is in place when the new wallpaper is applied.
            switch (Style)
            {
                case WallpaperStyle.Stretched:
                    key.SetValue(@"WallpaperStyle", "2");
                    key.SetValue(@"TileWallpaper", "0");
                    break;
                case WallpaperStyle.Centered:
                    key.SetValue(@"WallpaperStyle", "1");
                    key.SetValue(@"TileWallpaper", "0");
                    break;
                case WallpaperStyle.Tiled:
                    key.SetValue(@"WallpaperStyle", "1");
                    key.SetValue(@"TileWallpaper", "1");
                    break;
            }
            key.Close();

            // SPIF_UPDATEINIFILE makes the change persist in the user profile; the Win32 result
            // (nonzero on success) is passed back unchanged to the caller.
            result = WallpaperHelper.SystemParametersInfo(WallpaperHelper.SPI_SETDESKWALLPAPER, 0, filename, WallpaperHelper.SPIF_UPDATEINIFILE);

            // Tells other windows the desktop wallpaper setting changed; SendNotifyMessage does
            // not wait for receivers, and its result is ignored.
            SendNotifyMessage((IntPtr)HWND_BROADCAST, WM_SETTINGCHANGE, (UIntPtr)SPI_SETDESKWALLPAPER, (IntPtr)0);

            return result;
        }

        /// <summary>
        /// Packs style and path into one object so both fit the single object parameter of
        /// ChangeWallpaperWithIActiveDesktop.
        /// </summary>
        private class ChangeWallpaperWithIActiveDesktop_data
        {
            public WallpaperStyle style;
            public string filename;
        }

        /// <summary>
        /// Uses the Active Desktop COM object: options are set, then the file, and nothing takes
        /// effect until ApplyChanges runs with the combined apply flags.
        /// </summary>
        private static void ChangeWallpaperWithIActiveDesktop(object o_data)
        {
            ChangeWallpaperWithIActiveDesktop_data data = (ChangeWallpaperWithIActiveDesktop_data)o_data;

            // IActiveDesktopP2 does NOT work under Windows Vista.
            // but both do work in Windows XP

            _win32.AD_APPLY_FLAGS AD_APPLY_ALL = _win32.AD_APPLY_FLAGS.AD_APPLY_HTMLGEN |
                                                 _win32.AD_APPLY_FLAGS.AD_APPLY_REFRESH |
                                                 _win32.AD_APPLY_FLAGS.AD_APPLY_ALL |
                                                 _win32.AD_APPLY_FLAGS.AD_APPLY_FORCE;

            string setwallpaper = data.filename;

            IActiveDesktop iad;
            ActiveDesktop ad = new ActiveDesktop();
            iad = ad as IActiveDesktop;

            _win32._tagWALLPAPEROPT wo = new _win32._tagWALLPAPEROPT();
            // The COM call expects dwSize to hold the size of the structure.
            wo.dwSize = Marshal.SizeOf(wo);
            switch (data.style)
            {
                case WallpaperStyle.Centered:
                    wo.dwStyle = (int)_win32.WALLPAPER_STYLE.WPSTYLE_CENTER;
                    break;
                case WallpaperStyle.Stretched:
                    wo.dwStyle = (int)_win32.WALLPAPER_STYLE.WPSTYLE_STRETCH;
                    break;
                case WallpaperStyle.Tiled:
                    wo.dwStyle = (int)_win32.WALLPAPER_STYLE.WPSTYLE_TILE;
                    break;
            }

            wo.dwStyle = (int)_win32.WALLPAPER_STYLE.WPSTYLE_CENTER;

            iad.SetWallpaperOptions(ref wo, 0);
            iad.SetWallpaper(setwallpaper, 0);
            iad.ApplyChanges((uint)AD_APPLY_ALL);
        }

        /// <summary>
        /// Saves the image as a bitmap under the local user application data folder, clears the
        /// current wallpaper and then sets the saved file, returning the SetBitmapWallpaper result.
        /// </summary>
        public static int SetImageWallpaper(System.Drawing.Image image, WallpaperStyle Style)
        {
            string oldwallpaper;
            using (RegistryKey controlPanel = Registry.CurrentUser.OpenSubKey("Control Panel"))
            using (RegistryKey desktop = controlPanel.OpenSubKey("Desktop"))
            {
                // Reads the current wallpaper path; if the value is missing it is null and simply
                // matches neither file name below.
                oldwallpaper = (string)desktop.GetValue("Wallpaper");
            }

            // If the current wallpaper is ...\PrinovoWallpaperFile01.bmp, the image goes to
            // ...\PrinovoWallpaperFile02.bmp; in every other case, including when 02 is current,
            // it goes to 01.
            string newwallpaper = System.Windows.Forms.Application.LocalUserAppDataPath + @"\" + PRINOVOWALLPAPERFILENAME;

            // A simple way to make sure that the current wallpaper are already flushed back.
            if (newwallpaper == oldwallpaper)
            {
                newwallpaper = System.Windows.Forms.Application.LocalUserAppDataPath + @"\" + PRINOVOWALLPAPERFILENAME2;
            }

            try
            {
                // Any earlier file of that name is deleted before the bitmap is saved there.
                if (File.Exists(newwallpaper))
                {
                    File.Delete(newwallpaper);
                }

                image.Save(newwallpaper, System.Drawing.Imaging.ImageFormat.Bmp);
            }
            catch (Exception ex)
            {
                WallpaperException.DebugWrite(ex);
                // If deleting or saving fails, each fallback writes a bitmap under a new unique
                // name; if this save fails too, the exception reaches the caller.
                newwallpaper = System.Windows.Forms.Application.LocalUserAppDataPath + @"\" + Guid.NewGuid().ToString() + ".bmp";
                image.Save(newwallpaper, System.Drawing.Imaging.ImageFormat.Bmp);
            }

            image = null;

            // Two full SetBitmapWallpaper passes run: first with an empty path, then with the new
            // file.
            RemoveWallpaper();

            return SetBitmapWallpaper(newwallpaper, Style);
        }

        /// <summary>
        /// Method to remove the current wallpaper
        /// </summary>
        /// <returns>int</returns>
        public static int RemoveWallpaper()
        {
            // An empty path to SPI_SETDESKWALLPAPER removes the wallpaper; Centered style values
            // are written to the registry on the way.
            return SetBitmapWallpaper("", WallpaperStyle.Centered);
        }
    }
    #region SelectorWorker

    /// <summary>
    /// A SelectorWorker class, it is one of the most important class in the whole application.
    /// </summary>
    public class SelectorWorker
    {
        /// <summary>
        /// Delegate to show an alert in the systemtray.
        /// </summary>
        /// <param name="timeout">timeout</param>
        /// <param name="tipText">tipText</param>
        /// <param name="tipIcon">tipIcon</param>
        public delegate void DelegateShowBalloonTip(int timeout, string tipText, System.Windows.Forms.ToolTipIcon tipIcon);

        /// <summary>
        /// Same stop mechanics as ChangerWorker: Stop sets stopping, Run's finally sets stopped,
        /// both under stopLock.
        /// </summary>
        private readonly object stopLock = new object();
        private bool stopping;
        private bool stopped;

        /// <summary>
        /// TheThread
        /// </summary>
        public Thread TheThread;

        /// <summary>
        /// ShowBalloonTip
        /// </summary>
        public DelegateShowBalloonTip ShowBalloonTip;

        /// <summary>
        /// The only instance of the SelectionFile - database is stored here.
        /// </summary>
        public PrinovoWallpaperSelectionFile SelectionFile;

        /// <summary>
        /// Instance of the filelist - This is the persistent instance
        /// </summary>
        public PrinovoWallpaperFileList FileList;

        /// <summary>
        /// How often the file lists should be refreshed.
        /// </summary>
        public int FileListRefresh;

        /// <summary>
        /// Will run the file update procedure when the current long sleep is completed
        /// </summary>
        private bool RunNowFlag;

        /// <summary>
        /// Gets a value indicating whether Stopping
        /// </summary>
        public bool Stopping
        {
            get
            {
                bool temp;
                lock (stopLock)
                {
                    temp = stopping;
                }

                return temp;
            }
        }

        /// <summary>
        /// Gets a value indicating whether Stopped
        /// </summary>
        public bool Stopped
        {
            get
            {
                bool temp;
                lock (stopLock)
                {
                    temp = stopped;
                }

                return temp;
            }
        }

        /// <summary>
        /// Stop will set the 'Stopping' variable (that the Thread 'listen' on).
        /// </summary>
        public void Stop()
        {
            // The wait loop sees this within about 2 seconds; during a scan, the Stopping checks
            // in GenerateFileList and AddDirectory end it early.
            lock (stopLock)
            {
                stopping = true;
            }
        }

        private void SetStopped()
        {
            lock (stopLock)
            {
                stopped = true;
            }
        }

        /// <summary>
        /// The 'Hearbeat' class, is not really a heartbeat :)
        /// </summary>
        public void Start()
        {
            // SelectionFile, FileList, FileListRefresh and ShowBalloonTip must all be set before
            // this, since Run and the scan use every one of them.
            this.TheThread = new Thread(this.Run);
            this.TheThread.Name = "SelectorWorker";
            this.TheThread.Start();
        }

        private void Run()
        {
            try
            {
                while (true)
                {
                    // Waits FileListRefresh minutes in 2-second steps: the default 120 gives
                    // 120*60/2 = 3600 steps, 7200 seconds. Integer division drops half steps, and
                    // a value of 0 or less skips the wait.
                    for (int l = 0; l < this.FileListRefresh * 60 / 2; l++)
                    {
                        // Fires on the last step of each 180-step block (l = 179, 359, ...), every
                        // 6 minutes; with FileListRefresh below 6, l never reaches 179, so no
                        // empty-list warning is ever shown.
                        if (((l % (6 * 60 / 2)) == 179))
                        {
                            GC.Collect();
                            if (this.SelectionFile.Selection.Length == 0)
                            {
                                // The delegate is invoked on this worker thread, not on the thread
                                // that assigned it.
                                this.ShowBalloonTip(5, "Prinovo have no objects in selection list. Please use context menu -> 'manage selection list' to add one", System.Windows.Forms.ToolTipIcon.Warning);
                            }
                        }

                        Thread.Sleep(2000);  // Cancel really fast

                        // RunNow is seen within about 2 seconds and wins over stopping in the same
                        // step; the stop is then caught after the scan.
                        if (this.RunNowFlag)
                        {
                            break;
                        }
                        else if (this.stopping)
                        {
                            throw new BreakException();
                        }
                    }

                    // Cleared before the scan, so a RunNow that arrives during the scan starts
                    // another scan after the first 2-second step of the next wait.
                    this.RunNowFlag = false;

                    this.GenerateFileList();

                    GC.Collect();

                    // A stop during the scan, or with no wait at all (FileListRefresh 0 or less),
                    // ends the thread here.
                    if (this.stopping)
                    {
                        throw new BreakException();
                    }
                }
            }
            catch (BreakException be)
            {
                WallpaperException.DebugWrite("SelectorWorker: USER BREAK closing thread: " + be.Message);
            }
            catch (ThreadAbortException)
            {
                WallpaperException.DebugWrite("SelectorWorker: ABORTING thread");
            }
            finally
            {
                WallpaperException.DebugWrite("SelectorWorker: I'm gone!");
                this.SetStopped();
            }
        }

        /// <summary>
        /// This part will crawl all the files given in the source, and generate a list with random files.
        /// </summary>
        private void GenerateFileList()
        {
            // Builds a new list from a copy of the selection, directories first and explicit files
            // second, and commits it through UpdateFileList. A BreakException drops the new list
            // and leaves FileList as it was; other errors are logged.
            List<PrinovoWallpaperFileListFile> NewFileList = new List<PrinovoWallpaperFileListFile>();

            try
            {
                // make a copy and release immideatly since we are using disk which hangs everything (?)
                PrinovoWallpaperSelectionFile SelectionFile_copy;

                // The lock is held only while copying, so the slow disk scan never blocks other
                // users of SelectionFile.
                using (DdMonitor.Lock(this.SelectionFile))
                {
                    SelectionFile_copy = this.SelectionFile.Copy();
                }

                foreach (PrinovoWallpaperSelectionFileSelection selection_directory in SelectionFile_copy.Selection)
                {
                    try
                    {
                        // An included directory with the System attribute is scanned even when
                        // hidden; a plain hidden one is skipped. A non-hidden directory passes
                        // both this test and the one below, so it is scanned twice, and AddFile's
                        // duplicate check keeps each path once.
                        if ((!selection_directory.IsFile) && (selection_directory.Include))
                        {
                            // A missing or unreadable path throws here; the catch below logs it
                            // and moves on to the next entry.
                            FileAttributes fa = File.GetAttributes(selection_directory.Value);
                            if ((fa & FileAttributes.System) == FileAttributes.System)
                            {
                                this.AddDirectory(ref NewFileList, ref SelectionFile_copy, selection_directory.Value);
                            }
                            else if ((fa & FileAttributes.Hidden) != FileAttributes.Hidden)
                            {
                                this.AddDirectory(ref NewFileList, ref SelectionFile_copy, selection_directory.Value);
                            }
                        }

                        if ((!selection_directory.IsFile) && (selection_directory.Include))
                        {
                            FileAttributes fa = File.GetAttributes(selection_directory.Value);
                            if ((fa & FileAttributes.Hidden) != FileAttributes.Hidden)
                            {
                                this.AddDirectory(ref NewFileList, ref SelectionFile_copy, selection_directory.Value);
                            }
                        }
                    }
                    catch (BreakException be)
                    {
                        // A stop ends the whole scan, so no partial list is committed.
                        throw be;
                    }
                    catch (Exception ex)
                    {
                        WallpaperException.DebugWrite(ex, "EXCEPTION in 'ADD DIRECTORIES' part");
                    }
                }

                // Explicit files come after directories, so a file already found in a scanned
                // folder is not added again. These files are added without checking the
                // excluded-file entries.
                foreach (PrinovoWallpaperSelectionFileSelection selection_file in SelectionFile_copy.Selection)
                {
                    try
                    {
                        if ((selection_file.IsFile) && (selection_file.Include))
                        {
                            FileAttributes fa = File.GetAttributes(selection_file.Value);
                            if ((fa & FileAttributes.Hidden) != FileAttributes.Hidden)
                            {
                                this.AddFile(ref NewFileList, selection_file.Value);
                            }
                        }

                        // Checked after each explicit entry, so a stop skips the rest and the
                        // commit.
                        if (this.Stopping)
                        {
                            throw new BreakException();
                        }
                    }
                    catch (BreakException be)
                    {
                        throw be;
                    }
                    catch (Exception ex)
                    {
                        WallpaperException.DebugWrite(ex, "EXCEPTION in 'ADD EXPLICIT FILES' part");
                    }
                }

                // update filelist
                this.UpdateFileList(NewFileList);
            }
            catch (BreakException be)
            {
                WallpaperException.DebugWrite(be, "USER BREAK, IGNORE THIS MESSAGE");
            }
            catch (Exception ex)
            {
                WallpaperException.DebugWrite(ex);
            }
        }

        /// <summary>
        /// RunNow
        /// </summary>
        public void RunNow()
        {
            this.RunNowFlag = true;
        }

        /// <summary>
        /// Depth-first: subdirectories first, then this directory's files. A subdirectory is
        /// skipped if it matches an excluded directory entry, is hidden, or its attributes can't be
        /// read. A failure listing subdirectories is logged and the file part still runs.
        /// </summary>
        private void AddDirectory(ref List<PrinovoWallpaperFileListFile> NewFileList, ref PrinovoWallpaperSelectionFile SelectionFile_copy, string CurrentDirectory)
        {
            bool add;

            // Checking subdirectories
            try
            {

                foreach (string subdir in Directory.GetDirectories(CurrentDirectory))
                {

                    add = true;

                    foreach (PrinovoWallpaperSelectionFileSelection selection_dir in SelectionFile_copy.Selection)
                    {
                        string subdir_endingfixed = subdir;

                        // Example: an exclude entry "C:\Pics\Old\" and subdir "C:\Pics\Old": a
                        // backslash is appended so the case-insensitive comparison matches. The
                        // copy is reset for each entry.
                        if ((!selection_dir.IsFile) && (!selection_dir.Include))
                        {
                            if (selection_dir.Value.EndsWith("\\")) { subdir_endingfixed = subdir + @"\"; }
                            if ((!selection_dir.IsFile) && (!selection_dir.Include) && (string.Compare(selection_dir.Value, subdir_endingfixed, true) == 0))
                            {
                                add = false;
                            }
                        }
                    }

                    try
                    {
                        FileAttributes fa = File.GetAttributes(subdir);
                        if ((fa & FileAttributes.Hidden) == FileAttributes.Hidden)
                        {
                            add = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        WallpaperException.DebugWrite(ex, "EXCEPTION in GetFileAttributes UNDER subdirectories PART");
                        add = false;
                    }

                    if (add)
                    {
                        this.AddDirectory(ref NewFileList, ref SelectionFile_copy, subdir);
                    }
                }
            }
            catch (BreakException be)
            {
                // A stop inside a subfolder ends the scan of this folder too.
                throw be;
            }
            catch (Exception ex)
            {
                WallpaperException.DebugWrite(ex, "EXCEPTION in 'SUBDIRECTORY' PART");
            }

            // Checking files
            try
            {

                // All files are listed and then filtered by extension; lower-casing both sides
                // makes the test case-insensitive, and a file is also dropped when it matches an
                // excluded file entry or is hidden.
                foreach (string file in Directory.GetFiles(CurrentDirectory, "*.*"))
                {
                    foreach (string ext in ImageLoader.SupportedExtensions)
                    {
                        if ((file.ToLower().EndsWith(ext.ToLower())))
                        {
                            add = true;
                            foreach (PrinovoWallpaperSelectionFileSelection selection_file in SelectionFile_copy.Selection)
                            {
                                if ((selection_file.IsFile) && (!selection_file.Include) && (string.Compare(selection_file.Value, file, true) == 0))
                                {
                                    add = false;
                                }
                            }

                            try
                            {
                                FileAttributes fa = File.GetAttributes(file);
                                if ((fa & FileAttributes.Hidden) == FileAttributes.Hidden)
                                {
                                    add = false;
                                }
                            }
                            catch (Exception ex)
                            {
                                WallpaperException.DebugWrite(ex, "EXCEPTION in GetFileAttributes UNDER Files part");
                                add = false;
                            }

                            if (add)
                            {
                                this.AddFile(ref NewFileList, file);
                            }
                        }
                    }

                    // Checked after each file so large folders stop promptly; the BreakException
                    // is rethrown by every recursion level up to GenerateFileList.
                    if (this.Stopping)
                    {
                        throw new BreakException();
                    }
                }
            }
            catch (BreakException be)
            {
                throw be;
            }
            catch (Exception ex)
            {
                WallpaperException.DebugWrite(ex, "EXCEPTION in 'FILES' PART");
            }
        }

        /// <summary>
        /// Linear case-insensitive search, so a scan costs O(n²) comparisons; the 50 ms pause after
        /// each new file means 1,000 new files take at least 50 seconds.
        /// </summary>
        private void AddFile(ref List<PrinovoWallpaperFileListFile> NewFileList, string File)
        {
            foreach (PrinovoWallpaperFileListFile file in NewFileList)
            {
                if (string.Compare(file.Value, File, true) == 0) { return; }
            }

            PrinovoWallpaperFileListFile newfile = new PrinovoWallpaperFileListFile();
            newfile.Value = File;
            NewFileList.Add(newfile);
            Thread.Sleep(50);
            return;
        }

        /// <summary>
        /// Under the lock on FileList, builds a fresh array from the new list and replaces
        /// FileList.File in one assignment. Files still present keep their flag and showcounter,
        /// new ones start at false and 0, and files no longer found are dropped.
        /// </summary>
        private void UpdateFileList(List<PrinovoWallpaperFileListFile> NewList)
        {
            using (DdMonitor.Lock(this.FileList))
            {
                PrinovoWallpaperFileListFile[] arr = new PrinovoWallpaperFileListFile[NewList.Count];
                int i = 0;
                foreach (PrinovoWallpaperFileListFile newentry in NewList)
                {
                    newentry.flag = false;
                    newentry.showcounter = 0;

                    if (FileList.File != null)
                    {
                        foreach (PrinovoWallpaperFileListFile oldentry in FileList.File)
                        {
                            // Ordinal, case-sensitive match, unlike AddFile: a path whose letter
                            // case changed starts over at false and 0.
                            if (oldentry.Value == newentry.Value)
                            {
                                newentry.flag = oldentry.flag;
                                newentry.showcounter = oldentry.showcounter;
                                break;
                            }
                        }
                    }

                    // Entries are copied into new objects, so the stored array shares no objects
                    // with NewList.
                    arr[i] = new PrinovoWallpaperFileListFile();
                    arr[i].Value = newentry.Value;
                    arr[i].flag = newentry.flag;
                    arr[i].showcounter = newentry.showcounter;
                    i++;
                }
                FileList.File = arr;
            }
            
        }
    }

    #endregion SelectorWorker
}
