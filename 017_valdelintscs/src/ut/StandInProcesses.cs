using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Clcs = valdelin.clcs;

namespace valdelin.tscs.ut
{
	/// <summary>
	/// For the statistics fixtures that drive the server through the client: starts the stand-in
	/// chassis and stat source (stubs/chassis, stubs/statsource) beside the server, and calls the
	/// server methods the client classes do not declare.
	/// </summary>
	public class StandInProcesses
	{
		private const int kTimeoutMs = 20000;

		/// <summary>
		/// Starts the program from the server's folder with the arguments and waits until it
		/// listens on the port.
		/// </summary>
		public static Process Start(string i_exe, int i_port, string i_arguments = "")
		{
			ProcessStartInfo si = new ProcessStartInfo(Path.Combine(Clcs.ServerProcess.ServerPath, i_exe), i_arguments);
			si.UseShellExecute = false;
			Process process = Process.Start(si);
			for (int waited = 0; waited < kTimeoutMs; waited += 250)
			{
				try
				{
					using (TcpClient probe = new TcpClient("127.0.0.1", i_port))
					{
						return process;
					}
				}
				catch (SocketException)
				{
					Thread.Sleep(250);
				}
			}
			throw new Exception(i_exe + " does not listen on port " + i_port);
		}

		public static void Stop(Process i_process)
		{
			if (i_process != null && !i_process.HasExited)
			{
				i_process.Kill();
			}
		}

		/// <summary>
		/// Calls the method with the in arguments (string or bool) and waits for its answer.
		/// </summary>
		public static void Call(Clcs.ClientObjectBase i_object, string i_method, params object[] i_args)
		{
			Clcs.GenericCallback callback = new Clcs.GenericCallback();
			Clcs.IXProtocolRequest req = i_object._Context.CreateProtocolRequest(i_object);
			req.Callback = callback.Callback;
			req.BeginRequest();
			req.AddMethod(i_method);
			foreach (object arg in i_args)
			{
				if (arg is bool)
				{
					req.AddBoolArg((bool)arg, Clcs.eArgumentDirection.kIn);
				}
				else
				{
					req.AddStringArg((string)arg, Clcs.eArgumentDirection.kIn);
				}
			}
			req.EndRequest();
			i_object._Context.QueueRequest(req, true, false);
			callback.WaitOne();
		}
	}
}
