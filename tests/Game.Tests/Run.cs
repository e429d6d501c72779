using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

// Each run is two processes whose game clock runs ahead of the real one: runs go one at a time, so
// that replies arrive within the waits of a loaded machine.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One run of a job as a user runs it: the server stand-in on free loopback ports with a replies
/// file from tests/Game.Tests/data, then the start with typed commands; both outputs are kept.
/// </summary>
public sealed class Run : IDisposable
{
    public static readonly string Root = FindRoot();

    readonly Process server;
    readonly StringBuilder serverLog = new StringBuilder();
    public readonly string DataDir = Path.Combine(Path.GetTempPath(), "game-run-" + Guid.NewGuid().ToString("N"));
    public readonly int GamePort = FreePort(), HttpPort = FreePort();
    public string Screen { get; private set; }

    /// <summary>Starts the server stand-in with the replies files (in tests/Game.Tests/data) given.</summary>
    public Run(params string[] replies) : this("patch", replies) { }

    /// <summary>Starts the server stand-in with the patch folder and the replies files (in tests/Game.Tests/data) given.</summary>
    public Run(string patch, string[] replies)
    {
        Directory.CreateDirectory(DataDir);
        string data = Path.Combine(Root, "tests", "Game.Tests", "data");
        string arguments = "--game-port " + GamePort + " --http-port " + HttpPort + " --patch \"" + Path.Combine(data, patch) + "\"";
        foreach (string file in replies)
        {
            arguments += " --replies \"" + Path.Combine(data, file) + "\"";
        }
        server = Launch(Program("stubs/Server", "Server"), arguments, serverLog);
        server.StandardInput.AutoFlush = true;
        for (int i = 0; i < 100 && !ServerLog.Contains("listening"); i++)
        {
            System.Threading.Thread.Sleep(100);
        }
    }

    public string ServerLog
    {
        get { lock (serverLog) { return serverLog.ToString(); } }
    }

    /// <summary>The developer login as a user types it.</summary>
    public static readonly string[] DeveloperLogin = { "wait 1", "type UI Root/LoginPanel/Input tester", "click UI Root/LoginPanel/LoginBtn", "wait 8" };

    /// <summary>Runs the developer login scene: the login as typed, then the commands; returns the screen.</summary>
    public string PlayLoggedIn(params string[] commands)
    {
        return Play("Login", DeveloperLogin.Concat(commands).ToArray());
    }

    /// <summary>Runs the start from a first scene with the commands typed one a line; returns the screen.</summary>
    public string Play(string scene, params string[] commands)
    {
        StringBuilder output = new StringBuilder();
        Process game = Launch(Program("start", "start"),
            "--scene " + scene + " --speed 4 --data \"" + DataDir + "\" --server 127.0.0.1:" + GamePort
            + " --platform http://127.0.0.1:" + HttpPort + "/ClientInterfaceServlet --patch-host 127.0.0.1:" + HttpPort, output);
        foreach (string command in commands)
        {
            game.StandardInput.WriteLine(command);
        }
        game.StandardInput.Close();
        if (!game.WaitForExit(120000))
        {
            game.Kill();
        }
        game.WaitForExit();
        lock (output) { Screen = output.ToString(); }
        return Screen;
    }

    /// <summary>A program built beside the tests: bin/NAME/CONFIG with --artifacts-path, else in its project's bin.</summary>
    static string Program(string folder, string name)
    {
        DirectoryInfo here = new DirectoryInfo(AppContext.BaseDirectory);
        if (here.Parent.Name == "Game.Tests")
        {
            return Path.Combine(here.Parent.Parent.FullName, name, here.Name, name + ".dll");
        }
        return Path.Combine(Root, folder, "bin", here.Parent.Name, here.Name, name + ".dll");
    }

    static Process Launch(string dll, string arguments, StringBuilder output)
    {
        ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + dll + "\" " + arguments)
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
            WorkingDirectory = Root,
        };
        Process process = new Process { StartInfo = info };
        DataReceivedEventHandler keep = (sender, e) => { if (e.Data != null) lock (output) { output.AppendLine(e.Data); } };
        process.OutputDataReceived += keep;
        process.ErrorDataReceived += keep;
        process.Start();
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        return process;
    }

    static int FreePort()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>The checkout: this source file stands in tests/Game.Tests.</summary>
    static string FindRoot([System.Runtime.CompilerServices.CallerFilePath] string file = "")
    {
        return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(file), "..", ".."));
    }

    public void Dispose()
    {
        try { server.Kill(); } catch (InvalidOperationException) { }
        server.WaitForExit();
        try { Directory.Delete(DataDir, true); } catch (IOException) { }
    }
}
