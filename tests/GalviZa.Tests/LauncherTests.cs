/*
 * Runs SlimDxSetupLauncher.exe under mono as a child process, or its Main in-process, with the
 * msiexec from a stubs directory first on PATH. It then reads the file named by MSIEXEC_LOG to see
 * which msiexec calls were made, one per line. Each test writes its files to a per-process temp
 * directory and its own log.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace GalviZa.Tests
{
    public class LauncherTests
    {
        /// <summary>
        /// Named after the process id so concurrent test runs use different directories.
        /// </summary>
        private static readonly string dir = Path.Combine(Path.GetTempPath(), "launcher-tests-" + Process.GetCurrentProcess().Id);
        private static readonly string stubs = FindStubs();
        /// <summary>
        /// A fresh GUID file per test instance, so tests do not read each other's msiexec lines.
        /// </summary>
        private readonly string log;

        public LauncherTests()
        {
            Directory.CreateDirectory(dir);
            log = Path.Combine(dir, Guid.NewGuid() + ".log");
        }

        private static string FindStubs()
        {
            // Walks up from the test binaries' directory to the first ancestor that holds
            // stubs/msiexec.
            for (DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
            {
                if (File.Exists(Path.Combine(d.FullName, "stubs", "msiexec"))) return Path.Combine(d.FullName, "stubs");
            }
            throw new DirectoryNotFoundException("stubs");
        }

        private string Touch(string name)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, "");
            return path;
        }

        /// <summary>Runs the launcher as a user does, with the msiexec stand-in on PATH.</summary>
        private Process Launch(params string[] args)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SlimDxSetupLauncher.exe") + "\" "
                + string.Join(" ", args.Select(a => "\"" + a + "\"")));
            psi.UseShellExecute = false;
            // ':' is the Unix PATH separator; putting stubs first makes the launcher's msiexec
            // resolve there.
            psi.EnvironmentVariables["PATH"] = stubs + ":" + Environment.GetEnvironmentVariable("PATH");
            psi.EnvironmentVariables["MSIEXEC_LOG"] = log;
            return Process.Start(psi);
        }

        private string[] WaitForLog(int lines)
        {
            // Polls every 100 ms for at most 200 rounds, about 20 s, until the log has the wanted
            // lines. It then returns whatever is there, which may be fewer.
            for (int i = 0; i < 200 && (!File.Exists(log) || File.ReadAllLines(log).Length < lines); i++) Thread.Sleep(100);
            return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
        }

        [Fact]
        public void WaitsForTheProcessToEndThenStartsTheProgram()
        {
            Process sleeper = Process.Start("sleep", "2");
            string mark = Path.Combine(dir, "mark");
            string script = Path.Combine(dir, "installer.sh");
            // The script records whether the sleeper is still alive when the launcher runs it, so
            // 'ended' shows the launcher waited for it.
            File.WriteAllText(script, "#!/bin/sh\nif kill -0 " + sleeper.Id + " 2>/dev/null; then echo running; else echo ended; fi > " + mark + "\n");
            Process.Start("chmod", "+x " + script).WaitForExit();

            Stopwatch took = Stopwatch.StartNew();
            Launch(sleeper.Id.ToString(), script).WaitForExit();

            // sleep 2 lasts about 2000 ms; the 1500 ms bound leaves slack because the sleeper
            // started before the stopwatch.
            Assert.True(took.ElapsedMilliseconds > 1500, "the launcher did not wait");
            Assert.Equal("ended", File.ReadAllText(mark).Trim());
        }

        [Fact]
        public void MsiGoesToMsiexecWithTheExtraArgument()
        {
            string msi = Touch("first.msi");
            Launch("0", msi, Touch("secondary.msi"), "/qn").WaitForExit();
            // The first MSI exists, so the secondary one is unused, and the trailing /qn follows
            // the package path.
            Assert.Equal(new[] { "/package " + msi + " /qn" }, WaitForLog(1));
        }

        [Fact]
        public void MissingMsiFallsBackToTheSecondaryFile()
        {
            string secondary = Touch("fallback.msi");
            string path = Environment.GetEnvironmentVariable("PATH");
            // Main runs in this process, so PATH and MSIEXEC_LOG are set here and put back in
            // finally.
            Environment.SetEnvironmentVariable("PATH", stubs + ":" + path);
            Environment.SetEnvironmentVariable("MSIEXEC_LOG", log);
            try
            {
                Type program = Type.GetType("SlimDxSetupLauncher.Program, SlimDxSetupLauncher");
                ManualResetEvent done = new ManualResetEvent(false);
                // Started without waiting so the message box naming the secondary file can be
                // closed; done signals that Main has returned.
                Ui.Start(() =>
                {
                    program.GetMethod("Main", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                        .Invoke(null, new object[] { new[] { "0", Path.Combine(dir, "missing.msi"), secondary } });
                    done.Set();
                });
                Assert.Contains("Using secondary file: " + secondary, Ui.CloseMessageBox());
                Assert.True(done.WaitOne(20000));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Environment.SetEnvironmentVariable("MSIEXEC_LOG", null);
            }
            Assert.Equal(new[] { "/package " + secondary }, WaitForLog(1));
        }

        [Fact]
        public void WithSixArgumentsItRestartsItselfForTheSecondInstaller()
        {
            string first = Touch("one.msi");
            string second = Touch("two.msi");
            Launch("0", first, Touch("one-b.msi"), second, Touch("two-b.msi"), "/quiet").WaitForExit();
            // Two lines in order, for the first and the third file, each ending with the final
            // /quiet.
            Assert.Equal(new[] { "/package " + first + " /quiet", "/package " + second + " /quiet" }, WaitForLog(2));
        }
    }
}
