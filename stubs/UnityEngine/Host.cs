// Host part of the Unity stand-in, not Unity API: what the engine's player does around the
// scripts, for the start (example/) and the tests. It resets the world, steps frames with a fixed
// Time.deltaTime, sets the input, the system language, registers assets for Resources.Load and
// scene builders for Application.LoadLevel, and builds prefabs kept out of the scene.
using System;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>A fresh world: no scene, assets or saved prefs, time 0, a 960x640 screen.</summary>
		public static void Reset()
		{
			Engine.Reset();
			Time.deltaTime = 1f / 60;
			Screen.SetResolution(960, 640, true);
			Application.loadedLevelName = "";
			Application.systemLanguage = SystemLanguage.English;
			Input.axes.Clear(); Input.touches.Clear(); Input.mouseDown = false;
			PlayerPrefs.values.Clear();
			Random.seed = 0;
		}

		public static float deltaTime { set { Time.deltaTime = value; } }
		public static SystemLanguage language { set { Application.systemLanguage = value; } }

		/// <summary>Runs frames; touches and the mouse press set before are seen by the first one.</summary>
		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++)
			{
				Engine.Step();
				Input.touches.Clear();
				Input.mouseDown = false;
			}
		}

		/// <summary>Runs frames until Time.time has moved on by the given seconds.</summary>
		public static void Run(float seconds)
		{
			double end = Engine.time + seconds - 1e-6;
			while (Engine.time < end) Step();
		}

		public static void AddScene(string name, Action build) { Engine.builders[name] = build; }

		public static void Register(string path, Object asset) { Engine.assets[path] = asset; }

		/// <summary>Builds a prefab: the objects made in build stay out of the scene and get no
		/// lifecycle calls; the root is registered under path.</summary>
		public static GameObject Prefab(string path, Func<GameObject> build)
		{
			Engine.prefabMode = true;
			GameObject root;
			try { root = build(); }
			finally { Engine.prefabMode = false; }
			Register(path, root);
			return root;
		}

		public static void SetAxis(string axisName, float value) { Input.axes[axisName] = value; }

		public static void Touch(Vector2 position, TouchPhase phase)
		{
			Input.touches.Add(new Touch { fingerId = Input.touches.Count, position = position, phase = phase });
		}

		public static void Click(Vector3 position)
		{
			Input.mouse = position;
			Input.mouseDown = true;
		}
	}
}
