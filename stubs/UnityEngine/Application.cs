// Stand-in for Unity's application services (UnityEngine): level loading, URLs, time, saved
// settings, logging, random numbers and web requests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		public static bool isEditor => false;

		public static NetworkReachability internetReachability =>
			NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

		// Done at the end of the frame: every object not kept by DontDestroyOnLoad goes.
		public static void LoadLevel(string name) => Engine.pendingLevel = name;

		public static void OpenURL(string url)
		{
			Engine.OpenedURLs.Add(url);
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit()
		{
			Engine.QuitCalled = true;
			Console.WriteLine("Quit");
		}
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaLocalAreaNetwork
	}

	public static class Time
	{
		public static float timeScale = 1;

		public static float deltaTime { get; internal set; }
	}

	public static class Screen
	{
		public static int width => 1000;

		public static int height => 600;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value) => ints[key] = value;

		public static void DeleteAll() => ints.Clear();
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
	}

	// Fetches file:// and http(s):// URLs for real, in the background.
	public class WWW
	{
		static HttpClient client;
		readonly Task<byte[]> fetch;

		public WWW(string url)
		{
			fetch = Task.Run(() => url.StartsWith("file://") ? File.ReadAllBytes(new Uri(url).LocalPath) : (client ??= new HttpClient()).GetByteArrayAsync(url).Result);
		}

		public bool isDone => fetch.IsCompleted;

		public string error => !isDone ? null : fetch.IsFaulted ? fetch.Exception.InnerException.Message : null;

		public byte[] bytes => isDone && error == null ? fetch.Result : null;

		public string text => bytes == null ? null : Encoding.UTF8.GetString(bytes);

		public Texture2D texture
		{
			get
			{
				Texture2D texture = new Texture2D(2, 2);
				if (bytes != null)
					texture.LoadImage(bytes);
				return texture;
			}
		}

		// A frame waits (up to 10 s) for a fetch that a coroutine waits on, so that a download
		// lands within one frame of game time, however busy the machine.
		internal bool Wait()
		{
			((IAsyncResult)fetch).AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(10));
			return isDone;
		}
	}
}
