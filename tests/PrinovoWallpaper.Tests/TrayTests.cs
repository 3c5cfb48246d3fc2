/*
 * Drives the running WallpaperInstance held by ProgramFixture through its tray menu items and
 * checks what each item changes: settings, selection rows, the indexed file list, the desktop
 * picture file and the dialogs it opens. Ui.Click fires a menu item named by its field, and each
 * dialog is handled by a callback registered with Ui.When before the click that opens it; the
 * callback fills controls and presses buttons. All the tests share one instance and its static
 * Settings, so the constructor resets shuffling and the layout, and tests that change the
 * interval, a layout option, the selection or the email service address put them back at the end
 * or in finally blocks. The pictures folder holds an unreadable bad.jpg and a small.jpg, which the
 * Valid property leaves out by name because changing the wallpaper is expected to skip them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using BravoLia.Wallpaper.Changers;
using BravoLia.Wallpaper.Common;

namespace BravoLia.Wallpaper.Tests
{
    /// <summary>
    /// The jobs of the tray menu, through the running WallpaperInstance.
    /// </summary>
    [Collection("Program")]
    public class TrayTests
    {
        /// <summary>
        /// The fixture owning the running instance, its pictures folder, the desktop file, the mail
        /// inbox and the shell log.
        /// </summary>
        private readonly ProgramFixture p;

        public TrayTests(ProgramFixture fixture)
        {
            p = fixture;
            // Settings is static and survives between tests; Randomize off gives list order, and
            // ActiveChanger 0 is the Center layout, the first entry of changers.
            WallpaperInstance.Settings.Randomize = false;
            WallpaperInstance.Settings.ActiveChanger = 0;
        }

        private NotifyIcon Icon
        {
            // The tray icon, read from the instance's field by name.
            get { return (NotifyIcon)Ui.Field(p.Wi, "NotifyIcon"); }
        }

        private string[] Indexed
        {
            // The paths in the worker's current file list, in list order.
            get { return p.Wi.SelectorWorker.FileList.File.Select(f => f.Value).ToArray(); }
        }

        private string[] Valid
        {
            // The indexed paths a wallpaper change is expected to show; with the fixture's six
            // indexed files this leaves four.
            get { return Indexed.Where(f => !f.Contains("small") && !f.Contains("bad")).ToArray(); }
        }

        private string ChangeNowAndWait()
        {
            // Deleting the desktop file first means a non-null DesktopFile proves that this change
            // wrote a new picture.
            File.Delete(p.Desktop);
            Ui.Click(p.Wi, "Menu_ChangeNow");
            Assert.True(Ui.WaitFor(() => p.DesktopFile != null, 20), "the desktop got a picture");
            // The change runs behind a WaitDialog2; waiting for it to close keeps the next test
            // from starting while it is still up.
            Assert.True(Ui.WaitFor(() => !Application.OpenForms.OfType<WaitDialog2>().Any(), 5), "the wait dialog closed");
            // The newest history entry is the picture just shown.
            return p.Wi.Last100.Wallpaper[0].Value;
        }

        private static Color Pixel(string file, int x, int y)
        {
            // Disposing the bitmap releases the file, so a later File.Delete on it does not fail.
            using (Bitmap bmp = new Bitmap(file))
                return bmp.GetPixel(x, y);
        }

        /// <summary>Excludes with the Detail dialog's button, and takes the exclusion back after.</summary>
        private void ExcludeThenRestore(string button, Action openDetail, string excludedFile)
        {
            // Row count before the exclusion, so the one added row can be checked.
            int rows = p.Wi.SelectorWorker.SelectionFile.Selection.Length;
            Ui.When<Detail>(d =>
            {
                // Answers Yes to the confirmation the button raises, then presses the button.
                Ui.Answer("Yes");
                Ui.Control<Button>(d, button).PerformClick();
            });
            openDetail();
            // The exclusion is appended as the last row, with Include false.
            PrinovoWallpaperSelectionFileSelection added = p.Wi.SelectorWorker.SelectionFile.Selection.Last();
            Assert.Equal(rows + 1, p.Wi.SelectorWorker.SelectionFile.Selection.Length);
            Assert.False(added.Include);
            // The exclusion takes effect only once the worker rescans, hence the wait.
            Assert.True(Ui.WaitFor(() => !Indexed.Contains(excludedFile), 20), "the excluded picture left the list");

            // Removing the row does not rescan by itself; RunNow forces the scan that brings the
            // picture back.
            p.Wi.RemoveRowFromList(added.Value);
            p.Wi.SelectorWorker.RunNow();
            Assert.True(Ui.WaitFor(() => Indexed.Contains(excludedFile), 20), "the picture came back");
        }

        [Fact]
        public void StartTakesTheWizardChoicesAndShowsTheTrayIcon()
        {
            // The fixture's wizard chose no interval, no wizard on the next start, and one
            // included folder.
            Assert.Equal(0L, WallpaperInstance.Settings.ChangeInterval);
            Assert.False(WallpaperInstance.Settings.ShowWizard);
            PrinovoWallpaperSelectionFileSelection only = Assert.Single(p.Wi.SelectorWorker.SelectionFile.Selection);
            Assert.Equal(p.Pictures, only.Value);
            Assert.True(only.Include && !only.IsFile);
            Assert.True(Icon.Visible);
            // The tooltip text names the state, and the trailing space is part of it.
            Assert.Equal("Prinovo Wallpaper - Active ", Icon.Text);
            Assert.Same(Ui.Field(p.Wi, "NotifyContextMenu"), Icon.ContextMenuStrip);
        }

        [Fact]
        public void IndexingTakesThePicturesOfTheSelectedFolders()
        {
            // Names are relative to the pictures folder; with only the folder included, all six
            // files appear, unreadable and small ones included.
            string[] names = Indexed.Select(f => f.Substring(p.Pictures.Length + 1)).OrderBy(f => f).ToArray();
            Assert.Equal(new[] { "a.jpg", "b.png", "bad.jpg", "excluded/e.png", "small.jpg", "sub/c.jpg" }, names);
        }

        [Fact]
        public void ChangeNowShowsTheNextReadablePictureOnTheDesktop()
        {
            string shown = ChangeNowAndWait();
            Assert.Contains(shown, Valid);
            ToolStripMenuItem current = (ToolStripMenuItem)Ui.Field(p.Wi, "Menu_CurrentWallpaper");
            // The menu item's image is scaled to the item's own size.
            Assert.Equal(current.Size, current.Image.Size);
            using (Bitmap desktop = new Bitmap(p.DesktopFile))
            {
                // The desktop file is rendered at the primary screen's size, whatever the
                // picture's size.
                Assert.Equal(Screen.PrimaryScreen.Bounds.Size, desktop.Size);
            }
        }

        [Fact]
        public void ChangeNowFollowsTheListSkippingUnreadableAndSmallPicturesThenStartsAgain()
        {
            // With every flag cleared, the test expects ChangeNow to walk the list from its start.
            foreach (PrinovoWallpaperFileListFile f in p.Wi.SelectorWorker.FileList.File)
                f.flag = false;
            List<string> shown = new List<string>();
            // One call more than there are valid files: with four valid files the fifth call wraps
            // back to the first, skipping bad.jpg and small.jpg each time.
            for (int i = 0; i < Valid.Length + 1; i++)
            {
                Ui.Run(() => p.Wi.ChangeNow(false));
                shown.Add(p.Wi.Last100.Wallpaper[0].Value);
            }
            Assert.Equal(Valid.Concat(Valid.Take(1)), shown);
        }

        [Fact]
        public void ShuffleShowsEveryPictureOnceARound()
        {
            foreach (PrinovoWallpaperFileListFile f in p.Wi.SelectorWorker.FileList.File)
                f.flag = false;
            // Shuffled, four calls must show four different valid files, so no file repeats within
            // one round.
            WallpaperInstance.Settings.Randomize = true;
            HashSet<string> shown = new HashSet<string>();
            for (int i = 0; i < Valid.Length; i++)
            {
                Ui.Run(() => p.Wi.ChangeNow(false));
                shown.Add(p.Wi.Last100.Wallpaper[0].Value);
            }
            Assert.Equal(Valid.OrderBy(f => f), shown.OrderBy(f => f));
        }

        [Fact]
        public void TheSchedulerChangesOnceTheIntervalIsDue()
        {
            // The last change is set five minutes back so a ChangeInterval of 1 is already due
            // when the scheduler next looks.
            DateTime due = DateTime.Now.AddMinutes(-5);
            WallpaperInstance.Settings.LastChangedDateTime = due;
            WallpaperInstance.Settings.ChangeInterval = 1;
            try
            {
                // Only a new change can move LastChangedDateTime past four minutes after the old
                // value.
                Assert.True(Ui.WaitFor(() => WallpaperInstance.Settings.LastChangedDateTime > due.AddMinutes(4), 40), "the scheduler changed the wallpaper");
            }
            finally
            {
                // Back to 0, the wizard's value, so the scheduler does not change the wallpaper
                // during later tests.
                WallpaperInstance.Settings.ChangeInterval = 0;
            }
        }

        [Fact]
        public void HideShowsTheCourtesyBackgroundOrRemovesTheWallpaperAndShowComesBack()
        {
            string courtesy = Path.Combine(p.Pictures, "b.png");
            // b.png serves as the courtesy background; the test expects it to be green at (10,10).
            WallpaperInstance.Settings.CourtesyBackground = courtesy;
            File.Delete(p.Desktop);
            Ui.Click(p.Wi, "Menu_Enable");
            Assert.False(WallpaperInstance.Settings.ActivePrinovoWallpaper);
            Assert.True(Ui.WaitFor(() => p.DesktopFile != null, 20));
            Assert.Equal(Color.Green.ToArgb(), Pixel(p.DesktopFile, 10, 10).ToArgb());
            // While hidden, the icon swaps to the smaller ContextMenuDisabled menu and its text
            // says Hidden.
            Assert.Same(Ui.Field(p.Wi, "ContextMenuDisabled"), Icon.ContextMenuStrip);
            Assert.Equal("Prinovo Wallpaper - Hidden ", Icon.Text);

            // A courtesy background that is no picture: the wallpaper is removed.
            WallpaperInstance.Settings.CourtesyBackground = Path.Combine(p.Pictures, "bad.jpg");
            // With an unreadable courtesy background, ShowWallpaper removes the wallpaper, and
            // DesktopFile reads as an empty string.
            Ui.Run(() => p.Wi.ShowWallpaper(false));
            Assert.Equal("", p.DesktopFile);

            File.Delete(p.Desktop);
            // The item on the hidden menu enables the wallpaper again and brings back the full
            // menu.
            Ui.Click(p.Wi, "Menu_Enable_2ndmenu");
            Assert.True(WallpaperInstance.Settings.ActivePrinovoWallpaper);
            Assert.True(Ui.WaitFor(() => !string.IsNullOrEmpty(p.DesktopFile), 20));
            Assert.Same(Ui.Field(p.Wi, "NotifyContextMenu"), Icon.ContextMenuStrip);
        }

        [Fact]
        public void PauseAndShuffleToggleWithTheirCheckMarks()
        {
            ToolStripMenuItem pause = (ToolStripMenuItem)Ui.Field(p.Wi, "Menu_EnableScheduler");
            ToolStripMenuItem shuffle = (ToolStripMenuItem)Ui.Field(p.Wi, "Menu_Random");
            Ui.Click(p.Wi, "Menu_EnableScheduler");
            // Pausing turns ActiveScheduler off and checks the item; clicking again undoes both.
            Assert.False(WallpaperInstance.Settings.ActiveScheduler);
            Assert.True(pause.Checked);
            Assert.Equal("Prinovo Wallpaper - Paused ", Icon.Text);
            Ui.Click(p.Wi, "Menu_EnableScheduler");
            Assert.True(WallpaperInstance.Settings.ActiveScheduler);
            Assert.False(pause.Checked);

            Ui.Click(p.Wi, "Menu_Random");
            // Randomize is left on; the constructor resets it for the next test.
            Assert.True(WallpaperInstance.Settings.Randomize);
            Assert.True(shuffle.Checked);
        }

        [Fact]
        public void CenterLayoutSettingsPreviewThenCancelRestoresAndOkRedraws()
        {
            // changers[0] is the Center layout's object, whose data the settings dialog edits.
            CenterChanger center = (CenterChanger)((IChanger[])Ui.Field(p.Wi, "changers"))[0];
            // A current picture gives the dialog's preview something to draw.
            ChangeNowAndWait();
            int border = center.data.border;
            Ui.When<CenterChangerSettings>(d =>
            {
                // Changing the border updates the preview; Cancel must put the old border back.
                Ui.Control<NumericUpDown>(d, "numericUpDownBorder").Value = border + 10;
                Assert.NotNull(Ui.Control<PictureBox>(d, "pictureBoxPreview").Image);
                Ui.Control<Button>(d, "buttonCancel").PerformClick();
            });
            Ui.Click(p.Wi, "Menu_CurrentLayoutSettings");
            Assert.Equal(border, center.data.border);

            // Deleting the desktop file lets the wait below see OK's redraw.
            File.Delete(p.Desktop);
            Ui.When<CenterChangerSettings>(d =>
            {
                Ui.Control<CheckBox>(d, "checkBoxSameOfForeground").Checked = true;
                Ui.Control<Button>(d, "buttonOK").PerformClick();
            });
            Ui.Click(p.Wi, "Menu_CurrentLayoutSettings");
            Assert.True(center.data.SameOfForeground);
            Assert.True(Ui.WaitFor(() => p.DesktopFile != null, 30), "OK redrew the wallpaper");
            // Reset by hand, since later layout tests expect the plain background.
            center.data.SameOfForeground = false;
        }

        [Fact]
        public void CurrentWallpaperShowsTheDetailsAndExcludesTheFile()
        {
            // With no history yet there is nothing to show.
            Last100 history = p.Wi.Last100;
            // With an empty history, the click is expected to open no Detail dialog, since no
            // handler is registered.
            p.Wi.Last100 = new Last100();
            try
            {
                Ui.Click(p.Wi, "Menu_CurrentWallpaper");
            }
            finally
            {
                // Restored in finally so a failed click does not leave later tests without
                // history.
                p.Wi.Last100 = history;
            }

            string file = Path.Combine(p.Pictures, "a.jpg");
            // Shows this exact file, so the Detail dialog describes a known 800x600 picture.
            Ui.Run(() => p.Wi.ShowWallpaper(false, file));
            Ui.When<Detail>(d =>
            {
                Assert.StartsWith("size: 800x600", Ui.Control<Label>(d, "labelSize").Text);
                Assert.Equal(p.Pictures, Ui.Control<LinkLabel>(d, "linkPath").Text);
                Assert.Equal("a.jpg", Ui.Control<LinkLabel>(d, "linkFile").Text);
                Ui.Control<Button>(d, "buttonOK").PerformClick();
            });
            Ui.Click(p.Wi, "Menu_CurrentWallpaper");

            // buttonFileOperation excludes the single file shown.
            ExcludeThenRestore("buttonFileOperation", () => Ui.Click(p.Wi, "Menu_CurrentWallpaper"), file);
        }

        [Fact]
        public void WhatISawListsTheHistoryAndAnExclusionThereReindexes()
        {
            // A file in the sub folder, so excluding its folder removes it from the index.
            string file = Path.Combine(p.Pictures, "sub", "c.jpg");
            Ui.Run(() => p.Wi.ShowWallpaper(false, file));
            ExcludeThenRestore("buttonDirectoryOperation", () =>
            {
                // The browser opens from "Menu_Last10" with one row per history entry; row 0 is
                // the newest, the file just shown, and Open brings up the Detail dialog handled in
                // ExcludeThenRestore.
                Ui.When<ImageBrowserDlg>(b =>
                {
                    ListView list = Ui.Control<ListView>(b, "listViewFiles");
                    Assert.Equal(p.Wi.Last100.Wallpaper.Length, list.Items.Count);
                    list.Items[0].Selected = true;
                    Ui.Control<Button>(b, "buttonOpen").PerformClick();
                    Ui.Control<Button>(b, "buttonClose").PerformClick();
                    // Closing after an Open leaves the browser with DialogResult.OK.
                    Assert.Equal(DialogResult.OK, b.DialogResult);
                });
                Ui.Click(p.Wi, "Menu_Last10");
            }, file);
        }

        [Fact]
        public void OptionsSaveTheGeneralSettingsOnOkOnly()
        {
            bool randomize = WallpaperInstance.Settings.Randomize;
            Ui.When(f => f.Name == "Options", o =>
            {
                // Menu_Options opens on the General tab; the interval items carry the stored value
                // as RealValue text.
                Assert.Equal("tabGeneral", Ui.Control<TabControl>(o, "tabControl1").SelectedTab.Name);
                ComboBox interval = Ui.Control<ComboBox>(o, "comboIntervall");
                Assert.Equal("0", ((PrinovoDictionaryDictionaryElement)interval.SelectedItem).RealValue);
                Ui.Control<CheckBox>(o, "checkRandomize").Checked = !randomize;
                // Cancel discards the change, so Randomize keeps its old value.
                Ui.Control<Button>(o, "buttonCancel").PerformClick();
            });
            Ui.Click(p.Wi, "Menu_Options");
            Assert.Equal(randomize, WallpaperInstance.Settings.Randomize);

            Ui.When(f => f.Name == "Options", o =>
            {
                ComboBox interval = Ui.Control<ComboBox>(o, "comboIntervall");
                interval.SelectedItem = interval.Items.Cast<PrinovoDictionaryDictionaryElement>().First(iv => iv.RealValue == "1");
                // Choosing the interval "1" shows the slow-down warning.
                Assert.True(Ui.Control<Label>(o, "labelSlowDownWarning").Visible);
                Ui.Control<CheckBox>(o, "checkRandomize").Checked = !randomize;
                Ui.Control<Button>(o, "buttonOK").PerformClick();
            });
            Ui.Click(p.Wi, "Menu_Options");
            Assert.Equal(!randomize, WallpaperInstance.Settings.Randomize);
            Assert.Equal(1L, WallpaperInstance.Settings.ChangeInterval);

            // A saved interval that the list does not hold: none selected, and OK keeps it.
            WallpaperInstance.Settings.ChangeInterval = 7;
            Ui.When(f => f.Name == "Options", o =>
            {
                Assert.Null(Ui.Control<ComboBox>(o, "comboIntervall").SelectedItem);
                Ui.Control<Button>(o, "buttonOK").PerformClick();
            });
            try
            {
                Ui.Click(p.Wi, "Menu_Options");
                Assert.Equal(7L, WallpaperInstance.Settings.ChangeInterval);
            }
            finally
            {
                // Reset so the scheduler stays off for later tests.
                WallpaperInstance.Settings.ChangeInterval = 0;
            }
        }

        [Fact]
        public void ManageSelectionListEditsRowsAndCancelRestoresTheSelection()
        {
            PrinovoWallpaperSelectionFileSelection[] before = p.Wi.SelectorWorker.SelectionFile.Selection;
            string extra = Path.Combine(p.Root, "more");
            Directory.CreateDirectory(extra);
            // The same Options dialog opens on the selection tab, with one list row per selection
            // row.
            Ui.When(f => f.Name == "Options", o =>
            {
                Assert.Equal("tabSelectionManager", Ui.Control<TabControl>(o, "tabControl1").SelectedTab.Name);
                ListView rows = Ui.Control<ListView>(o, "listViewSelection");
                Assert.Equal(before.Length, rows.Items.Count);
                // Delete stays disabled until a row is selected.
                Assert.False(Ui.Control<Button>(o, "buttonDeleteRow").Enabled);
                // Supplies the folder the next folder browser returns.
                Ui.PickFolder(extra);
                Ui.Control<Button>(o, "buttonExcludeFolder").PerformClick();
                Assert.Equal(before.Length + 1, rows.Items.Count);
                // The new exclusion row is appended and shows image 3.
                Assert.Equal(3, rows.Items[rows.Items.Count - 1].ImageIndex);
                rows.Items[0].Selected = true;
                Ui.Control<Button>(o, "buttonDeleteRow").PerformClick();
                Assert.Equal(before.Length, rows.Items.Count);
                // Cancel must discard both the added and the deleted row.
                Ui.Control<Button>(o, "buttonCancel").PerformClick();
            });
            Ui.Click(p.Wi, "Menu_ManageSelectionList");
            Assert.Equal(before.Select(s => s.Value), p.Wi.SelectorWorker.SelectionFile.Selection.Select(s => s.Value));
        }

        [Fact]
        public void ChangeLayoutListsBothLayoutsAndOpensTheSelectedOnesSettings()
        {
            // changers[1] is the Full Screen layout.
            FullScreenChanger full = (FullScreenChanger)((IChanger[])Ui.Field(p.Wi, "changers"))[1];
            FILL_FACTOR style = full.data.FillStyle;
            Ui.When<FullScreenChangerSettings>(d =>
            {
                // Flips the fill style to the other choice and cancels, so FillStyle must stay
                // unchanged.
                Ui.Control<RadioButton>(d, style == FILL_FACTOR.FF_FULLPICTURE ? "radioButtonFillScreen" : "radioButtonFullPicture").Checked = true;
                Ui.Control<Button>(d, "buttonCancel").PerformClick();
            });
            Ui.When(f => f.Name == "Options", o =>
            {
                // Menu_ChangeLayout opens the Options dialog on the Layout tab, which lists the
                // two layouts in changers order.
                Assert.Equal("tabLayout", Ui.Control<TabControl>(o, "tabControl1").SelectedTab.Name);
                ListView layouts = Ui.Control<ListView>(o, "listViewChanger");
                Assert.Equal(new[] { "Center", "Full Screen" }, layouts.Items.Cast<ListViewItem>().Select(i => i.Text));
                layouts.Items[1].Selected = true;
                Ui.Control<Button>(o, "buttonChangerSettings").PerformClick();
                Ui.Control<Button>(o, "buttonOK").PerformClick();
            });
            Ui.Click(p.Wi, "Menu_ChangeLayout");
            // OK makes the selected layout active; the constructor resets it to 0 for the next
            // test.
            Assert.Equal(1, WallpaperInstance.Settings.ActiveChanger);
            Assert.Equal(style, full.data.FillStyle);
        }

        [Fact]
        public void AddAWholeDirectoryIncludesItAndIndexesIt()
        {
            string extra = Path.Combine(p.Root, "extra");
            Directory.CreateDirectory(extra);
            string picture = Path.Combine(extra, "x.jpg");
            ProgramFixture.Picture(picture, 400, 400, Color.Purple);
            // The folder browser opened by the menu item returns this folder.
            Ui.PickFolder(extra);
            Ui.Click(p.Wi, "Menu_AddWholeDirectory");
            Assert.Contains(p.Wi.SelectorWorker.SelectionFile.Selection, s => s.Value == extra && s.Include && !s.IsFile);
            Assert.True(Ui.WaitFor(() => Indexed.Contains(picture), 20), "the folder was indexed");

            // Removes the folder's row and rescans, so later tests see the original index.
            p.Wi.RemoveRowFromList(extra);
            p.Wi.SelectorWorker.RunNow();
            Assert.True(Ui.WaitFor(() => !Indexed.Contains(picture), 20));
        }

        [Fact]
        public void SendFeedbacksDeliversTheTextToTheEmailService()
        {
            Ui.When<FeedbackForm>(f =>
            {
                Ui.Control<TextBox>(f, "textBoxFrom").Text = "user@example.org";
                Ui.Control<TextBox>(f, "textBoxFeedback").Text = "More layouts, please.";
                Ui.Control<Button>(f, "buttonSend").PerformClick();
            });
            Ui.Click(p.Wi, "Menu_Feedback");
            // The fixture's email service writes what it receives to the Inbox file.
            string inbox = File.ReadAllText(p.Inbox);
            Assert.Contains("From: user@example.org", inbox);
            Assert.Contains("More layouts, please.", inbox);

            // An unreachable service is told to the user, and the form stays open with the text.
            string url = Properties.Settings.Default.CalteRio_email_bravolia_Email;
            // Points the service at a local port where the test expects no listener, so sending
            // fails.
            Properties.Settings.Default["CalteRio_email_bravolia_Email"] = "http://127.0.0.1:1/email.asmx";
            try
            {
                bool told = false;
                Ui.When<FeedbackForm>(f =>
                {
                    Ui.Control<TextBox>(f, "textBoxFeedback").Text = "Lost?";
                    // Registered inside the form's handler, so it catches the error message box
                    // raised by the failed send.
                    Ui.When(m => m.GetType().Name.Contains("MessageBox"), m => { told = true; m.Close(); });
                    Ui.Control<Button>(f, "buttonSend").PerformClick();
                    Assert.True(told);
                    Assert.True(f.Visible);
                    Ui.Control<Button>(f, "buttonCancel").PerformClick();
                });
                Ui.Click(p.Wi, "Menu_Feedback");
                // The failed text never reached the inbox.
                Assert.DoesNotContain("Lost?", File.ReadAllText(p.Inbox));
            }
            finally
            {
                // Restored in finally so later tests send to the working service.
                Properties.Settings.Default["CalteRio_email_bravolia_Email"] = url;
            }
        }

        [Fact]
        public void HelpOpensTheHelpFileAtItsContentsAndF1AtTheDialogsTopic()
        {
            // The fixture logs what the shell was asked to open; deleting it first makes any new
            // log come from this click.
            File.Delete(p.ShellLog);
            Ui.Click(p.Wi, "Menu_Help");
            Assert.True(Ui.WaitFor(() => File.Exists(p.ShellLog), 10), "the help viewer was started");
            Assert.EndsWith("PrinovoWallpaper.html", File.ReadAllText(p.ShellLog).Trim());

            Ui.When(f => f.Name == "Options", o =>
            {
                // Raises the help event as F1 would, directly on the Options form.
                typeof(Control).GetMethod("OnHelpRequested", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(o, new object[] { new HelpEventArgs(Point.Empty) });
                Ui.Control<Button>(o, "buttonCancel").PerformClick();
            });
            Ui.Click(p.Wi, "Menu_Options");
            // F1 in Options opens the help file at its options dialog topic.
            Assert.True(Ui.WaitFor(() => File.ReadAllText(p.ShellLog).Contains("PrinovoWallpaper.html::/optionsdialog"), 10), "F1 opened its topic");
        }
    }
}
