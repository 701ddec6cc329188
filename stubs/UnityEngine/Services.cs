// Stand-in of the Unity engine's services: PlayerPrefs, Debug, box-collider physics, and the art and
// sound placeholders. Not Unity: nothing is drawn or heard, and the host delivers the triggers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, string> values = new SortedDictionary<string, string>(StringComparer.Ordinal);

		// The file the saved values are read from at start and written to on Save; null keeps them in memory.
		public static string File;

		public static IEnumerable<string> Lines { get { return values.Select(v => v.Key + "=" + v.Value); } }

		public static void LoadFile(string path)
		{
			File = path;
			if (System.IO.File.Exists(path))
			{
				foreach (string line in System.IO.File.ReadAllLines(path).Where(l => l.Contains("=")))
				{
					values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
				}
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return values.ContainsKey(key) && int.TryParse(values[key], out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value.ToString();
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return values.ContainsKey(key) ? values[key] : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			values.Remove(key);
		}

		public static void DeleteAll()
		{
			values.Clear();
		}

		public static void Save()
		{
			if (File != null)
			{
				System.IO.File.WriteAllLines(File, Lines);
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		/// <summary>
		/// Nothing moves the body here; Unity's physics applies the velocity each step.
		/// </summary>
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
	}

	// A box around its transform's position; rotation is not taken into account.
	public class Collider : Component
	{
		public Vector3 size = Vector3.one;
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
		public static implicit operator int(LayerMask mask) { return mask.value; }
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>
		/// The layer mask is ignored in this stub, so every active collider can be hit; Unity tests
		/// only colliders on the masked layers.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			direction = direction.normalized;
			float nearest = maxDistance;
			foreach (Collider box in Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Collider>()).Where(c => c != null))
			{
				float enter = 0, exit = float.MaxValue;
				float[] start = { origin.x, origin.y, origin.z }, along = { direction.x, direction.y, direction.z };
				float[] low = { box.transform.position.x - box.size.x / 2, box.transform.position.y - box.size.y / 2, box.transform.position.z - box.size.z / 2 };
				float[] high = { low[0] + box.size.x, low[1] + box.size.y, low[2] + box.size.z };
				bool inside = true;
				for (int axis = 0; axis < 3; axis++)
				{
					inside &= start[axis] >= low[axis] && start[axis] <= high[axis];
					if (Math.Abs(along[axis]) < 1e-6f)
					{
						if (start[axis] < low[axis] || start[axis] > high[axis])
						{
							exit = -1;
						}
						continue;
					}
					float t1 = (low[axis] - start[axis]) / along[axis], t2 = (high[axis] - start[axis]) / along[axis];
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (!inside && enter <= exit && enter <= nearest)
				{
					nearest = enter;
					hitInfo = new RaycastHit { transform = box.transform, collider = box };
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Renderer : Component
	{
		Material shared;
		public Material material { get { return shared ?? (shared = new Material { name = name }); } set { shared = value; } }
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public bool mute;
		public float volume = 1;

		public void Play()
		{
			// Stays true until Stop here; in Unity, isPlaying turns false when a non-looping clip
			// ends.
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}
}
