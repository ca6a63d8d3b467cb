using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ClientLogic
{
    /// <summary>
    /// Makes each screen from its prefab UI/GuiName once, under a UI root kept across scenes.
    /// </summary>
    public class GuiManager
    {
        public static GuiManager Instance = new GuiManager();

        public CellGrid cellGrid { get; set; }

        private GameObject uiRoot;
        private Dictionary<string, BaseGui> guis = new Dictionary<string, BaseGui>();

        public BaseGui Open(string guiName)
        {
            BaseGui gui = GetGui(guiName);
            if (gui == null)
            {
                GameObject go = (GameObject)Object.Instantiate(Resources.Load<GameObject>("UI/" + guiName));
                go.name = guiName;
                go.transform.SetParent(GetRoot().transform);
                gui = go.GetComponent<BaseGui>();
                guis[guiName] = gui;
                gui.Init();
            }
            gui.Open();
            return gui;
        }

        public void Close(string guiName)
        {
            BaseGui gui = GetGui(guiName);
            if (gui != null)
            {
                gui.Close();
            }
        }

        /// <summary>
        /// Closes every open screen but the one named.
        /// </summary>
        public void CloseAll(string exceptGuiName)
        {
            foreach (KeyValuePair<string, BaseGui> pair in guis.ToList())
            {
                if (pair.Key != exceptGuiName && pair.Value != null && pair.Value.IsOpened)
                {
                    pair.Value.Close();
                }
            }
        }

        /// <summary>
        /// Null when the screen has not been made.
        /// </summary>
        public BaseGui GetGui(string guiName)
        {
            GetRoot();
            BaseGui gui;
            if (guis.TryGetValue(guiName, out gui) && gui != null)
            {
                return gui;
            }
            return null;
        }

        /// <summary>
        /// Destroys every screen; the next Open makes it anew.
        /// </summary>
        public void ReleaseAllGui()
        {
            foreach (BaseGui gui in guis.Values.ToList())
            {
                if (gui != null)
                {
                    gui.Cleanup();
                    gui.gameObject.SetActive(false);
                    Object.Destroy(gui.gameObject);
                }
            }
            guis.Clear();
        }

        private GameObject GetRoot()
        {
            if (uiRoot == null)
            {
                // A new start destroys the old root with the screens under it.
                guis.Clear();
                uiRoot = new GameObject("UI");
                Object.DontDestroyOnLoad(uiRoot);
            }
            return uiRoot;
        }
    }
}
