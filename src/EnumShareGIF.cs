/// <summary>
/// The GIF UI with its enter, share and upload actions.
/// </summary>
public enum EnumShareGIF
{
    UI_GIF,
    Enter,
    Share,
    Upload
}
