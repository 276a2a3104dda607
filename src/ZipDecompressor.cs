using System.Collections.Specialized;
using System.Runtime.InteropServices;


using ICSharpCode.SharpZipLib.Zip;

public sealed class ZipDecompressor
{
	public ListDictionary Entries;

	public string FileName;

	public bool Overwrite;

	/// <summary>
	/// Callback fields are public and may be null; they stay unset until assigned.
	/// </summary>
	public RecordHandler OnRecord;

	public ProgressHandler OnProgress;

	public CompletedHandler OnCompleted;

	public CancelHandler OnCancel;

	/// <summary>
	/// Native call into PrinoVexZipLib.dll; destinationLength is passed by reference, so the
	/// library can write back into it.
	/// </summary>
	[DllImport("PrinoVexZipLib.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "uncompress")]
	public static extern int uncompress(byte[] destination, ref int destinationLength, byte[] source, int sourceLength);

	/// <summary>
	/// Entries starts empty, and Overwrite defaults to false until a caller sets it.
	/// </summary>
	public ZipDecompressor(string fileName)
	{
		FileName = fileName;
		Entries = new ListDictionary();
	}

	public delegate void RecordHandler(LogRecord record);

	public delegate void ProgressHandler(long processed);

	public delegate void CompletedHandler();

	public delegate void CancelHandler();
}
