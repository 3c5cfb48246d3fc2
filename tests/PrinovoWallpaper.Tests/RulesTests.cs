/*
 * Tests the program's core rules directly, without the tray: how the selection list adds and
 * removes rows, how SelectorWorker indexes and stops, the resize and 3x3 convolution helpers, how
 * the two layouts draw a preview, the history's cap of one hundred entries and saving of state,
 * the Detail dialog on a bare file name, and the command folder path. Each test builds its own
 * objects on top of the scratch Root and Pictures folders of the ProgramFixture shared through the
 * "Program" collection. The indexing tests stop their workers, and abort one that has not stopped,
 * so no scan thread outlives its test.
 */
using System;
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
    /// The rules the jobs rest on: the selection, the indexer, drawing, the history, the paths.
    /// </summary>
    [Collection("Program")]
    public class RulesTests
    {
        /// <summary>
        /// Shared by every test in the "Program" collection; supplies Root for scratch files and
        /// Pictures as an indexed folder.
        /// </summary>
        private readonly ProgramFixture p;

        public RulesTests(ProgramFixture fixture)
        {
            p = fixture;
        }

        /// <summary>
        /// Builds one selection row: value is the path, include false makes it an exclusion, and
        /// isFile tells a single file from a folder.
        /// </summary>
        private static PrinovoWallpaperSelectionFileSelection Row(string value, bool include, bool isFile)
        {
            PrinovoWallpaperSelectionFileSelection row = new PrinovoWallpaperSelectionFileSelection();
            row.Value = value;
            row.Include = include;
            row.IsFile = isFile;
            return row;
        }

        [Fact]
        public void SelectionAddSupersedesOlderEntriesAndRemoveDropsARow()
        {
            // A fresh WizardOutput's Selection starts with no rows, as the assertion below shows.
            PrinovoWallpaperSelectionFile selection = new WizardOutput().Selection;
            selection.Add(Row("/pics/a.jpg", true, true));
            selection.Add(Row("/pics/sub/b.jpg", false, true));
            selection.Add(Row("/other", true, false));
            // Adding "/PICS/A.JPG" drops the older "/pics/a.jpg", so matching ignores case; the
            // new row goes to the end with its own Include of false.
            selection.Add(Row("/PICS/A.JPG", false, true));
            Assert.Equal(new[] { "/pics/sub/b.jpg", "/other", "/PICS/A.JPG" }, selection.Selection.Select(s => s.Value));
            Assert.False(selection.Selection[2].Include);

            selection.Add(Row("/pics2", true, false));
            // Adding the folder "/pics" drops both rows under it ("/pics/sub/b.jpg" and
            // "/PICS/A.JPG"), but "/pics2" stays: a shared text prefix alone does not make a path
            // count as inside the folder.
            selection.Add(Row("/pics", true, false));
            Assert.Equal(new[] { "/other", "/pics2", "/pics" }, selection.Selection.Select(s => s.Value));

            selection.Remove("/other");
            Assert.Equal(new[] { "/pics2", "/pics" }, selection.Selection.Select(s => s.Value));
        }

        [Fact]
        public void IndexingIncludesFoldersAndFilesAndLeavesOutExclusionsHiddenAndOtherFiles()
        {
            // The fixture's pictures plus a picture in a hidden folder and one picture outside the
            // included root.
            string root = Path.Combine(p.Root, "index");
            ProgramFixture.MakePictures(root);
            Directory.CreateDirectory(Path.Combine(root, ".hiddendir"));
            ProgramFixture.Picture(Path.Combine(root, ".hiddendir", "h.jpg"), 400, 400, Color.Black);
            string outside = Path.Combine(p.Root, "outside.jpg");
            ProgramFixture.Picture(outside, 400, 400, Color.Black);

            SelectorWorker worker = new SelectorWorker();
            worker.SelectionFile = new WizardOutput().Selection;
            // Include the root, exclude its "excluded" folder (given with a trailing backslash),
            // exclude b.png alone, and include the outside file on its own.
            worker.SelectionFile.Add(Row(root, true, false));
            worker.SelectionFile.Add(Row(Path.Combine(root, "excluded") + @"\", false, false));
            worker.SelectionFile.Add(Row(Path.Combine(root, "b.png"), false, true));
            worker.SelectionFile.Add(Row(outside, true, true));
            // Loading a file that does not exist yields an empty list, so the first scan fills it
            // from nothing.
            worker.FileList = PrinovoWallpaperFileList.Load(Path.Combine(p.Root, "none.xml"));
            worker.FileListRefresh = 1;
            worker.Start();
            // RunNow starts a scan at once, without waiting for the refresh interval.
            worker.RunNow();
            try
            {
                Assert.True(Ui.WaitFor(() => worker.FileList.File.Length > 0, 20), "indexed");
                // Paths under root are cut to relative form and sorted ordinally, so scan order
                // does not matter; bad.jpg and small.jpg stay in, so indexing does not check
                // whether a file can be read or how big it is, while the hidden folder, the
                // excluded folder and b.png are left out.
                Assert.Equal(new[] { outside, "a.jpg", "bad.jpg", "small.jpg", "sub/c.jpg" },
                    worker.FileList.File.Select(f => f.Value.StartsWith(root) ? f.Value.Substring(root.Length + 1) : f.Value).OrderBy(f => f, StringComparer.Ordinal));
            }
            finally
            {
                worker.Stop();
            }
        }

        [Fact]
        public void StopEndsTheIndexingKeepingTheLastWholeList()
        {
            SelectorWorker worker = new SelectorWorker();
            worker.SelectionFile = new WizardOutput().Selection;
            worker.SelectionFile.Add(Row(p.Pictures, true, false));
            worker.FileList = PrinovoWallpaperFileList.Load(Path.Combine(p.Root, "none.xml"));
            worker.FileList.File = new[] { new PrinovoWallpaperFileListFile { Value = "old.jpg" } };
            worker.FileListRefresh = 1;
            worker.Start();
            worker.RunNow();
            // Stop right after RunNow must interrupt the scan; the list still holds only
            // "old.jpg", so a list is replaced only when a scan completes.
            worker.Stop();
            Assert.True(Ui.WaitFor(() => worker.Stopped, 10), "stopped during the scan");
            Assert.Equal(new[] { "old.jpg" }, worker.FileList.File.Select(f => f.Value));

            // With no wait between scans.
            worker = new SelectorWorker();
            worker.SelectionFile = new WizardOutput().Selection;
            worker.FileList = PrinovoWallpaperFileList.Load(Path.Combine(p.Root, "none.xml"));
            // Zero means no wait between scans, so Stop must still be noticed inside a tight loop.
            worker.FileListRefresh = 0;
            worker.Start();
            worker.Stop();
            try
            {
                Assert.True(Ui.WaitFor(() => worker.Stopped, 10), "stopped with FileListRefresh 0");
            }
            finally
            {
                // Abort is the fallback, so that a worker that failed to stop does not keep
                // scanning into the next tests.
                if (!worker.Stopped)
                    worker.TheThread.Abort();
            }
        }

        [Fact]
        public void FixedSizeFitsOrFillsKeepingTheRatioAndConvolutionAverages()
        {
            using (Bitmap picture = new Bitmap(800, 600))
            {
                // 800x600 fitted into 400x400 scales by 0.5 to 400x300; RT_FIT_FILL returns the
                // full 400x400 box.
                Assert.Equal(new Size(400, 300), ChangersCommon<CenterChangerData>.FixedSize(picture, 400, 400, ChangersCommon<CenterChangerData>.RESIZEMETHOD.RT_FIT, true).Size);
                Assert.Equal(new Size(400, 400), ChangersCommon<CenterChangerData>.FixedSize(picture, 400, 400, ChangersCommon<CenterChangerData>.RESIZEMETHOD.RT_FIT_FILL, true).Size);
            }

            // A 4x3 bitmap: columns 0-1 black, columns 2-3 white.
            Bitmap edge = new Bitmap(4, 3);
            using (Graphics g = Graphics.FromImage(edge))
            {
                g.Clear(Color.Black);
                g.FillRectangle(Brushes.White, 2, 0, 2, 3);
            }
            ConvMatrix m = new ConvMatrix();
            // Nine unit weights, and by the assertions below, a divisor of 9 with no offset, which
            // gives a plain 3x3 average.
            m.Set(1, 1, 1, 1, 1, 1, 1, 1, 1, 9, 0);
            ChangersCommon<CenterChangerData>.Conv3x3(edge, m);
            // Pixel (1,1) sees columns 0-2, so 3 of its 9 neighbours are white: 255*3/9 = 85;
            // pixel (2,1) sees columns 1-3, so 6 are white: 255*6/9 = 170.
            Assert.Equal(255 * 3 / 9, edge.GetPixel(1, 1).R);
            Assert.Equal(255 * 6 / 9, edge.GetPixel(2, 1).R);
            // The edge pixel keeps its black, so the border row and column are not convolved.
            Assert.Equal(0, edge.GetPixel(0, 1).R);
        }

        [Fact]
        public void CenterLayoutFramesThePictureOnTheBackgroundOrOnItsBlurredCopy()
        {
            // The layouts draw the newest history entry, here the fixture's 800x600 a.jpg.
            Last100 history = new Last100();
            history.Add(Path.Combine(p.Pictures, "a.jpg"));
            CenterChanger center = new CenterChanger();
            center.ResetState();

            Bitmap drawn = center.GetPreviewBitmap(1000, 500, history);
            Assert.Equal(new Size(1000, 500), drawn.Size);
            Assert.True(drawn.GetPixel(500, 250).R > 200, "the picture in the middle");
            Assert.True(drawn.GetPixel(5, 5).B > 120 && drawn.GetPixel(5, 5).R < 80, "bg_blue around it");
            // Drawn 400 high, the picture is 400*800/600 = 533 wide, so its left edge is at
            // 500-266 = 234; six pixels left of that, at x = 228, the test expects white.
            Assert.Equal(Color.White.ToArgb(), drawn.GetPixel(500 - 400 * 800 / 600 / 2 - 6, 250).ToArgb());

            center.data.SameOfForeground = true;
            drawn = center.GetPreviewBitmap(1000, 500, history);
            Assert.True(drawn.GetPixel(5, 5).R > 200, "the blurred picture around it");
            // With the blurred copy as the background, the same point is black.
            Assert.Equal(Color.Black.ToArgb(), drawn.GetPixel(500 - 400 * 800 / 600 / 2 - 6, 250).ToArgb());

            // With an empty history there is nothing to draw, and the preview is null.
            Assert.Null(center.GetPreviewBitmap(1000, 500, new Last100()));
        }

        [Fact]
        public void FullScreenFillCoversTheScreenAndFitLeavesTheRestEmpty()
        {
            Last100 history = new Last100();
            history.Add(Path.Combine(p.Pictures, "a.jpg"));
            FullScreenChanger full = new FullScreenChanger();
            full.ResetState();

            Bitmap filled = full.GetPreviewBitmap(1000, 500, history);
            Assert.Equal(new Size(1000, 500), filled.Size);
            // The default fill style crops to cover the whole 1000x500 area, so both opposite
            // corners are picture.
            Assert.True(filled.GetPixel(0, 0).R > 200 && filled.GetPixel(999, 499).R > 200, "covered to the corners");

            full.data.FillStyle = FILL_FACTOR.FF_FULLPICTURE;
            Bitmap fitted = full.GetPreviewBitmap(1000, 500, history);
            // FF_FULLPICTURE fits 800x600 into 500 of height, so it is 666 wide; x = 5 is outside
            // it and stays transparent.
            Assert.Equal(0, fitted.GetPixel(5, 250).A);
            Assert.True(fitted.GetPixel(500, 5).R > 200, "the whole height is picture");
        }

        [Fact]
        public void HistoryKeepsTheNewestHundredAndStatePersists()
        {
            Last100 history = Last100.Load(Path.Combine(p.Root, "missing.xml"));
            // A history loaded from a missing file has a null array, not an empty one.
            Assert.Null(history.Wallpaper);
            for (int i = 0; i < 105; i++)
                history.Add("file" + i);
            // Newest first: after 105 adds, file104 is at index 0 and file5 at 99, and file0
            // through file4 have been dropped.
            Assert.Equal(100, history.Wallpaper.Length);
            Assert.Equal("file104", history.Wallpaper[0].Value);
            Assert.Equal("file5", history.Wallpaper[99].Value);
            history.Save(Path.Combine(p.Root, "history.xml"));
            Assert.Equal("file5", Last100.Load(Path.Combine(p.Root, "history.xml")).Wallpaper[99].Value);

            // Unlike the history, a missing file list gives an empty File array.
            PrinovoWallpaperFileList list = PrinovoWallpaperFileList.Load(Path.Combine(p.Root, "missing.xml"));
            Assert.Empty(list.File);
            // flag and showcounter must survive the save and load along with the path.
            list.File = new[] { new PrinovoWallpaperFileListFile { Value = "x.jpg", flag = true, showcounter = 3 } };
            list.Save(Path.Combine(p.Root, "list.xml"));
            PrinovoWallpaperFileListFile back = Assert.Single(PrinovoWallpaperFileList.Load(Path.Combine(p.Root, "list.xml")).File);
            Assert.True(back.flag && back.showcounter == 3 && back.Value == "x.jpg");
        }

        [Fact]
        public void DetailOfANameWithoutFolderShowsUnknownAndOffersNoExclusion()
        {
            PrinovoWallpaperSelectionFile selection = new WizardOutput().Selection;
            Ui.Run(() =>
            {
                // A name with no folder part shows "???" for the size and disables the file
                // exclusion button.
                Detail detail = new Detail("nofolder.jpg", ref selection);
                Assert.Equal("???", Ui.Control<Label>(detail, "labelSize").Text);
                Assert.False(Ui.Control<Button>(detail, "buttonFileOperation").Enabled);
                detail.Dispose();
            });
        }

        [Fact]
        public void CommandFolderIsBesideTheUsersApplicationData()
        {
            // The command folder lies under the user's local application data, in
            // bravoLia\PrinovoWallpaper.
            Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "bravoLia", "PrinovoWallpaper"), WallpaperInstallerClass.CommandFolder);
        }
    }
}
