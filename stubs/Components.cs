// Stand-in for Unity's physics, animation, audio, particle, UI and scene-loading types that the scripts
// in src/ call. Not Unity: they keep the state that the scripts set, and the host in example/ acts on it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RigidbodyConstraints
	{
		None,
		FreezeAll
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public bool isKinematic;
		public RigidbodyConstraints constraints;
		internal bool resting;
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public Collider collider { get; }

		internal Collision(Collider collider)
		{
			this.collider = collider;
		}
	}

	/// <summary>Keeps its bools, and each set until the host plays the clip that it starts.</summary>
	public class Animator : Behaviour
	{
		public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public readonly List<(string name, bool value)> sets = new List<(string, bool)>();

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
			sets.Add((name, value));
		}
	}

	public class AudioClip : Object
	{
	}

	/// <summary>Prints a line with the clip's name when a sound starts.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			PlayOneShot(clip);
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("sound: " + clip.name);
		}
	}

	public class ParticleSystem : Component
	{
		int maxParticles;

		public MainModule main => new MainModule(this);

		public void Play()
		{
		}

		public void Stop()
		{
		}

		public struct MainModule
		{
			readonly ParticleSystem system;

			internal MainModule(ParticleSystem system)
			{
				this.system = system;
			}

			public int maxParticles
			{
				get => system.maxParticles;
				set => system.maxParticles = value;
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Asks the host for the scene, which it swaps in at the end of the frame.</summary>
		public static void LoadScene(string sceneName)
		{
			Engine.SceneToLoad = sceneName;
		}
	}
}
