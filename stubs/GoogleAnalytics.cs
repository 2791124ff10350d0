// Stand-in for the analytics service's Unity plug-in: prints the screen it is asked to log and does nothing else.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;

	void Awake() { instance = this; }

	public void LogScreen(string title) { print("[analytics] screen " + title); }
}
