/*
 * Tests ZipDecompressor on a package written on the spot with SharpZipLib; ResultsSourceTests also
 * build their packages through MakePackage.
 */
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

public class ZipDecompressorTests
{
	/// <summary>
	/// Writes a ZIP package to a new temporary file, one entry for each name and content.
	/// </summary>
	public static string MakePackage(params string[] namesAndContents)
	{
		string path = Path.GetTempFileName();
		// Disposing the stream writes the ZIP's central directory and closes the file, so the
		// package is complete before its path is returned.
		using (ZipOutputStream zip = new ZipOutputStream(File.Create(path)))
		{
			// Arguments come as name, content pairs: ("a", "x", "b", "y") gives entries a and b.
			for (int index = 0; index < namesAndContents.Length; index += 2)
			{
				zip.PutNextEntry(new ZipEntry(namesAndContents[index]));
				byte[] data = Encoding.UTF8.GetBytes(namesAndContents[index + 1]);
				zip.Write(data, 0, data.Length);
			}
		}
		return path;
	}

	[Fact]
	public void OpenListsEachEntryAndDecompressGivesItsBytes()
	{
		string path = MakePackage("[Content_Types].xml", "<Types/>", "word/document.xml", "<w:document/>");
		ZipDecompressor package = new ZipDecompressor(path);

		package.Open();

		// The entries are expected in the order they were written.
		Assert.Equal(new[] { "[Content_Types].xml", "word/document.xml" }, package.Entries.Keys);
		Assert.Equal("word/document.xml", ((LogRecord)package.Entries["word/document.xml"]).FileName);
		Assert.Equal("<Types/>", Encoding.UTF8.GetString(package.Decompress("[Content_Types].xml")));
		Assert.Equal("<w:document/>", Encoding.UTF8.GetString(package.Decompress("word/document.xml")));
		// A name not in the package gives null, not an exception.
		Assert.Null(package.Decompress("word/missing.xml"));
		File.Delete(path);
	}
}
