using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Tests
{
    /// <summary>
    /// The app started by its host program in a data folder of its own, driven through the host's
    /// typed commands as a user would, and the farm server stand-in on 127.0.0.1.
    /// </summary>
    sealed class RunningApp : IDisposable
    {
        readonly Process mProcess;
        readonly StringBuilder mOutput = new StringBuilder();

        public string DataFolder { get; } = Directory.CreateTempSubdirectory("milezo-app").FullName;

        public RunningApp()
        {
            mProcess = Start(Path.Combine(Repository.Root, "stubs/AndroidHost/bin/Debug/net10.0/MILEZO.MOB.Host.dll"), "--data " + DataFolder);
            mProcess.OutputDataReceived += (s, e) => { lock (mOutput) mOutput.AppendLine(e.Data); };
            mProcess.BeginOutputReadLine();
            mProcess.ErrorDataReceived += (s, e) => { };
            mProcess.BeginErrorReadLine();
        }

        public void Do(string command) => mProcess.StandardInput.WriteLine(command);

        /// <summary>What `show` prints of the top screen now.</summary>
        public string Screen()
        {
            int start;
            lock (mOutput) start = mOutput.Length;
            Do("show");
            string last = null;
            for (int i = 0; i < 100; i++)
            {
                Thread.Sleep(100);
                lock (mOutput)
                {
                    // The screen is whole once its printing has paused.
                    string text = mOutput.ToString(start, mOutput.Length - start);
                    if (text.Contains("== ") && i > 2 && text == last) return text;
                    last = text;
                }
            }
            return string.Empty;
        }

        /// <summary>Shows the screen until it holds the text; fails with the last screen.</summary>
        public string WaitFor(string text, int seconds = 60)
        {
            string screen = string.Empty;
            for (var watch = Stopwatch.StartNew(); watch.Elapsed.TotalSeconds < seconds; )
            {
                screen = Screen();
                if (screen.Contains(text)) return screen;
            }
            throw new Xunit.Sdk.XunitException($"\"{text}\" did not show; the screen was:\n{screen}");
        }

        public void Dispose()
        {
            try { Do("quit"); mProcess.WaitForExit(10000); } catch (IOException) { }
            if (!mProcess.HasExited) mProcess.Kill(true);
            try { Directory.Delete(DataFolder, true); } catch (IOException) { }
        }

        internal static Process Start(string dll, string arguments)
        {
            var info = new ProcessStartInfo("dotnet", $"\"{dll}\" {arguments}")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
            };
            return Process.Start(info);
        }
    }

    /// <summary>
    /// The farm server stand-in on a free port of 127.0.0.1 with its seeded account, started with
    /// the options given; the lines it prints (the mails it sends) are kept.
    /// </summary>
    sealed class RunningServer : IDisposable
    {
        readonly Process mProcess;
        readonly List<string> mLines = new List<string>();

        public string Url { get; }
        public string Email => "farmer@example.test";
        public string Password => "farmer";

        public RunningServer(string options = "")
        {
            mProcess = RunningApp.Start(Path.Combine(Repository.Root, "stubs/Server/bin/Debug/net10.0/Server.Stub.dll"), "--port 0 " + options);
            Url = mProcess.StandardOutput.ReadLine();
            Task.Run(() =>
            {
                for (string line; (line = mProcess.StandardOutput.ReadLine()) != null; )
                {
                    lock (mLines) mLines.Add(line);
                }
            });
        }

        /// <summary>The lines printed so far that start with the text.</summary>
        public List<string> Lines(string start)
        {
            Thread.Sleep(500);
            lock (mLines) return mLines.Where(l => l.StartsWith(start)).ToList();
        }

        public void Dispose()
        {
            mProcess.StandardInput.Close();
            if (!mProcess.WaitForExit(10000)) mProcess.Kill(true);
        }
    }

    static class Repository
    {
        public static string Root
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("MILEZO_REPO");
                if (!string.IsNullOrEmpty(root)) return root;
                var folder = new DirectoryInfo(AppContext.BaseDirectory);
                while (!File.Exists(Path.Combine(folder.FullName, "MILEZO.MOB.slnx"))) folder = folder.Parent;
                return folder.FullName;
            }
        }
    }
}
