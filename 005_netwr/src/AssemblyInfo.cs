using System.Runtime.CompilerServices;

// The bridge's functions are internal (the native host reached them through the DLL's exports): the
// host stand-in (stubs/host) and the tests call them directly.
[assembly: InternalsVisibleTo("host")]
[assembly: InternalsVisibleTo("Tests")]
