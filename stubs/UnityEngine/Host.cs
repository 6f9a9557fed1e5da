// Stand-in for the Unity engine (not the engine itself): the frame loop and scenes, which are the
// host's part, and the engine's static services that the scripts call. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// The host's part: scene builders, held keys and the frame loop.
	/// </summary>
	public static class Host
	{
		public const float step = 0.02f;
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static bool quit { get; internal set; }
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Call> invokes = new List<Call>(), coroutines = new List<Call>(), destroys = new List<Call>();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		internal static int frame, pendingLevel = -1, pendingFrames;

		/// <summary>
		/// A pending Invoke, coroutine or Destroy.
		/// </summary>
		internal class Call
		{
			public readonly Object target;
			public readonly object work;
			public double at;
			int started;

			public Call(Object target, object work, double at)
			{
				this.target = target;
				this.work = work;
				this.at = at;
			}

			public bool due { get { return Time.now >= at && frame > started; } }

			/// <summary>
			/// Runs a coroutine to its next yield; false once it has ended.
			/// </summary>
			public bool Step()
			{
				var routine = (IEnumerator)work;
				started = frame;
				if (!routine.MoveNext())
					return false;
				var wait = routine.Current as WaitForSeconds;
				at = Time.now + (wait == null ? 0 : wait.seconds);
				return true;
			}
		}

		public static void Scene(int index, Action build)
		{
			scenes[index] = build;
		}

		/// <summary>
		/// Forgets every object, scene, key, saved value and timer, as a new process would.
		/// </summary>
		public static void Reset()
		{
			Unload();
			scenes.Clear();
			keys.Clear();
			PlayerPrefs.values.Clear();
			Time.now = 0;
			Time.timeScale = 1;
			AudioListener.pause = false;
			Application.loadedLevel = 0;
			pendingLevel = -1;
			quit = false;
		}

		public static void Seconds(float seconds)
		{
			Frames((int)Math.Ceiling(seconds / step));
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count && !quit; i++)
				Frame();
		}

		static void Frame()
		{
			frame++;
			Time.now += Time.deltaTime;
			var live = new List<MonoBehaviour>();
			foreach (var o in objects.ToArray())
				if (o.activeInHierarchy)
					foreach (var c in o.components)
						if (c is MonoBehaviour)
							live.Add((MonoBehaviour)c);
			foreach (var mb in live)
				if (!mb.awoken && !mb.destroyed)
				{
					mb.awoken = true;
					mb.Call("Awake");
				}
			foreach (var mb in live)
				if (!mb.started && !mb.destroyed && mb.gameObject.activeInHierarchy)
				{
					mb.started = true;
					mb.Call("Start");
				}
			foreach (var mb in live)
				if (mb.started && !mb.destroyed && mb.gameObject.activeInHierarchy)
					mb.Call("Update");
			foreach (var c in invokes.ToArray())
				if (c.target.destroyed)
					invokes.Remove(c);
				else if (c.due)
				{
					invokes.Remove(c);
					if (!((MonoBehaviour)c.target).Call((string)c.work))
						throw new MissingMethodException(c.target.GetType().Name + " has no method " + c.work + " to invoke");
				}
			foreach (var c in coroutines.ToArray())
				if (c.target.destroyed || c.due && !c.Step())
					coroutines.Remove(c);
			foreach (var c in destroys.ToArray())
				if (c.due)
				{
					destroys.Remove(c);
					Remove(c.target);
				}
			if (pendingLevel >= 0 && pendingFrames-- == 0)
				Load();
		}

		/// <summary>
		/// A destroyed object takes its children, components, Invokes and coroutines with it.
		/// </summary>
		static void Remove(Object target)
		{
			var g = target as GameObject;
			if (target.destroyed)
				return;
			target.destroyed = true;
			if (g == null)
			{
				((Component)target).gameObject.components.Remove((Component)target);
				return;
			}
			objects.Remove(g);
			foreach (var c in g.components)
				c.destroyed = true;
			foreach (var child in g.transform.children.ToArray())
				Remove(child.gameObject);
			if (g.transform.parent != null)
				g.transform.parent.children.Remove(g.transform);
		}

		static void Unload()
		{
			foreach (var o in objects.ToArray())
				Remove(o);
			invokes.Clear();
			coroutines.Clear();
			destroys.Clear();
		}

		/// <summary>
		/// Destroys every object of the old scene and builds the new one.
		/// </summary>
		static void Load()
		{
			int level = pendingLevel;
			pendingLevel = -1;
			Unload();
			Application.loadedLevel = level;
			scenes[level]();
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>
		/// Loads at the end of this frame.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Host.pendingLevel = index;
			Host.pendingFrames = 0;
		}

		/// <summary>
		/// Loads at the end of the next frame.
		/// </summary>
		public static void LoadLevelAsync(int index)
		{
			Host.pendingLevel = index;
			Host.pendingFrames = 1;
		}

		/// <summary>
		/// No browser here: the address is logged.
		/// </summary>
		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}

		public static void Quit()
		{
			Host.quit = true;
		}
	}

	public static class Time
	{
		internal static double now;
		public static float timeScale = 1;
		public static float deltaTime { get { return Host.step * timeScale; } }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKey(KeyCode key)
		{
			return Host.keys.Contains(key);
		}
	}

	/// <summary>
	/// Kept for the life of the process.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int v;
			return values.TryGetValue(key, out v) ? v : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
