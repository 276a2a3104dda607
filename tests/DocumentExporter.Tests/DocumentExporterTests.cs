/*
 * Checks that each AddStyledRtfText call sets the shared TextFormat afresh rather than adding to
 * what the previous call set.
 */
using System.IO;
using Net.Sgoliver.NRtfTree.Util;
using Xunit;

public class DocumentExporterTests
{
	[Fact]
	public void AnRtfRunKeepsNoStyleOfTheRunBeforeIt()
	{
		string path = Path.GetTempFileName();
		// Window and grid are null; the test gives the exporter its RtfOutput and TextFormat
		// directly.
		DocumentExporter exporter = new DocumentExporter(null, null, false);
		exporter.RtfOutput = new RtfDocument(path);
		exporter.TextFormat = new RtfTextFormat();

		exporter.AddStyledRtfText("bold", 10, "Arial", StringTable.GetString(-1945887171), StringTable.GetString(-1945887589), null, null);
		exporter.AddStyledRtfText("italic", 10, "Arial", null, StringTable.GetString(-1945887194), null, null);

		// The second call passes null as its fourth argument, so only italic may stay set.
		Assert.False(exporter.TextFormat.bold);
		Assert.True(exporter.TextFormat.italic);
		Assert.False(exporter.TextFormat.underline);
		File.Delete(path);
	}
}
