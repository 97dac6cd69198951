/*
 * Makes sure two folder trees exist under the project's Assets path, each with Resources and
 * Editor subfolders, creating only what is missing. A repeat call changes nothing once they exist.
 */
using UnityEngine;
using System.IO;

namespace PELTARO
{
    public class BaseManagerCheck
    {
        public static void CheckConfigPath()
        {
            // Application.dataPath points at the Assets folder, so everything lands inside the
            // project.
            string assetpath = Path.Combine(Application.dataPath, "PELTARO_ProjectRelated");
            if (!Directory.Exists(assetpath))
            {
                Directory.CreateDirectory(assetpath);
            }

            string respath = Path.Combine(assetpath, "Resources");
            if (!Directory.Exists(respath))
            {
                Directory.CreateDirectory(respath);
            }

            string editorpath = Path.Combine(assetpath, "Editor");
            if (!Directory.Exists(editorpath))
            {
                Directory.CreateDirectory(editorpath);
            }

            // The same variables are reused for the second tree. Its parent is created before its
            // children, as in the first tree.
            assetpath = Path.Combine(Application.dataPath, "PELTARO_ProjectPinConfig");
            if (!Directory.Exists(assetpath))
            {
                Directory.CreateDirectory(assetpath);
            }

            respath = Path.Combine(assetpath, "Resources");
            if (!Directory.Exists(respath))
            {
                Directory.CreateDirectory(respath);
            }

            editorpath = Path.Combine(assetpath, "Editor");
            if (!Directory.Exists(editorpath))
            {
                Directory.CreateDirectory(editorpath);
            }
        }
    }
}
