// Stand-in for the Unity engine's built-in components and assets. Nothing is drawn or played:
// each keeps the state that the scripts set and read.
namespace UnityEngine
{
	public class Animation : Behaviour
	{
		internal string playing;

		public bool Play (string animation)
		{
			playing = animation;
			return true;
		}

		public bool IsPlaying (string name) { return playing == name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = clip != null; }
		public void Stop () { isPlaying = false; }
	}

	public class AudioClip : Object
	{
	}

	public class Collider : Component
	{
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
	}

	public class Renderer : Component
	{
		public Material material = new Material ();
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height)
		{
		}
	}

	public class Sprite : Object
	{
	}
}
