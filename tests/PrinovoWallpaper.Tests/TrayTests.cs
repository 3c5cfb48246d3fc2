using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using BravoLia.Wallpaper.Common;

namespace BravoLia.Wallpaper.Tests
{
    /// <summary>
    /// The jobs of the tray menu, through the running WallpaperInstance.
    /// </summary>
    [Collection("Program")]
    public class TrayTests
    {
        private readonly ProgramFixture p;

        public TrayTests(ProgramFixture fixture)
        {
            p = fixture;
        }

        private NotifyIcon Icon
        {
            get { return (NotifyIcon)Ui.Field(p.Wi, "NotifyIcon"); }
        }

        [Fact]
        public void StartTakesTheWizardChoicesAndShowsTheTrayIcon()
        {
            Assert.Equal(0, WallpaperInstance.Settings.ActiveChanger);
            Assert.Equal(0L, WallpaperInstance.Settings.ChangeInterval);
            Assert.False(WallpaperInstance.Settings.ShowWizard);
            PrinovoWallpaperSelectionFileSelection only = Assert.Single(p.Wi.SelectorWorker.SelectionFile.Selection);
            Assert.Equal(p.Pictures, only.Value);
            Assert.True(only.Include && !only.IsFile);
            Assert.True(Icon.Visible);
            Assert.Equal("Prinovo Wallpaper - Active ", Icon.Text);
            Assert.Same(Ui.Field(p.Wi, "NotifyContextMenu"), Icon.ContextMenuStrip);
        }

        [Fact]
        public void ChangeNowShowsTheNextReadablePictureOnTheDesktop()
        {
            WallpaperInstance.Settings.Randomize = false;
            string before = p.DesktopFile;
            File.Delete(p.Desktop);
            Ui.Click(p.Wi, "Menu_ChangeNow");
            Assert.True(Ui.WaitFor(() => !string.IsNullOrEmpty(p.DesktopFile), 20), "the desktop got a picture");
            string shown = p.Wi.Last100.Wallpaper[0].Value;
            Assert.DoesNotContain("small", shown);
            Assert.DoesNotContain("bad", shown);
            using (Bitmap desktop = new Bitmap(p.DesktopFile))
            {
                Assert.Equal(Screen.PrimaryScreen.Bounds.Size, desktop.Size);
            }
        }
    }
}
