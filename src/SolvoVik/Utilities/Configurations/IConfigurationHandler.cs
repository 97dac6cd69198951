using Newtonsoft.Json.Linq;

namespace SolvoVik.Utilities.Configurations
{
    /// <summary>
    /// A source of configuration values (local file, remote settings...).
    /// </summary>
    public interface IConfigurationHandler
    {
        bool TryGetValue(string key, out JToken value);
    }
}
