// Stand-in for Unity's renderers and assets (UnityEngine): Renderer, MeshRenderer, SkinnedMeshRenderer, Material, Mesh, Texture, Sprite; blank placeholders that hold their values, nothing is drawn.
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material[] mats = new Material[0];

		public bool enabled { get; set; } = true;

		// The first material slot.
		public Material material
		{
			get { return mats.Length > 0 ? mats[0] : null; }
			set
			{
				if (mats.Length == 0)
					mats = new Material[1];
				else
					mats = (Material[])mats.Clone();
				mats[0] = value;
			}
		}

		// A copy of the slots, as in Unity: changes apply when the array is assigned back.
		public Material[] materials
		{
			get { return (Material[])mats.Clone(); }
			set { mats = value != null ? (Material[])value.Clone() : new Material[0]; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh { get; set; }
	}

	public class Material : Object
	{
		public Color color { get; set; } = Color.white;
	}

	public class Mesh : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Sprite : Object
	{
	}
}
