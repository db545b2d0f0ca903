/*
 * Runs the built benchmark program twice as a child process against a fresh temporary home folder,
 * then checks its printed progress and the files it leaves behind. The first run must create
 * exactly 100000 files under Documents. The second run must report clearing them and end with the
 * same count.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace hddbench.Tests
{
    public class ProgramTests
    {
        // starts the built program as a user would, with HOME at the given folder and empty standard input
        static string Run(string home)
        {
            ProcessStartInfo start = new ProcessStartInfo("dotnet", "HddSpeedTest.dll")
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            start.Environment["HOME"] = home;
            // Removing it leaves the child no inherited config location, so only the temporary
            // HOME is set.
            start.Environment.Remove("XDG_CONFIG_HOME");
            using Process process = Process.Start(start);
            // Closing input at once means any read of standard input gets end of stream, so a
            // prompt cannot block the run.
            process.StandardInput.Close();
            string output = process.StandardOutput.ReadToEnd();
            // Output is read to the end before waiting, so a full pipe buffer cannot stall the
            // child.
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
            return output;
        }

        [Fact]
        public void CreatesHundredThousandFilesInDocumentsBenchFolderAndClearsItOnTheNextRun()
        {
            string home = Directory.CreateTempSubdirectory().FullName;
            try
            {
                string documents = Path.Combine(home, "Documents");
                string bench = Path.Combine(documents, "HddBenchTestFolder");
                Directory.CreateDirectory(documents);

                string first = Run(home);
                // Nine checkpoints are checked: 10, 20 and so on up to 90.
                for (int percent = 10; percent <= 90; percent += 10)
                {
                    Assert.Contains($"Time at {percent}% ", first);
                }
                Assert.Contains("Total creation time for 100.000 files is", first);
                Assert.Equal(100000, Directory.GetFiles(bench).Length);
                // These two asserts prove the run wrote nothing beside the bench folder.
                Assert.Equal(new[] { documents }, Directory.GetFileSystemEntries(home));
                Assert.Equal(new[] { bench }, Directory.GetFileSystemEntries(documents));

                string second = Run(home);
                Assert.Contains("Deleting files from temp bench folder, please wait.", second);
                Assert.Contains("Total creation time for 100.000 files is", second);
                // The count stays 100000 rather than 200000, so the old files were cleared before
                // new ones were made.
                Assert.Equal(100000, Directory.GetFiles(bench).Length);
            }
            finally
            {
                // Recursive delete removes the 100000 files even when an assert failed.
                Directory.Delete(home, true);
            }
        }
    }
}
