// Stand-in for the Unity engine's runtime services: time, input, screen, application, logging,
// PlayerPrefs (a plain text file), scene loading, WWW (real HTTP, redirected by a setting) and the local Social player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		// The fixed step of one frame, in seconds.
		public const float step = 1f / 60f;
		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		/// <summary>
		/// Every frame lasts exactly one step, so deltaTime is always step times timeScale rather
		/// than the measured frame time Unity reports.
		/// </summary>
		internal static void Advance()
		{
			deltaTime = step * timeScale;
			time += deltaTime;
		}
		internal static void Reset() { timeScale = 1f; deltaTime = 0; time = 0; }
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static Vector3 mousePosition { get; private set; }
		static bool held, down, up;
		static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

		/// <summary>
		/// Only button 0 is tracked; the right and middle buttons, which Unity reports, are always
		/// false here.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		/// <summary>
		/// Only keys passed to ReleaseKey count as released, and only until EndFrame clears them.
		/// </summary>
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

		// Fed by the player for the coming frame: where the pointer is and whether it is pressed.
		public static void Feed(Vector3 position, bool pressed)
		{
			mousePosition = position;
			down = pressed && !held;
			up = !pressed && held;
			held = pressed;
		}
		public static void ReleaseKey(KeyCode key) { keysUp.Add(key); }
		internal static void EndFrame() { down = up = false; keysUp.Clear(); }
		internal static void Reset() { EndFrame(); held = false; mousePosition = Vector3.zero; }
	}

	public static class Screen
	{
		public static int width = 854, height = 480;
		/// <summary>
		/// The full-screen flag is ignored; the two numbers are only stored.
		/// </summary>
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; }
	}

	public static class Application
	{
		/// <summary>
		/// Prints a marker and sets Engine.Quitting instead of ending the process as a Unity build
		/// does.
		/// </summary>
		public static void Quit()
		{
			Engine.Print("[quit]");
			Engine.Quitting = true;
		}
		public static void OpenURL(string url) { Engine.Print("[url] " + url); }
	}

	public static class Handheld
	{
		public static void Vibrate() { Engine.Print("[vibrate]"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print("[log] " + message); }
		public static void LogWarning(object message) { Engine.Print("[warning] " + message); }
	}

	// Kept in a plain text file, one "key=value" a line; the file is named by PlayerPrefs.path
	// (the player's --prefs) or the ELTARO_PREFS setting.
	public static class PlayerPrefs
	{
		public static string path = Environment.GetEnvironmentVariable("ELTARO_PREFS") ?? "eltaro.prefs";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(path))
						foreach (string line in File.ReadAllLines(path))
						{
							int eq = line.IndexOf('=');
							if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
						}
				}
				return values;
			}
		}
		public static void Reload() { values = null; }
		internal static IEnumerable<string> Lines() { return Values.Select(p => p.Key + "=" + p.Value); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static int GetInt(string key, int defaultValue = 0)
		{
			string s; int v;
			return Values.TryGetValue(key, out s) && int.TryParse(s, out v) ? v : defaultValue;
		}
		public static string GetString(string key, string defaultValue = "")
		{
			string s;
			return Values.TryGetValue(key, out s) ? s : defaultValue;
		}
		public static void Save() { File.WriteAllLines(path, Lines().ToArray()); }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string name, string value) { fields.Add(new KeyValuePair<string, string>(name, value)); }
		public void AddField(string name, int value) { AddField(name, value.ToString()); }
		internal byte[] Encode() { return Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value)).ToArray())); }
	}

	// A real HTTP request, answered before the next frame (a fast network). The ELTARO_SERVER setting
	// (e.g. http://127.0.0.1:8931) replaces every request's scheme, host and port; the path and query stay.
	public class WWW
	{
		public static string server = Environment.GetEnvironmentVariable("ELTARO_SERVER");
		public string url { get; private set; }
		public string text { get; private set; }
		public string error { get; private set; }
		public bool isDone { get { return true; } }

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			text = "";
			try
			{
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Redirect(url));
				request.Timeout = 5000;
				request.Proxy = null;
				if (form != null)
				{
					byte[] body = form.Encode();
					request.Method = "POST";
					request.ContentType = "application/x-www-form-urlencoded";
					using (Stream s = request.GetRequestStream()) s.Write(body, 0, body.Length);
				}
				using (WebResponse response = request.GetResponse())
				using (StreamReader reader = new StreamReader(response.GetResponseStream()))
					text = reader.ReadToEnd();
			}
			catch (Exception e) { error = e.Message; }
		}

		static string Redirect(string url)
		{
			if (string.IsNullOrEmpty(server)) return url;
			Uri u = new Uri(url);
			return server.TrimEnd('/') + u.PathAndQuery;
		}
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int index) { Engine.LoadScene(index); }
	}
}

namespace UnityEngine.UI
{
	// The scripts name this namespace without using any of its types.
	internal static class Unused { }
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		string id { get; }
		string userName { get; }
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	// The local player's platform: sign-in always succeeds for the one local player; what is reported is recorded and printed.
	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public string id { get { return "local-player"; } }
			public string userName { get { return Environment.UserName; } }
			public bool authenticated { get; internal set; }
			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				Engine.Print("[social] signed in as " + id);
				callback(true);
			}
		}
		static LocalUser user = new LocalUser();
		public static Dictionary<string, double> reported = new Dictionary<string, double>();

		public static ILocalUser localUser { get { return user; } }
		internal static void SignOut() { user.authenticated = false; }
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			reported[board] = score;
			Engine.Print("[social] score " + score + " posted to " + board);
			callback(true);
		}
		public static void ReportProgress(string achievement, double progress, Action<bool> callback)
		{
			reported[achievement] = progress;
			Engine.Print("[social] achievement " + achievement + " " + progress + "%");
			callback(true);
		}
		public static void ShowLeaderboardUI() { Engine.Print("[social] leaderboard shown"); }
		public static void ShowAchievementsUI() { Engine.Print("[social] achievements shown"); }
	}
}
