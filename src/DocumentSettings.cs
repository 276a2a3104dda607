/// <summary>
/// Holds no settings yet; DocumentExporter only constructs it.
/// </summary>
public sealed class DocumentSettings
{
}
