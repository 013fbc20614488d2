/*
 * NUnit fixture holding a static counter that hands out port numbers, starting at 25000 and
 * increasing by one on each call.
 */
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using NUnit.Framework;

using valdelin.clcs;

namespace valdelin.clcs.unittest
{
	[TestFixture]
	public class TCPServer
	{
		private static int _portNumber = 25000;
		public static int nextPortNumber() {
			return _portNumber++;
		}
	}
}
