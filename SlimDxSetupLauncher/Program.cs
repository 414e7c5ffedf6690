/*
 * Waits for the process whose id is args[0] to exit, then runs args[1] (an .msi through msiexec,
 * with args[2] as fallback) and waits for it. With more than four arguments it relaunches itself
 * to run args[3] next.
 */
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Threading;

namespace SlimDxSetupLauncher {
	class Program {
		static void Main(string[] args) {
			int pidToTerminate = 0;
			// A missing or non-numeric first argument leaves the id at 0, which skips the wait.
			try { pidToTerminate = int.Parse(args[0]); }
			catch { }

			if (pidToTerminate != 0) {
				// Polls every 100 ms until no running process has that id; an enumeration error
				// just retries.
				while (true) {
					try {
						bool found = false;
						Process[] proc = Process.GetProcesses();
						foreach (Process p in proc) {
							if (p.Id == pidToTerminate)
								found = true;
						}
						if (!found)
							break;
					}
					catch { }
					Thread.Sleep(100);
				}
			}

			ProcessStartInfo psi = new ProcessStartInfo();
			psi.FileName = args[1];
			if (Path.GetExtension(args[1]) == ".msi") {
				psi.FileName = "msiexec";
				string msiFile = args[1];
				if (!File.Exists(@msiFile)) {
					MessageBox.Show("File not found:" + msiFile + "\nUsing secondary file: " + args[2]);
					msiFile = args[2];
				}

				psi.Arguments = "/package \"" + msiFile + "\"";
				// With exactly four arguments, args[3] holds extra msiexec options; with six,
				// args[5] does, since args[3] and args[4] then name the next install.
				if (args.Length == 4)
					psi.Arguments += " " + args[3];
				if (args.Length == 6)
					psi.Arguments += " " + args[5];
			}
			psi.CreateNoWindow = false;
			Process process = new Process();
			process.EnableRaisingEvents = false;
			process.StartInfo = psi;
			process.Start();

			process.WaitForExit();

			if (args.Length > 4) {
				ProcessStartInfo launcherStart = new ProcessStartInfo();
				launcherStart.FileName = Application.ExecutablePath;
				// Passing this process's id makes the new instance wait for this one to exit
				// before it starts.
				launcherStart.Arguments = string.Format("{0} \"{1}\" \"{2}\"", Process.GetCurrentProcess().Id.ToString(), args[3], args[4]);
				if (args.Length == 6) {
					launcherStart.Arguments += " ";
					launcherStart.Arguments += args[5];
				}
				launcherStart.WorkingDirectory = Path.GetDirectoryName(args[3]);
				launcherStart.CreateNoWindow = true;
				launcherStart.WindowStyle = ProcessWindowStyle.Hidden;
				Process launcher = new Process();
				launcher.EnableRaisingEvents = true;
				launcher.StartInfo = launcherStart;
				launcher.Start();
			}
		}
	}
}
