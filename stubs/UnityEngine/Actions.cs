// Stand-in for the player's touch screen and keyboard: the typed actions (tap, submit, key, type, wait, show, pause, resume, quit).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static partial class PlayerLoop
    {
        private const string Usage = "usage: tap NAME | submit NAME | key KEYCODE | type NAME TEXT | wait SECONDS | show | pause | resume | quit";

        // Reads typed actions until `quit`, the end of input (the player left the app: it pauses) or Application.Quit().
        public static void Run(TextReader input)
        {
            if (frameCount == 0)
            {
                Frame();
            }
            string line = null;
            while (!Application.quitting && (line = input.ReadLine()) != null)
            {
                if (!Execute(line))
                {
                    break;
                }
            }
            if (line == null && !Application.quitting)
            {
                Pause(true);
            }
            SendApplicationQuit();
        }

        // Runs one typed action; false once the player quits.
        public static bool Execute(string line)
        {
            line = (line ?? "").Trim();
            if (line.Length == 0 || line.StartsWith("#"))
            {
                return !Application.quitting;
            }
            int space = line.IndexOf(' ');
            string verb = space < 0 ? line : line.Substring(0, space);
            string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
            switch (verb)
            {
                case "tap":
                    Tap(rest);
                    break;
                case "submit":
                    Submit(rest);
                    break;
                case "key":
                    string keyName = rest.Length == 1 && char.IsDigit(rest[0]) ? "Alpha" + rest : rest;
                    if (keyName.Length > 0 && !char.IsDigit(keyName[0]) && Enum.TryParse(keyName, true, out KeyCode key))
                    {
                        Input.Press(key);
                        Frame();
                    }
                    else
                    {
                        Console.Out.WriteLine("unknown key " + rest);
                    }
                    break;
                case "type":
                    TypeText(rest);
                    break;
                case "wait":
                    if (float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                    {
                        Wait(seconds);
                    }
                    else
                    {
                        Console.Out.WriteLine(Usage);
                    }
                    break;
                case "show":
                    Console.Out.Write(Show());
                    break;
                case "pause":
                case "resume":
                    Pause(verb == "pause");
                    break;
                case "quit":
                    return false;
                default:
                    Console.Out.WriteLine(Usage);
                    break;
            }
            return !Application.quitting;
        }

        private static GameObject FindActive(string name) => AllGameObjects(true).FirstOrDefault(go => go.name == name);

        // A pointer click on the named object, delivered as Unity's input module does; else a GUI button with that text.
        private static void Tap(string name)
        {
            GameObject go = FindActive(name);
            if (go == null)
            {
                GUI.pendingTap = name;
                GUI.tapConsumed = false;
                Frame();
                GUI.pendingTap = null;
                if (!GUI.tapConsumed)
                {
                    Console.Out.WriteLine("no object named " + name);
                }
                return;
            }
            EventSystem es = EventSystem.current;
            var data = new PointerEventData(es)
            {
                button = PointerEventData.InputButton.Left,
                eligibleForClick = true,
                clickCount = 1,
                clickTime = Time.unscaledTime,
                pointerId = 0
            };
            data.pointerEnter = ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerEnterHandler) ?? go;
            if (es != null && ExecuteEvents.GetEventHandler<ISelectHandler>(go) != es.currentSelectedGameObject)
            {
                es.SetSelectedGameObject(null, data);
            }
            data.rawPointerPress = go;
            data.pointerPress = ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerDownHandler)
                ?? ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
            // Unity's input module also sends initializePotentialDrag on press, and runs the click
            // only when pointerPress matches the click handler under the release point; here no
            // drag event is sent and the click climbs the hierarchy from the tapped object.
            ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerUpHandler);
            ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerClickHandler);
            ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerExitHandler);
            Frame();
        }

        private static void Submit(string name)
        {
            GameObject go = FindActive(name);
            if (go == null)
            {
                Console.Out.WriteLine("no object named " + name);
                return;
            }
            EventSystem es = EventSystem.current;
            if (es != null)
            {
                es.SetSelectedGameObject(ExecuteEvents.GetEventHandler<ISelectHandler>(go) ?? go);
            }
            // Unity's input module submits with Execute on the selected object alone; here the
            // event climbs the hierarchy from the named object, so the nearest ancestor with a
            // submit handler answers when the object has none.
            ExecuteEvents.ExecuteHierarchy(go, new BaseEventData(es), ExecuteEvents.submitHandler);
            Frame();
        }

        // "type NAME TEXT": NAME is the longest run of leading words naming an active object with an InputField;
        // else, in a sample scene, the label that the GUI text field to fill follows.
        private static void TypeText(string rest)
        {
            string[] words = rest.Split(' ');
            for (int n = words.Length; n >= 1; n--)
            {
                string name = string.Join(" ", words.Take(n));
                InputField field = AllGameObjects(true).Where(g => g.name == name)
                    .Select(g => g.GetComponents<InputField>().FirstOrDefault(f => f.isActiveAndEnabled)).FirstOrDefault(f => f != null);
                if (field != null)
                {
                    field.TypeAndEndEdit(string.Join(" ", words.Skip(n)));
                    Frame();
                    return;
                }
            }
            GUI.pendingType = rest;
            GUI.typeConsumed = false;
            Frame();
            GUI.pendingType = null;
            if (!GUI.typeConsumed)
            {
                Console.Out.WriteLine("no input field named " + (words.Length > 0 ? words[0] : ""));
            }
        }

        // Each active object's Text or InputField text as `Root/Child/Name: text`, then what OnGUI drew in the last frame.
        public static string Show()
        {
            var sb = new StringBuilder();
            foreach (GameObject go in AllGameObjects(true))
            {
                string text = null;
                foreach (Component c in go.components)
                {
                    if (c is InputField f && f.isActiveAndEnabled && !string.IsNullOrEmpty(f.text))
                    {
                        text = f.text;
                        break;
                    }
                    if (c is Text t && t.isActiveAndEnabled && !string.IsNullOrEmpty(t.text) && text == null)
                    {
                        text = t.text;
                    }
                }
                if (text != null)
                {
                    sb.Append(PathOf(go)).Append(": ").Append(text.Replace("\r\n", " / ").Replace("\n", " / ")).Append('\n');
                }
            }
            foreach (string line in GUI.lastFrame)
            {
                sb.Append(line).Append('\n');
            }
            return sb.ToString();
        }

        private static string PathOf(GameObject go)
        {
            var names = new List<string>();
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                names.Insert(0, t.gameObject.name);
            }
            return string.Join("/", names);
        }
    }
}
