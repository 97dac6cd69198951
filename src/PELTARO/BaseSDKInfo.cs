/*
 * Holds one SDK entry keyed by an enum value. The constructor derives Name from the value's
 * ToString and DefineSymbol from that name, e.g. a value Foo gives "Define_Foo". SdkEnum is left
 * out of JSON output.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace PELTARO
{
    [System.Serializable]
    public class BaseSDKInfo<TSDKEnum> : ISDKInfo
    {
        public string Name
        {
            get;
            private set;
        }

        public string DefineSymbol
        {
            get;
            private set;
        }

        public bool IsActive;

        public int AvailableType
        {
            get;
            protected set;
        }

        public int AvailablePlatform
        {
            get;
            protected set;
        }

        [JsonIgnore]
        public TSDKEnum SdkEnum
        {
            get;
            protected set;
        }

        public BaseSDKInfo(TSDKEnum sdkenum, bool active = true)
        {
            Name = sdkenum.ToString();
            DefineSymbol = "Define_" + Name;
            IsActive = active;
            // AvailableType is not assigned here and stays 0 unless a subclass sets it.
            AvailablePlatform = 0;
            SdkEnum = sdkenum;
        }
    }
}
