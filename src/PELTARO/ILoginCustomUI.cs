using System;
using System.Collections.Generic;

namespace PELTARO
{
    /// <summary>
    /// A game-made UI for SMS login: the SDK opens it and listens to what the player asks for.
    /// </summary>
    public interface ILoginCustomUI
    {
        event Action<Action<List<string>>> GetCountryCode;

        event Action<string, string, Action<int>> RequestToken;

        event Action Close;

        event Action<string, string, string> Verify;

        void Open();
    }
}
