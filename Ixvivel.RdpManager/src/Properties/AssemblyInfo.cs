using System.Runtime.CompilerServices;

// The tests reach the program's internal controller (ApplicationController) the way the program does.
[assembly: InternalsVisibleTo("RdpManager.Tests")]
