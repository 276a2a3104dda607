using System.Collections.Specialized;
using System.IO;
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

	/// <summary>
	/// Lists each entry of the package at FileName in Entries, under the entry's name.
	/// </summary>
	public void Open()
	{
		using (ZipFile package = new ZipFile(FileName))
		{
			foreach (ZipEntry entry in package)
			{
				Entries[entry.Name] = new LogRecord(entry.Name);
			}
		}
	}

	/// <summary>
	/// Returns the bytes of the named entry, or null where the package has no such entry.
	/// </summary>
	public byte[] Decompress(string entryName)
	{
		using (ZipFile package = new ZipFile(FileName))
		{
			ZipEntry entry = package.GetEntry(entryName);
			if (entry == null)
			{
				return null;
			}
			using (Stream input = package.GetInputStream(entry))
			{
				MemoryStream output = new MemoryStream();
				input.CopyTo(output);
				return output.ToArray();
			}
		}
	}

	public delegate void RecordHandler(LogRecord record);

	public delegate void ProgressHandler(long processed);

	public delegate void CompletedHandler();

	public delegate void CancelHandler();
}
