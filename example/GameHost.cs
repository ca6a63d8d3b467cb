/*
 * Boots the game without a player, lets code drive input and advance frames, and prints the live
 * scene as text. Boot resets the engine, registers BuildScene so that loading a scene creates its
 * objects, adds the GameMain root and runs one frame. Every input method finds an active object by
 * path, sends it the pointer calls, then runs exactly one frame, so the next call sees the result.
 * Show prints the hierarchy so a caller can check the outcome.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ClientLogic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Does Unity's part as the host: starts the game, runs frames, builds each scene's objects
    /// and passes the player's pointer to the objects. The tests boot the game through it too.
    /// </summary>
    public class GameHost
    {
        /// <summary>
        /// Wait rounds up to whole frames: Wait(0.05) runs at t = 0 and t ≈ 0.033, then stops at t
        /// ≈ 0.067, so it runs 2 frames.
        /// </summary>
        public const float FrameSeconds = 1f / 30;

        /// <summary>Starts the game anew: a root object with the start component, then one frame.</summary>
        public static GameHost Boot()
        {
            Engine.Reset();
            // The builder is registered before the first frame, so every scene that GameMain and
            // later code load is built through it.
            Engine.SceneBuilder = BuildScene;
            new GameObject("GameMain").AddComponent<GameMain>();
            GameHost host = new GameHost();
            // This first frame lets GameMain start, so the login scene is shown before Boot
            // returns.
            host.Frame();
            return host;
        }

        /// <summary>Creates what the scenes would hold.</summary>
        static void BuildScene(string scene)
        {
            // Scenes other than these two get no objects.
            if (scene == "Combat")
            {
                GameObject cellGrid = new GameObject("CellGrid");
                cellGrid.transform.SetParent(new GameObject("CombatField").transform);
                HexagonalHexGridGenerator generator = cellGrid.AddComponent<HexagonalHexGridGenerator>();
                cellGrid.AddComponent<CustomUnitGenerator>();
                cellGrid.AddComponent<AudioSource>();
                // CellGrid is added last and is given the generator component on the same object.
                cellGrid.AddComponent<CellGrid>().hexagonalHexGridGenerator = generator;
            }
            else if (scene == "Chapter")
            {
                new GameObject("ChapterMap").AddComponent<ChapterMap>();
            }
        }

        public void Frame()
        {
            Engine.RunFrame(FrameSeconds);
        }

        public void Wait(float seconds)
        {
            for (float t = 0; t < seconds; t += FrameSeconds)
            {
                Frame();
            }
        }

        /// <summary>An active object by its path from the roots, as "UI/MainGui/myShopBtn".</summary>
        public static GameObject Find(string path)
        {
            GameObject go = GameObject.Find(path);
            // A missing or inactive object throws instead of returning null, so a wrong path shows
            // up as an error message.
            if (go == null)
            {
                throw new ArgumentException("No active object at " + path);
            }
            return go;
        }

        public void Press(string path)
        {
            GameObject go = Find(path);
            // Pointer-down goes only to handlers on this object, each with an empty event.
            // OnMouseDown is what makes a Cell raise CellClicked.
            Pointer<IPointerDownHandler>(go, h => h.OnPointerDown(new PointerEventData()));
            go.SendMessage("OnMouseDown", null);
            Frame();
        }

        public void Release(string path)
        {
            GameObject go = Find(path);
            // Up is sent before click, so a Button's onClick fires on release, not on press.
            Pointer<IPointerUpHandler>(go, h => h.OnPointerUp(new PointerEventData()));
            Pointer<IPointerClickHandler>(go, h => h.OnPointerClick(new PointerEventData()));
            Frame();
        }

        public void Click(string path)
        {
            Press(path);
            Release(path);
        }

        public void Toggle(string path)
        {
            // This flips isOn whatever its current value is.
            Find(path).GetComponent<Toggle>().isOn = !Find(path).GetComponent<Toggle>().isOn;
            Frame();
        }

        public void Mouse(float x, float y)
        {
            Input.PressMouse(0, new Vector3(x, y, 0));
            Frame();
        }

        static void Pointer<T>(GameObject go, Action<T> send)
        {
            // GetComponents looks only at this object, not at parents or children, so the pointer
            // calls do not bubble.
            foreach (T handler in go.GetComponents<T>())
            {
                send(handler);
            }
        }

        /// <summary>Each active object under the path, indented, with its text, toggle and sprite.</summary>
        public string Show(string path = null)
        {
            StringWriter output = new StringWriter();
            // With no path, this lists each active root. With a path, it lists only that object,
            // which must be active.
            IEnumerable<GameObject> tops = path == null ? Engine.Roots.Where(r => r.activeInHierarchy).ToList() : new[] { Find(path) };
            foreach (GameObject top in tops)
            {
                Write(output, top, 0);
            }
            return output.ToString();
        }

        static void Write(TextWriter output, GameObject go, int depth)
        {
            // Each level of depth adds two spaces, for example "  Label \"text\"" for a child of a
            // root.
            string line = new string(' ', depth * 2) + go.name;
            Text text = go.GetComponent<Text>();
            if (text != null)
            {
                // Newlines are escaped so that each object stays on one output line.
                line += " \"" + text.text.Replace("\n", "\\n") + "\"";
                // The color is printed only when it is not white.
                if (!text.color.Equals(Color.white))
                {
                    line += " " + text.color;
                }
            }
            Toggle toggle = go.GetComponent<Toggle>();
            if (toggle != null)
            {
                line += toggle.isOn ? " [x]" : " [ ]";
            }
            Image image = go.GetComponent<Image>();
            if (image != null && image.sprite != null)
            {
                line += " <" + image.sprite.name + ">";
            }
            output.WriteLine(line);
            foreach (Transform child in go.transform)
            {
                // The parent is already active here, so activeSelf is enough to skip inactive
                // children.
                if (child.gameObject.activeSelf)
                {
                    Write(output, child.gameObject, depth + 1);
                }
            }
        }
    }
}
