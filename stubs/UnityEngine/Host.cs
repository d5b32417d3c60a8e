// A stand-in for Unity, which can't run here: frames, time, input, coroutines and scene loading as the
// scripts in src/ use them, written from their calls. Not Unity's code. Host, Input.Press and
// Input.SetAxis are the stand-in's own: the host program (example/) and the tests drive frames with them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>
		/// The builder of each scene, by its build index.
		/// </summary>
		public static Action[] scenes;
		public static int scene { get; private set; }
		internal static readonly Dictionary<Object, float> doomed = new Dictionary<Object, float>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static int? sceneAsked;
		static int frame;

		/// <summary>
		/// Replaces every object with the scene of that build index.
		/// </summary>
		public static void Load(int index)
		{
			objects.Clear();
			doomed.Clear();
			coroutines.Clear();
			sceneAsked = null;
			scene = index;
			scenes[index]();
		}

		/// <summary>
		/// Runs one frame of that many seconds, in Unity's order: Start, Update, coroutines, Destroy,
		/// then a scene asked for.
		/// </summary>
		public static void Frame(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.NextFrame();
			List<GameObject> live = objects.Where(o => o.activeSelf).ToList();
			foreach (Component component in live.SelectMany(o => o.components).ToList())
			{
				if (!component.started)
				{
					component.started = true;
					Call(component, "Start");
				}
			}
			foreach (GameObject o in live)
			{
				foreach (Component component in o.components.ToArray())
				{
					if (o.activeSelf && component.started)
						Call(component, "Update");
				}
			}
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				if (coroutine.frame < frame && Time.time >= coroutine.until)
					Step(coroutine);
			}
			foreach (KeyValuePair<Object, float> due in doomed.Where(d => d.Value <= Time.time).ToList())
			{
				doomed.Remove(due.Key);
				objects.Remove(due.Key as GameObject);
				coroutines.RemoveAll(c => c.owner == due.Key);
			}
			if (sceneAsked != null)
				Load(sceneAsked.Value);
		}

		internal static void Step(Coroutine coroutine)
		{
			coroutines.Remove(coroutine);
			if (!coroutine.routine.MoveNext())
				return;
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.frame = frame;
			coroutine.until = wait == null ? 0 : Time.time + wait.seconds;
			coroutines.Add(coroutine);
		}

		/// <summary>
		/// Calls the component's method of that name, if it has one, with the value converted to its
		/// parameter's type.
		/// </summary>
		internal static bool Call(Component component, string methodName, object value = null)
		{
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return false;
			ParameterInfo[] parameters = method.GetParameters();
			method.Invoke(component, parameters.Length == 0 ? null : new[] { Convert.ChangeType(value, parameters[0].ParameterType) });
			return true;
		}
	}

	public class Coroutine
	{
		internal GameObject owner;
		internal IEnumerator routine;
		internal int frame;
		internal float until;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		/// <summary>
		/// The frame's length times timeScale.
		/// </summary>
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode
	{
		W
	}

	public static class Input
	{
		static HashSet<string> down = new HashSet<string>();
		static HashSet<string> pressed = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool anyKeyDown
		{
			get { return down.Count > 0; }
		}

		public static bool GetButtonDown(string buttonName)
		{
			return down.Contains(buttonName);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key.ToString());
		}

		public static float GetAxisRaw(string axisName)
		{
			return axes.TryGetValue(axisName, out float value) ? value : 0;
		}

		/// <summary>
		/// The stand-in's own: these buttons or keys go down in the next frame.
		/// </summary>
		public static void Press(params string[] names)
		{
			pressed.UnionWith(names);
		}

		/// <summary>
		/// The stand-in's own: the axis is held at value until changed.
		/// </summary>
		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}

		internal static void NextFrame()
		{
			down = pressed;
			pressed = new HashSet<string>();
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// The scene replaces every object at the end of the frame.
		/// </summary>
		public static void LoadScene(int sceneBuildIndex)
		{
			Host.sceneAsked = sceneBuildIndex;
		}
	}
}
