// Stand-in for the licence server, which can't be had. It listens on a TCP address and refuses
// every request it is sent (activation, deactivation, registration or anything else): it grants
// no licence.
namespace LicenseServer
{
    using System;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;

    /// <summary>
    /// The server: reads each request (its name on the first line, then its fields) and answers
    /// with one line saying that it refuses it.
    /// </summary>
    public class Server
    {
        private readonly TcpListener m_listener;

        /// <summary>
        /// Creates the server for the given address; port 0 takes a free port.
        /// </summary>
        public Server(IPEndPoint endPoint)
        {
            m_listener = new TcpListener(endPoint);
        }

        /// <summary>
        /// The address the server listens on.
        /// </summary>
        public IPEndPoint LocalEndPoint
        {
            get { return (IPEndPoint)m_listener.LocalEndpoint; }
        }

        /// <summary>
        /// Starts listening and answers requests on a background thread.
        /// </summary>
        public void Start()
        {
            m_listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Stops listening.
        /// </summary>
        public void Stop()
        {
            m_listener.Stop();
        }

        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = m_listener.AcceptTcpClient();
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }
                using (client)
                {
                    try
                    {
                        Refuse(client);
                    }
                    catch (IOException)
                    {
                    }
                }
            }
        }

        private static void Refuse(TcpClient client)
        {
            client.ReceiveTimeout = 10000;
            NetworkStream stream = client.GetStream();
            StreamReader reader = new StreamReader(stream, Encoding.UTF8);
            string request = reader.ReadLine() ?? string.Empty;
            reader.ReadToEnd();
            StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false));
            writer.WriteLine("The licence server refuses the request \"" + request + "\": it grants no licence.");
            writer.Flush();
            Console.WriteLine("Refused " + request + " from " + client.Client.RemoteEndPoint);
        }
    }
}
