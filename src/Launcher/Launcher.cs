/*
 * Starts the core executable that sits beside this launcher with --no-sandbox plus any forwarded
 * arguments, and shows an error dialog if it is missing or fails to start. After starting it, the
 * launcher waits for the child to show a window or exit, then returns.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

internal static class Launcher
{
    [STAThread]
    private static void Main(string[] args)
    {
        string baseDir = AppDomain.CurrentDomain.BaseDirectory;
        string target = Path.Combine(baseDir, "AI曙光助手-core.exe");

        if (!File.Exists(target))
        {
            MessageBox.Show("未找到核心程序 AI曙光助手-core.exe。\r\n\r\n请先把整个压缩包解压，再运行解压目录里的 AI曙光助手.exe。", "AI曙光助手", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
        }

        string extra = args.Length > 0 ? " " + string.Join(" ", args) : string.Empty;
        ProcessStartInfo psi = new ProcessStartInfo();
        psi.FileName = target;
        psi.Arguments = "--no-sandbox" + extra;
        psi.WorkingDirectory = baseDir;
        psi.UseShellExecute = false;
        // Clearing ELECTRON_RUN_AS_NODE here, before the start, keeps the child from inheriting
        // it, so Electron runs as an app rather than as plain Node.
        Environment.SetEnvironmentVariable("ELECTRON_RUN_AS_NODE", null, EnvironmentVariableTarget.Process);

        try
        {
            Process process = Process.Start(psi);
            if (process != null)
            {
                // Polls at most 40 times, 100 ms apart (about 4 seconds), before a final 500 ms
                // wait.
                for (int i = 0; i < 40; i++)
                {
                    if (process.HasExited || process.MainWindowHandle != IntPtr.Zero) break;
                    Thread.Sleep(100);
                }
                Thread.Sleep(500);
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show("启动失败：" + ex.Message, "AI曙光助手", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
