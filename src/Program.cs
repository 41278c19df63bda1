/*
 * Runs a VBScript startup file through the Windows script host with no console window, preferring
 * a recovery script in a sibling folder over one beside the executable, and shows any failure in
 * an error message box.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

internal static class Program
{
    [STAThread]
    private static void Main()
    {
        try
        {
            string launcherRoot = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            string siblingStartupPath = Path.GetFullPath(Path.Combine(launcherRoot, "..", "Miri-Recovery", "Recovery-Start-Miri.vbs"));
            string localStartupPath = Path.Combine(launcherRoot, "Start-Miri.vbs");
            // The local script is used only when the sibling one is absent; the check below throws
            // if neither exists.
            string startupPath = File.Exists(siblingStartupPath) ? siblingStartupPath : localStartupPath;
            if (!File.Exists(startupPath))
            {
                throw new FileNotFoundException("MiriAgent launcher was not found.", startupPath);
            }

            string scriptHost = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "wscript.exe");
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = scriptHost;
            // Quoting keeps a path with spaces as one argument.
            startInfo.Arguments = "\"" + startupPath + "\"";
            startInfo.WorkingDirectory = launcherRoot;
            // Shell execution is off so that CreateNoWindow takes effect and the script host runs
            // directly.
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            Process.Start(startInfo);
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, "미리에이전트", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
