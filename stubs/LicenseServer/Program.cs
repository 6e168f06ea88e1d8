// Stand-in for the licence server, which can't be had: the program that runs the Server that
// refuses every request.
namespace LicenseServer
{
    using System;
    using System.Net;
    using System.Threading;

    /// <summary>
    /// Starts the server at the address of its argument ("ip:port"), else at 127.0.0.1:47011, the
    /// program's default licence server address, and runs until it is ended.
    /// </summary>
    public static class Program
    {
        static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "127.0.0.1:47011";
            int separator = address.LastIndexOf(':');
            Server server = new Server(new IPEndPoint(IPAddress.Parse(address.Substring(0, separator)), int.Parse(address.Substring(separator + 1))));
            server.Start();
            Console.WriteLine("Licence server stand-in at " + server.LocalEndPoint + ": it refuses every request.");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
