// Stand-in for the reporting engine's executor server, which is not rebuilt here: it listens at
// the given "IP:port" and accepts and closes connections until the process ends.
using System.Net;
using System.Net.Sockets;

namespace ReportingExecutorLib.Server
{
    public class ExecutorServer
    {
        readonly IPEndPoint endPoint;

        public ExecutorServer(string address)
        {
            int colon = address.LastIndexOf(':');
            endPoint = new IPEndPoint(IPAddress.Parse(address.Substring(0, colon)), int.Parse(address.Substring(colon + 1)));
        }

        public void Run()
        {
            TcpListener listener = new TcpListener(endPoint);
            listener.Start();
            while (true)
            {
                listener.AcceptTcpClient().Close();
            }
        }
    }
}
