/// <summary>
/// In-app purchase categories: unlock, fashion, store and social.
/// </summary>
public enum EnumIAPCategory
{
    Unlock,
    Fashion,
    Store,
    Social
}
