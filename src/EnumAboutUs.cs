/// <summary>
/// Seven about-us entries, among them three social networks and a website.
/// </summary>
public enum EnumAboutUs
{
    Twitter,
    Facebook,
    Weibo,
    Website,
    CastleRider,
    HyperSquare,
    Earthworm
}
