using UnityEngine;

/// <summary>
/// Fixed numbers of the game.
/// </summary>
public class GameConstants {
	
	/// <summary>
	/// The enemy total of a level (0 to 30). Enemies come in runs of three, so every total is a
	/// multiple of three, and it grows with the level: 6 at level 0, 9 at level 1, 96 at level 30.
	/// </summary>
	public static int GetGameLevelEnemies(int level)
	{
		return 3 * (level + 2);
	}
}
