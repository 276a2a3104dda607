// The program's own strings are hidden and are not in this repository. In place of each
// string, GetString returns its key's own digits, so the program runs and shows where a
// hidden string is used.
using System.Globalization;

public static class StringTable
{
	public static string GetString(int key)
	{
		return key.ToString(CultureInfo.InvariantCulture);
	}
}
