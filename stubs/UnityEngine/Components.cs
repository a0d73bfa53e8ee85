// Stand-in for the Unity engine's components that the game's scripts touch (AudioSource,
// ParticleEmitter, Renderer, TrailRenderer, Animation, NetworkView, Network, Camera, GUIText, Texture).
// Nothing is rendered or heard: a sound that plays is printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public void Play() => StandIn.Print(name + ": sound plays");
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class TrailRenderer : Renderer { }

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
		public AnimationState this[string clipName] => clips.TryGetValue(clipName, out AnimationState s) ? s : clips[clipName] = new AnimationState();
	}

	/// <summary>There is no game server: this machine owns every networked object.</summary>
	public class NetworkView : Behaviour
	{
		public bool isMine => true;
	}

	public static class Network
	{
		public static bool isClient => false;
	}

	public class Camera : Behaviour
	{
		public Rect pixelRect = new Rect(0, 0, Screen.width, Screen.height);
		public float fieldOfView = 60;

		/// <summary>The enabled camera tagged MainCamera.</summary>
		public static Camera main => StandIn.ActiveComponents<Camera>().FirstOrDefault(c => c.tag == "MainCamera" && c.enabled);

		/// <summary>Screen pixels from the bottom left; z is the depth in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float focal = pixelRect.height / 2 / MathF.Tan(fieldOfView * MathF.PI / 360);
			return new Vector3(pixelRect.x + pixelRect.width / 2 + p.x / p.z * focal, pixelRect.y + pixelRect.height / 2 + p.y / p.z * focal, p.z);
		}
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Vector2 pixelOffset;
		public TextAlignment alignment;
		public Material material = new Material();
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}
}
