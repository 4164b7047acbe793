// Stand-in for the Unity engine: Debug, Time, Random, Application, PlayerPrefs, WWW and scene loading.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("ERROR: " + message);
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		/// <summary>
		/// This is fixed per frame, whereas Unity's deltaTime follows the real frame time.
		/// </summary>
		public static float deltaTime => Host.Step * timeScale;
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		public static float Range(float min, float max)
		{
			// max is never returned, whereas Unity's float Range can return it.
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		/// <summary>From the machine's network state.</summary>
		public static NetworkReachability internetReachability => NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

		public static void OpenURL(string url)
		{
			Console.WriteLine("[Device] opens " + url);
		}

		/// <summary>Loads the scene between this frame and the next.</summary>
		public static void LoadLevel(string name)
		{
			Host.RequestLoad(name);
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	/// <summary>A real HTTP GET, asynchronous: isDone stays false until the answer or the error arrives. http_proxy is honoured.</summary>
	public class WWW
	{
		private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		private readonly Task task;
		private byte[] bytes = new byte[0];

		public WWW(string url)
		{
			task = Fetch(url);
		}

		private async Task Fetch(string url)
		{
			try
			{
				using (HttpResponseMessage response = await client.GetAsync(url))
				{
					bytes = await response.Content.ReadAsByteArrayAsync();
					if (!response.IsSuccessStatusCode)
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		public bool isDone => task.IsCompleted;
		public string error { get; private set; }
		public string text => isDone ? System.Text.Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF') : string.Empty;

		/// <summary>Gives the texture the size of the PNG that arrived.</summary>
		public void LoadImageIntoTexture(Texture2D texture)
		{
			// Only the size is read and no pixels are stored. JPG data, which Unity also loads,
			// leaves the texture unchanged.
			if (isDone && bytes.Length >= 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G')
			{
				texture.width = bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19];
				texture.height = bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23];
			}
		}
	}

	/// <summary>A scene load: progress over about a second, then the scene is replaced and isDone.</summary>
	public class AsyncOperation
	{
		private const float LoadTime = 1f;
		internal readonly string sceneName;
		private float elapsed;
		public bool isDone { get; internal set; }
		public float progress => isDone ? 1f : Math.Min(0.9f, elapsed / LoadTime);

		internal AsyncOperation(string sceneName)
		{
			this.sceneName = sceneName;
		}

		internal bool Advance()
		{
			elapsed += Host.Step;
			return elapsed >= LoadTime;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			AsyncOperation op = new AsyncOperation(sceneName);
			Host.loads.Add(op);
			return op;
		}
	}
}
