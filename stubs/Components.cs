// Stand-in for Unity's built-in components: camera, physics boxes, animation, particles, audio, rendering,
// lights, textures. They render nothing; what they are asked to do is kept as state or written as a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum TransparencySortMode { Default, Orthographic }

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float nearClipPlane = 0.3f;
		public Color backgroundColor = Color.black;
		public TransparencySortMode transparencySortMode;

		/// <summary>
		/// Any enabled camera can be returned here, namely the first one found. Unity's Camera.main
		/// returns only an enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return (Camera)FindObjectsOfType(typeof(Camera)).FirstOrDefault(c => ((Camera)c).enabled); } }

		float halfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		/// <summary>
		/// In this stub every camera is treated as orthographic, so a perspective camera maps
		/// points differently from Unity.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 local = new Vector3((p.x / Screen.width * 2 - 1) * halfWidth, (p.y / Screen.height * 2 - 1) * orthographicSize, p.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3((local.x / halfWidth + 1) / 2 * Screen.width, (local.y / orthographicSize + 1) / 2 * Screen.height, local.z);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane)), transform.rotation * Vector3.forward);
		}
	}

	public class Collider : Behaviour { }

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public bool isTrigger;

		internal Vector3 Min(float sign)
		{
			Vector3 half = Vector3.Scale(size, transform.lossyScale) * 0.5f;
			half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
			return transform.TransformPoint(center) + half * sign;
		}

		internal bool Overlaps(BoxCollider other)
		{
			Vector3 aMin = Min(-1), aMax = Min(1), bMin = other.Min(-1), bMax = other.Min(1);
			for (int i = 0; i < 3; i++)
				if (aMax[i] <= bMin[i] || bMax[i] <= aMin[i]) return false;
			return true;
		}
	}

	public static class Physics
	{
		/// <summary>
		/// Only enabled BoxColliders are tested, and each is treated as a box aligned to the world
		/// axes, so a rotated box is hit where its unrotated bounds lie. Unity tests every collider
		/// type and follows rotation.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = new RaycastHit { distance = float.PositiveInfinity };
			foreach (BoxCollider box in Object.FindObjectsOfType(typeof(BoxCollider)))
			{
				if (!box.enabled || (layerMask & (1 << box.gameObject.layer)) == 0) continue;
				Vector3 min = box.Min(-1), max = box.Min(1);
				float near = 0, far = maxDistance;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (Math.Abs(ray.direction[i]) < 1e-6f)
					{
						if (ray.origin[i] < min[i] || ray.origin[i] > max[i]) near = far + 1;
						continue;
					}
					float t1 = (min[i] - ray.origin[i]) / ray.direction[i], t2 = (max[i] - ray.origin[i]) / ray.direction[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < hit.distance)
					hit = new RaycastHit { distance = near, point = ray.origin + ray.direction * near, collider = box };
			}
			return hit.collider != null;
		}
	}

	public static class LayerMask
	{
		// Reads the layer names from ProjectSettings/TagManager.asset beside the build output.
		public static int NameToLayer(string layerName)
		{
			string path = Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "TagManager.asset");
			List<string> layers = new List<string>();
			bool inLayers = false;
			foreach (string line in File.ReadAllLines(path))
			{
				if (inLayers && line.StartsWith("  - ")) layers.Add(line.Substring(4).Trim());
				else if (inLayers && line.TrimEnd() == "  -") layers.Add("");
				else inLayers = line.TrimEnd() == "  layers:";
			}
			return layers.IndexOf(layerName);
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class HingeJoint : Component
	{
		public Rigidbody connectedBody;
	}

	public struct AnimatorStateInfo
	{
		internal string m_Name;
		public bool IsName(string name) { return m_Name == name; }
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		Dictionary<string, object> m_Parameters = new Dictionary<string, object>();
		Dictionary<string, int> m_Triggers = new Dictionary<string, int>();
		string m_State;
		bool m_Posed;
		Quaternion m_RestRotation;

		// As an animator writes its pose after Update, the rotation its object had on its first frame is written back each frame.
		internal void WritePose()
		{
			if (!m_Posed) m_RestRotation = transform.localRotation;
			transform.localRotation = m_RestRotation;
			m_Posed = true;
		}

		public void SetTrigger(string name)
		{
			int frame;
			if (!m_Triggers.TryGetValue(name, out frame) || frame < Host.s_Frame - 1)
				Host.Write("[anim] " + this.name + " trigger " + name);
			m_Triggers[name] = Host.s_Frame;
		}

		void Set(string name, object value)
		{
			object old;
			if (!m_Parameters.TryGetValue(name, out old) || !old.Equals(value))
				Host.Write("[anim] " + this.name + " " + name + "=" + value.ToString().ToLowerInvariant());
			m_Parameters[name] = value;
		}

		T Get<T>(string name)
		{
			object value;
			return m_Parameters.TryGetValue(name, out value) ? (T)value : default(T);
		}

		public void SetBool(string name, bool value) { Set(name, value); }
		public bool GetBool(string name) { return Get<bool>(name); }
		public void SetInteger(string name, int value) { Set(name, value); }

		/// <summary>
		/// The layer argument is ignored, and the state is whatever Play last set. Unity's IsName
		/// also accepts the full path with the layer name, while this stub matches only the bare
		/// clip name.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { m_Name = m_State }; }

		public void Play(Experimental.Director.AnimationClipPlayable playable)
		{
			m_State = playable.m_Clip == null ? null : playable.m_Clip.name;
			Host.Write("[anim] " + name + " play " + m_State);
		}

		public void Stop() { }
		public void Rebind() { }
	}

	public class AnimationClip : Object { }

	public class Animation : Behaviour
	{
		public void Stop() { }
		public void Play(string clip) { Host.Write("[anim] " + name + " play " + clip); }
	}

	public class ParticleSystem : Component
	{
		public float duration = 1;
		internal bool m_Emitting = true;
		float m_PlayedAt = float.NegativeInfinity;

		public struct EmissionModule
		{
			internal ParticleSystem m_System;
			public bool enabled { get { return m_System.m_Emitting; } set { m_System.m_Emitting = value; } }
		}

		public EmissionModule emission { get { return new EmissionModule { m_System = this }; } }
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; m_PlayedAt = Time.time; }
		public void Stop() { isPlaying = false; }
		/// <summary>
		/// Reports alive until duration has passed since the last Play, even after Stop and
		/// regardless of withChildren. Unity reports whether any particles are still living.
		/// </summary>
		public bool IsAlive(bool withChildren) { return Time.time < m_PlayedAt + duration; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play() { if (clip) Host.Write("[audio] " + name + " " + clip.name); }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public void SetVector(string name, Vector4 value) { }
	}

	public class Renderer : Component
	{
		Material m_Material;
		// Like Unity, the first read makes this renderer's own copy of the material.
		public Material material { get { return m_Material ?? (m_Material = new Material()); } }
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class Mesh : Object
	{
		public Bounds bounds;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float intensity = 1;
		public float shadowStrength = 1;
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
		public static float ambientIntensity = 1;
		public static Rendering.AmbientMode ambientMode;
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

	public static class Handheld
	{
		public static void Vibrate() { Host.Write("[vibrate]"); }
		public static void PlayFullScreenMovie(string path, Color background, FullScreenMovieControlMode mode) { Host.Write("[movie] " + path); }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawSphere(Vector3 center, float radius) { }
	}

	public enum TextureFormat { RGB24 }

	public class Texture2D : Object
	{
		public int width, height;

		public Texture2D(int width, int height, TextureFormat format, bool mipChain) { this.width = width; this.height = height; }

		// Takes the image size from a JPEG header, as Unity resizes the texture to the image.
		public bool LoadImage(byte[] data)
		{
			// Only a JPEG header is read here. PNG data, which Unity decodes, gives false and an
			// 8x8 size in this stub.
			for (int i = 2; data.Length > 1 && data[0] == 0xFF && data[1] == 0xD8 && i + 8 < data.Length; i += 2 + (data[i + 2] << 8 | data[i + 3]))
			{
				byte marker = data[i + 1];
				if (data[i] == 0xFF && marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
				{
					height = data[i + 5] << 8 | data[i + 6];
					width = data[i + 7] << 8 | data[i + 8];
					return true;
				}
			}
			width = height = 8;
			return false;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			if (rect.x < 0 || rect.y < 0 || rect.x + rect.width > texture.width || rect.y + rect.height > texture.height)
			{
				Debug.LogError("Could not create sprite: the rectangle lies outside the " + texture.width + "x" + texture.height + " texture.");
				return null;
			}
			return new Sprite { texture = texture, rect = rect };
		}
	}
}

namespace UnityEngine.Rendering
{
	public enum AmbientMode { Skybox, Trilight, Flat }
}

namespace UnityEngine.Experimental.Director
{
	public class AnimationClipPlayable
	{
		internal AnimationClip m_Clip;
		public double time;
		public AnimationClipPlayable(AnimationClip clip) { m_Clip = clip; }
	}
}
