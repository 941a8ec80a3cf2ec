// Stand-in for Z.ExtensionMethods, which is not served here: the one extension that the program
// calls (string.Split on a string separator, which .NET Framework 4.8 lacks), in the global namespace.
using System;

public static partial class Extensions
{
    public static string[] Split(this string @this, string separator, StringSplitOptions option)
    {
        return @this.Split(new[] { separator }, option);
    }
}
