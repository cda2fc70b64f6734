using System.Linq;
using UnityEngine;
using Xunit;

public class ControlTests
{
	static int lasers(string tag) { return GameObject.FindGameObjectsWithTag(tag).Count(go => go.name == "Laser(Clone)"); }

	static int icons(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }

	// The charge level a ship shows: the number of its one active Charge child.
	static int charge(GameObject ship)
	{
		return ship.GetComponentsInChildren<Transform>(true).Single(t => t.gameObject.active && t.gameObject.name.StartsWith("Charge")).gameObject.name[6] - '0';
	}

	static void press(KeyCode key, int frames)
	{
		Engine.pressKey(key);
		Game.frames(frames);
		Engine.releaseKey(key);
	}

	// Player n, on joystick n, turns its ship to the target and holds fire.
	static void fire(int n, GameObject target, int frames)
	{
		Vector3 to = (target.transform.position - GameObject.FindGameObjectWithTag("Player" + n).transform.position).normalized;
		Engine.setAxis("L_XAxis_" + n, to.x);
		Engine.setAxis("L_YAxis_" + n, to.z);
		Game.frames(1);
		press((KeyCode)System.Enum.Parse(typeof(KeyCode), "Joystick" + n + "Button2"), frames);
	}

	// The Timer drops the seed's power-up at its next 15 s mark (seed 1 PowerUp1, 5 PowerUp2,
	// 8 PowerUp5, 25 PowerUp4), and the ship is put on it.
	internal static void take(GameObject ship, int seed, string kind)
	{
		Random.seed = seed;
		for (int i = 0; i < 960 && Game.find(kind + "(Clone)") == null; i++)
			Game.frames(1);
		ship.transform.position = Game.find(kind + "(Clone)").transform.position;
		Game.frames(2);
	}

	static void place(GameObject ship, Vector3 position)
	{
		ship.transform.position = position;
		ship.rigidbody.velocity = Vector3.zero;
	}

	[Fact]
	public void joystickSteersFiresAndThrustsUpToTheSpeedCap()
	{
		Game.match("Timed", 1, 3, 3);
		GameObject ship = Game.find("Ship1R(Clone)");
		ParticleEmitter exhaust = ship.GetComponentsInChildren<ParticleEmitter>(true)[0];
		Engine.setAxis("L_XAxis_1", 1f);
		press(KeyCode.Joystick1Button2, 60);
		Assert.InRange(ship.transform.eulerAngles.y, 89f, 91f);
		Assert.Equal(2, lasers("Player1"));
		Assert.False(exhaust.emit);
		Engine.pressKey(KeyCode.Joystick1Button0);
		Game.frames(60);
		Assert.True(exhaust.emit);
		Assert.InRange(ship.rigidbody.velocity.x, 45f, 51f);
		// Another 15 s of thrust would pass 700 without the cap.
		Game.frames(900);
		Assert.InRange(ship.rigidbody.velocity.magnitude, 695f, 701f);
		Engine.releaseKey(KeyCode.Joystick1Button0);
		Game.frames(1);
		Assert.False(exhaust.emit);
	}

	[Fact]
	public void joystickChargeLevelsAndBoost()
	{
		Game.match("Timed", 1, 3, 3);
		GameObject ship = Game.find("Ship1R(Clone)");
		Engine.pressKey(KeyCode.Joystick1Button4);
		// Held time of the 3 s (180 frames): under 10% level 0, under 50% 1, under 100% 2, then 3.
		int[] frames = { 17, 2, 70, 2, 88, 2, 59 }, levels = { 0, 1, 1, 2, 2, 3, 3 };
		for (int i = 0; i < frames.Length; i++)
		{
			Game.frames(frames[i]);
			Assert.Equal(levels[i], charge(ship));
		}
		// 4 s held boosts as a full charge: 0.15 * (0 + 700) forward (+z).
		Engine.releaseKey(KeyCode.Joystick1Button4);
		Game.frames(1);
		Assert.Equal(0, charge(ship));
		Assert.InRange(ship.rigidbody.velocity.z, 104.5f, 105.5f);
		// 1 s held: 0.15 * (105 + 700 / 3) more.
		press(KeyCode.Joystick1Button4, 60);
		Game.frames(1);
		Assert.InRange(ship.rigidbody.velocity.z, 155.25f, 156.25f);
	}

