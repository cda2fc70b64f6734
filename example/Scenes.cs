using UnityEngine;

/// <summary>
/// The host's part: builds each scene that the game loads, from the project's own classes, with blank
/// placeholder art. Only data: what each object holds and where it stands.
/// </summary>
public static class Scenes
{
	static readonly string[] colours = { "R", "B", "G", "Y" };
	static readonly string[] numbers = { "One", "Two", "Three", "Four" };
	static readonly string[] icons = { "HealthIcon", "InvincibleIcon", "MineIcon", "WeaponIcon", "EmpIcon" };

	public static void build(string name)
	{
		switch (name)
		{
			case "OpeningCredits":
				make("OpeningCredits").AddComponent<OpeningCreditsPictures>();
				break;
			case "NewMainMenu":
			case "MainMenu":
				MainMenuGUI mainMenu = make("MainMenu").AddComponent<MainMenuGUI>();
				mainMenu.buttonSound = click(mainMenu);
				break;
			case "PlayerNumberSelect":
				PlayerNumberSelectGUI players = make("PlayerNumberSelect").AddComponent<PlayerNumberSelectGUI>();
				players.buttonSound = click(players);
				break;
			case "NewShipSelectMenu":
			case "ShipInputSelect":
				shipSelect();
				break;
			case "NetworkingMenu":
				// The lobby's address field points at this machine.
				make("NetworkingMenu").AddComponent<Connection>().IP = "127.0.0.1";
				break;
			case "GameSelect":
				GameSelectGUI games = make("GameSelect").AddComponent<GameSelectGUI>();
				games.buttonSound = click(games);
				break;
			case "StageSelect":
				StageSelectGUI stages = make("StageSelect").AddComponent<StageSelectGUI>();
				stages.buttonSound = click(stages);
				stages.mapImages = textures("Map {0}", 3);
				break;
			case "MapModeSelectMenu":
				mapModeMenu();
				break;
			case "TestStage1":
			case "GalrivelTestStage":
			case "IxmelixTestStage":
			case "TestStage":
			case "OrionTestStage":
			case "VegaTestStage":
				stage();
				break;
			case "ClickToMove":
				camera(new Vector3(0, 50, 0));
				make("Map", "Map").AddComponent<Renderer>();
				GameObject mover = make("Ship");
				mover.AddComponent<Renderer>();
				mover.AddComponent<Player>().PlayerMoveSpeed = 2f;
				break;
		}
	}

	static AudioSource click(Component script)
	{
		return script.gameObject.AddComponent<AudioSource>();
	}

