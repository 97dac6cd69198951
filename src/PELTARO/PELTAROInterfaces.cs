namespace PELTARO
{
    public interface IManager
    {
    }

    public interface ISDKInfo
    {
    }

    public interface IVersion
    {
        string GetVersionString();
    }

    public interface IVersionAssistant
    {
        string GetDescription();

        string GetDescriptionFull();
    }

    /// <summary>
    /// A handler that a native SDK reports to (by UnitySendMessage on its GameObject).
    /// </summary>
    public interface ICISNativeSDK
    {
        void Init();
    }
}
