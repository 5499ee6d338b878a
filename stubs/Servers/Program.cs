// Stand-in for the game's servers (the account communicator and the marketplace web service),
// written for this game: one program on 127.0.0.1 that keeps everything in memory.
using System;
using System.ServiceModel;
using System.Threading;
using EntombedCommunication.ServiceReference1;

namespace EntombedServers
{
    /// <summary>
    /// Starts both servers on one port: the communicator's form posts at
    /// http://127.0.0.1:PORT/game_communicator.aspx and the marketplace service (Service1Soap,
    /// SOAP 1.1 over BasicHttpBinding) at http://127.0.0.1:PORT/Service1.asmx. The port is the
    /// first argument, 8780 when none is given. It runs until the process is stopped.
    /// </summary>
    static class Program
    {
        public const int DefaultPort = 8780;

        static int Main(string[] args)
        {
            int port = DefaultPort;
            if (args.Length > 0 && !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("Usage: EntombedServers.exe [port]   (default " + DefaultPort + ")");
                return 2;
            }

            ServerData data = new ServerData();

            Communicator communicator = new Communicator(data, "http://127.0.0.1:" + port + "/game_communicator.aspx/");
            communicator.Start();

            Uri marketplaceAddress = new Uri("http://127.0.0.1:" + port + "/Service1.asmx");
            ServiceHost host = new ServiceHost(new MarketplaceService(data), marketplaceAddress);
            host.AddServiceEndpoint(typeof(Service1Soap), MarketplaceService.CreateBinding(), "");
            host.Open();

            Console.WriteLine("Communicator: http://127.0.0.1:" + port + "/game_communicator.aspx");
            Console.WriteLine("Marketplace:  " + marketplaceAddress);
            Console.WriteLine("Stand-in servers ready.");

            new ManualResetEvent(false).WaitOne();
            return 0;
        }
    }
}
