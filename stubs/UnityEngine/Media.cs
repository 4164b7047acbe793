// Stand-in for the Unity engine: textures, sprites, materials, curves, the device's sound, bodies and 2D colliders.
using System;

namespace UnityEngine
{
	public enum TextureFormat
	{
		ARGB32
	}

	public class Texture2D : Object
	{
		public int width { get; internal set; }
		public int height { get; internal set; }

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// The format and mipmap arguments are ignored here, unlike Unity.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height)
		{
		}
	}

	public class Sprite : Object
	{
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { name = texture.width + "x" + texture.height };
		}
	}

	public class Material : Object
	{
	}

	public struct Keyframe
	{
		public float time, value;

		public Keyframe(float time, float value)
		{
			this.time = time;
			this.value = value;
		}
	}

	/// <summary>Linear between its keys, clamped at the ends.</summary>
	public class AnimationCurve
	{
		public Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys;
		}

		public float Evaluate(float time)
		{
			if (time <= keys[0].time)
				return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
				if (time < keys[i].time)
					return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
			return keys[keys.Length - 1].value;
		}
	}

	public class AudioClip : Object
	{
	}

	public static class AudioSettings
	{
		public static double dspTime => Time.realtimeSinceStartup;
	}

	/// <summary>The device's sound: keeps clip, volume, pitch and whether it plays.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("[Sound] " + name + " plays " + clip?.name + " at volume " + volume);
		}

		/// <summary>
		/// This plays at once and ignores time, whereas Unity starts the clip when dspTime reaches
		/// it.
		/// </summary>
		public void PlayScheduled(double time)
		{
			Play();
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Rigidbody : Component
	{
		public Quaternion rotation => transform.rotation;

		/// <summary>
		/// This turns the transform at once, whereas Unity applies the rotation in the next physics
		/// step.
		/// </summary>
		public void MoveRotation(Quaternion rot)
		{
			transform.rotation = rot;
		}
	}

	public class Collider2D : Behaviour
	{
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	public class HideInInspector : Attribute
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
		public Color color;
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
	}
}
