using System.Runtime.CompilerServices;

// The tests of the test server (ct, ds and tscs tests) build as IxValdelinTestServer.ut and use
// its internal classes.
[assembly: InternalsVisibleTo("IxValdelinTestServer.ut")]
