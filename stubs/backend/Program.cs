// Stand-in for the game's backend server (not rebuilt): starts BackendServer on 127.0.0.1 and runs
// until killed. Usage: dotnet run --project stubs/backend -- [port]   (default 8787)
using System;
using System.Threading;

public static class Program
{
    public static int Main(string[] args)
    {
        int port = 8787;
        if (args.Length > 0 && !int.TryParse(args[0], out port))
        {
            Console.Error.WriteLine("usage: Backend [port]");
            return 2;
        }
        BackendServer server = new BackendServer();
        server.Start(port);
        Console.WriteLine("listening on " + server.Url);
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }
}
