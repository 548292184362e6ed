// Stand-in for the ShareSDK plug-in: there is no share service here. It keeps the configured
// platforms, writes the share menu's content as lines and answers the share at once as done on the
// first configured platform. ShareSDK is not in the repository; see README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace cn.sharesdk.unity3d
{
	public enum PlatformType
	{
		SinaWeibo,
		WeChat,
		WeChatTimeline,
		WeChatFavorite
	}

	public enum ContentType
	{
		Webpage
	}

	public enum ResponseState
	{
		Success,
		Fail
	}

	public enum MenuArrowDirection
	{
		Up
	}

	public delegate void ShareResultEvent (ResponseState state, PlatformType type, Hashtable shareInfo, Hashtable error, bool end);

	public static class ShareSDK
	{
		static readonly List<PlatformType> platforms = new List<PlatformType> ();

		public static void open (string key)
		{
		}

		public static void setCallbackObjectName (string name)
		{
		}

		public static void setPlatformConfig (PlatformType type, Hashtable config)
		{
			if (!platforms.Contains (type))
				platforms.Add (type);
		}

		public static void showShareMenu (PlatformType[] types, Hashtable content, int x, int y, MenuArrowDirection direction, ShareResultEvent resultHandler)
		{
			Console.WriteLine ("share menu:");
			foreach (DictionaryEntry entry in content)
				Console.WriteLine ("  " + entry.Key + ": " + entry.Value);
			resultHandler (ResponseState.Success, platforms.Count > 0 ? platforms [0] : PlatformType.SinaWeibo, content, null, true);
		}
	}

	public static class MiniJSON
	{
		public static string jsonEncode (object json)
		{
			return JsonSerializer.Serialize (json, new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
		}
	}
}
