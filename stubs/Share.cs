// Stand-in for the phone's share sheet plug-in: prints what it is asked to share and does nothing else.
using UnityEngine;

public class Share
{
	public static void CallShare(string title, string subject, string text) { Debug.Log("[share] \"" + title + "\" \"" + subject + "\" \"" + text + "\""); }
}
