// The engine's part in the Unity stand-in: the scene, its frames, the Invoke calls and the keys pressed.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Loop
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
		private static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		private static readonly List<(MonoBehaviour b, string name, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		private static float time;

		// One frame of Time.deltaTime over the active objects.
		public static void Frame()
		{
			time += Time.deltaTime;
			down = pressed;
			pressed = new HashSet<KeyCode>();
			// Scripts added since the last frame wake here. Unity instead runs Awake and OnEnable
			// inside AddComponent.
			foreach (GameObject g in scene.ToList())
				if (g.activeSelf)
					Wake(g, false);
			foreach (MonoBehaviour b in Live().Where(b => !b.started))
			{
				b.started = true;
				Send(b, "Start");
			}
			foreach (MonoBehaviour b in Live())
				Send(b, "FixedUpdate");
			foreach (Rigidbody2D r in scene.Where(g => g.activeSelf).Select(g => g.GetComponent<Rigidbody2D>()))
				if (r && !r.isKinematic)
					r.position += Time.deltaTime * r.velocity;
			foreach (MonoBehaviour b in Live())
				Send(b, "Update");
			foreach (var call in invokes.Where(i => i.due <= time).ToList())
			{
				invokes.Remove(call);
				Send(call.b, call.name);
			}
			down.Clear();
		}

		// Input.GetKeyDown answers true for this key during the next frame only.
		public static void Press(KeyCode key) => pressed.Add(key);

		public static void Clear()
		{
			scene.Clear();
			invokes.Clear();
			pressed.Clear();
			down.Clear();
			time = 0;
		}

		// Awake the first time, OnEnable every time (or only with Awake when not again).
		internal static void Wake(GameObject g, bool again)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
			{
				if (b.woken && !again)
					continue;
				if (!b.woken)
				{
					b.woken = true;
					Send(b, "Awake");
				}
				if (b.enabled && g.activeSelf)
					Send(b, "OnEnable");
			}
		}

		internal static void Later(MonoBehaviour b, string name, float seconds) => invokes.Add((b, name, time + seconds));

		private static IEnumerable<MonoBehaviour> Live()
		{
			foreach (GameObject g in scene.ToList())
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
					if (g.activeSelf && b.enabled && b.woken)
						yield return b;
		}

		private static void Send(MonoBehaviour b, string name) =>
			b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
	}
}
