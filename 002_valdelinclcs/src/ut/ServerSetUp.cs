using System.Net.Sockets;
using System.Threading;

using NUnit.Framework;

using valdelin.clcs;

namespace valdelin {
/// <summary>
/// The fixtures that use ServerProcess share one test server: it runs without --auto-exit, whose
/// exit after a test's last client would race the next test's connect, and is shut down after
/// the last test. In namespace valdelin, it serves every fixture of the test assembly that
/// compiles it (the client's and the server's tests).
/// </summary>
[SetUpFixture]
public class ServerSetUp {
    [OneTimeSetUp]
    public void KeepServer() {
        ServerProcess.AutoExit = false;
    }

    [OneTimeTearDown]
    public void StopServer() {
        // Port stays 0 when no test started the server.
        if (ServerProcess.Port == 0) {
            return;
        }
        ITransactionContext context = TransactionFactory.Factory.CreateTransactionContext();
        context.Init("localhost", ServerProcess.Port);
        TestServer testServer = (TestServer)context.CreateOrGetObject(typeof(TestServerPrivate), 1);
        GenericCallback sync;
        testServer.Shutdown(out sync);
        // The connection stays open until the server is gone: closing it first would drop the
        // request.
        for (int waited = 0; waited < 60000; waited += 500) {
            try {
                new TcpClient("localhost", ServerProcess.Port).Close();
            }
            catch (SocketException) {
                break;
            }
            Thread.Sleep(500);
        }
        context.Close();
    }
}
}
