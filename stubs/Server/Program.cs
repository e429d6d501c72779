// Stand-in for the game server, the sign-in platform and the patch server: one console program on
// loopback. Options: --game-port N --http-port N [--replies FILE]... [--patch DIR] (port 0 = any free
// port; the "listening" line names the ports; each replies file adds its rules). It runs until it is killed (Ctrl-C or SIGTERM).
using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

public static class Program
{
    public static int Main(string[] args)
    {
        int gamePort = 30001, httpPort = 30000;
        string patch = null;
        System.Collections.Generic.List<string> replies = new System.Collections.Generic.List<string>();
        try
        {
            for (int i = 0; i < args.Length; i += 2)
            {
                if (Array.IndexOf(new[] { "--game-port", "--http-port", "--replies", "--patch" }, args[i]) < 0)
                    throw new ArgumentException("unknown option " + args[i]);
                if (i + 1 == args.Length) throw new ArgumentException("missing value for " + args[i]);
                string value = args[i + 1];
                if (args[i] == "--game-port") gamePort = int.Parse(value);
                else if (args[i] == "--http-port") httpPort = int.Parse(value);
                else if (args[i] == "--replies") replies.Add(value);
                else patch = value;
            }
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e.Message);
            Console.Error.WriteLine("usage: Server --game-port N --http-port N [--replies FILE]... [--patch DIR]");
            return 2;
        }

        Assembly game = Assembly.Load("Game");
        GameServer gameServer;
        HttpServer httpServer;
        TcpListener gameListener, httpListener;
        try
        {
            gameServer = new GameServer(Replies.Load(replies, game));
            httpServer = new HttpServer(game, patch);
            gameListener = new TcpListener(IPAddress.Loopback, gamePort);
            httpListener = new TcpListener(IPAddress.Loopback, httpPort);
            gameListener.Start();
            httpListener.Start();
        }
        catch (Exception e)
        {
            Console.Error.WriteLine("error: " + e.Message);
            return 1;
        }
        Console.WriteLine("listening game=127.0.0.1:" + ((IPEndPoint)gameListener.LocalEndpoint).Port
            + " http=127.0.0.1:" + ((IPEndPoint)httpListener.LocalEndpoint).Port);
        StartAccepting(gameListener, gameServer.Serve);
        StartAccepting(httpListener, httpServer.Serve);
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }

    private static void StartAccepting(TcpListener listener, Action<TcpClient> serve)
    {
        Thread accept = new Thread(() =>
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread t = new Thread(() => serve(client));
                t.IsBackground = true;
                t.Start();
            }
        });
        accept.IsBackground = true;
        accept.Start();
    }
}
