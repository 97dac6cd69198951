/*
 * Writes console messages tagged with the manager type name or a given prefix. Every Log overload
 * is Conditional on LOG_PELTARO, so its calls, and the building of their arguments, are dropped
 * unless that symbol is defined.
 */
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace PELTARO
{
    [MacroDependency("LOG_PELTARO")]
    public class BaseManagerLogger<TManager>
    {
        protected const string LOG_MACRO = "LOG_PELTARO";

        [Conditional("LOG_PELTARO")]
        public static void Log(object info, int level = 3)
        {
            // A null info is logged as the text "Null" instead of throwing on ToString.
            info = info == null ? "Null" : info;
            Debug.Log(string.Format("[{0}]{1}", new System.Object[] { typeof(TManager).ToString(), info.ToString() }));
        }
        [Conditional("LOG_PELTARO")]
        public static void Log(object info, string prefix, int level = 3)
        {
            info = info == null ? "Null" : info;
            Debug.Log(string.Format("[{0}]{1}", new System.Object[] { prefix, info.ToString() }));
        }

        [Conditional("LOG_PELTARO")]
        public static void Log(object info, string prefix, Color color, int level = 3)
        {
            info = info == null ? "Null" : info;
           // The color hex fills {2} twice: once in the visible tag and once after "@" inside a
           // fully transparent tag. For example, red becomes "#FF0000FF".
           LogImpl(string.Format("<color={2}><b>[{0}] {1}</b></color><color=#00000000>@{2}</color>", new System.Object[] { prefix, info.ToString(), "#" + ColorUtility.ToHtmlStringRGBA(color) ,level}));
        }
        private static void LogImpl(string content)
        {
            Debug.Log(content);
        }
    }
}
