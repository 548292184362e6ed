// Stand-in for Unity's PlayerPrefs, Resources, AudioClip, AudioSource, Texture2D and WWW. There is no
// sound device and no renderer: a played clip is a line of text and the screen reads as blank. PNG
// files are read and written by the BigGustave package. Unity itself is not in the repository; see
// README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using BigGustave;

namespace UnityEngine
{
	/// <summary>
	/// One type a key; kept in a file in persistentDataPath, read on first use and written by Save.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values;

		static string FilePath {
			get { return Path.Combine (Application.persistentDataPath, "PlayerPrefs.txt"); }
		}

		static Dictionary<string, object> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, object> ();
					if (File.Exists (FilePath))
						foreach (string line in File.ReadAllLines (FilePath)) {
							string[] part = line.Split ('\t');
							if (part [0] == "int")
								values [part [1]] = int.Parse (part [2], CultureInfo.InvariantCulture);
							else if (part [0] == "float")
								values [part [1]] = float.Parse (part [2], CultureInfo.InvariantCulture);
						}
				}
				return values;
			}
		}

		public static int GetInt (string key, int defaultValue)
		{
			return Values.TryGetValue (key, out object v) && v is int i ? i : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			Values [key] = value;
		}

		public static float GetFloat (string key, float defaultValue)
		{
			return Values.TryGetValue (key, out object v) && v is float f ? f : defaultValue;
		}

		public static void SetFloat (string key, float value)
		{
			Values [key] = value;
		}

		public static void Save ()
		{
			var lines = new List<string> ();
			foreach (var pair in Values)
				lines.Add ((pair.Value is int ? "int" : "float") + "\t" + pair.Key + "\t" + ((IFormattable)pair.Value).ToString (null, CultureInfo.InvariantCulture));
			File.WriteAllLines (FilePath, lines);
		}
	}

	public static class Resources
	{
		/// <summary>
		/// dataPath/Resources/path with any extension; an AudioClip named after the file, or null.
		/// </summary>
		public static Object Load (string path, Type systemTypeInstance)
		{
			string folder = Path.Combine (Application.dataPath, "Resources", Path.GetDirectoryName (path));
			if (systemTypeInstance != typeof(AudioClip) || !Directory.Exists (folder))
				return null;
			foreach (string file in Directory.GetFiles (folder, Path.GetFileName (path) + ".*"))
				return new AudioClip { name = Path.GetFileNameWithoutExtension (file) };
			return null;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		public void Play ()
		{
			Console.WriteLine ("play " + (clip != null ? clip.name : "nothing"));
		}
	}

	public enum TextureFormat
	{
		RGB24
	}

	public class Texture2D : Object
	{
		readonly int width;
		readonly int height;
		readonly Pixel[] pixels;
		readonly bool alpha;

		public Texture2D (int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			pixels = new Pixel[width * height];
		}

		internal Texture2D (Png png) : this (png.Width, png.Height, TextureFormat.RGB24, false)
		{
			alpha = png.HasAlphaChannel;
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
					pixels [y * width + x] = png.GetPixel (x, y);
		}

		/// <summary>
		/// With no renderer the screen is blank, so the pixels read are blank.
		/// </summary>
		public void ReadPixels (Rect source, int destX, int destY)
		{
		}

		public byte[] EncodeToPNG ()
		{
			PngBuilder builder = PngBuilder.Create (width, height, alpha);
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
					builder.SetPixel (pixels [y * width + x], x, y);
			return builder.Save ();
		}
	}

	/// <summary>
	/// Reads a file path at once; a coroutine that yields it resumes the next frame.
	/// </summary>
	public class WWW
	{
		readonly string url;

		public WWW (string url)
		{
			this.url = url;
		}

		public Texture2D texture {
			get { return new Texture2D (Png.Open (File.ReadAllBytes (url))); }
		}
	}
}
