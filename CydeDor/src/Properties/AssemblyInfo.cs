using System.Reflection;

// The program's version (DASettings.Version), which the update check compares with the server's
// required and recommended versions: the latest that the code's own notes name (V22.01).
[assembly: AssemblyVersion("22.1.0.0")]
