/*
 * Runs the built program under Mono as a child process, with every profile path pointed into a
 * fresh temporary home. The first run must show the start wizard; the test answers it with Return
 * through xdotool and then stops the program with installutil /u. It then checks the saved state
 * files and user.config. A second start must stay running without the wizard before it is stopped
 * the same way.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace BravoLia.Wallpaper.Tests
{
    /// <summary>
    /// The program as its own process: Main, the first-run wizard, the uninstaller's kill command
    /// (which closes it as Exit does, state saved) and the next start from the saved state.
    /// </summary>
    [Collection("Program")]
    public class ProcessTests
    {
        /// <summary>
        /// xUnit makes a new instance per test, so each run gets its own empty home folder.
        /// </summary>
        private readonly string home = Path.Combine(Path.GetTempPath(), "prinovo-home-" + Guid.NewGuid().ToString("N"));
        private readonly string exe = Path.Combine(ProgramFixture.Repo, "bin/Debug/net48/PrinovoWallpaper.exe");

        private Process Mono(string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", arguments) { UseShellExecute = false };
            // HOME and the XDG folders send the program's profile, settings and special folders
            // into the temporary home.
            info.EnvironmentVariables["HOME"] = home;
            info.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(home, ".local/share");
            info.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(home, ".config");
            info.EnvironmentVariables["WINSTUB_DESKTOP"] = Path.Combine(home, "desktop.txt");
            // With MONO_IOMAP set to all, Mono maps path case and separators, so paths the program
            // builds in Windows style resolve on Linux.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(info);
        }

        private static bool WizardShown()
        {
            // xdotool matches the window name as a pattern, so the title "Prinovo Wallpaper -
            // Start Wizard" is found by its last two words; any output means a matching window
            // exists.
            Process search = Process.Start(new ProcessStartInfo("xdotool", "search --name \"Start Wizard\"") { UseShellExecute = false, RedirectStandardOutput = true });
            string windows = search.StandardOutput.ReadToEnd();
            search.WaitForExit();
            return windows.Trim().Length > 0;
        }

        private void Uninstall(Process program)
        {
            Process installutil = Mono(string.Format("\"{0}\" /u \"{1}\"", Path.Combine(Path.GetDirectoryName(exe), "installutil.exe"), exe));
            installutil.WaitForExit();
            // Fails if the program is still running 30 seconds after installutil has returned.
            Assert.True(program.WaitForExit(30000), "the kill command closed the program");
        }

        [Fact]
        public void FirstStartShowsTheWizardTheKillCommandSavesAndExitsAndTheNextStartLoadsTheState()
        {
            // Mono keeps registry keys as folders under .mono/registry, so the desktop key is
            // created before the program starts.
            Directory.CreateDirectory(Path.Combine(home, ".mono/registry/CurrentUser/control panel/desktop"));
            Directory.CreateDirectory(Path.Combine(home, "Pictures"));
            // StartWizard lists MyPictures by default, so this picture's folder is expected to end
            // up in Selection.xml.
            ProgramFixture.Picture(Path.Combine(home, "Pictures", "a.jpg"), 800, 600, System.Drawing.Color.Red);

            // /nocheck also turns the splash off, and it skips the version check.
            Process first = Mono(string.Format("\"{0}\" /nosplash /nocheck", exe));
            try
            {
                Assert.True(Ui.WaitFor(WizardShown, 30), "the first start shows the wizard");
                // Return presses the wizard's AcceptButton, Finish, which closes it with OK.
                Process.Start(new ProcessStartInfo("xdotool", "search --name \"Start Wizard\" windowfocus --sync key Return") { UseShellExecute = false }).WaitForExit();
                Assert.True(Ui.WaitFor(() => !WizardShown(), 10), "the wizard was answered");
                Uninstall(first);
            }
            finally
            {
                // If an assert fails before Uninstall, this stops the program so no process
                // outlives the test.
                if (!first.HasExited)
                    first.Kill();
            }

            // State is saved under the product's version folder.
            string state = Path.Combine(home, ".local/share/BravoLia/PrinovoWallpaper/6.0.1");
            foreach (string file in new[] { "Selection.xml", "FileList.xml", "Last100.xml", "CenterChangerData.xml", "FullScreenChangerData.xml" })
                Assert.True(File.Exists(Path.Combine(state, file)), file);
            Assert.Contains(Path.Combine(home, "Pictures"), File.ReadAllText(Path.Combine(state, "Selection.xml")));
            string[] configs = Directory.GetFiles(Path.Combine(home, ".local/share/BravoLia"), "user.config", SearchOption.AllDirectories);
            // The match includes the newline and four spaces, so it relies on the exact layout of
            // the written config; Assert.Single also requires exactly one user.config.
            Assert.Contains("<setting name=\"ShowWizard\" serializeAs=\"String\">\n    <value>False</value>", File.ReadAllText(Assert.Single(configs)));
            // This path is spelled in a different case from the one above; the assert requires
            // that folder to hold no files directly.
            Assert.Empty(Directory.GetFiles(Path.Combine(home, ".local/share/bravoLia/PrinovoWallpaper")));

            Process next = Mono(string.Format("\"{0}\" /nosplash", exe));
            try
            {
                // Ten seconds gives the second start time to exit or open the wizard; the asserts
                // below fail if either happened.
                System.Threading.Thread.Sleep(10000);
                Assert.False(next.HasExited);
                Assert.False(WizardShown());
                Uninstall(next);
            }
            finally
            {
                if (!next.HasExited)
                    next.Kill();
            }
        }
    }
}
