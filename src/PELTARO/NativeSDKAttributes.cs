using System;

namespace PELTARO
{
    /// <summary>
    /// Names the Android class that an SDK info needs in the native build.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class PELTAROAndroidSDKAttribute : Attribute
    {
        public string Package;
        public bool Instancing;

        public PELTAROAndroidSDKAttribute(string package, bool instancing = true)
        {
            Package = package;
            Instancing = instancing;
        }
    }

    /// <summary>
    /// Marks an SDK info field handed to the Android SDK as native config data.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
    public class PELTAROAndroidSDKDataAttribute : Attribute
    {
    }

    /// <summary>
    /// Names the iOS app controller that an SDK needs in the native build.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class CISiOSSDKAttribute : Attribute
    {
        public string AppController;

        public CISiOSSDKAttribute(string appController)
        {
            AppController = appController;
        }
    }

    /// <summary>
    /// Marks an SDK info field handed to the iOS SDK as native config data.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
    public class CISiOSSDKDataAttribute : Attribute
    {
    }

    /// <summary>
    /// Android application and activity classes that a manager needs in the native build.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class PELTAROFrameworkNativeConfigAndroidAttribute : Attribute
    {
        public string Application;
        public string Activity;
        public string Name;

        public PELTAROFrameworkNativeConfigAndroidAttribute(string application, string activity, string name)
        {
            Application = application;
            Activity = activity;
            Name = name;
        }
    }
}
