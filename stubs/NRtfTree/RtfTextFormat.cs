// Stands in for the NRtfTree library's RtfTextFormat, which no package registry serves.
namespace Net.Sgoliver.NRtfTree.Util
{
	/// <summary>
	/// The font, size in points and style of text that RtfDocument.AddText writes.
	/// </summary>
	public class RtfTextFormat
	{
		public string font;

		public int size;

		public bool bold;

		public bool italic;

		public bool underline;
	}
}
