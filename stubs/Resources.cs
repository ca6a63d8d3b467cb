// Stand-in for the Unity engine (not Unity's code): Resources.Load from the program's
// Resources folder. Prefabs are text (see README.md); art and sound are not shipped, so a
// Sprite or AudioClip load gives a blank placeholder named after its path.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Has no members, whereas Unity's Sprite carries its texture, rect, pivot and bounds.
    /// </summary>
    public sealed class Sprite : Object
    {
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        static readonly string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = Path.Combine(Root, path);
            if (systemTypeInstance == typeof(GameObject))
            {
                if (!prefabs.TryGetValue(path, out GameObject prefab) && File.Exists(file + ".prefab"))
                {
                    prefab = Prefab.Parse(File.ReadAllLines(file + ".prefab"));
                    prefabs[path] = prefab;
                }
                return prefab;
            }
            if (systemTypeInstance == typeof(TextAsset))
            {
                // Only .csv and .txt files are tried, in that order, whereas Unity also loads
                // other text extensions such as .json, .xml and .bytes as a TextAsset.
                string found = new[] { ".csv", ".txt" }.Select(e => file + e).FirstOrDefault(File.Exists);
                return found == null ? null : new TextAsset { name = path, text = File.ReadAllText(found, Encoding.UTF8) };
            }
            // Any other type is made without looking for a file, so a missing path still gives an
            // object here, whereas Unity returns null when nothing is found.
            Object placeholder = (Object)Activator.CreateInstance(systemTypeInstance, true);
            placeholder.name = path;
            return placeholder;
        }
    }

    /// <summary>
    /// Reads the text prefab format: one object a line, two spaces of indent a level,
    /// "Name Component key=value ...", a leading '-' for an inactive object. Public fields that
    /// hold components or objects are then bound to the descendant named as the field.
    /// </summary>
    static class Prefab
    {
        public static GameObject Parse(string[] lines)
        {
            List<GameObject> levels = new List<GameObject>();
            GameObject root = null;
            foreach (string line in lines.Where(l => l.Trim().Length > 0 && !l.TrimStart().StartsWith("#")))
            {
                int depth = (line.Length - line.TrimStart().Length) / 2;
                List<string> tokens = Split(line.Trim());
                string name = tokens[0];
                GameObject go = new GameObject(name.TrimStart('-'), true);
                go.active = !name.StartsWith("-");
                if (depth == 0)
                {
                    root = go;
                }
                else
                {
                    go.isAsset = false;
                    go.transform.parentTransform = levels[depth - 1].transform;
                    levels[depth - 1].transform.children.Add(go.transform);
                }
                levels.RemoveRange(depth, levels.Count - depth);
                levels.Add(go);
                Component current = null;
                foreach (string token in tokens.Skip(1))
                {
                    int eq = token.IndexOf('=');
                    if (eq < 0)
                    {
                        Type type = FindType(token);
                        current = type == typeof(RectTransform) ? go.transform : go.Attach((Component)Activator.CreateInstance(type, true));
                        continue;
                    }
                    Set(current, token.Substring(0, eq), token.Substring(eq + 1).Trim('"'));
                }
            }
            foreach (Component component in root.GetComponentsInChildren<Component>(true))
            {
                Bind(component);
            }
            return root;
        }

        static List<string> Split(string line)
        {
            List<string> tokens = new List<string>();
            StringBuilder token = new StringBuilder();
            bool quoted = false;
            foreach (char c in line)
            {
                if (c == '"')
                {
                    quoted = !quoted;
                }
                if (c == ' ' && !quoted)
                {
                    if (token.Length > 0)
                    {
                        tokens.Add(token.ToString());
                    }
                    token.Clear();
                    continue;
                }
                token.Append(c);
            }
            if (token.Length > 0)
            {
                tokens.Add(token.ToString());
            }
            return tokens;
        }

        static Type FindType(string name)
        {
            Type type = AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
                .FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
            if (type == null)
            {
                throw new InvalidDataException("Unknown component in prefab: " + name);
            }
            return type;
        }

        static void Set(Component component, string key, string value)
        {
            Type type = component.GetType();
            MemberInfo member = (MemberInfo)type.GetField(key) ?? type.GetProperty(key);
            Type valueType = member is FieldInfo f ? f.FieldType : ((PropertyInfo)member).PropertyType;
            object parsed;
            if (valueType == typeof(Vector2))
            {
                float[] xy = value.Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                parsed = new Vector2(xy[0], xy[1]);
            }
            else
            {
                parsed = Convert.ChangeType(value.Replace("\\n", "\n"), valueType, CultureInfo.InvariantCulture);
            }
            if (member is FieldInfo field)
            {
                field.SetValue(component, parsed);
            }
            else
            {
                ((PropertyInfo)member).SetValue(component, parsed);
            }
        }

        static void Bind(Component component)
        {
            foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                Type type = field.FieldType;
                Type element = type.IsArray ? type.GetElementType()
                    : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
                Type wanted = element ?? type;
                if (!typeof(Component).IsAssignableFrom(wanted) && wanted != typeof(GameObject))
                {
                    continue;
                }
                GameObject target = Descendant(component.gameObject, field.Name);
                if (target == null)
                {
                    continue;
                }
                if (element == null)
                {
                    field.SetValue(component, Pick(target, wanted));
                    continue;
                }
                object[] items = target.transform.children.Select(c => Pick(c.gameObject, element)).Where(i => i != null).ToArray();
                IList list = type.IsArray ? Array.CreateInstance(element, items.Length) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < items.Length; i++)
                {
                    if (type.IsArray)
                    {
                        list[i] = items[i];
                    }
                    else
                    {
                        list.Add(items[i]);
                    }
                }
                field.SetValue(component, list);
            }
        }

        static object Pick(GameObject go, Type type)
        {
            return type == typeof(GameObject) ? go : (object)go.components.FirstOrDefault(type.IsInstanceOfType);
        }

        static GameObject Descendant(GameObject go, string name)
        {
            foreach (Transform child in go.transform.children)
            {
                if (child.gameObject.name == name)
                {
                    return child.gameObject;
                }
                GameObject found = Descendant(child.gameObject, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
