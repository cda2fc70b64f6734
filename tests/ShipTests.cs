/*
 * Plays joystick, keyboard and mouse input into live stages to check combat, stock and points
 * scoring, power-ups, mouse steering, hovering, pausing and respawning. Most tests set up two
 * joystick players with match("Timed", 1, 3, 3), which puts player 1 at (-20, -20). Axis and key
 * states set through Engine stay set until they are changed or released, so every press is paired
 * with a release before later frames.
 */
using UnityEngine;
using Xunit;

public class ShipTests
{
	// Player 2, on joystick 2 at (20, 20), turns to player 1 at (-20, -20) and holds fire.
	static void player2Fires(int frames)
	{
		Engine.setAxis("L_XAxis_2", -1f);
		Engine.setAxis("L_YAxis_2", -1f);
		// One frame with the stick held turns the ship before the fire button goes down.
		Game.frames(1);
		Engine.pressKey(KeyCode.Joystick2Button2);
		Game.frames(frames);
		// Without the release, player 2 would keep firing through the caller's later frames.
		Engine.releaseKey(KeyCode.Joystick2Button2);
	}

	[Fact]
	public void laserHitTakesTenHealth()
	{
		Game.match("Timed", 1, 3, 3);
		// One frame of fire lands one shot, worth 10 health.
		player2Fires(1);
		Game.frames(60);
		Assert.Equal("Health: 90", Game.text("P1Health"));
		Assert.Equal("Health: 100", Game.text("P2Health"));
		Assert.NotNull(Game.find("HitEffect(Clone)"));
		// Shots fired head-on meet halfway, and neither ship is hurt.
		Engine.setAxis("L_XAxis_1", 1f);
		Engine.setAxis("L_YAxis_1", 1f);
		Game.frames(1);
		// Player 1's trigger stays down through the frames player2Fires runs, so both ships fire
		// together.
		Engine.pressKey(KeyCode.Joystick1Button2);
		player2Fires(1);
		Engine.releaseKey(KeyCode.Joystick1Button2);
		Game.frames(60);
		Assert.Equal("Health: 90", Game.text("P1Health"));
		Assert.Equal("Health: 100", Game.text("P2Health"));
	}

	[Fact]
	public void stockKillLeavesTheWinner()
	{
		Game.match("Stock", 1, 3, 3);
		// A stock limit of 1 gives each ship one life.
		Assert.Equal("Lives: 1", Game.text("P1Lives"));
		// Five seconds of fire kill player 1, which leaves player 2 as the stock winner and moves
		// to results.
		player2Fires(60 * 5);
		Game.frames(60);
		Assert.Equal("ResultsMenu", Game.scene);
		Assert.Equal(2, NewGameScript.stockWinner);
	}

	[Fact]
	public void pointsKillScoresForTheKiller()
	{
		// The points limit is 2, so a single kill scores without ending the match.
		Game.match("Points", 2, 3, 3);
		GameObject victim = Game.find("Ship1R(Clone)");
		player2Fires(60 * 5);
		Game.frames(60);
		Assert.Equal("Score: 1", Game.text("P2Score"));
		Assert.Equal(1, NewGameScript.player2Score);
		// The victim comes back at full health, more than 5 units from its start point.
		Assert.Equal("Health: 100", Game.text("P1Health"));
		Assert.True(Vector3.Distance(victim.transform.position, new Vector3(-20, 3.5f, -20)) > 5f);
		Assert.Equal("TestStage1", Game.scene);
	}

