// The Player's typed commands, one a line:
//   wait SECONDS       run the frame loop for that much game time
//   click PATH         a UI click (Button.onClick and other IPointerClickHandler)
//   tap PATH           mouse down over the world object, one frame, mouse up
//   tap X Y            the same at world point (X, Y) (one of several objects of a name)
//   drag PATH X Y      press on the object (a world object: hold 0.6 s, the long press that lifts
//                      it; a UI object: no hold), move to world point (X, Y) over a few frames,
//                      rest there a few frames, release
//   show PATH          active, world position, Text, sprite, Slider value, child names
//   pause SECONDS      the application to the background (OnApplicationPause(true)) for that many
//                      seconds of real time, then back (OnApplicationPause(false))
//   quit               OnApplicationQuit to the live scripts; the Player then ends
// PATH is object names joined by '/' from a root object; `show` alone lists the root objects.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using StandIn;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Player
{
    public static class Commands
    {
        const int DragSteps = 6;
        const int RestSteps = 3;
        const float HoldSeconds = 0.6f;
        const float DragThreshold = 12f;

        public static string Run(string line)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int errors = Engine.Errors.Count;
            string result;
            try
            {
                result = Dispatch(words);
            }
            catch (FormatException)
            {
                result = "bad number in: " + line;
            }
            if (Engine.Errors.Count > errors)
                result += "\n" + string.Join("\n", Engine.Errors.Skip(errors).Select(e => "error: " + e.Split('\n')[0]));
            return result;
        }

        static string Dispatch(string[] w)
        {
            switch (w[0])
            {
                case "wait":
                    if (w.Length < 2) return "usage: wait SECONDS";
                    Engine.Run(Number(w[1]));
                    return "waited " + w[1] + " s (game time " + Engine.GameTime.ToString("0.##", CultureInfo.InvariantCulture) + " s)";
                case "show":
                    return w.Length < 2 ? "roots: " + string.Join(", ", Engine.Roots.Where(r => r).Select(r => r.name)) : Show(PathOf(w, 0));
                case "click":
                case "tap":
                case "drag":
                    float x, y;
                    if (w[0] == "tap" && w.Length == 3 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
                        return TapAt(new Vector3(x, y, 0), "(" + w[1] + ", " + w[2] + ")");
                    if (w.Length < 2 || (w[0] == "drag" && w.Length < 4)) return "usage: " + w[0] + " PATH" + (w[0] == "drag" ? " X Y" : "");
                    string path = PathOf(w, w[0] == "drag" ? 2 : 0);
                    GameObject go = Engine.Lookup(path);
                    if (go == null) return "no object " + path;
                    if (!go.activeInHierarchy) return path + " is not active";
                    if (w[0] == "click") return Click(go, path);
                    if (w[0] == "tap") return Tap(go, path);
                    return Drag(go, path, new Vector3(Number(w[w.Length - 2]), Number(w[w.Length - 1]), 0));
                case "pause":
                    if (w.Length < 2) return "usage: pause SECONDS";
                    Engine.SendToAll("OnApplicationPause", true);
                    System.Threading.Thread.Sleep(TimeSpan.FromSeconds(Number(w[1])));
                    Engine.SendToAll("OnApplicationPause", false);
                    return "paused " + w[1] + " s (real time)";
                case "quit":
                    Engine.SendToAll("OnApplicationQuit");
                    return "quit";
                default:
                    return "unknown command: " + w[0] + " (wait, click, tap, drag, show, pause, quit)";
            }
        }

        /// <summary>The words after the command, less the last ones that are numbers, as one path (names may hold spaces).</summary>
        static string PathOf(string[] w, int numbers)
        {
            return string.Join(" ", w.Skip(1).Take(w.Length - 1 - numbers));
        }

        static float Number(string s)
        {
            return float.Parse(s, CultureInfo.InvariantCulture);
        }

        static Vector3 ScreenPoint(Vector3 world)
        {
            Camera cam = Camera.main;
            return cam == null ? world : cam.WorldToScreenPoint(world);
        }

        /// <summary>A UI object (its position is already a point on the screen).</summary>
        static bool IsUI(GameObject go)
        {
            return go.GetComponents<UIBehaviour>().Length > 0;
        }

        static PointerEventData Pointer(GameObject go)
        {
            return new PointerEventData { position = Engine.Mouse.position, pointerPress = go };
        }

        static string Click(GameObject go, string path)
        {
            IPointerClickHandler[] handlers = go.GetComponents<IPointerClickHandler>();
            if (handlers.Length == 0) return path + " takes no clicks";
            Engine.Mouse.overUI = true;
            foreach (IPointerClickHandler h in handlers) Send(h, x => x.OnPointerClick(Pointer(go)));
            Engine.Step();
            Engine.Mouse.overUI = false;
            return "clicked " + path;
        }

        /// <summary>Calls a handler as the EventSystem does: an exception is reported and the game goes on.</summary>
        static void Send<T>(T handler, Action<T> call)
        {
            try
            {
                call(handler);
            }
            catch (Exception e)
            {
                Engine.Report(e, handler.GetType().Name);
            }
        }

        static string Tap(GameObject go, string path)
        {
            return TapAt(go.transform.position, path);
        }

        static string TapAt(Vector3 world, string path)
        {
            Engine.Mouse.position = ScreenPoint(world);
            Engine.Mouse.held = true;
            Engine.Step();
            Engine.Mouse.held = false;
            Engine.Step();
            return "tapped " + path;
        }

        static string Drag(GameObject go, string path, Vector3 target)
        {
            IBeginDragHandler[] begin = go.GetComponents<IBeginDragHandler>();
            IDragHandler[] during = go.GetComponents<IDragHandler>();
            IEndDragHandler[] end = go.GetComponents<IEndDragHandler>();
            bool ui = IsUI(go);
            Vector3 from = ui && !Scenes.WorldSpaceUI(go) ? go.transform.position : ScreenPoint(go.transform.position), to = ScreenPoint(target);
            Engine.Mouse.position = from;
            Engine.Mouse.held = true;
            Engine.Mouse.overUI = ui;
            // A long press lifts world objects (buildings, plots); a drag on a UI object begins at once.
            if (ui) Engine.Step();
            else Engine.Run(HoldSeconds);
            // As Unity's EventSystem: a drag begins once the pointer has moved past the drag threshold.
            if (Vector3.Distance(from, to) > DragThreshold) Engine.Mouse.position = from + (to - from).normalized * DragThreshold;
            Engine.Step();
            foreach (IBeginDragHandler h in begin) Send(h, x => x.OnBeginDrag(Pointer(go)));
            Engine.Mouse.overUI = false;
            for (int i = 1; i <= DragSteps + RestSteps; i++)
            {
                Engine.Mouse.position = Vector3.Lerp(from, to, (float)i / DragSteps);
                foreach (IDragHandler h in during) Send(h, x => x.OnDrag(Pointer(go)));
                Engine.Step();
            }
            Engine.Mouse.held = false;
            foreach (IEndDragHandler h in end) Send(h, x => x.OnEndDrag(Pointer(go)));
            Engine.Step();
            return "dragged " + path + " to " + target;
        }

        static string Show(string path)
        {
            GameObject go = Engine.Lookup(path);
            if (go == null) return "no object " + path;
            StringBuilder sb = new StringBuilder(path + ": " + (go.activeInHierarchy ? "active" : go.activeSelf ? "inactive parent" : "inactive"));
            sb.Append(", at " + go.transform.position);
            foreach (Text t in go.GetComponents<Text>()) sb.Append(", text \"" + t.text + "\"");
            foreach (SpriteRenderer r in go.GetComponents<SpriteRenderer>()) sb.Append(", sprite " + (r.sprite ? r.sprite.name : "none"));
            foreach (Image i in go.GetComponents<Image>()) sb.Append(", image " + (i.sprite ? i.sprite.name : "none"));
            foreach (Slider s in go.GetComponents<Slider>()) sb.Append(", slider " + s.value.ToString(CultureInfo.InvariantCulture) + "/" + s.maxValue.ToString(CultureInfo.InvariantCulture));
            List<string> children = Engine.Children(go).Select(c => c.name).ToList();
            if (children.Count > 0) sb.Append(", children: " + string.Join(", ", children));
            return sb.ToString();
        }
    }
}