	[Fact]
	public void joystickShieldAndFastFireLastFiveSeconds()
	{
		Game.match("Timed", 1, 3, 3);
		GameObject ship = Game.find("Ship1R(Clone)");
		take(ship, 5, "PowerUp2");
		Assert.Equal(1, icons("P1InvincibleIcon"));
		press(KeyCode.Joystick1Button1, 1);
		Assert.Equal(0, icons("P1InvincibleIcon"));
		Assert.Equal(ship.transform, Game.find("EffectShield(Clone)").transform.parent);
		fire(2, ship, 1);
		Game.frames(30);
		Assert.NotNull(Game.find("HitEffect(Clone)"));
		Assert.Equal("Health: 100", Game.text("P1Health"));
		// 295 and 305 frames after use.
		Game.frames(263);
		Assert.NotNull(Game.find("EffectShield(Clone)"));
		Game.frames(10);
		Assert.Null(Game.find("EffectShield(Clone)"));
		fire(2, ship, 1);
		Game.frames(30);
		Assert.Equal("Health: 90", Game.text("P1Health"));

		take(ship, 25, "PowerUp4");
		press(KeyCode.Joystick1Button1, 1);
		Assert.Equal(0, icons("P1WeaponIcon"));
		Assert.Equal(ship.transform, Game.find("EffectPower(Clone)").transform.parent);
		press(KeyCode.Joystick1Button2, 60);
		Assert.InRange(lasers("Player1"), 8, 10);
		Game.frames(245);
		Assert.Null(Game.find("EffectPower(Clone)"));
		press(KeyCode.Joystick1Button2, 60);
		Assert.Equal(2, lasers("Player1"));
	}

	[Fact]
	public void joystickEmpStopsTheOtherShipsOnly()
	{
		Game.match("Timed", 1, 3, 3, 3);
		GameObject[] ships = { Game.find("Ship1R(Clone)"), Game.find("Ship1B(Clone)"), Game.find("Ship1G(Clone)") };
		take(ships[0], 8, "PowerUp5");
		Engine.pressKey(KeyCode.Joystick1Button0);
		Engine.pressKey(KeyCode.Joystick2Button0);
		Engine.pressKey(KeyCode.Joystick3Button0);
		Game.frames(30);
		press(KeyCode.Joystick1Button1, 1);
		Assert.True(ships[0].rigidbody.velocity.magnitude > 20f);
		Assert.Equal(0f, ships[1].rigidbody.velocity.magnitude);
		Assert.Equal(0f, ships[2].rigidbody.velocity.magnitude);
		Assert.Equal(0, icons("P1EmpIcon"));
		// Player 2's own ship goes on too.
		Game.frames(30);
		Game.status<PlayerStatus>("Player2").setPowerUp(5);
		press(KeyCode.Joystick2Button1, 1);
		Assert.True(ships[1].rigidbody.velocity.magnitude > 20f);
		Assert.Equal(0f, ships[0].rigidbody.velocity.magnitude);
		Assert.Equal(0f, ships[2].rigidbody.velocity.magnitude);
	}

	// On every controller, a shield and then fast fire a second later both end 5 s after the
	// fast fire.
	[Fact]
	public void shieldThenFastFireBothEnd()
	{
		Game.match("Timed", 1, 3, 3, 3, 3);
		for (int n = 1; n <= 4; n++)
			shieldThenFastFire(n, (KeyCode)System.Enum.Parse(typeof(KeyCode), "Joystick" + n + "Button1"));
		Game.match("Timed", 1, 2, 3);
		shieldThenFastFire(1, KeyCode.LeftControl);
	}

	static void shieldThenFastFire(int n, KeyCode use)
	{
		PlayerStatus status = Game.status<PlayerStatus>("Player" + n);
		status.setPowerUp(2);
		press(use, 1);
		Game.frames(60);
		status.setPowerUp(4);
		press(use, 1);
		Assert.NotNull(Game.find("EffectPower(Clone)"));
		Game.frames(305);
		Assert.Null(Game.find("EffectShield(Clone)"));
		Assert.Null(Game.find("EffectPower(Clone)"));
	}

