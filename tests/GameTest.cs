using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game at the main menu with PlayerPrefs cleared, as a new player would.
public abstract class GameTest : IDisposable
{
	readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Host.errors = 0;
		Program.Boot();
		// lets a sound of an earlier test end
		Host.Run(1.1f);
	}

	// No script threw.
	public void Dispose()
	{
		Assert.Equal(0, Host.errors);
	}

	// What the game and the stand-ins printed while the action ran.
	protected string During(Action action)
	{
		int start = output.ToString().Length;
		action();
		return output.ToString().Substring(start);
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static ActivityPlayer Player { get { return Find("Player").GetComponent<ActivityPlayer>(); } }

	protected static GUI.Drawn Label(string style) { return Host.screen.Single(d => d.style == style); }

	// Mission 1 at that level, as the level select would leave it; the first enemy has started.
	protected static void StartLevel(int level)
	{
		SettingsGame.SetGameMission(1);
		SettingsGame.SetGameLevelM1(level);
		Host.Load("Loading");
		Host.Run(2 * Host.FrameTime);
	}

	protected static ActivityEnemy[] Alive()
	{
		return Host.Active().Select(o => o.GetComponent<ActivityEnemy>()).Where(e => e != null && e.GetComponent<DestroyObject>() == null).ToArray();
	}

	protected static void KillAll()
	{
		foreach (ActivityEnemy enemy in Alive())
			enemy.gameObject.SendMessage("DecreaseHealth", 400);
	}
}
