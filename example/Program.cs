// The start: does the engine's part for this game. It makes the objects of the scenes that hold the game's scripts,
// runs the frames and takes clicks, keys and engine messages typed on standard input, one a line.
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Boot is public and may run more than once. This flag keeps the objects kept across scenes
	/// and the scene registrations from being made again on a later call.
	/// </summary>
	static bool booted;

	public static void Main()
	{
		Boot();
		string line;
		// Host.quit is checked before ReadLine, so once Application.Quit sets it the loop ends
		// without waiting for another line. End of input or a "quit" line also ends it.
		while (!Host.quit && (line = System.Console.ReadLine()) != null && line.Trim() != "quit")
		{
			// Empty entries are dropped, so extra spaces between the words still give "click",
			// "10", "20".
			string[] w = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
			// A missing word, a number that does not parse or an unknown key name throws inside
			// this try. Only the message is printed, and the next line is read.
			try
			{
				switch (w.Length > 0 ? w[0] : "")
				{
					// Click itself runs two frames, press then release. Press turns y into y-up
					// pixels with Screen.height, so "click 80 640" lands at 80, 80 in GUITexture
					// space.
					case "click": Host.Click(Number(w[1]), Number(w[2])); break;
					// KeyCode here holds only Escape, so any other name makes Enum.Parse throw.
					case "key": Host.Key(System.Enum.Parse<KeyCode>(w[1])); break;
					// Run starts at half a frame, so whole seconds give whole frame counts despite
					// float rounding. "wait 1" runs frames while 1/60 + k/30 < 1, that is k = 0 to
					// 29, thirty frames, plus the one below.
					case "wait": Host.Run(Number(w[1])); break;
					case "send": Send(w[1], w[2], w.Length > 3 ? Argument(w[3]) : null); break;
					case "load": Host.Load(w[1]); break;
					// Show and the cases after it skip the extra frame with continue, so looking
					// at the screen or mistyping advances no time.
					case "show": System.Console.Write(Show()); continue;
					case "": continue;
					default: System.Console.WriteLine("commands: click X Y, key NAME, wait SECONDS, send NAME MESSAGE [ARG], load SCENE, show, quit"); continue;
				}
				// Every other command ends with one more frame. After load, it is this frame that
				// runs Start of the new scene's scripts and draws the screen that show then
				// prints.
				Host.Frame();
			}
			catch (System.Exception e)
			{
				System.Console.WriteLine(e.Message);
			}
		}
		// Reached whichever way the loop ended, so values set during the run are written out.
		PlayerPrefs.Save();
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same under any system locale.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>
	/// Tries int, then bool, else keeps the text. "3" gives the int 3, "True" gives true, and "1.5"
	/// stays the string "1.5", since there is no float case.
	/// </summary>
	static object Argument(string s)
	{
		if (int.TryParse(s, out int i))
			return i;
		if (bool.TryParse(s, out bool b))
			return b;
		return s;
	}

	// Makes, once, the objects the game keeps across scenes and registers the scenes, then loads "Mainmenu".
	public static void Boot()
	{
		// Reset before loading, so a later Boot after a quit, or with timeScale left at 0, runs
		// frames at full speed again.
		Host.quit = false;
		Time.timeScale = 1;
		if (!booted)
		{
			booted = true;
			GameObject music = new GameObject("__MusicGame");
			// The music object gets two sources. The 180 given to Blanks makes each of its clips
			// read as playing for 180 seconds after Play.
			music.AddComponent<AudioSource>();
			music.AddComponent<AudioSource>();
			Blanks(music.AddComponent<MusicGame>(), 180);
			GameObject sounds = new GameObject("__SoundsGame");
			sounds.AddComponent<AudioSource>();
			Blanks(sounds.AddComponent<SoundsGame>(), 1);
			new GameObject("__SettingsGame").AddComponent<SettingsGame>();
			Object.DontDestroyOnLoad(Make("GoogleMobileAdsObj", null).AddComponent<GoogleMobileAds>().gameObject);
			Object.DontDestroyOnLoad(Make("GoogleAnalytics", null).AddComponent<GoogleAnalytics>().gameObject);
			// Host.Load looks builders up by these names. Loading any other name clears the scene
			// and builds nothing.
			Host.Scene("Mainmenu", MainMenuScene);
			Host.Scene("Select-Mission-Jungle", () => { new GameObject("Main Camera"); new GameObject("MissionSelect").AddComponent<MissionSelect1>(); });
			Host.Scene("Loading", LevelScene);
		}
		Host.Load("Mainmenu");
		// This frame runs Start of the menu's scripts and fills the screen list that Show reads.
		Host.Frame();
	}

	// SendMessage to each active object of that name, taken before the first is called.
	public static void Send(string objectName, string message, object argument)
	{
		foreach (GameObject go in System.Array.FindAll(Host.Active(), o => o.name == objectName))
			try
			{
				// With no argument word, the message is sent without a value.
				if (argument == null)
					go.SendMessage(message);
				else
					go.SendMessage(message, argument);
			}
			catch (System.Exception e)
			{
				System.Console.WriteLine(e);
			}
	}

	// The last OnGUI pass, then each enabled GUITexture of an active object.
	public static string Show()
	{
		var s = new StringBuilder();
		// Host.screen is what the last frame's OnGUI pass drew, with rects in pixels from the top
		// left.
		foreach (GUI.Drawn d in Host.screen)
			s.AppendLine(d.ToString());
		foreach (GameObject go in Host.Active())
		{
			// guiTexture is null on objects without one, so the truth test comes before enabled.
			// The pixelInset printed below is in y-up pixels, unlike the GUI rects above.
			GUITexture t = go.guiTexture;
			if (t && t.enabled)
				s.AppendLine("GUITexture " + go.name + " " + t.pixelInset + " " + t.texture.name);
		}
		return s.ToString();
	}

	static void MainMenuScene()
	{
		new GameObject("Main Camera");
		new GameObject("MainMenu").AddComponent<MainMenu>();
		ShareButton(MainMenuShareButtons.ButtonType.facebook, 40);
		ShareButton(MainMenuShareButtons.ButtonType.twitter, 140);
		ShareButton(MainMenuShareButtons.ButtonType.googlePlus, 240);
	}

	/// <summary>
	/// Each button is named "Share-" plus its type, for example "Share-facebook". Its 80 by 80
	/// inset sits at y 40 from the bottom, so the three cover x 40–120, 140–220 and 240–320.
	/// </summary>
	static void ShareButton(MainMenuShareButtons.ButtonType type, float x)
	{
		GameObject go = new GameObject("Share-" + type);
		MainMenuShareButtons button = Blanks(go.AddComponent<MainMenuShareButtons>(), 1);
		button.btnType = type;
		button.guiBtn = GUITextureOf(go, new Rect(x, 40, 80, 80));
	}

	// The level: the player at the first of three cover points, eleven enemy cover points
	// between them and the generate point 40 units in front.
	static void LevelScene()
	{
		new GameObject("FPSCamera");
		GUITextureOf(new GameObject("CrossHair"), new Rect(620, 340, 40, 40));
		new GameObject("FadeInOut").AddComponent<FadeInOut>();
		GameObject state = new GameObject("GameState");
		Blanks(state.AddComponent<PauseController>(), 1);

		// The player starts at the same place as PlayerCover1.
		GameObject player = Make("Player", null, -5, 1.5f, 0);
		player.tag = "Player";
		// Make sets the world position after the parent, so this child sits at the player's place
		// with a local position of zero.
		Make("SentryTarget", player.transform, -5, 1.5f, 0);
		player.AddComponent<NavMeshAgent>();
		player.AddComponent<CharacterController>();
		player.AddComponent<AnimTriggers>();
		ActivityPlayer ap = Blanks(player.AddComponent<ActivityPlayer>(), 1);
		ap.maintainGameState = state;
		// A prefab is left out of Active, so this template never draws. The field holds the
		// template itself.
		ap.painFadeObj = Host.Prefab(Make("PainFade", null)).AddComponent<PainFade>().gameObject;
		ap.RainPartical = Make("RainPartical", null);
		ap.reloadWarning = Make("ReloadWarning", null).AddComponent<Renderer>().gameObject;
		ap.missileWarnings = new[] { Make("MissileWarning1", null).AddComponent<Renderer>().gameObject, Make("MissileWarning2", null).AddComponent<Renderer>().gameObject };
		ap.grenadeWarnings = new[] { GUITextureOf(Make("GrenadeWarning1", null), new Rect(20, 300, 60, 60)).gameObject, GUITextureOf(Make("GrenadeWarning2", null), new Rect(1200, 300, 60, 60)).gameObject };
		ap.targetDestinations = new[] { Make("PlayerCover1", null, -5, 1.5f, 0).transform, Make("PlayerCover2", null, 0, 1.5f, 0).transform, Make("PlayerCover3", null, 5, 1.5f, 0).transform };
		ap.topEnemiesEncounter = GUITextureOf(Make("TopEnemiesEncounter", null), new Rect(440, 600, 400, 80)).gameObject;
		ap.topEnemiesEncounter.SetActive(false);

		GameObject generatePoint = Make("EnemyGeneratePoint", null, 0, 0, 40);
		ap.enemyGeneratePoint = generatePoint.transform;
		GenerateEnemies generate = generatePoint.AddComponent<GenerateEnemies>();
		generate.targetDestinations = new Transform[11];
		// Cover point i sits at x = -15 + 3i, z 25: point 0 at -15, point 5 at 0, point 10 at 15.
		for (int i = 0; i < 11; i++)
			generate.targetDestinations[i] = Make("CoverPoint" + i, null, -15 + 3 * i, 0, 25).transform;
		// One grenade and one set of hit effects serve all five enemy types. Because they lie
		// outside each enemy's hierarchy, Instantiate leaves these references on the shared
		// objects.
		GameObject grenade = Host.Prefab(Make("Grenade", null));
		grenade.AddComponent<Rigidbody>();
		GameObject[] effects = new GameObject[5];
		for (int i = 0; i < 5; i++)
			effects[i] = Host.Prefab(Make("BulletHitEffect" + i, null));
		generate.enemies = new GameObject[5];
		for (int type = 1; type <= 5; type++)
		{
			// Enemy templates sit at the origin, so each child's position below equals its local
			// position, and copies placed at the generate point carry their children along.
			GameObject enemy = Host.Prefab(Make("Enemy" + type, null));
			enemy.AddComponent<NavMeshAgent>();
			enemy.AddComponent<Animator>();
			enemy.AddComponent<CharacterController>();
			enemy.AddComponent<AnimTriggers>();
			ActivityEnemy ae = enemy.AddComponent<ActivityEnemy>();
			// Strength is 1 for type 1, 2 for type 2 and 3 for types 3 to 5.
			ae.enemyStrength = type < 3 ? type : 3;
			ae.enemyShootingPoint = Make("ShootingPoint", enemy.transform, 0, 1.5f, 0);
			ae.weapons = Make("Weapons", enemy.transform, 0, 1.5f, 0);
			GunCollectionEnemy gun = Blanks(ae.weapons.AddComponent<GunCollectionEnemy>(), 1);
			gun.muzzleFlash = Make("MuzzleFlash", ae.weapons.transform, 0, 1.5f, 0.5f);
			gun.muzzleFlash.SetActive(false);
			ae.arrow = Make("Arrow", enemy.transform, 0, 2.5f, 0);
			ae.arrow.SetActive(false);
			ae.grenade = grenade;
			ae.grenadeThrowPosition = Make("GrenadeThrowPosition", enemy.transform, 0.5f, 1.8f, 0);
			ae.grenadeWarnings = new[] { GUITextureOf(Make("EnemyGrenadeWarning1", enemy.transform), new Rect(600, 560, 80, 80)).gameObject, GUITextureOf(Make("EnemyGrenadeWarning2", enemy.transform), new Rect(600, 560, 80, 80)).gameObject };
			ae.grenadeWarnings[0].SetActive(false);
			ae.grenadeWarnings[1].SetActive(false);
			ae.bulletHitEffects = effects;
			generate.enemies[type - 1] = enemy;
		}
	}

	/// <summary>
	/// The parent is set first, so x, y and z are taken as a world position.
	/// </summary>
	static GameObject Make(string name, Transform parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static GUITexture GUITextureOf(GameObject go, Rect pixelInset)
	{
		GUITexture t = go.AddComponent<GUITexture>();
		t.pixelInset = pixelInset;
		// The texture takes the object's name, so Show's GUITexture lines say which object they
		// belong to.
		t.texture = new Texture2D { name = go.name };
		return t;
	}

	// Blank placeholders, named after the field they fill, for the script's clips and textures;
	// a clip array gets one clip.
	static T Blanks<T>(T script, float clipLength) where T : MonoBehaviour
	{
		foreach (FieldInfo f in typeof(T).GetFields())
			if (f.FieldType == typeof(AudioClip))
				f.SetValue(script, new AudioClip { name = f.Name, length = clipLength });
			else if (f.FieldType == typeof(AudioClip[]))
				f.SetValue(script, new[] { new AudioClip { name = f.Name, length = clipLength } });
			else if (typeof(Texture).IsAssignableFrom(f.FieldType))
				f.SetValue(script, new Texture2D { name = f.Name });
		return script;
	}
}
