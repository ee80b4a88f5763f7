// Compact makers of scene and prefab objects, shared by the scenes and views of the example.
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	public static class Build
	{
		// a GameObject under parent (or a root), with a tag when given
		public static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true)
		{
			GameObject go = new GameObject(name);
			if (parent != null) go.transform.SetParent(parent.transform, false);
			if (tag != null) go.tag = tag;
			if (!active) go.SetActive(false);
			return go;
		}

		// places go at a world position; returns it
		public static GameObject At(GameObject go, float x, float y, float z)
		{
			go.transform.position = new Vector3(x, y, z);
			return go;
		}

		public static T Add<T>(GameObject go) where T : Component
		{
			return go.AddComponent<T>();
		}

		// a GameObject holding component T
		public static T Obj<T>(string name, GameObject parent = null, string tag = null, bool active = true) where T : Component
		{
			return Obj(name, parent, tag, active).AddComponent<T>();
		}

		// a root with a Canvas
		public static GameObject Canvas(string name, string tag = null, bool active = true)
		{
			GameObject go = Obj(name, null, tag, active);
			go.AddComponent<Canvas>();
			return go;
		}

		// an Image (blank sprite)
		public static Image Img(string name, GameObject parent, bool active = true)
		{
			Image img = Obj(name, parent, null, active).AddComponent<Image>();
			img.sprite = Sprite(name);
			return img;
		}

		// an Image and a Button; when target is given the click calls target.method(arg), as a scene's persistent
		// onClick call does (it follows Instantiate: the target is a field, remapped to the copy)
		public static Button Btn(string name, GameObject parent, Object target = null, string method = null, object arg = null, bool active = true)
		{
			GameObject go = Obj(name, parent, null, active);
			go.AddComponent<Image>();
			Button b = go.AddComponent<Button>();
			if (target != null) {
				Click c = go.AddComponent<Click>();
				c.target = target;
				c.method = method;
				Click.SetArg(c, arg);
			}
			return b;
		}

		// the same, calling a method of the live singleton of that type (a kept manager: prefabs cannot hold it)
		public static Button Btn(string name, GameObject parent, System.Type singleton, string method, object arg = null, bool active = true)
		{
			Button b = Btn(name, parent, (Object)null, null, null, active);
			Click c = b.gameObject.AddComponent<Click>();
			c.singleton = singleton.AssemblyQualifiedName;
			c.method = method;
			Click.SetArg(c, arg);
			return b;
		}

		// one more persistent call on a button's onClick
		public static Button Also(Button b, Object target, string method, object arg = null)
		{
			Click c = b.gameObject.AddComponent<Click>();
			c.target = target;
			c.method = method;
			Click.SetArg(c, arg);
			return b;
		}

		// the same, on the live singleton of that type
		public static Button Also(Button b, System.Type singleton, string method)
		{
			Click c = b.gameObject.AddComponent<Click>();
			c.singleton = singleton.AssemblyQualifiedName;
			c.method = method;
			return b;
		}

		// sets a field, private ones too (serialized private fields of the scripts)
		public static void Set(object target, string field, object value)
		{
			target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).SetValue(target, value);
		}

		public static Text Txt(string name, GameObject parent, string text = "", bool active = true)
		{
			Text t = Obj(name, parent, null, active).AddComponent<Text>();
			t.text = text;
			return t;
		}

		// blank art
		public static Sprite Sprite(string name)
		{
			Sprite s = new Sprite();
			s.name = name;
			return s;
		}

		public static AudioClip Clip(string name)
		{
			AudioClip c = new AudioClip();
			c.name = name;
			return c;
		}

		public static Material Mat(string name)
		{
			Material m = new Material(Shader.Find("Standard"));
			m.name = name;
			return m;
		}

		public static Texture2D Tex(string name)
		{
			Texture2D t = new Texture2D(2, 2);
			t.name = name;
			return t;
		}

		public static Sprite[] Sprites(params string[] names)
		{
			Sprite[] s = new Sprite[names.Length];
			for (int i = 0; i < names.Length; i++) s[i] = Sprite(names[i]);
			return s;
		}
	}

	// a persistent onClick call: target.method(argument), joined to its Button when woken
	public class Click : MonoBehaviour
	{
		public Object target;
		public string singleton;
		public string method;
		public Object objArg;
		public bool hasArg;
		public string valueArg;
		public string argType;

		internal static void SetArg(Click c, object arg)
		{
			if (arg is Object) c.objArg = (Object)arg;
			else if (arg != null) { c.hasArg = true; c.valueArg = System.Convert.ToString(arg, System.Globalization.CultureInfo.InvariantCulture); c.argType = arg.GetType().AssemblyQualifiedName; }
		}

		void Awake()
		{
			GetComponent<Button>().onClick.AddListener(Call);
		}

		void Call()
		{
			object[] args = new object[0];
			if (objArg != null) args = new object[] { objArg };
			else if (hasArg) {
				System.Type t = System.Type.GetType(argType);
				args = new object[] { t.IsEnum ? System.Enum.Parse(t, valueArg) : System.Convert.ChangeType(valueArg, t, System.Globalization.CultureInfo.InvariantCulture) };
			}
			object on = singleton != null ? FindObjectOfType(System.Type.GetType(singleton)) : target;
			if (on == null || (on is Object && !(Object)on)) { Debug.LogError("no " + (singleton ?? "target") + " for " + name); return; }
			foreach (System.Reflection.MethodInfo m in on.GetType().GetMethods())
				if (m.Name == method && m.GetParameters().Length == args.Length) {
					m.Invoke(on, args);
					return;
				}
			Debug.LogError("no method " + method + " on " + on);
		}
	}
}
