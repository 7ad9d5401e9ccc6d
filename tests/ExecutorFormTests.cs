/*
 * Calls ExecutorForm's constructor directly, with no message loop, to check that it starts the
 * server at the address given on the command line and that a missing config file is reported on
 * standard output rather than thrown.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace ExecutorForm.Tests
{
    public class ExecutorFormTests
    {
        [Fact]
        public void ServerListensAtTheAddressGivenOnTheCommandLine()
        {
            // Port 0 makes the OS choose a free port, which is then released so the form's server
            // can bind it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            // The constructor may keep serving, so it runs on a background thread that cannot keep
            // the test process alive.
            Thread executor = new Thread(() => new ExecutorForm(new[] { "-nc", "-CONFIG.ADDRESS", "127.0.0.1:" + port }));
            executor.IsBackground = true;
            executor.Start();

            // Retries every 100 ms; once attempt reaches 100 the when filter fails and the
            // SocketException ends the test, after about ten seconds.
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    return;
                }
                catch (SocketException) when (attempt < 100)
                {
                    Thread.Sleep(100);
                }
            }
        }

        [Fact]
        public void MissingConfigFileIsLoggedAndTheConstructorReturns()
        {
            // Output is captured and restored in finally, so later code writes to the real console
            // even if the constructor throws.
            TextWriter stdout = Console.Out;
            StringWriter captured = new StringWriter();
            Console.SetOut(captured);
            try
            {
                new ExecutorForm(new[] { "-c", "missing.ini" }).Dispose();
            }
            finally
            {
                Console.SetOut(stdout);
            }
            Assert.Contains("fail to run Executor", captured.ToString());
        }
    }
}
