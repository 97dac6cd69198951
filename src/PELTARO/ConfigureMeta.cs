/*
 * Plain data holder: three public strings and one int, no behavior.
 */
using UnityEngine;

using HTTP;
using Newtonsoft.Json;

namespace PELTARO
{
    public class ConfigureMeta
    {
        public string version;
        public string url;
        public string abid;
        public int abtag;
    }

}