	[Fact]
	public void mouseFiresChargesAndBoosts()
	{
		Game.match("Timed", 1, 2, 3);
		GameObject ship = Game.find("Ship1R(Clone)");
		// The cursor over (20, -20), to the right of the ship at (-20, -20).
		Engine.moveMouse(1154, 346);
		press(KeyCode.Mouse1, 60);
		Assert.Equal(2, lasers("Player1"));
		Engine.pressKey(KeyCode.Space);
		Game.frames(19);
		Assert.Equal(1, charge(ship));
		Game.frames(72);
		Assert.Equal(2, charge(ship));
		Game.frames(90);
		Assert.Equal(3, charge(ship));
		Engine.releaseKey(KeyCode.Space);
		Game.frames(1);
		Assert.Equal(0, charge(ship));
		Assert.True(ship.rigidbody.velocity.x > 5f);
	}

	[Fact]
	public void player2GetsOneIconAndUsesItOnTheMouse()
	{
		Game.match("Timed", 1, 3, 2);
		take(Game.find("Ship1B(Clone)"), 1, "PowerUp1");
		Assert.Equal(1, icons("P2HealthIcon"));
		Game.frames(5);
		Assert.Equal(1, icons("P2HealthIcon"));
		press(KeyCode.LeftControl, 1);
		Assert.Equal(0, icons("P2HealthIcon"));
	}

	[Fact]
	public void player1LaserKillScoresForPlayer1()
	{
		Game.match("Points", 2, 3, 3);
		fire(1, Game.find("Ship1B(Clone)"), 60 * 5);
		Game.frames(60);
		Assert.Equal("Score: 1", Game.text("P1Score"));
		Assert.Equal("Score: 0", Game.text("P2Score"));
		Assert.Equal("TestStage1", Game.scene);
	}

	[Fact]
	public void player3ReachingThePointsTargetEndsTheMatch()
	{
		// Four players: player 4's score must not hide player 3's.
		Game.match("Points", 1, 3, 3, 3, 3);
		fire(3, Game.find("Ship1R(Clone)"), 60 * 5);
		Game.frames(60);
		Assert.Equal("ResultsMenu", Game.scene);
	}

	[Fact]
	public void computerChasesFiresFleesAndDashesByDistance()
	{
		Game.match("Timed", 1, 3, 4);
		GameObject rival = Game.find("Ship1R(Clone)"), ai = Game.find("Ship1B(Clone)");
		place(rival, new Vector3(0, 3.5f, -10));
		Random.seed = 1;
		// Beyond 30 it chases only.
		place(ai, new Vector3(0, 3.5f, 190));
		Game.frames(120);
		Assert.True(ai.rigidbody.velocity.z < -90f);
		Assert.Equal(0, lasers("Player2"));
		// 20 away along z it chases and fires.
		place(ai, new Vector3(0, 3.5f, 10));
		Game.frames(30);
		Assert.True(ai.transform.position.z < 5f);
		Assert.NotEqual("Health: 100", Game.text("P1Health"));
		// 3 away it flees.
		place(ai, new Vector3(0, 3.5f, -7));
		Game.frames(10);
		Assert.True(ai.transform.position.z > -6.8f);
		// Under 1 it stays, and sometimes dashes at 0.15 * (0.8 or 0.9) * 700 to the rival.
		place(ai, new Vector3(0, 3.5f, -9.5f));
		for (int i = 0; i < 600 && ai.rigidbody.velocity.magnitude < 1f; i++)
			Game.frames(1);
		Assert.InRange(-ai.rigidbody.velocity.z, 83f, 96f);
	}

	[Fact]
	public void computerKillScoresForIt()
	{
		Game.match("Points", 2, 3, 4);
		GameObject rival = Game.find("Ship1R(Clone)"), ai = Game.find("Ship1B(Clone)");
		Random.seed = 1;
		// The computer is put back 20 units from its rival every half second, in firing range.
		for (int i = 0; i < 60 && Game.text("P2Score") == "Score: 0"; i++)
		{
			place(ai, rival.transform.position + new Vector3(0, 0, 20));
			Game.frames(30);
		}
		Assert.Equal("Score: 1", Game.text("P2Score"));
		Assert.Equal("Health: 100", Game.text("P1Health"));
	}
}
