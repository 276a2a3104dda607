/// <summary>
/// Value type wrapping a single string, set by its constructor.
/// </summary>
public struct TextHolder
{
	public string Text;

	public TextHolder(string text)
	{
		Text = text;
	}
}
