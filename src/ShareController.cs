/*
 * Sets up the ShareSDK share service when the object starts, then lets other code open a share
 * menu for a web page link. Start registers the callback object, opens the SDK and stores
 * per-platform settings. Share packs the text, image path and link into a hashtable and shows the
 * menu, and ShareResultHandler logs what comes back.
 */
using UnityEngine;
using System.Collections;
using cn.sharesdk.unity3d;

public class ShareController : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{		
		ShareSDK.setCallbackObjectName ("UIManager");
		ShareSDK.open ("YOUR_SHARESDK_APP_KEY");
		
		Hashtable sinaConf = new Hashtable ();
		sinaConf.Add ("app_key", "YOUR_WEIBO_APP_KEY");
		sinaConf.Add ("app_secret", "YOUR_WEIBO_APP_SECRET");
		sinaConf.Add ("redirect_uri", "http://www.sharesdk.cn");
		ShareSDK.setPlatformConfig (PlatformType.SinaWeibo, sinaConf);
		
		Hashtable wxConf = new Hashtable ();
		wxConf.Add ("app_id", "YOUR_WECHAT_APP_ID");
		ShareSDK.setPlatformConfig (PlatformType.WeChat, wxConf);
		// All three WeChat targets get the same hashtable, so one app id serves chat, timeline and
		// favorite sharing.
		ShareSDK.setPlatformConfig (PlatformType.WeChatTimeline, wxConf);
		ShareSDK.setPlatformConfig (PlatformType.WeChatFavorite, wxConf);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void Share (string Content, string ImaPath, string URL)
	{				
		Hashtable content = new Hashtable ();
		content ["content"] = Content;
		content ["image"] = ImaPath; 
		content ["url"] = URL;
		content ["title"] = "别踩彩块";
		content ["description"] = "别踩彩块";
		// The content type is passed as the enum's integer written as a string.
		content ["type"] = ((int)ContentType.Webpage).ToString ();
		
		ShareResultEvent e = new ShareResultEvent (ShareResultHandler);
		
		ShareSDK.showShareMenu (null, content, 100, 100, MenuArrowDirection.Up, e);
	}

	void ShareResultHandler (ResponseState state, PlatformType type, Hashtable shareInfo, Hashtable error, bool end)
	{
		if (state == ResponseState.Success) {
			print ("share result :");
			print (MiniJSON.jsonEncode (shareInfo));
		} else if (state == ResponseState.Fail) {
			// Only success and failure are logged; any other response state passes without output.
			print ("fail! error code = " + error ["error_code"] + "; error msg = " + error ["error_msg"]);
		}
	}
}
