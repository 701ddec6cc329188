// Stand-in of the Unity engine's player loop and scene loading; not Unity. The host (example/) hands it
// the build's scene list and runs one frame at a time of a fixed Time.deltaTime.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly SortedDictionary<int, KeyValuePair<string, Action>> Scenes = new SortedDictionary<int, KeyValuePair<string, Action>>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly HashSet<string> pressed = new HashSet<string>();
		internal static long frame;
		internal static bool inGUI;
		static bool atEndOfFrame;
		static int? pendingLoad;
		static AsyncOperation pendingAsync;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float at;
		}

		// Forgets every object, coroutine and saved value: a fresh start of the game.
		public static void Reset()
		{
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			pressed.Clear();
			frame = 0;
			pendingLoad = null;
			pendingAsync = null;
			PlayerPrefs.DeleteAll();
			PlayerPrefs.File = null;
			Social.Reset();
		}

		public static IEnumerable<GameObject> Objects { get { return objects.ToList(); } }

		public static void Press(string label)
		{
			pressed.Add(label);
		}

		internal static void Load(int index)
		{
			if (!Scenes.ContainsKey(index))
			{
				Debug.Log("Scene with build index " + index + " couldn't be loaded: it is not in the build's scene list");
				return;
			}
			pendingLoad = index;
			pendingAsync = null;
		}

		internal static AsyncOperation LoadAsync(int index)
		{
			Load(index);
			if (pendingLoad != index)
			{
				return null;
			}
			pendingLoad = null;
			pendingAsync = new AsyncOperation { index = index };
			return pendingAsync;
		}

		static void LoadNow(int index)
		{
			foreach (GameObject gameObject in objects.ToArray())
			{
				GameObject root = gameObject;
				while (root.transform.parent != null)
				{
					root = root.transform.parent.gameObject;
				}
				if (!root.kept)
				{
					gameObject.destroyed = true;
					objects.Remove(gameObject);
				}
			}
			Application.loadedLevel = index;
			Application.loadedLevelName = Scenes[index].Key;
			Console.WriteLine("scene " + index + " " + Scenes[index].Key);
			Scenes[index].Value();
			WakeAll();
		}

		internal static void WakeAll()
		{
			foreach (MonoBehaviour behaviour in Behaviours(false))
			{
				if (!behaviour.awoken)
				{
					behaviour.awoken = true;
					Call(behaviour, "Awake");
				}
			}
		}

		static List<MonoBehaviour> Behaviours(bool enabledOnly)
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>()
				.Where(b => !enabledOnly || b.enabled).ToList();
		}

		static bool Runs(MonoBehaviour behaviour)
		{
			return !behaviour.destroyed && behaviour.gameObject.activeInHierarchy && behaviour.enabled;
		}

		static void Message(string method)
		{
			foreach (MonoBehaviour behaviour in Behaviours(true))
			{
				if (behaviour.started && Runs(behaviour))
				{
					Call(behaviour, method);
				}
			}
		}

		public static void Frame()
		{
			frame++;
			WakeAll();
			foreach (MonoBehaviour behaviour in Behaviours(true))
			{
				if (!behaviour.started && Runs(behaviour))
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			Message("Update");
			foreach (Coroutine coroutine in coroutines.Where(c => !c.atEndOfFrame && c.resumeFrame <= frame && Time.time >= c.resumeTime - 1e-4).ToList())
			{
				Resume(coroutine);
			}
			foreach (Invocation invocation in invokes.Where(i => Time.time >= i.at - 1e-4).ToList())
			{
				if (invocation.owner.destroyed || invocation.owner.gameObject.destroyed)
				{
					invokes.Remove(invocation);
				}
				else if (invocation.owner.gameObject.activeInHierarchy)
				{
					invokes.Remove(invocation);
					Call(invocation.owner, invocation.method);
				}
			}
			Message("LateUpdate");
			inGUI = true;
			Message("OnGUI");
			inGUI = false;
			pressed.Clear();
			atEndOfFrame = true;
			foreach (Coroutine coroutine in coroutines.Where(c => c.atEndOfFrame && c.resumeFrame <= frame).ToList())
			{
				Resume(coroutine);
			}
			atEndOfFrame = false;
			Social.AnswerSignIns();
			if (pendingAsync != null)
			{
				// The stub's progress climbs by a quarter each frame, so an asynchronous load
				// completes within four frames of being asked; Unity's progress follows the real
				// load.
				pendingAsync.progress = Math.Min(1f, pendingAsync.progress + 0.25f);
				if (pendingAsync.progress >= 1f)
				{
					pendingAsync.isDone = true;
					pendingLoad = pendingAsync.index;
					pendingAsync = null;
				}
			}
			if (pendingLoad != null)
			{
				int index = pendingLoad.Value;
				pendingLoad = null;
				pendingAsync = null;
				LoadNow(index);
			}
		}

		static void Resume(Coroutine coroutine)
		{
			if (coroutine.owner.destroyed || coroutine.owner.gameObject.destroyed)
			{
				coroutines.Remove(coroutine);
			}
			else if (Runs(coroutine.owner))
			{
				coroutines.Remove(coroutine);
				Step(coroutine);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
			Step(coroutine);
			return coroutine;
		}

		static void Step(Coroutine coroutine)
		{
			try
			{
				if (!coroutine.routine.MoveNext())
				{
					return;
				}
			}
			catch (Exception exception)
			{
				Report(exception);
				return;
			}
			object instruction = coroutine.routine.Current;
			coroutine.atEndOfFrame = instruction is WaitForEndOfFrame;
			coroutine.resumeFrame = coroutine.atEndOfFrame && !atEndOfFrame ? frame : frame + 1;
			WaitForSeconds wait = instruction as WaitForSeconds;
			coroutine.resumeTime = wait == null ? 0 : Time.time + wait.seconds;
			coroutines.Add(coroutine);
		}

		// Calls a script's message or method by name, as the engine does; what it throws is printed.
		public static void Call(object target, string method, params object[] arguments)
		{
			string key = target.GetType().FullName + "." + method + "/" + arguments.Length;
			MethodInfo info;
			if (!methods.TryGetValue(key, out info))
			{
				for (Type type = target.GetType(); type != null && info == null; type = type.BaseType)
				{
					info = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == method && m.GetParameters().Length == arguments.Length);
				}
				methods[key] = info;
			}
			if (info == null)
			{
				return;
			}
			try
			{
				info.Invoke(target, arguments);
			}
			catch (TargetInvocationException exception)
			{
				Report(exception.InnerException);
			}
		}

		static void Report(Exception exception)
		{
			string where = (exception.StackTrace ?? "").Split('\n')[0].Trim();
			Console.WriteLine(exception.GetType().Name + ": " + exception.Message + " " + where);
		}
	}

	public class YieldInstruction {}

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool atEndOfFrame;
		internal long resumeFrame;
		internal float resumeTime;
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame : YieldInstruction {}

	public class AsyncOperation : YieldInstruction
	{
		internal int index;
		public float progress;
		public bool isDone;
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at a thirtieth of a second in this stub, while Unity's deltaTime is the measured
		/// length of the last frame; time counts frames the same way, so 30 frames make one second.
		/// </summary>
		public static float deltaTime { get { return 1f / 30; } }
		public static float time { get { return (float)(Engine.frame / 30.0); } }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName = "";
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void LoadLevel(int index)
		{
			Engine.Load(index);
		}

		public static AsyncOperation LoadLevelAsync(int index)
		{
			return Engine.LoadAsync(index);
		}

		/// <summary>
		/// Prints the address instead of opening it as Unity does.
		/// </summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("open URL " + url);
		}
	}

	public static class GUI
	{
		/// <summary>
		/// Draws nothing and is true only during OnGUI of a frame in which the host pressed a
		/// button with exactly this text; Unity's GUI.Button is true when the user clicks the
		/// button it draws.
		/// </summary>
		public static bool Button(Rect position, string text)
		{
			return Engine.inGUI && Engine.pressed.Contains(text);
		}
	}
}
