using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

using NUnit.Framework;

namespace valdelin.clcs.ut {
/// <summary>
/// Test servers of their own, beside the one ServerProcess keeps: stopped by TestServer.Shutdown,
/// started by TestServerInitiator.
/// </summary>
[TestFixture]
public class TestFixture_ServerProgram {
    private const int kTimeoutMs = 60000;

    /// <summary>
    /// Starts a program from the output folder with its temp folder set to i_tempDir, where a
    /// test server it starts writes its port file.
    /// </summary>
    private static Process start(string i_exe, string i_arguments, string i_tempDir) {
        ProcessStartInfo si = new ProcessStartInfo(Path.Combine(ServerProcess.ServerPath, i_exe), i_arguments);
        si.UseShellExecute = false;
        si.EnvironmentVariables["TMPDIR"] = i_tempDir;
        si.EnvironmentVariables["TMP"] = i_tempDir;
        si.EnvironmentVariables["TEMP"] = i_tempDir;
        return Process.Start(si);
    }

    private static string newTempDir() {
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>
    /// The port from the file the server writes: "IxValdelinTestServer.&lt;pid&gt;" in its temp
    /// folder, a binary Int32.
    /// </summary>
    private static int readPort(string i_tempDir, int i_serverId) {
        string file = Path.Combine(i_tempDir, "IxValdelinTestServer." + i_serverId);
        for (int waited = 0; waited < kTimeoutMs; waited += 500) {
            try {
                using (BinaryReader reader = new BinaryReader(File.OpenRead(file))) {
                    return reader.ReadInt32();
                }
            }
            catch (IOException) {
                Thread.Sleep(500);
            }
        }
        throw new Exception("no port file " + file);
    }

    private static TestServer connect(int i_port) {
        ITransactionContext context = TransactionFactory.Factory.CreateTransactionContext();
        context.Init("localhost", i_port);
        return (TestServer)context.CreateOrGetObject(typeof(TestServerPrivate), 1);
    }

    [Test]
    public void ShutdownStopsTheServer() {
        string tempDir = newTempDir();
        Process server = start("IxValdelinTestServer.exe", "", tempDir);
        TestServer testServer = connect(readPort(tempDir, server.Id));
        testServer.Ping();

        GenericCallback sync;
        testServer.Shutdown(out sync);
        Assert.IsTrue(server.WaitForExit(kTimeoutMs));
        testServer._Context.Close();
        Directory.Delete(tempDir, true);
    }

    [Test]
    public void InitiatorStartsTheServer() {
        string tempDir = newTempDir();
        Process initiator = start("TestServerInitiator.exe", "--auto-exit", tempDir);
        Assert.IsTrue(initiator.WaitForExit(kTimeoutMs));

        // The server it started is known by the port file it writes; it stops by itself
        // (--auto-exit) when the client goes.
        string[] portFiles = new string[0];
        for (int waited = 0; portFiles.Length == 0 && waited < kTimeoutMs; waited += 500) {
            Thread.Sleep(500);
            portFiles = Directory.GetFiles(tempDir, "IxValdelinTestServer.*");
        }
        Assert.AreEqual(1, portFiles.Length);

        int serverId = int.Parse(Path.GetExtension(portFiles[0]).Substring(1));
        TestServer testServer = connect(readPort(tempDir, serverId));
        testServer.Ping();
        testServer._Context.Close();
        Directory.Delete(tempDir, true);
    }
}
}
