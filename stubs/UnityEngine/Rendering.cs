// Stand-in for Unity's renderers, materials, shaders, textures, sprites and text meshes: plain state, nothing is drawn; renderers get OnBecameVisible/OnBecameInvisible from the main camera's view.
using System.Collections.Generic;

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { Off, On }
}

namespace UnityEngine
{
	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();

		public static Shader Find(string name)
		{
			Shader s;
			if (!found.TryGetValue(name, out s) || s == null) {
				// An unknown name still yields a new Shader in this stub; Unity's Shader.Find
				// returns null when no shader has that name.
				s = new Shader();
				s.name = name;
				found[name] = s;
			}
			return s;
		}

		public static void WarmupAllShaders() { }
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;

		public Material(Shader shader) { this.shader = shader; }

		public Material(Material source)
		{
			shader = source.shader;
			color = source.color;
			mainTexture = source.mainTexture;
			mainTextureOffset = source.mainTextureOffset;
			name = source.name;
		}
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public bool Resize(int width, int height)
		{
			this.width = width;
			this.height = height;
			return true;
		}

		public void Apply() { }
	}

	public class Sprite : Object
	{
		public Texture2D texture;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			// Rect and pivot are dropped here, unlike Unity's Sprite, which keeps them.
			return new Sprite { texture = texture };
		}
	}

	// `material` gives this renderer its own copy of the shared material on first use, as Unity does.
	public class Renderer : Component
	{
		public bool enabled = true;
		public bool receiveShadows = true;
		public Rendering.ShadowCastingMode shadowCastingMode = Rendering.ShadowCastingMode.On;
		public Material sharedMaterial;
		bool own, seen;

		// OnBecameVisible / OnBecameInvisible when an enabled renderer enters or leaves the main camera's view (Host.Frame, before OnGUI)
		internal static void StepVisibility()
		{
			Camera cam = Camera.main;
			foreach (Renderer r in Physics.Components<Renderer>()) {
				bool now = r.enabled && cam != null && cam.Sees(r.transform.position);
				if (now != r.seen) {
					r.seen = now;
					r.gameObject.SendMessage(now ? "OnBecameVisible" : "OnBecameInvisible", null, SendMessageOptions.DontRequireReceiver);
				}
			}
		}

		public Material material {
			get {
				if (!own && sharedMaterial != null) {
					sharedMaterial = new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)" };
				}
				own = true;
				return sharedMaterial;
			}
			set {
				sharedMaterial = value;
				own = true;
			}
		}

		protected internal override void OnCloned(Object original)
		{
			base.OnCloned(original);
			own = seen = false;
		}
	}

	public class MeshRenderer : Renderer { }

	public class TextMesh : Component
	{
		public Color color = Color.white;
	}
	public class SkinnedMeshRenderer : Renderer { }
	public class LineRenderer : Renderer { }
}
