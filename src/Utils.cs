/*
 * Joins a list of strings with a separator through string.Join.
 */
using System.Collections.Generic;

public static class Utils
{
    public static string Join(List<string> list, string separator)
    {
        return string.Join(separator, list);
    }
}
