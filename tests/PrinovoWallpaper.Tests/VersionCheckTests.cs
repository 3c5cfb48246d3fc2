/*
 * Checks the version checker against a PAD file served on a local port. Each test rewrites the
 * fixture's PAD file with a chosen version, then builds a Checker whose private settings point at
 * that server, with a chosen last-check time and no stored new version. The tests expect
 * IsUpToDate to return a value only for a newer version checked after the interval.
 */
using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using Xunit;
using BravoLia.Common.VersionManagement;

namespace BravoLia.Wallpaper.Tests
{
    /// <summary>
    /// The version check against the PAD file of the vendor stand-in.
    /// </summary>
    [Collection("Program")]
    public class VersionCheckTests
    {
        private readonly ProgramFixture p;

        public VersionCheckTests(ProgramFixture fixture)
        {
            p = fixture;
        }

        /// <summary>A checker pointed at the stand-in, with no remembered result.</summary>
        private Checker CheckerAt(string version, DateTime lastCheck)
        {
            // The replacement works only while the stub file contains the text 6.1.0.
            File.WriteAllText(p.Pad, File.ReadAllText(Path.Combine(ProgramFixture.Repo, "stubs/pad_file.xml")).Replace("6.1.0", version));
            Checker checker = new Checker();
            // The settings field is private, so reflection reaches it.
            ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(Checker).GetField("settings", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(checker);
            settings["Source"] = new Uri("http://127.0.0.1:" + p.Port + "/pad_file.xml");
            settings["NewVersion"] = "";
            settings["LastVersionCheck"] = lastCheck;
            return checker;
        }

        [Fact]
        public void ANewerVersionIsReportedWithItsDownloadAddress()
        {
            CheckerOutput? output = CheckerAt("99.0.0", new DateTime(2000, 1, 1)).IsUpToDate();
            Assert.True(output.HasValue);
            Assert.Equal("99.0.0", output.Value.NewVersion);
            // The expected address fixes the port at 8765, so this passes only when p.Port is
            // 8765.
            Assert.Equal("http://127.0.0.1:8765/download/PrinovoWallpaper.zip", output.Value.DownloadURI.ToString());
        }

        [Fact]
        public void AnOlderVersionOrACheckWithinTheIntervalReportsNothing()
        {
            Assert.False(CheckerAt("0.1.0", new DateTime(2000, 1, 1)).IsUpToDate().HasValue);
            // A newer version checked one day ago still reports nothing, so the interval must
            // exceed one day.
            Assert.False(CheckerAt("99.0.0", DateTime.Now.AddDays(-1)).IsUpToDate().HasValue);
        }
    }
}
