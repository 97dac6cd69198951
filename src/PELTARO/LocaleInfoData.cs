using System;

namespace PELTARO
{
    /// <summary>
    /// The device locale as the native side reports it.
    /// </summary>
    [Serializable]
    public class LocaleInfoData
    {
        public string Country;
        public string Language;
        public string DisplayName;
        public string Identifier;
    }
}
