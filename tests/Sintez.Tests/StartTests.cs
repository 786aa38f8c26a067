/*
 * Runs the built Sintez.exe under mono as a separate process with command-line arguments, then
 * inspects its exit code, its standard error and the saved user settings. Each run is expected to
 * end at the licence check, since no protection key is present. The tests check what happens
 * before that point: a locale option is written to user.config, and a malformed option leaves the
 * process running instead of throwing.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Sintez.Tests
{
    /// <summary>
    /// The program as a user starts it: arguments handled, then the licence check refuses.
    /// </summary>
    public class StartTests
    {
        public StartTests()
        {
            // Windows always has HKEY_CURRENT_USER\Software\Classes; Mono's registry starts without it.
            string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            // CreateDirectory does nothing when the folder already exists, so it is harmless to
            // run it for each test instance.
            Directory.CreateDirectory(Path.Combine(home, ".mono", "registry", "CurrentUser", "software", "classes"));
        }

        static Process Start(params string[] args)
        {
            // The exe path is quoted, but the arguments are joined with plain spaces, so a literal
            // "\"\"" reaches the program as an empty argument.
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sintez.exe") + "\" " + string.Join(" ", args)) {
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true
            };
            // UseShellExecute must be false for the output streams to be redirected.
            return Process.Start(info);
        }

        static string SavedSettings()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Sintez");
            // Takes the most recently written user.config anywhere under the application's folder,
            // so the file just written by the run is read even when several subfolders exist; the
            // call throws if none is found.
            return File.ReadAllText(Directory.GetFiles(folder, "user.config", SearchOption.AllDirectories)
                .OrderBy(File.GetLastWriteTimeUtc).Last());
        }

        [Fact]
        public void StartSavesTheLocaleThenStopsAtTheLicenceRefusal()
        {
            foreach (var locale in new[] { "ru", "en" }) {
                using (var process = Start("-l:" + locale, "-log", "project.sm")) {
                    // Reading standard error to the end before waiting keeps the child process
                    // from blocking on a full pipe.
                    string error = process.StandardError.ReadToEnd();
                    Assert.True(process.WaitForExit(60000));
                    Assert.NotEqual(0, process.ExitCode);
                    Assert.Contains("No protection key found", error);
                    // "ru" runs first, so the "en" run has to overwrite the saved locale for its
                    // check to pass.
                    Assert.Contains(locale == "ru" ? "<value>ru-RU</value>" : "<value>en-US</value>", SavedSettings());
                }
            }
        }

        [Fact]
        public void ShortOrEmptyOptionGivesTheWarningInsteadOfACrash()
        {
            // A truncated option and an empty argument.
            foreach (var option in new[] { "-lo", "\"\"" }) {
                using (var process = Start(option)) {
                    // The InvalidArgument warning holds the program; before the mend it died at once.
                    if (process.WaitForExit(8000))
                        Assert.Fail(option + " exited with " + process.ExitCode + ": " + process.StandardError.ReadToEnd());
                    // The process is still running, so it is killed before its standard error is
                    // read.
                    process.Kill();
                    // Whatever the process printed before it was killed must hold no exception.
                    Assert.DoesNotContain("Exception", process.StandardError.ReadToEnd());
                }
            }
        }
    }
}
