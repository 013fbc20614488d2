/*
 * Process entry point: builds a Server and runs it with the command-line arguments, and if any
 * exception escapes Run, writes its full text to the console and to the service log.
 */
namespace valdelin.tscs
{
using System;
using valdelin.ct;
using valdelin.ds;

internal class MainClass
{
    [STAThread]
    private static void Main(string[] args)
    {
        DbController ctrl = null;
        try
        {
            Console.WriteLine("Main entered");
            Server s = new Server();
            s.Run(args);
        }
        catch (Exception e)
        {
            string msg = e.ToString();
            Console.WriteLine(msg);
            Services.Log.Write(msg);
        }
        finally
        {
            if (ctrl != null)
                ctrl.Dispose();
        }
    }
}
}
