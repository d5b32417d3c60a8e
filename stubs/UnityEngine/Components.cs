// A stand-in for Unity, which can't run here: the built-in components that the scripts in src/ use,
// written from their calls. Not Unity's code. There is no sound device, renderer or physics: sound and
// particles print one line each.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Console.WriteLine("sound: " + clip.name + " at " + position);
		}
	}

	public class ParticleSystem : Component
	{
		public void Play()
		{
			Console.WriteLine("particles: " + gameObject.name + " at " + transform.position);
		}
	}

	public struct Bounds
	{
		public Vector3 min, max;
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;

		/// <summary>
		/// The box around its transform's position.
		/// </summary>
		public Bounds bounds
		{
			get
			{
				Vector3 centre = transform.position + offset, half = (Vector3)size * 0.5f;
				return new Bounds { min = centre - half, max = centre + half };
			}
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> parameters = new Dictionary<string, bool>();

		public bool GetBool(string name)
		{
			return parameters.TryGetValue(name, out bool value) && value;
		}

		public void SetBool(string name, bool value)
		{
			parameters[name] = value;
		}

		public void SetTrigger(string name)
		{
			parameters[name] = true;
		}

		internal override Component Copy(GameObject owner)
		{
			Animator copy = (Animator)base.Copy(owner);
			copy.parameters = new Dictionary<string, bool>(parameters);
			return copy;
		}
	}

	public class Camera : Behaviour
	{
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
}
