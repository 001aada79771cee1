// Stand-in for the Unity engine's built-in components and UI (not Unity itself): Collider, Light,
// Animator, Rigidbody, Renderer, Material, AudioSource, AudioClip and UnityEngine.UI's Text, Image
// and Button, holding only the state the game's scripts read and write. Nothing is drawn, simulated
// or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
	}

	public class Light : Behaviour
	{
	}

	public class Animator : Behaviour
	{
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public Vector4 GetVector(string name) => vectors.GetValueOrDefault(name);
		public void SetVector(string name, Vector4 value) => vectors[name] = value;
		public float GetFloat(string name) => floats.GetValueOrDefault(name);
		public void SetFloat(string name, float value) => floats[name] = value;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void PlayOneShot(AudioClip clip) => isPlaying = true;
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Image : MonoBehaviour
	{
		public float fillAmount = 1;
	}

	public class Button : MonoBehaviour
	{
	}
}
