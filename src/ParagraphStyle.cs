/// <summary>
/// The formatting that a style gives its text; each value stays empty until set.
/// </summary>
public sealed class ParagraphStyle
{
	public string Size = string.Empty;

	public string Bold = string.Empty;

	public string Italic = string.Empty;

	public string FontName = string.Empty;

	public string Alignment = string.Empty;

	public string Underline = string.Empty;

	public string Reference = string.Empty;
}