	[Fact]
	public void powerUpIsTakenShownAndUsed()
	{
		Game.match("Timed", 1, 3, 3);
		// The hit first drops player 1 to 90, so the health pickup has something to restore.
		player2Fires(1);
		Game.frames(60);
		Random.seed = 1;
		Game.frames(60 * 15);
		Assert.NotNull(Game.find("PowerUp1(Clone)"));
		GameObject ship = Game.find("Ship1R(Clone)");
		// The stick points along (20, 30), from (-20, -20) towards (0, 10); dividing by 36, close
		// to the length √1300 ≈ 36.06, keeps the input near unit size.
		Engine.setAxis("L_XAxis_1", 20f / 36f);
		Engine.setAxis("L_YAxis_1", 30f / 36f);
		Engine.pressKey(KeyCode.Joystick1Button0);
		Game.frames(90);
		Engine.releaseKey(KeyCode.Joystick1Button0);
		Assert.Null(Game.find("PowerUp1(Clone)"));
		// Holding the power-up shows exactly one health icon, and it stays single on later frames.
		Assert.Single(GameObject.FindGameObjectsWithTag("P1HealthIcon"));
		Game.frames(5);
		Assert.Single(GameObject.FindGameObjectsWithTag("P1HealthIcon"));
		// A second power-up touched while holding one stays on the field and adds no icon.
		ControlTests.take(ship, 5, "PowerUp2");
		Assert.NotNull(Game.find("PowerUp2(Clone)"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("P1InvincibleIcon"));
		Assert.Single(GameObject.FindGameObjectsWithTag("P1HealthIcon"));
		// Button 1 uses the held power-up: health returns to 100 and the icon goes away.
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
		// After 30 frames the ship has moved right along z = -20 and faces about 90 degrees.
		Assert.True(ship.transform.position.x > -15f);
		Assert.InRange(ship.transform.position.z, -21f, -19f);
		Assert.InRange(ship.transform.eulerAngles.y, 85f, 95f);
		// Moving the cursor to the left of the ship turns it to about 270 degrees within one
		// frame.
		Engine.moveMouse(300, 346);
		Game.frames(1);
		Assert.InRange(ship.transform.eulerAngles.y, 265f, 275f);
	}

	[Fact]
	public void shipsHoverUpright()
	{
		Game.match("Timed", 1, 3, 3);
		GameObject ship = Game.find("Ship1R(Clone)");
		// Lifting and tilting the ship shows that one frame levels its pitch and roll but keeps
		// its 45-degree heading.
		ship.transform.position = new Vector3(-20, 6, -20);
		ship.transform.rotation = Quaternion.Euler(30, 45, 20);
		Game.frames(1);
		Assert.Equal(0f, ship.transform.eulerAngles.x, 1);
		Assert.Equal(0f, ship.transform.eulerAngles.z, 1);
		Assert.Equal(45f, ship.transform.eulerAngles.y, 1);
		// The ship settles to a hover height of about 3.5 and is still there five seconds later.
		Game.frames(60 * 10);
		Assert.InRange(ship.transform.position.y, 3.3f, 3.7f);
		Game.frames(60 * 5);
		Assert.InRange(ship.transform.position.y, 3.3f, 3.7f);
	}

	[Fact]
	public void pauseStopsTimeAndInput()
	{
		Game.match("Timed", 1, 3, 3);
		GameObject ship = Game.find("Ship1R(Clone)");
		// Escape pauses the game on the same frame that the stick and button go down, so neither
		// moves the ship while time is stopped.
		Engine.pressKey(KeyCode.Escape);
		Engine.setAxis("L_XAxis_1", 1f);
		Engine.pressKey(KeyCode.Joystick1Button0);
		Game.frames(30);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Game.shows("button: Resume Game"));
		Assert.Equal(new Vector3(-20, 3.5f, -20).ToString(), ship.transform.position.ToString());
		Assert.Equal(0f, ship.transform.eulerAngles.y, 1);
		Game.click("Resume Game");
		Game.frames(30);
		// After resuming, the input still held turns the ship to 90 degrees and moves it forward.
		Assert.Equal(90f, ship.transform.eulerAngles.y, 1);
		Assert.True(ship.transform.position.x > -19f);
		Engine.releaseKey(KeyCode.Escape);
		// Joystick button 7 also opens the pause menu.
		Engine.pressKey(KeyCode.JoystickButton7);
		Game.frames(1);
		Assert.True(StageGUI.paused);
		Game.click("Main Menu");
		// Leaving for the main menu clears the pause flag and restores the time scale to 1.
		Assert.Equal("NewMainMenu", Game.scene);
		Assert.False(StageGUI.paused);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void fallenShipComesBackAboveTheCentre()
	{
		Game.match("Timed", 1, 3, 3);
		GameObject ship = Game.find("Ship1R(Clone)");
		// A ship dropped to y = -10 is put at (0, 10, 0) on the next frame.
		ship.transform.position = new Vector3(-20, -10, -20);
		Game.frames(1);
		Assert.Equal(new Vector3(0, 10, 0).ToString(), ship.transform.position.ToString());
	}

	[Fact]
	public void clickTurnsAndGlidesToThePoint()
	{
		Game.load("ClickToMove");
		GameObject mover = Game.find("Ship");
		// The screen point over (12.8, 0, 0), seen from the camera 50 units up.
		Engine.moveMouse(1200, 540);
		Engine.pressKey(KeyCode.Mouse0);
		Game.frames(1);
		// A single frame turns the mover to face the point and starts it moving.
		Assert.Equal(90f, mover.transform.eulerAngles.y, 1);
		Assert.InRange(mover.transform.position.x, 0.1f, 1f);
		// After 180 more frames it has stopped near the clicked x of 12.8.
		Game.frames(180);
		Assert.InRange(mover.transform.position.x, 12.5f, 13f);
		Assert.Equal(0f, mover.transform.position.z, 1);
		// Built away from the origin, it stays there until a click.
		Engine.loadScene("ClickToMove");
		mover = Game.find("Ship");
		mover.transform.position = new Vector3(0, 0, 5);
		Game.frames(60);
		Assert.Equal(5f, mover.transform.position.z, 1);
	}
}
