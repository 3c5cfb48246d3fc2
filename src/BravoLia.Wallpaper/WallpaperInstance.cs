/*
 * Runs the app as a hidden form whose only visible surface is a tray icon with a context menu, and
 * drives wallpaper changes from there. The constructor loads settings and the saved lists, builds
 * the menus, and starts two background workers: SelectorWorker owns the selection and file lists,
 * and ChangerWorker is given this form. Picking a picture goes ChangeNow → ShowWallpaper(verbose,
 * file) → Last100.Add → ShowWallpaper → ShowWallpaperInternal, which asks the active changer for a
 * bitmap and sets it. FileList is read and written under DdMonitor.Lock on the FileList object,
 * which ChangeNow and ShowWallpaperInternal both take. Exit stops the workers before SaveState
 * writes every file and the settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using Microsoft.Win32;

using BravoLia.Wallpaper.Common;
using BravoLia.Wallpaper.Changers;
using BravoLia.Wallpaper.Properties;
using BravoLia.Common.VersionManagement;

namespace BravoLia.Wallpaper
{
    /// <summary>
    /// Tray-resident form that owns the menus, the list of changers, and both worker threads; most
    /// menu handlers disable related items through UpdateUI while their dialog is open and
    /// re-enable everything afterwards.
    /// </summary>
    public class WallpaperInstance : Form, IWallpaperInstance
    {
        // UI
        private System.Windows.Forms.NotifyIcon NotifyIcon;

        // Resources

        ComponentResourceManager Resources;

        // State

        bool bPrinovoIsChanging;

        // Changer

        IChanger[] changers;

        // Worker threads

        public SelectorWorker SelectorWorker;
        /// <summary>
        /// Both workers are public and are built and started in the constructor; Exit stops and
        /// joins them.
        /// </summary>
        public ChangerWorker ChangerWorker;

        // Settings

        public Last100 Last100;

        /// <summary>
        /// Static, so every instance and any other code reaching WallpaperInstance.Settings shares
        /// one settings object; it is reassigned each time the constructor runs.
        /// </summary>
        public static Properties.Settings Settings;

        /// *** MAIN FORM UI -- START        
        private ContextMenuStrip NotifyContextMenu;				

        /// **** DISABLED MAIN FORM UI - START
        private ContextMenuStrip ContextMenuDisabled;
        /// <summary>
        /// Menu_Enable ("Hide") and Menu_Enable_2ndmenu ("Show") both call OnMenu_Enable;
        /// UpdateNotifyIcon decides which of the two menus the tray shows.
        /// </summary>
        private ToolStripMenuItem Menu_Enable;
        private ToolStripMenuItem Menu_Enable_2ndmenu;
        private ToolStripMenuItem Menu_Exit_2ndmenu;
        private ToolStripMenuItem Menu_EnableScheduler;
        private ToolStripMenuItem Menu_CurrentWallpaper;
        private ToolStripMenuItem Menu_Random;
        private ToolStripMenuItem Menu_ChangeNow;
        private ToolStripMenuItem Menu_Exit;
        private ToolStripMenuItem Menu_Help;
        private ToolStripMenuItem Menu_About;
        private ToolStripMenuItem Menu_Feedback;
        private ToolStripMenuItem Menu_Last10;
        private ToolStripMenuItem Menu_Options;
        private ToolStripMenuItem Menu_CurrentLayoutSettings;
        private ToolStripMenuItem Menu_ChangeLayout;
        private ToolStripMenuItem Menu_AddWholeDirectory;
        private ToolStripMenuItem Menu_ManageSelectionList;
        private System.Windows.Forms.ToolStripMenuItem Menu_NewVersionNotifier;
        /// **** DISABLED MAIN FORM UI - END

        /// *** MAIN FORM UI -- END

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Built only in InitializeComponent and never attached to anything in this class.
        /// </summary>
        private ContextMenuStrip contextMenuStripFake1;
        /// <summary>
        /// Watches the installer command folder; OnCommand reacts to the files it reports.
        /// </summary>
        private System.IO.FileSystemWatcher CommandWatcher;
        /// <summary>
        /// Handles returned by RegisterPowerSettingNotification, kept so
        /// UnregisterForPowerNotifications can release each of the four.
        /// </summary>
        private IntPtr hPowerSrc;
        private IntPtr hBattCapacity;
        private IntPtr hMonitorOn;
        private IntPtr hPowerScheme;

        /// <summary>
        /// Windows power broadcast message id, checked in WndProc.
        /// </summary>
        private const int WM_POWERBROADCAST = 0x0218;
        /// <summary>
        /// wParam value of WM_POWERBROADCAST that means the system resumed from suspend;
        /// OnPowerBroadcast restarts the process on it.
        /// </summary>
        private const int PBT_APMRESUMESUSPEND = 0x0007;

        #region Init
        /// <summary>
        /// Order matters here: settings must exist before the changers, menus and workers that read
        /// them, BuildContextMenu must run before UpdateUI touches the menu items, and the workers
        /// are started before the wizard so IndexNow can ask SelectorWorker to reload.
        /// </summary>
        public WallpaperInstance()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Only Test_ChangeWallpaper sets this to true, and only for the length of its call.
            bPrinovoIsChanging = false;
            this.Resources = new ComponentResourceManager(typeof(WallpaperResource));

            // An empty path setting is filled with a default under the per-user app data folder;
            // for example an empty FileList becomes LocalUserAppDataPath + "\FileList.xml". The
            // same three defaults are later used by SaveState.
            Settings = new BravoLia.Wallpaper.Properties.Settings();
            try
            {
                if (Settings.SelectionFile == "")
                {
                    Settings.SelectionFile = Application.LocalUserAppDataPath + "\\" + "Selection.xml";
                }
                if (Settings.FileList == "")
                {
                    Settings.FileList = Application.LocalUserAppDataPath + "\\" + "FileList.xml";
                }
                if (Settings.Last100 == "")
                {
                    Settings.Last100 = Application.LocalUserAppDataPath + "\\" + "Last100.xml";
                }
            }
            catch
            {                
                // Any failure while reading the settings shows a message box, logs, and then
                // aborts construction by throwing.
                System.Windows.Forms.MessageBox.Show("Error Reading user.config - Closing app");

                WallpaperException.DebugWrite("Error Reading user.config - Resetting");

                // throw to prevent user.config from being overwritten with corrupted info in Exit. 
                throw new Exception("Error Reading User Config");
            }            

            // Prepare Last 100 (just for the user interface, no need to synchronize these ones)
            this.Last100 = Last100.Load(Settings.Last100);

            // Prepare changers
            changers = new IChanger[2];
            // Index order is fixed: Settings.ActiveChanger selects by position, so 0 is the
            // centered changer and 1 the full screen one.
            changers[0] = new CenterChanger();
            changers[1] = new FullScreenChanger();

            // Guards a stored index that no longer fits: with two changers a saved value of 2 or 5
            // is reset to 0.
            if (Settings.ActiveChanger >= changers.Length)
            {
                Settings.ActiveChanger = 0;
            }

            // Prepare system UI
            BuildContextMenu();

            // The icon is parented to the designer container, so it is disposed with the form's
            // components.
            NotifyIcon = new System.Windows.Forms.NotifyIcon(components);
            NotifyIcon.Visible = true;
            NotifyIcon.Text = "";
            NotifyIcon.DoubleClick += new EventHandler(this.OnMenu_DoubleClick);
            NotifyIcon.MouseClick += new MouseEventHandler(NotifyIcon_MouseClick);

            // Prepare Selector Worker
            this.SelectorWorker = new BravoLia.Wallpaper.SelectorWorker();
            // Lets the worker raise balloon tips; ThreadSafeShowBalloonTip marshals them onto the
            // UI thread.
            SelectorWorker.ShowBalloonTip = new SelectorWorker.DelegateShowBalloonTip(this.ThreadSafeShowBalloonTip);
            SelectorWorker.FileListRefresh = Settings.FileListReloadInterval;
            // The saved selection and file lists are handed to the worker before Start, so it
            // begins from the state SaveState last wrote.
            SelectorWorker.SelectionFile = PrinovoWallpaperSelectionFile.Load(Settings.SelectionFile);
            SelectorWorker.FileList = PrinovoWallpaperFileList.Load(Settings.FileList);
            SelectorWorker.Start();

            // Prepare Changer Worker
            ChangerWorker = new BravoLia.Wallpaper.ChangerWorker();
            ChangerWorker.wi = this;
            ChangerWorker.Start();

            #region show UI

            // Sets the tray icon, tooltip text and menu before any wizard dialog shows.
            UpdateUI();

            // First-run path: the wizard's choices overwrite the changer, the interval and the
            // worker's selection list, the flag is cleared so it does not appear next time, and
            // IndexNow asks the worker to rebuild the file list from the new selection.
            if (Settings.ShowWizard)
            {
                StartWizard wiz = new StartWizard(changers);
                wiz.ShowDialog(this);
                wiz.Refresh();

                // Assign new values
                Settings.ActiveChanger = wiz.output.SelectedChanger;
                Settings.ChangeInterval = wiz.output.SelectedInterval;

                SelectorWorker.SelectionFile = wiz.output.Selection;
                
                Settings.ShowWizard = false;

                IndexNow();
            }            

            #endregion

            // User logging off or shutting down - FLUSH STATE
            SystemEvents.SessionEnding +=new SessionEndingEventHandler(SystemEvents_SessionEnding);

            // The uninstaller leaves its commands in CommandFolder for this instance to find.
            System.IO.Directory.CreateDirectory(WallpaperInstallerClass.CommandFolder);
            // Only files matching CommandExtension in CommandFolder raise Created; the folder is
            // created first so the watcher has a directory to watch.
            CommandWatcher = new System.IO.FileSystemWatcher(WallpaperInstallerClass.CommandFolder, WallpaperInstallerClass.CommandExtension);
            // Raises the Created events on this form's UI thread, so OnCommand can call Close
            // directly.
            CommandWatcher.SynchronizingObject = this;
            CommandWatcher.Created += new System.IO.FileSystemEventHandler(OnCommand);
            CommandWatcher.EnableRaisingEvents = true;

            // Change wallpaper now if required
            if (Settings.ActiveScheduler && Settings.ChangeInterval < 0)
            {
                // With the scheduler active and a negative ChangeInterval, one change is made at
                // startup with no wait dialog (verbose false).
                ChangeNow(false);
            }

            // Subscribe for Power Settings Changes
            this.RegisterForPowerNotifications();
        }


        /// <summary>
        /// Empty handler; OnMenu_DoubleClick also calls it with null event args.
        /// </summary>
        void NotifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// KillCommand closes the program as Exit does.
        /// </summary>
        void OnCommand(object sender, System.IO.FileSystemEventArgs e)
        {
            // The command name is compared after removing leading backslashes, so a KillCommand of
            // "\kill.cmd" matches a created file named "kill.cmd".
            if (e.Name == WallpaperInstallerClass.KillCommand.TrimStart('\\'))
            {
                // The command file is removed before closing so it does not stay in the folder
                // after this instance exits.
                System.IO.File.Delete(e.FullPath);
                // Close leads to WallpaperInstance_FormClosed, which runs Exit and kills the
                // process.
                this.Close();
            }
        }

        #endregion

        #region WallpaperChanges

        /// <summary>
        /// Returns a thumbnail sized to the "Current wallpaper" menu item, or null on any failure;
        /// the full image is disposed before returning, and the thumbnail is owned by the caller.
        /// </summary>
        Image GetTumbnailImageFromFile(string filename)
        {
            try
            {
                using (Image image = Image.FromFile(filename))
                {
                    return image.GetThumbnailImage(
                    Menu_CurrentWallpaper.Width, Menu_CurrentWallpaper.Height, null, IntPtr.Zero);
                }
            }
            catch (Exception e)
            {
                // Replaced only so the log line shows "(null)" for a missing name.
                if (filename == null)
                {
                    filename = "(null)";
                }
                WallpaperException.DebugWrite(e, "FILENAME: " + filename);

                return null;
            }
        }
        
        /// <summary>
        /// Tries up to Settings.MaxRetry pictures and shows the first that opens and is at least
        /// MinimumWidthHeight on both sides. Each pick flags its file, so a rejected file is not
        /// offered again until ReFlag clears the flags. Example: with MinimumWidthHeight 800 a
        /// 1024x768 picture fails on height. With MaxRetry 0 the loop never runs and nothing is
        /// shown.
        /// </summary>
        public void ChangeNow(bool verbose)
        {
            string file = null;
            
            // Retry x times to avoid possible exceptions
            for (int i = 0; i < Settings.MaxRetry; i++)
            {
                // The refill and the pick happen under one lock on FileList so they see the same
                // flags; the lock is released before the file is opened.
                using (DdMonitor.Lock(SelectorWorker.FileList))
                {
                    // Runs before each pick so that once every entry is flagged the cycle restarts
                    // and the pick below finds an entry again.
                    ReFlagWallpaperFileListIfRequired(ref SelectorWorker.FileList);

                    if (Settings.Randomize == false)
                    {
                        file = GetNextWallpaperFile(SelectorWorker.FileList);
                    }
                    else
                    {
                        file = GetNextWallpaperFileRandom(SelectorWorker.FileList);
                    }
                }

                try
                {
                    // The image is opened only to read its size and is disposed at once;
                    // ShowWallpaperInternal gets the picture again through the changer.
                    using (Image image = Image.FromFile(file))
                    {
                        if (
                            image.Width >= Settings.MinimumWidthHeight &&
                            image.Height >= Settings.MinimumWidthHeight
                            )
                        {
                            break; // break and show the image!
                        }
                    }
                    // Too small: not shown, even when it is the last try.
                    file = null;
                }
                catch (Exception e)
                {
                    WallpaperException.DebugWrite(e);
                    file = null;
                }
            }

            // Null after the loop means the last attempt threw or was too small; nothing is shown
            // then.
            if (file != null)
            {
                // Adds the file to Last100 and then shows it; verbose true from the menu shows a
                // wait dialog and does the work on another thread.
                ShowWallpaper(verbose, file);
            }
        }

        /// <summary>
        /// Sets a 160x90 yellow-bordered test bitmap as wallpaper. bPrinovoIsChanging is true only
        /// while the call runs.
        /// </summary>
        public void Test_ChangeWallpaper()
        {
            // 160x90 bitmap with a 3-pixel yellow rectangle inside its edges.
            System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(160, 90);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp);
            g.DrawRectangle(new System.Drawing.Pen(System.Drawing.Color.Yellow, 3f), 0, 0, bmp.Width - 1, bmp.Height - 1);

            // Set around the call so bPrinovoIsChanging is true exactly while SetImageWallpaper
            // runs.
            bPrinovoIsChanging = true;
            BravoLia.Wallpaper.WallpaperHelper.SetImageWallpaper(bmp, WallpaperHelper.WallpaperStyle.Centered);
            bPrinovoIsChanging = false;
        }

        #endregion


        #region FilesOperations
        /// <summary>
        /// A flag marks a file already shown in the current cycle. When no entry is unflagged,
        /// every flag is cleared. Example: three entries all true become all false, and the next
        /// pick starts over. An empty list has nothing to clear and stays empty.
        /// </summary>
        void ReFlagWallpaperFileListIfRequired(ref PrinovoWallpaperFileList filelist)
        {
            bool anyunflagged = false;
            foreach (PrinovoWallpaperFileListFile item in filelist.File)
            {
                if (item.flag == false)
                {
                    anyunflagged = true;
                    break;
                }
            }
            if (anyunflagged == false)
            {
                foreach (PrinovoWallpaperFileListFile item in filelist.File)
                {
                    item.flag = false;
                }
            }
        }

        /// <summary>
        /// Sequential pick: returns the first unflagged entry in list order and flags it. It
        /// returns null only when no entry is unflagged, which after ReFlag means the list is
        /// empty.
        /// </summary>
        string GetNextWallpaperFile(PrinovoWallpaperFileList filelist)
        {
            foreach (PrinovoWallpaperFileListFile item in filelist.File)
            {
                if (item.flag == false)
                {
                    item.flag = true;

                    return item.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Random pick among unflagged entries in two passes: count them, then walk again to the
        /// chosen position. Example: flags [T,F,T,F,F] give size 3; if Next(3) is 2, the third
        /// unflagged entry (index 4) is flagged and returned.
        /// </summary>
        string GetNextWallpaperFileRandom(PrinovoWallpaperFileList filelist)
        {
            // Get TOTAL not shown

            int size = 0;
            foreach (PrinovoWallpaperFileListFile item in filelist.File)
            {
                if (item.flag == false)
                {
                    size++;
                }
            }

            // return a random not shown

            Random random = new Random();
            // Next(size) gives 0..size-1; for size 0 it gives 0, no entry matches, and null is
            // returned.
            int nextrandom = random.Next(size);

            int counter = 0;
            foreach (PrinovoWallpaperFileListFile item in filelist.File)
            {
                if (item.flag == false)
                {
                    if (counter == nextrandom)
                    {
                        item.flag = true;
                        return item.Value;
                    }
                    else
                    {
                        counter++;
                    }
                }
            }
            return null;
        }

        #endregion

        #region ShowUI

        private void OnMenu_Exit(Object o, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// While the browser is open the selection-related items are disabled; an OK result means
        /// the selection may have changed, so the list is reindexed.
        /// </summary>
        private void OnMenu_Last100(Object o, System.EventArgs e)
        {
            UpdateUI(ContextMenuSelectedItem.Menu_Last10);

            ImageBrowserDlg br = new ImageBrowserDlg("What I saw", Last100.Wallpaper, this);
            if (br.ShowDialog(this) == DialogResult.OK)
            {
                IndexNow();
            }

            UpdateUI();
        }

        private void OnMenu_ChangeNow(Object o, System.EventArgs e)
        {
            UpdateUI(ContextMenuSelectedItem.Menu_ChangeNow);

            ChangeNow(true);

            UpdateUI();
        }

        /// <summary>
        /// Adds the chosen folder as an included directory entry under the selection list lock,
        /// then asks the worker to reindex so its files enter FileList.
        /// </summary>
        private void OnMenu_AddDirectory(Object o, System.EventArgs e)
        {
            UpdateUI(ContextMenuSelectedItem.Menu_AddWholeDirectory);

            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.ShowNewFolderButton = true;
            fbd.Description = "Please select a folder to include";

            if (fbd.ShowDialog(this) == DialogResult.OK)
            {
                PrinovoWallpaperSelectionFileSelection selection = new PrinovoWallpaperSelectionFileSelection();
                selection.Value = fbd.SelectedPath;
                selection.Include = true;
                selection.IsFile = false;

                using (DdMonitor.Lock(SelectorWorker.SelectionFile))
                {
                    SelectorWorker.SelectionFile.Add(selection);
                }
                
                IndexNow();
            }

            UpdateUI();
        }

        private void OnMenu_CurrentWallpaperInformation(Object o, System.EventArgs e)
        {
            // Index 0 of Last100 is the picture most recently shown; with no history there is
            // nothing to show.
            if (Last100.Wallpaper != null && Last100.Wallpaper.Length > 0)
            {
                ShowMoreInformation(Last100.Wallpaper[0].Value);
            }
        }

        /// <summary>
        /// Only flips the setting; the next ChangeNow uses it to choose sequential or random
        /// picking.
        /// </summary>
        private void OnMenu_Random(Object o, System.EventArgs e)
        {
            Settings.Randomize = !Settings.Randomize;
            UpdateUI();
        }

        private void OnMenu_EnableScheduler(Object o, System.EventArgs e)
        {           
            Settings.ActiveScheduler = !Settings.ActiveScheduler;
            UpdateUI();
        }
        
        /// <summary>
        /// Toggles between shown and hidden and re-applies at once: when enabled the active changer
        /// redraws the newest Last100 entry, when disabled the courtesy background is set. UpdateUI
        /// then swaps the tray menu.
        /// </summary>
        private void OnMenu_Enable(Object o, System.EventArgs e)
        {
            Settings.ActivePrinovoWallpaper = !Settings.ActivePrinovoWallpaper;

            // Show
            ShowWallpaper(true);

            UpdateUI();
        }
                
        /// <summary>
        /// Applies the configured double-click action, then saves state, hides the icon, starts a
        /// new process of this executable with "/nosplash /nocheck", exits, and kills the current
        /// process.
        /// </summary>
        private void OnMenu_DoubleClick(Object o, System.EventArgs e)
        {
            NotifyIcon_MouseClick(o, null);

            // Execute double click action
            switch (Settings.DoubleClickBehavior)
            {
                // When enabled, changes only if ChangeInterval is not -1; when disabled, the
                // double click enables instead.
                case DoubleClickBehavior.DCB_CHANGENOW:
                    if (Settings.ActivePrinovoWallpaper)
                    {
                        if (Settings.ChangeInterval != -1)
                        {
                            this.OnMenu_ChangeNow(o, e);
                        }
                    }
                    else
                    {
                        this.OnMenu_Enable(o, e);
                    }
                    break;
                case DoubleClickBehavior.DCB_ENABLE:
                    this.OnMenu_Enable(o, e);
                    break;
                default:
                    break;
            }

            // Saved before restarting so the new process loads the lists and settings this one
            // just changed.
            this.SaveState();
            this.NotifyIcon.Visible = false;

            // Restart app
            Process.Start(Application.ExecutablePath, "/nosplash /nocheck");
            this.Exit();
            Process.GetCurrentProcess().Kill();
        }

        /// <summary>
        /// Builds both tray menus: the full menu used while enabled and the two-item Show/Exit menu
        /// used while hidden. The version item, when present, is added before the AddRange, so it
        /// sits at the top.
        /// </summary>
        private void BuildContextMenu()
        {
            this.NotifyContextMenu = new ContextMenuStrip(components);

            Menu_Enable = new ToolStripMenuItem(
                "Hide", null, new System.EventHandler(this.OnMenu_Enable));
            Menu_EnableScheduler = new ToolStripMenuItem(
                "Pause", null, new System.EventHandler(this.OnMenu_EnableScheduler));
            Menu_CurrentWallpaper = new ToolStripMenuItem(
                "Current wallpaper...", null, new System.EventHandler(this.OnMenu_CurrentWallpaperInformation));
            Menu_Random = new ToolStripMenuItem(
                "Shuffle", null, new System.EventHandler(this.OnMenu_Random));
            Menu_ChangeNow = new ToolStripMenuItem(
                "Change Now", null, new System.EventHandler(this.OnMenu_ChangeNow));
            Menu_About = new ToolStripMenuItem(
                "About...", null, new System.EventHandler(this.OnMenu_About));
            Menu_Exit = new ToolStripMenuItem(
                "Exit", null, new System.EventHandler(this.OnMenu_Exit));
            Menu_Help = new ToolStripMenuItem(
                "Help", null, new System.EventHandler(this.OnMenu_Help));            
            Menu_Feedback = new ToolStripMenuItem(
                "Send feedbacks...", null, new System.EventHandler(this.OnMenu_Feedbacks));
            Menu_Last10 = new ToolStripMenuItem(
                "What I saw...", null, new System.EventHandler(this.OnMenu_Last100));
            Menu_Options = new ToolStripMenuItem(
                "Options...", null, new System.EventHandler(this.OnMenu_Options));
            Menu_CurrentLayoutSettings = new ToolStripMenuItem(
                "Current layout settings...", null, new System.EventHandler(this.OnMenu_Layout));
            Menu_ChangeLayout = new ToolStripMenuItem(
                "Change layout...", null, new System.EventHandler(this.OnMenu_Layouts));
            Menu_AddWholeDirectory = new ToolStripMenuItem(
                "Add a whole directory...", null, new System.EventHandler(this.OnMenu_AddDirectory));
            Menu_ManageSelectionList = new ToolStripMenuItem(
                "Manage selection list...", null, new System.EventHandler(this.OnMenu_SelectionManager));
            
				// 
				// Latest Version Checker
				// 
            Checker cvc = new Checker();
            // With Program.NoCheck set the check is skipped entirely, and a null result means no
            // notifier item is added.
            CheckerOutput? output = Program.NoCheck ? null : cvc.IsUpToDate();
            if (output.HasValue)
            {
                // Copied into a local that the click delegate captures, so the download link stays
                // available after this method returns.
                CheckerOutput coi = output.Value;

                Menu_NewVersionNotifier = new ToolStripMenuItem(
                    "New Version (" + coi.NewVersion + ") available...", null, 
                    new System.EventHandler(delegate(object o, EventArgs e)
                    {
                        Process.Start(coi.DownloadURI.ToString());
                    })
                    );
                Menu_NewVersionNotifier.ForeColor = System.Drawing.Color.Red;
                NotifyContextMenu.Items.Add(Menu_NewVersionNotifier);
            }
            
            // Sets the item size that GetTumbnailImageFromFile uses for the thumbnail dimensions.
            Menu_CurrentWallpaper.Size = new System.Drawing.Size(259, 82);
            this.NotifyContextMenu.SuspendLayout();
            // 
            // NotifyContextMenu
            // 
            this.NotifyContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_ChangeNow,
            this.Menu_CurrentWallpaper,
            this.Menu_Last10,
            new System.Windows.Forms.ToolStripSeparator(),
            this.Menu_Enable,
            this.Menu_EnableScheduler,
            this.Menu_Random,
            this.Menu_Options,            
            new System.Windows.Forms.ToolStripSeparator(),
            this.Menu_CurrentLayoutSettings,
            this.Menu_ChangeLayout,
            new System.Windows.Forms.ToolStripSeparator(),
            this.Menu_AddWholeDirectory,
            this.Menu_ManageSelectionList,
            new System.Windows.Forms.ToolStripSeparator(),
            this.Menu_Help,
            this.Menu_Feedback,
            this.Menu_About,
            new System.Windows.Forms.ToolStripSeparator(),
            this.Menu_Exit});
            this.NotifyContextMenu.ResumeLayout();

            this.Menu_Enable_2ndmenu = new ToolStripMenuItem(
                "Show", null, new System.EventHandler(this.OnMenu_Enable));
            Menu_Exit_2ndmenu = new ToolStripMenuItem(
                "Exit", null, new System.EventHandler(this.OnMenu_Exit));
            
            // Menu used while hidden; UpdateNotifyIcon assigns it when ActivePrinovoWallpaper is
            // false.
            this.ContextMenuDisabled = new ContextMenuStrip(components);
            this.ContextMenuDisabled.SuspendLayout();
            this.ContextMenuDisabled.Items.Add(this.Menu_Enable_2ndmenu);
            this.ContextMenuDisabled.Items.Add(new System.Windows.Forms.ToolStripSeparator());
            this.ContextMenuDisabled.Items.Add(this.Menu_Exit_2ndmenu);
            this.ContextMenuDisabled.ResumeLayout();
        }
        /// <summary>
        /// Each dialog handler follows the same pattern: disable its own item through UpdateUI,
        /// show a modal dialog, then re-enable all items.
        /// </summary>
        private void OnMenu_About(Object o, System.EventArgs e)
        {
            UpdateUI(ContextMenuSelectedItem.Menu_About);
            new SplashDialog(false).ShowDialog();
            UpdateUI();
        }
        private void OnMenu_Help(Object o, System.EventArgs e)
        {
            UpdateUI(ContextMenuSelectedItem.Menu_Help);
            new WallpaperHelp().ShowHelp(null, HelpNavigator.TableOfContents);
            UpdateUI();
        }
        private void OnMenu_Feedbacks(object o, System.EventArgs e)
        {
            UpdateUI(ContextMenuSelectedItem.Menu_Feedback);
            FeedbackForm fb = new FeedbackForm();
            fb.ShowDialog(this);
            UpdateUI();
        }
        private void OnMenu_Options(Object o, System.EventArgs e)
        {
            UpdateUI(ContextMenuSelectedItem.Menu_Options);
            this.ShowOptions(Option_StartParameter.OPEN_GENERAL);
            UpdateUI();
        }
        private void OnMenu_Layouts(Object o, System.EventArgs e)
        {
            UpdateUI(ContextMenuSelectedItem.Menu_ChangeLayout);
            this.ShowOptions(Option_StartParameter.OPEN_LAYOUTS);
            UpdateUI();
        }
        private void OnMenu_SelectionManager(Object o, System.EventArgs e)
        {
            UpdateUI(ContextMenuSelectedItem.Menu_ManageSelectionList);
            this.ShowOptions(Option_StartParameter.OPEN_SELECTION);
            UpdateUI();
        }        

        /// <summary>
        /// Opens the settings dialog of the currently active changer; on OK the wallpaper is
        /// redrawn with the new layout.
        /// </summary>
        private void OnMenu_Layout(Object o, System.EventArgs e)
        {
            UpdateUI(ContextMenuSelectedItem.Menu_CurrentLayoutSettings);

            if (changers[Settings.ActiveChanger].ShowSettingsDialog(Last100) == DialogResult.OK)
            {
                ShowWallpaper(true);
            }

            UpdateUI();            
        }

        /// <summary>
        /// Copies both worker lists under their locks before opening Options; on OK the wallpaper
        /// is redrawn and the list reindexed, on any other result the worker's references are
        /// swapped back to the copies, dropping edits made in the dialog.
        /// </summary>
        private void ShowOptions(Option_StartParameter opt)
        {
            OptionsParameters param = new OptionsParameters();
            param.StartParameter = opt;
            param.WallpaperInstance = this;
            param.Changers = changers;

            // Keep Backup
            PrinovoWallpaperSelectionFile backupSelectionFile;
            using (DdMonitor.Lock(SelectorWorker.SelectionFile))
            {
                backupSelectionFile = SelectorWorker.SelectionFile.Copy();
            }

            PrinovoWallpaperFileList backupFileList;
            using (DdMonitor.Lock(SelectorWorker.FileList))
            {
                backupFileList = SelectorWorker.FileList.Copy();
            }

            // Run
            Options dlg = new Options(ref param, ref this.Last100, this);
            dlg.ShowDialog(this);

            if (dlg.DialogResult == DialogResult.OK)
            {
                // Changes
                ShowWallpaper(true);
                IndexNow();
            }
            else
            {
                // No changes?
                SelectorWorker.SelectionFile = backupSelectionFile;
                // The restored lists are assigned without taking the locks used above.
                SelectorWorker.FileList = backupFileList;
            }
        }

        #endregion

        /// <summary>
        /// Runs the normal shutdown on logoff or system shutdown, so state is written before the
        /// session ends.
        /// </summary>
        private void SystemEvents_SessionEnding(
            object o,
            System.EventArgs e)
        {
            this.Exit();
        }

        /// <summary>
        /// Writes the three lists to the paths held in Settings, lets each changer save its own
        /// state, and then saves the settings themselves.
        /// </summary>
        public void SaveState()
        {
            // Save Files
            SelectorWorker.SelectionFile.Save(Settings.SelectionFile);
            SelectorWorker.FileList.Save(Settings.FileList);
            Last100.Save(Settings.Last100);

            //Save Changers State
            foreach (IChanger c in changers)
            {
                c.SaveState();
            }

            // Save Settings
            Settings.Save();
        }
        
        /// <summary>
        /// Shutdown order: power notifications off, both workers asked to stop, each thread given
        /// up to 5 seconds to finish, then aborted. Saving comes after the threads stop, followed
        /// by hiding the tray icon and exiting the message loop.
        /// </summary>
        private void Exit()
        {
            UnregisterForPowerNotifications();

            SelectorWorker.Stop();
            ChangerWorker.Stop();

            SelectorWorker.TheThread.Join(5 * 1000);
            ChangerWorker.TheThread.Join(5 * 1000);

            SelectorWorker.TheThread.Abort();
            ChangerWorker.TheThread.Abort();

            this.SaveState();
            NotifyIcon.Visible = false;
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Application.Exit();
        }

        /// <summary>
        /// Asks the worker for an immediate full reload and, when enabled in settings, shows a
        /// 5-second info balloon.
        /// </summary>
        private void IndexNow()
        {
            // Make sure we do a complete file reload
            SelectorWorker.RunNow();

            if (Settings.ShowUpdatingFileListBaloon == true)
            {
                ThreadSafeShowBalloonTip(5, "Prinovo is updating its file list according to the new configuration", ToolTipIcon.Info);
            }
        }

        /// <summary>
        /// Callable from any thread: when called off the UI thread the balloon is shown through
        /// Invoke, which blocks the caller until the UI thread has run it.
        /// </summary>
        public void ThreadSafeShowBalloonTip(
            int timeout, 
            string tipText, 
            System.Windows.Forms.ToolTipIcon tipIcon)
        {
            if (this.InvokeRequired)
            {
                Invoke((MethodInvoker)delegate
                {
                    NotifyIcon.ShowBalloonTip(timeout, "Prinovo Automatic Wallpaper Changer", tipText, tipIcon);
                });
            }
            else
            {
                NotifyIcon.ShowBalloonTip(timeout, "Prinovo Automatic Wallpaper Changer", tipText, tipIcon);
            }
        }
        

        #region Util
        /// <summary>
        /// Re-enables every menu item.
        /// </summary>
        private void UpdateUI()
        {            
            UpdateUI(ContextMenuSelectedItem.All_Enabled);
        }

        /// <summary>
        /// Enabled shows the full menu, hidden shows the Show/Exit menu.
        /// </summary>
        public void UpdateNotifyIcon()
        {
            if (Settings.ActivePrinovoWallpaper)
            {
                this.NotifyIcon.ContextMenuStrip = this.NotifyContextMenu;
            }
            else
            {
                this.NotifyIcon.ContextMenuStrip = this.ContextMenuDisabled;
            }
        }

        /// <summary>
        /// Refreshes menus, icon and tooltip. The argument names the item whose dialog is open:
        /// every item is enabled first, then that item, or for selection-related dialogs the whole
        /// group that edits the selection or layout, is disabled so a second such dialog cannot be
        /// opened meanwhile.
        /// </summary>
        private void UpdateUI(ContextMenuSelectedItem cmsi)
        {
            this.SuspendLayout();
            this.NotifyContextMenu.SuspendLayout();
            this.ContextMenuDisabled.SuspendLayout();

            UpdateNotifyIcon();

            // Update Menu and Notify Icon      

            /// SCROLL MENU SETTINGS - RESET ALL

            Menu_ChangeNow.Enabled = true;
            Menu_CurrentWallpaper.Enabled = true;
            Menu_Last10.Enabled = true;
            Menu_EnableScheduler.Enabled = true;
            Menu_Enable.Enabled = true;
            Menu_Random.Enabled = true;
            Menu_Options.Enabled = true;
            Menu_CurrentLayoutSettings.Enabled = true;
            Menu_ChangeLayout.Enabled = true;
            Menu_AddWholeDirectory.Enabled = true;
            Menu_ManageSelectionList.Enabled = true;
            Menu_Help.Enabled = true;
            Menu_Feedback.Enabled = true;
            Menu_About.Enabled = true;
            Menu_Exit.Enabled = true;

            // If on a specific menu, disable it so no two menus can be open currently

            switch (cmsi) // apply tags now
            {
                case ContextMenuSelectedItem.Menu_About:
                    Menu_About.Enabled = false;
                    break;
                case ContextMenuSelectedItem.Menu_CurrentWallpaper:
                case ContextMenuSelectedItem.Menu_Last10:
                case ContextMenuSelectedItem.Menu_FullFileList:
                case ContextMenuSelectedItem.Menu_Options:
                case ContextMenuSelectedItem.Menu_CurrentLayoutSettings:
                case ContextMenuSelectedItem.Menu_ChangeLayout:
                case ContextMenuSelectedItem.Menu_AddWholeDirectory:
                case ContextMenuSelectedItem.Menu_ManageSelectionList:
                    Menu_CurrentWallpaper.Enabled = false;
                    Menu_Last10.Enabled = false;
                    Menu_Enable.Enabled = false;
                    Menu_Random.Enabled = false;
                    Menu_Options.Enabled = false;
                    Menu_CurrentLayoutSettings.Enabled = false;
                    Menu_ChangeLayout.Enabled = false;
                    Menu_AddWholeDirectory.Enabled = false;
                    Menu_ManageSelectionList.Enabled = false;
                    break;
                case ContextMenuSelectedItem.Menu_ChangeNow:
                    Menu_ChangeNow.Enabled = false;
                    break;
                case ContextMenuSelectedItem.Menu_Feedback:
                    Menu_Feedback.Enabled = false;
                    break;
                case ContextMenuSelectedItem.Menu_Help:
                    Menu_Help.Enabled = false;
                    break;
                case ContextMenuSelectedItem.All_Enabled:
                    // Nothing
                    break;
            }

            // Scroll Menu Settings

            Menu_Random.Checked = Settings.Randomize;

            // Notify Icon Settings

            string text = "Prinovo Wallpaper - ";
            // Three states map to icon and tooltip: enabled with scheduler on is "Active", enabled
            // with scheduler off is "Paused", disabled is "Hidden". In both enabled states "Pause"
            // is checked exactly when the scheduler is off.
            if (Settings.ActivePrinovoWallpaper)
            {
                if (Settings.ActiveScheduler)
                {
                    Menu_EnableScheduler.Checked = !Settings.ActiveScheduler;
                    this.NotifyIcon.Icon = global::BravoLia.Wallpaper.Properties.Resources.Prinovo;

                    text += "Active ";
                }
                else
                {
                    Menu_EnableScheduler.Checked = !Settings.ActiveScheduler;
                    this.NotifyIcon.Icon = global::BravoLia.Wallpaper.Properties.Resources.Prinovo_off;

                    text += "Paused ";
                }
            }
            else
            {
                Menu_EnableScheduler.Checked = Settings.ActiveScheduler;
                this.NotifyIcon.Icon = global::BravoLia.Wallpaper.Properties.Resources.Prinovo_Hide;

                text += "Hidden ";
            }

            this.NotifyIcon.Text = text;
            
            // The newest Last100 entry becomes the menu thumbnail; the old image is kept and
            // disposed only after the new one is assigned, so the item never holds a disposed
            // image.
            if (Last100 != null 
                && Last100.Wallpaper != null 
                && Last100.Wallpaper[0] != null)
            {
                Image thumbnail = Menu_CurrentWallpaper.Image;
                Menu_CurrentWallpaper.Image = this.GetTumbnailImageFromFile(
                    Last100.Wallpaper[0].Value);
                if (thumbnail != null)
                {
                    thumbnail.Dispose();
                }
            }

            ContextMenuDisabled.ResumeLayout();
            NotifyContextMenu.ResumeLayout();

            ResumeLayout();
        }

        /// <summary>
        /// Opens the detail dialog for one file with the worker's selection list by ref; OK
        /// triggers a reindex, and the result is returned to the caller.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowMoreInformation(string file)
        {
            UpdateUI(ContextMenuSelectedItem.Menu_CurrentWallpaper);

            Detail detail = new Detail(file, ref SelectorWorker.SelectionFile);
            detail.ShowDialog(this);

            if (detail.DialogResult == DialogResult.OK)
            {
                IndexNow();
            }

            UpdateUI();

            return detail.DialogResult;
        }

        /// <summary>
        /// Lets ShowWallpaper re-invoke itself on the UI thread when called from a worker.
        /// </summary>
        private delegate void ShowWallpaperDelegate(bool verbose);

        /// <summary>
        /// Verbose shows the wait dialog on the UI thread and does the work on a new thread that
        /// closes the dialog when done; non-verbose does the work synchronously on the UI thread.
        /// </summary>
        public void ShowWallpaper(bool verbose)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ShowWallpaperDelegate(ShowWallpaper), new object[] { 
     		     verbose});
            }
            else
            {
                WaitDialog2 waitdlg = new WaitDialog2();

                if (verbose == true)
                {
                    waitdlg.Show();

                    Thread thread = new Thread(
                        new ParameterizedThreadStart(ShowWallpaperInternal));
                    thread.Start(waitdlg);
                }
                else
                {
                    this.ShowWallpaperInternal(null);
                }
            }
        }

        /// <summary>
        /// Takes the wait dialog or null. Enabled: stamps the change time, then under the FileList
        /// lock finds the entry matching the newest Last100 file, adds one to its show count and
        /// flags it. The active changer then builds the bitmap from Last100. Disabled: sets the
        /// courtesy background, or removes the wallpaper if loading it fails.
        /// </summary>
        private void ShowWallpaperInternal(object o)
        {
            try
            {
                if (Settings.ActivePrinovoWallpaper)
                {
                    Settings.LastChangedDateTime = DateTime.Now;
                    
                    // Increase Counter
                    using (DdMonitor.Lock(SelectorWorker.FileList))
                    {
                        foreach (PrinovoWallpaperFileListFile item in SelectorWorker.FileList.File)
                        {
                            // Only the first matching entry is updated; the loop stops there.
                            if (item.Value == Last100.Wallpaper[0].Value)
                            {
                                item.showcounter += 1;
                                item.flag = true;
                                break;
                            }
                        }
                    }

                    System.Drawing.Bitmap bmp1;

                    // A null bitmap from the changer leaves the current wallpaper unchanged.
                    bmp1 = changers[Settings.ActiveChanger].GetBitmap(Last100);

                    if (bmp1 != null)
                    {
                        BravoLia.Wallpaper.WallpaperHelper.SetImageWallpaper(bmp1, WallpaperHelper.WallpaperStyle.Centered);
                    }
                }
                else
                {
                    try
                    {
                        Bitmap img = ImageLoader.Load_Unsafe(Settings.CourtesyBackground);
                        BravoLia.Wallpaper.WallpaperHelper.SetImageWallpaper(img, WallpaperHelper.WallpaperStyle.Centered);
                    }
                    catch (Exception e)
                    {
                        WallpaperException.DebugWrite(e);

                        // Use Windows Default - because Prinovo is disabled
                        BravoLia.Wallpaper.WallpaperHelper.RemoveWallpaper();
                    }
                }
            }
            finally
            {
                // Runs even if setting the wallpaper throws, so the wait dialog always closes; it
                // stays up at least one extra second before closing.
                if (o != null)
                {
                    if (o is WaitDialog2)
                    {
                        //slow 
                        Thread.Sleep(1000);

                        ((WaitDialog2)o).ThreadSafeClose();
                    }
                }
            }

            // Forces a collection after each change, outside the finally, so it is skipped when an
            // exception escapes.
            WallpaperException.DebugWrite("Garbage collection START");
            GC.Collect();
            WallpaperException.DebugWrite("Garbage collection COMPLETED");

        }
        #endregion


        /// <summary>
        /// Adding first makes the file Last100.Wallpaper[0], which is what ShowWallpaperInternal
        /// and the changer read.
        /// </summary>
        public void ShowWallpaper(bool verbose, string file)
        {
            Last100.Add(file);
            this.ShowWallpaper(verbose);
        }

        /// <summary>
        /// Reads the time ShowWallpaperInternal last stored; it is saved with the settings, so it
        /// carries over between runs.
        /// </summary>
        public DateTime Wallpaper_LastChangedDateTime
        {
            get
            {
                return Settings.LastChangedDateTime;
            }
        }

        #region addremovefiledirectory
        /// <summary>
        /// Adds an included single-file entry; the file list changes only after the worker
        /// reindexes.
        /// </summary>
        public void AddFileToList(string file)
        {
            PrinovoWallpaperSelectionFileSelection selection = new PrinovoWallpaperSelectionFileSelection();
            selection.Value = file;

            selection.Include = true;
            selection.IsFile = true;
            SelectorWorker.SelectionFile.Add(selection);
        }

        public void AddDirectoryToList(string directory)
        {
            PrinovoWallpaperSelectionFileSelection selection = new PrinovoWallpaperSelectionFileSelection();
            selection.Value = directory;

            selection.Include = true;
            selection.IsFile = false;
            SelectorWorker.SelectionFile.Add(selection);
        }

        /// <summary>
        /// Removal is recorded as a new entry with Include false rather than by deleting an
        /// existing entry; RemoveRowFromList is the call that deletes one.
        /// </summary>
        public void RemoveFileFromList(string file)
        {
            PrinovoWallpaperSelectionFileSelection selection = new PrinovoWallpaperSelectionFileSelection();
            selection.Value = file;

            selection.Include = false;
            selection.IsFile = true;

            SelectorWorker.SelectionFile.Add(selection);
        }

        public void RemoveDirectoryFromList(string directory)
        {
            PrinovoWallpaperSelectionFileSelection selection = new PrinovoWallpaperSelectionFileSelection();
            selection.Value = directory;

            selection.Include = false;
            selection.IsFile = false;

            SelectorWorker.SelectionFile.Add(selection);
        }

        public void RemoveRowFromList(string row)
        {
            // Deletes the selection entry identified by row.
            SelectorWorker.SelectionFile.Remove(row);
        }
        #endregion

        /// <summary>
        /// Form setup: fully transparent and absent from the taskbar, so only the tray icon is
        /// visible, with handlers wired for load, paint and closing.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::BravoLia.Wallpaper.WallpaperInstance));
            this.contextMenuStripFake1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SuspendLayout();
            // 
            // contextMenuStripFake1
            // 
            this.contextMenuStripFake1.Name = "contextMenuStripFake1";
            this.contextMenuStripFake1.Size = new System.Drawing.Size(61, 4);
            // 
            // WallpaperInstance
            // 
            this.ClientSize = new System.Drawing.Size(388, 36);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "WallpaperInstance";
            this.Opacity = 0;
            this.ShowInTaskbar = false;
            this.Text = "Prinovo Automatic Wallpaper Changer";
            this.Load += new System.EventHandler(this.WallpaperInstance_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.WallpaperInstance_Paint);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.WallpaperInstance_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WallpaperInstance_FormClosing);
            this.ResumeLayout(false);

        }

        private void WallpaperInstance_Load(object sender, System.EventArgs e)
        {

        }

        private void WallpaperInstance_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        /// <summary>
        /// Any close, including the kill command, ends in the full Exit sequence followed by
        /// killing the process.
        /// </summary>
        private void WallpaperInstance_FormClosed(object sender, FormClosedEventArgs e)
        {
             this.Exit();
             Process.GetCurrentProcess().Kill();
        }

        private void WallpaperInstance_Paint(object sender, PaintEventArgs e)
        {
            // Hides the form as soon as it paints, keeping it off screen while it still receives
            // window messages.
            this.Hide();
        }

        //Registration for power notifications.
        //Required only if you want to monitor a specific power setting otherwise you can use PowerModeChanged event.
        private void RegisterForPowerNotifications()
        {
            // Registers the form's window handle for four power settings: AC/DC power source,
            // remaining battery percentage, monitor power state, and power scheme personality. A
            // failure is logged and startup continues.
            try
            {
                hPowerSrc = PowerManagement.RegisterPowerSettingNotification(this.Handle, ref PowerManagement.GUID_ACDC_POWER_SOURCE, PowerManagement.DEVICE_NOTIFY_WINDOW_HANDLE);
                hBattCapacity = PowerManagement.RegisterPowerSettingNotification(this.Handle, ref PowerManagement.GUID_BATTERY_PERCENTAGE_REMAINING, PowerManagement.DEVICE_NOTIFY_WINDOW_HANDLE);
                hMonitorOn = PowerManagement.RegisterPowerSettingNotification(this.Handle, ref PowerManagement.GUID_MONITOR_POWER_ON, PowerManagement.DEVICE_NOTIFY_WINDOW_HANDLE);
                hPowerScheme = PowerManagement.RegisterPowerSettingNotification(this.Handle, ref PowerManagement.GUID_POWERSCHEME_PERSONALITY, PowerManagement.DEVICE_NOTIFY_WINDOW_HANDLE);
            }
            catch (Exception e)
            {
                WallpaperException.DebugWrite(e, "Unable to call RegisterPowerSettingNotification. Maybe you're not on Vista/WS2008");
            }

        }

        //Unregistration for power notifications.
        private void UnregisterForPowerNotifications()
        {
            // Releases the four handles stored at registration; any failure is only logged.
            try
            {
                PowerManagement.UnregisterPowerSettingNotification(hBattCapacity);
                PowerManagement.UnregisterPowerSettingNotification(hMonitorOn);
                PowerManagement.UnregisterPowerSettingNotification(hPowerScheme);
                PowerManagement.UnregisterPowerSettingNotification(hPowerSrc);
            }
            catch (Exception e)
            {
                WallpaperException.DebugWrite(e, "Unable to call UnregisterPowerSettingNotification. Maybe you're not on Vista/WS2008");
            }
        }

        //Windows Message de-constructor
        protected override void WndProc(ref Message m)
        {
            // Power broadcasts are handled first, and every message, including those, is then
            // passed to the base form.
            int msg = m.Msg;
           

            if (msg == WM_POWERBROADCAST)
            {
                OnPowerBroadcast(ref m);
            }
        
            base.WndProc(ref m);
           
        }

        private void OnPowerBroadcast(ref Message m)
        {
            // The wParam carries the power event type; only resume from suspend is acted on.
            int wparam = (int)m.WParam;

            switch (wparam)
            {
                case PBT_APMRESUMESUSPEND:
                    {
                        // Restarts after a resume: starts a new process with "/delayed /nosplash",
                        // runs Exit so state is saved, then kills this process.
                        Process.Start(Application.ExecutablePath, "/delayed /nosplash");
                        this.Exit();
                        Process.GetCurrentProcess().Kill();
                    }
                    break;

                default:
                    // nothing yet
                    break;
            }
        }
    }
   
}
