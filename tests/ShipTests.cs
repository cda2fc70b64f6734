using UnityEngine;
using Xunit;

public class ShipTests
{
	// Player 2, on joystick 2 at (20, 20), turns to player 1 at (-20, -20) and holds fire.
	static void player2Fires(int frames)
	{
		Engine.setAxis("L_XAxis_2", -1f);
		Engine.setAxis("L_YAxis_2", -1f);
		Game.frames(1);
		Engine.pressKey(KeyCode.Joystick2Button2);
		Game.frames(frames);
		Engine.releaseKey(KeyCode.Joystick2Button2);
	}

	[Fact]
	public void laserHitTakesTenHealth()
	{
		Game.match("Timed", 1, 3, 3);
		player2Fires(1);
		Game.frames(60);
		Assert.Equal("Health: 90", Game.text("P1Health"));
		Assert.Equal("Health: 100", Game.text("P2Health"));
		Assert.NotNull(Game.find("HitEffect(Clone)"));
	}

	[Fact]
	public void stockKillLeavesTheWinner()
	{
		Game.match("Stock", 1, 3, 3);
		Assert.Equal("Lives: 1", Game.text("P1Lives"));
		player2Fires(60 * 5);
		Game.frames(60);
		Assert.Equal("ResultsMenu", Game.scene);
		Assert.Equal(2, NewGameScript.stockWinner);
	}

	[Fact]
	public void pointsKillScoresForTheKiller()
	{
		Game.match("Points", 2, 3, 3);
		GameObject victim = Game.find("Ship1R(Clone)");
		player2Fires(60 * 5);
		Game.frames(60);
		Assert.Equal("Score: 1", Game.text("P2Score"));
		Assert.Equal("Health: 100", Game.text("P1Health"));
		Assert.True(Vector3.Distance(victim.transform.position, new Vector3(-20, 3.5f, -20)) > 5f);
		Assert.Equal("TestStage1", Game.scene);
	}

	[Fact]
	public void powerUpIsTakenShownAndUsed()
	{
		Game.match("Timed", 1, 3, 3);
		player2Fires(1);
		Game.frames(60);
		Random.seed = 1;
		Game.frames(60 * 15);
		Assert.NotNull(Game.find("PowerUp1(Clone)"));
		Engine.setAxis("L_XAxis_1", 20f / 36f);
		Engine.setAxis("L_YAxis_1", 30f / 36f);
		Engine.pressKey(KeyCode.Joystick1Button0);
		Game.frames(90);
		Engine.releaseKey(KeyCode.Joystick1Button0);
		Assert.Null(Game.find("PowerUp1(Clone)"));
		Assert.Single(GameObject.FindGameObjectsWithTag("P1HealthIcon"));
		Game.frames(5);
		Assert.Single(GameObject.FindGameObjectsWithTag("P1HealthIcon"));
		Engine.pressKey(KeyCode.Joystick1Button1);
		Game.frames(2);
		Assert.Equal("Health: 100", Game.text("P1Health"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("P1HealthIcon"));
	}

	[Fact]
	public void mouseCursorSteersTheShip()
	{
		Game.match("Timed", 1, 2, 3);
		GameObject ship = Game.find("Ship1R(Clone)");
		// The screen point over (0, -20) on the arena, to the right of the ship at (-20, -20).
		Engine.moveMouse(960, 346);
		Engine.pressKey(KeyCode.Mouse0);
		Game.frames(30);
		Engine.releaseKey(KeyCode.Mouse0);
		Assert.True(ship.transform.position.x > -15f);
		Assert.InRange(ship.transform.position.z, -21f, -19f);
		Assert.InRange(ship.transform.eulerAngles.y, 85f, 95f);
		Engine.moveMouse(300, 346);
		Game.frames(1);
		Assert.InRange(ship.transform.eulerAngles.y, 265f, 275f);
	}
}
