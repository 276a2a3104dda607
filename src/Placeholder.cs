/*
 * Sealed class with only a parameterless constructor that does nothing.
 */
using ICSharpCode.SharpZipLib.Zip;

public sealed class Placeholder
{
	public Placeholder()
	{
	}
}
