// The start: builds the root objects that the game's scene held (or one SDK sample scene) and runs the player loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Boot
{
    // The scene's roots, in the order the scene held them.
    static readonly Type[] SceneRoots =
    {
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
        IEnumerable<Type> roots = SceneRoots;
        if (!string.IsNullOrEmpty(sample))
        {
            var type = typeof(Boot).Assembly.GetTypes().FirstOrDefault(t => t.Name == sample && typeof(MonoBehaviour).IsAssignableFrom(t));
            if (type == null)
            {
                throw new ArgumentException("no sample scene named " + sample);
            }
            roots = new[] { type };
        }
        var objects = new List<GameObject>();
        foreach (var type in roots)
        {
            var go = new GameObject(type.Name);
            go.SetActive(false);
            go.AddComponent(type);
            objects.Add(go);
        }
        foreach (var go in objects)
        {
            go.SetActive(true);
        }
        if (!string.IsNullOrEmpty(sample))
        {
            WireSampleButtons(objects[0].GetComponent(roots.First()));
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
