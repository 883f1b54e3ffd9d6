using System.Runtime.CompilerServices;

// The settings tests give an organisation its values through the data layer's executor, as the
// organisation settings screen does through DABoard.
[assembly: InternalsVisibleTo("Settings.Tests")]
