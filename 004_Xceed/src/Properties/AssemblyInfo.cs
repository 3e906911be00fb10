using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("UniLock.Tests")]
