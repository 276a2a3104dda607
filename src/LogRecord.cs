/// <summary>
/// One entry of an opened package, listed under its name in ZipDecompressor.Entries.
/// </summary>
public sealed class LogRecord
{
	public string FileName;

	public LogRecord(string fileName)
	{
		FileName = fileName;
	}
}
