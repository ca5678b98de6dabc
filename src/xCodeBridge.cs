/*
 * Static wrappers for native functions linked into the iOS player through __Internal. Each public
 * method calls its import only when the platform is IPhonePlayer and makes no native call
 * elsewhere, so callers need no platform checks of their own.
 */
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;


//xCodeBridge，原生方法
public class xCodeBridge
{
    #region DLLImports
    //展示更多App
    [DllImport("__Internal", EntryPoint = "_ShowMoreApp")]
    private static extern void _ShowMoreApp();
	
	[DllImport("__Internal", EntryPoint = "_GetPath")]
    private static extern void _GetPath(string thepath);
	
	[DllImport ("__Internal", EntryPoint = "_SetUpMute")]
	private static extern void _SetUpMute();
	
	/// <summary>
	/// Takes the dialog body, confirm button and cancel button texts, in that order.
	/// </summary>
	[DllImport("__Internal", EntryPoint = "_RateMeDlgEx")]
	private static extern void _RateMeDlgEx(string bodyTxt, string rateTxt, string cancelTxt);
    #endregion 

    //展示更多APP
    public static void ShowMoreApps()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _ShowMoreApp();
        }
    }
	
	
	/////////如果数据没有载入图片，载入路径中的所有jpg图片
	public static void GetPath(string thepath)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _GetPath(thepath);
        }
    }
	
	
	
	////说这个会让背景音乐停掉，苹果的BUG
	public static void SetUpMute()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _SetUpMute();
        }
    }
	
	//////评价APP
	public  static void  RateMeDlgEx ()
	{
		string rateMeBody = "You love our App? Make us smile by giving it 5 stars!";
		string rateMeRate = "Rate App";
		string rateMeCancel = "Cancel";
		
		// Passed by ref, so GetDlgTexts may overwrite these English defaults; this runs on every
		// platform, before the platform check.
		Singleton<LangMaster>.Instance.GetDlgTexts(ref rateMeBody,ref rateMeRate,ref rateMeCancel);
		
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_RateMeDlgEx( rateMeBody, rateMeRate, rateMeCancel);
		}
	}
}
