// Stands in for the NRtfTree library's RtfDocument, which no package registry serves.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace Net.Sgoliver.NRtfTree.Util
{
	/// <summary>
	/// Builds an RTF document in memory and writes it to its path on Close.
	/// </summary>
	public class RtfDocument
	{
		private readonly string path;

		private readonly List<string> fonts = new List<string>();

		private readonly StringBuilder body = new StringBuilder();

		public RtfDocument(string path)
		{
			this.path = path;
		}

		public void AddText(string text)
		{
			body.Append('{').Append(Escape(text)).Append('}');
		}

		public void AddText(string text, RtfTextFormat format)
		{
			int font = fonts.IndexOf(format.font);
			if (font < 0)
			{
				font = fonts.Count;
				fonts.Add(format.font);
			}
			body.Append("{\\f").Append(font).Append("\\fs").Append(format.size * 2);
			if (format.bold)
			{
				body.Append("\\b");
			}
			if (format.italic)
			{
				body.Append("\\i");
			}
			if (format.underline)
			{
				body.Append("\\ul");
			}
			body.Append(' ').Append(Escape(text)).Append('}');
		}

		public void AddNewLine()
		{
			body.Append("\\par\r\n");
		}

		/// <summary>
		/// Embeds the picture at path, shown at width by height pixels; a JPEG keeps its bytes,
		/// any other picture is stored as PNG.
		/// </summary>
		public void AddImage(string path, int width, int height)
		{
			string blip;
			byte[] data;
			using (Image image = Image.FromFile(path))
			{
				if (image.RawFormat.Equals(ImageFormat.Jpeg))
				{
					blip = "\\jpegblip";
					data = File.ReadAllBytes(path);
				}
				else
				{
					blip = "\\pngblip";
					MemoryStream png = new MemoryStream();
					image.Save(png, ImageFormat.Png);
					data = png.ToArray();
				}
			}
			body.Append("{\\pict").Append(blip).Append("\\picw").Append(width).Append("\\pich").Append(height)
				.Append("\\picwgoal").Append(width * 15).Append("\\pichgoal").Append(height * 15).Append("\r\n");
			foreach (byte value in data)
			{
				body.Append(value.ToString("x2"));
			}
			body.Append('}');
		}

		public void Close()
		{
			StringBuilder document = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl");
			for (int font = 0; font < fonts.Count; font++)
			{
				document.Append("{\\f").Append(font).Append(' ').Append(Escape(fonts[font])).Append(";}");
			}
			document.Append("}\r\n").Append(body).Append('}');
			File.WriteAllText(path, document.ToString(), Encoding.ASCII);
		}

		/// <summary>
		/// Escapes RTF's control characters and writes each character outside ASCII as \uN?.
		/// </summary>
		private static string Escape(string text)
		{
			StringBuilder escaped = new StringBuilder();
			foreach (char character in text)
			{
				if (character == '\\' || character == '{' || character == '}')
				{
					escaped.Append('\\').Append(character);
				}
				else if (character > 127)
				{
					escaped.Append("\\u").Append((short)character).Append('?');
				}
				else
				{
					escaped.Append(character);
				}
			}
			return escaped.ToString();
		}
	}
}
