/// <summary>
/// Providers an account can sign in with (key of the account table's AuthData).
/// </summary>
public enum AuthProviderTypes
{
    Guest
}