	static GameObject make(string name, string tag = "Untagged", GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	static GameObject at(GameObject go, float x, float y, float z)
	{
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static Texture2D[] textures(string format, int count)
	{
		Texture2D[] pictures = new Texture2D[count];
		for (int i = 0; i < count; i++)
			pictures[i] = new Texture2D { name = string.Format(format, i + 1) };
		return pictures;
	}

	static Renderer painted(GameObject go, Color colour)
	{
		Renderer renderer = go.AddComponent<Renderer>();
		renderer.material.color = colour;
		return renderer;
	}

	static void camera(Vector3 position)
	{
		GameObject camera = at(make("Main Camera", "MainCamera"), position.x, position.y, position.z);
		camera.transform.rotation = Quaternion.Euler(90, 0, 0);
		camera.AddComponent<Camera>();
	}

	static void shipSelect()
	{
		ShipInputSelectGUI select = make("ShipInputSelect").AddComponent<ShipInputSelectGUI>();
		select.buttonSound = click(select);
		select.playerOneShipImages = textures("P1 ship {0}", 4);
		select.playerTwoShipImages = textures("P2 ship {0}", 4);
		select.playerThreeShipImages = textures("P3 ship {0}", 4);
		select.playerFourShipImages = textures("P4 ship {0}", 4);
		for (int i = 1; i <= 4; i++)
		{
			GameObject label = at(make("P" + i + "Label"), -30 + 15 * i, 0, 0);
			label.AddComponent<TextMesh>();
			ShipSelectPlayerControllerLabel shown = label.AddComponent<ShipSelectPlayerControllerLabel>();
			shown.p1 = i == 1;
			shown.p2 = i == 2;
			shown.p3 = i == 3;
			shown.p4 = i == 4;
		}
		GameObject cylinder = make("ShipCylinder");
		cylinder.AddComponent<Renderer>();
		cylinder.AddComponent<ShipSelectCylinder>().p1 = true;
	}

	static void mapModeMenu()
	{
		make("GameSelectMenu", "GameSelect").AddComponent<GameSelectMenu>();
		make("MapSelectMenu", "MapSelect").AddComponent<MapSelectMenu>();
		GameObject menu = at(make("Menu"), -150, 0, 0);
		menu.AddComponent<Renderer>();
		menu.AddComponent<MapModeMenuBehavior>();
		button(menu, "Timed", "TimedMatchButton").timed = true;
		button(menu, "Points", "PointMatchButton").point = true;
		button(menu, "Stock", "StockMatchButton").stock = true;
		button(menu, "Start", "Untagged").startGame = true;
		button(menu, "+", "Untagged").addValue = true;
		button(menu, "-", "Untagged").minusValue = true;
		button(menu, "NextMap", "Untagged").nextMap = true;
		button(menu, "PreviousMap", "Untagged").previousMap = true;
		make("GameVariableLabel", "Untagged", menu).AddComponent<TextMesh>().gameObject.AddComponent<GameVariableLabel>();
		make("GameVariable", "Untagged", menu).AddComponent<TextMesh>().gameObject.AddComponent<GameVariable>();
		GameObject picture = make("MapPicture", "Untagged", menu);
		picture.AddComponent<Renderer>();
		Material[] pictures = new Material[3];
		for (int i = 0; i < 3; i++)
			pictures[i] = new Material { name = "Map " + (i + 1) + " picture" };
		picture.AddComponent<MapSelectionPicture>().mapPics = pictures;
	}

	static GameSelectButtonBehavior button(GameObject menu, string name, string tag)
	{
		GameObject go = make(name, tag, menu);
		go.AddComponent<Renderer>();
		return go.AddComponent<GameSelectButtonBehavior>();
	}

	static void stage()
	{
		camera(new Vector3(0, 100, 0));
		GameObject laser = make("Laser");
		painted(laser, Color.red);
		laser.AddComponent<SphereCollider>().radius = 0.5f;
		GameObject hit = make("HitEffect");
		hit.AddComponent<ParticleEmitter>();
		laser.AddComponent<LaserScript>().hitEffect = Engine.makePrefab(hit);
		Engine.makePrefab(laser);

		NewGameScript newGame = make("NewGame", "NewGameScript").AddComponent<NewGameScript>();
		GameObject map = make("Map");
		painted(map, Color.black);
		newGame.GameMap = Engine.makePrefab(map);
		GameObject cursor = make("CursorHolder");
		cursor.AddComponent<Renderer>();
		cursor.AddComponent<CursorScript>();
		newGame.CursorHolder = Engine.makePrefab(cursor);
		Color[] paint = { Color.red, Color.blue, Color.green, Color.yellow };
		for (int p = 0; p < 4; p++)
			for (int s = 1; s <= 4; s++)
			{
				string shipName = "Ship" + s + colours[p];
				typeof(NewGameScript).GetField(shipName).SetValue(newGame, ship(shipName, paint[p], laser));
			}
		newGame.Player1StartSpawn = new Vector3(-20, 3.5f, -20);
		newGame.Player2StartSpawn = new Vector3(20, 3.5f, 20);
		newGame.Player3StartSpawn = new Vector3(-20, 3.5f, 20);
		newGame.Player4StartSpawn = new Vector3(20, 3.5f, -20);
		newGame.RespawnPoints = new Vector3[] { new Vector3(0, 3.5f, 0), new Vector3(-10, 3.5f, 10), new Vector3(10, 3.5f, -10) };
		newGame.PowerUpRespawnPoints = new Vector3[] { new Vector3(0, 3.5f, 10), new Vector3(10, 3.5f, 0), new Vector3(-10, 3.5f, -10) };
		newGame.Player1HUDs = huds(1);
		newGame.Player2HUDs = huds(2);
		newGame.Player3HUDs = huds(3);
		newGame.Player4HUDs = huds(4);

		GameObject clock = make("Clock");
		clock.AddComponent<GUIText>();
		Timer timer = clock.AddComponent<Timer>();
		timer.powerUps = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			GameObject powerUp = make("PowerUp" + (i + 1), "PowerUp" + (i + 1));
			painted(powerUp, Color.white);
			powerUp.AddComponent<SphereCollider>().radius = 2f;
			timer.powerUps[i] = Engine.makePrefab(powerUp);
		}
		make("AI").AddComponent<AI>().projectile = laser;
		StageGUI pause = make("StageGUI").AddComponent<StageGUI>();
		pause.buttonSound = click(pause);
	}

	static GameObject ship(string name, Color colour, GameObject laser)
	{
		GameObject ship = make(name);
		// Flipped along z, so that the shot point 15 units back in its own space stands before the nose.
		ship.transform.localScale = new Vector3(1, 1, -1);
		painted(ship, colour);
		ship.AddComponent<Rigidbody>().mass = 10f;
		ship.AddComponent<SphereCollider>().radius = 2f;
		PlayerStatus status = ship.AddComponent<PlayerStatus>();
		GameObject shield = make("EffectShield");
		painted(shield, Color.blue);
		status.shieldEffect = Engine.makePrefab(shield);
		GameObject power = make("EffectPower");
		painted(power, Color.yellow);
		status.attackEffect = Engine.makePrefab(power);
		ship.AddComponent<Shoot>().projectile = laser;
		ship.AddComponent<Hover>();
		ship.AddComponent<HoverStabilizer>();
		ship.AddComponent<ShipRespawn>();
		make("Exhaust", "Untagged", ship).AddComponent<ParticleEmitter>().emit = false;
		for (int i = 0; i < 4; i++)
			painted(make("Charge" + i, "Charge" + i, ship), colour);
		return Engine.makePrefab(ship);
	}

	// [score HUD, stock HUD] for one player.
	static GameObject[] huds(int player)
	{
		return new GameObject[] { hud(player, "ScoreHUD"), hud(player, "LivesHUD") };
	}

	static GameObject hud(int player, string countHUD)
	{
		string number = numbers[player - 1];
		GameObject root = make("P" + player + (countHUD == "ScoreHUD" ? "ScoreHUD" : "StockHUD"));
		if (player == 1)
			root.AddComponent<PlayerOneHUDScript>();
		GameObject health = make("P" + player + "Health", "Untagged", root);
		health.AddComponent<GUIText>();
		health.AddComponent("Player" + number + "HealthHUD");
		GameObject count = make("P" + player + countHUD.Replace("HUD", ""), "Untagged", root);
		count.AddComponent<GUIText>();
		count.AddComponent("Player" + number + countHUD);
		GameObject powerUps = make("P" + player + "PowerUps", "Untagged", root);
		GUITexture[] iconPrefabs = new GUITexture[5];
		for (int i = 0; i < 5; i++)
		{
			GameObject icon = make("P" + player + icons[i], "P" + player + icons[i]);
			iconPrefabs[i] = icon.AddComponent<GUITexture>();
			Engine.makePrefab(icon);
		}
		Component powerUpHUD = powerUps.AddComponent("Player" + number + "PowerUpHUD");
		powerUpHUD.GetType().GetField("powerUpIcons").SetValue(powerUpHUD, iconPrefabs);
		return Engine.makePrefab(root);
	}
}
