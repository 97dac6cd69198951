// The start: builds the root objects that the game's scene held (or one SDK sample scene) and runs the player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using SolvoVik.Utilities.Audio;
using SolvoVik.Utilities.Localization;

public static class Boot
{
    // The scene's roots, in the order the scene held them: each a GameObject named after its first component.
    static readonly Type[][] SceneRoots =
    {
        new[] { typeof(PlatformControllerManager) },
        new[] { typeof(LocalizationManager) },
        new[] { typeof(LanguageManager) },
        new[] { typeof(GoogleDataLinker) },
        new[] { typeof(GameSettingController) },
        new[] { typeof(SaveInfoManager) },
        new[] { typeof(AnalyticManager) },
        new[] { typeof(HintV2Manager) },
        new[] { typeof(ResourceManager) },
        new[] { typeof(SocialController) },
        new[] { typeof(MainController) },
        new[] { typeof(AudioController), typeof(AudioDefault), typeof(AudioMission), typeof(AudioNotification),
            typeof(AudioRoomHUD), typeof(AudioSpaceHUD), typeof(AudioBGM) },
        new[] { typeof(CameraGroupController) },
        new[] { typeof(GameDataController) },
        new[] { typeof(GameController) },
        new[] { typeof(UIRootController) },
        new[] { typeof(UITalkController) },
    };

    public static void Main(string[] args)
    {
        PeltaroServices.PeltaroServer.Start();
        BuildScene(args.Length > 0 ? args[0] : null);
        PlayerLoop.Run(Console.In);
    }

    // Builds the Main scene, or the sample scene whose class is named; roots are made inactive, then woken together,
    // so that a root's field that names another root finds it.
    public static void BuildScene(string sample = null)
    {
        IEnumerable<Type[]> roots = SceneRoots;
        if (!string.IsNullOrEmpty(sample))
        {
            var type = typeof(Boot).Assembly.GetTypes().FirstOrDefault(t => t.Name == sample && typeof(MonoBehaviour).IsAssignableFrom(t));
            if (type == null)
            {
                throw new ArgumentException("no sample scene named " + sample);
            }
            roots = new[] { new[] { type } };
        }
        var objects = new List<GameObject>();
        foreach (var types in roots)
        {
            var go = new GameObject(types[0].Name);
            go.SetActive(false);
            foreach (var type in types)
            {
                var component = go.AddComponent(type);
                if (component.GetType().BaseType.IsGenericType && component.GetType().BaseType.GetGenericTypeDefinition() == typeof(AudioDataBase<>))
                {
                    FillSoundTable(component);
                }
            }
            objects.Add(go);
        }
        foreach (var go in objects)
        {
            go.SetActive(true);
        }
        if (!string.IsNullOrEmpty(sample))
        {
            WireSampleButtons(objects[0].GetComponent(roots.First()[0]));
        }
    }

    // The scene's sound tables held a clip for each call type; the art is missing, so each is a blank clip named after it.
    static void FillSoundTable(Component table)
    {
        var entries = (IList)table.GetType().GetField("audioDatas").GetValue(table);
        var entryType = entries.GetType().GetGenericArguments()[0];
        foreach (var callType in Enum.GetValues(entryType.GetField("type").FieldType))
        {
            object entry = Activator.CreateInstance(entryType);
            entryType.GetField("type").SetValue(entry, callType);
            entryType.GetField("clip").SetValue(entry, new AudioClip { name = callType.ToString() });
            entries.Add(entry);
        }
    }

    // A sample scene's canvas held a button for each of the sample's public actions: one named after each method.
    static void WireSampleButtons(Component sample)
    {
        var actions = sample.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
            .Where(m => m.ReturnType == typeof(void) && m.GetParameters().Length == 0 && !m.IsSpecialName);
        foreach (var action in actions)
        {
            var button = new GameObject(action.Name).AddComponent<Button>();
            button.transform.SetParent(sample.transform);
            button.onClick.AddListener(() => action.Invoke(sample, null));
        }
    }
}
