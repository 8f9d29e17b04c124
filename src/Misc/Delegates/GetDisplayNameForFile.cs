namespace Misc.Delegates {
	#region delegate void GetDisplayNameForFile
	/// <summary>
	/// Internal FILE PATHS are not user-friendly. So, we replace them with shorter DISPLAY names.
	/// 
	/// NOTE: Returning null tells the backend not to include this file in the Web Server's file-system service, which will make it not-accessible in the browser.
	/// </summary>
	public delegate string GetDisplayNameForFile(string fullPath);
	#endregion
}
