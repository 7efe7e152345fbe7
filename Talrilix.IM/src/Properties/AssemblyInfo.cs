using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Talrilix.Tests")]
