// The tests in src/ut (assembly valdelin.clcs.ut) read the client's prefetch counter.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("valdelin.clcs.ut")]
