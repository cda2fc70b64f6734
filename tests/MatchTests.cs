/*
 * Drives whole matches through the Game helpers and checks what reaches the stage: the ships,
 * their controllers, tags and colours, the HUD and the clock. Each test starts from Game.load or
 * Game.match, which reset the engine and seed the random generator, so spawns and power-up drops
 * repeat from run to run.
 */
using UnityEngine;
using Xunit;

public class MatchTests
{
	[Fact]
	public void shipSelectPicksReachTheStage()
	{
		Game.load("PlayerNumberSelect");
		Game.click("2 Players");
		Game.click("Select Ships");
		// Rank 2 is player 1's input button, matching the 2 * p + 2 rank that Game.match uses for
		// player p.
		Game.click("Next", 2);
		Game.frames(1);
		Assert.Equal("Mouse", Game.text("P1Label"));
		Assert.Equal("Computer", Game.text("P2Label"));
		// Rank 3 is player 2's ship button, and two presses land on ship 3, which spawns as the
		// Ship3B clone.
		Game.click("Next", 3);
		Game.click("Next", 3);
		Game.frames(1);
		Assert.True(Game.shows("picture: P2 ship 3"));
		Game.click("Select Stage and Mode");
		// Starting without picking a mode or map still lands on TestStage1.
		Game.mouseDown("Start");
		Assert.Equal("TestStage1", Game.scene);
		GameObject computer = Game.find("Ship3B(Clone)");
		Assert.Equal("Player2", computer.tag);
		Assert.NotNull(Game.find("Ship1R(Clone)").GetComponent<MouseController>());
		Assert.Null(GameObject.FindGameObjectWithTag("Player3"));
		Assert.Null(GameObject.FindGameObjectWithTag("Player4"));
		// No input is given, so any movement over 30 frames comes from the computer player.
		Vector3 before = computer.transform.position;
		Game.frames(30);
		Assert.True(Vector3.Distance(before, computer.transform.position) > 1f);
	}

	[Fact]
	public void matchSetsUpEachChosenShip()
	{
		// A stock match with 2 lives and inputs mouse, joystick, joystick, computer; the joystick
		// entry makes match plug in four controllers.
		Game.match("Stock", 2, 2, 3, 3, 4);
		Assert.NotNull(GameObject.FindGameObjectWithTag("Map"));
		GameObject mouse = Game.find("Ship1R(Clone)");
		Assert.Equal("Player1", mouse.tag);
		Assert.Equal(Color.red, mouse.renderer.material.color);
		// The vectors are compared as formatted strings, so only the rounded coordinates have to
		// agree.
		Assert.Equal(new Vector3(-20, 3.5f, -20).ToString(), mouse.transform.position.ToString());
		Assert.NotNull(mouse.GetComponent<MouseController>());
		Assert.Equal(mouse.transform, Game.find("CursorHolder(Clone)").GetComponent<CursorScript>().shipTransform);
		Assert.NotNull(Game.find("Ship1B(Clone)").GetComponent<JoystickController2>());
		Assert.Equal(Color.green, Game.find("Ship1G(Clone)").renderer.material.color);
		Assert.NotNull(Game.find("Ship1G(Clone)").GetComponent<JoystickController3>());
		Assert.True(NewGameScript.player4AI);
		Assert.Equal("Player4", Game.find("Ship1Y(Clone)").tag);
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("Charge0").Length);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Charge1"));
		Assert.NotNull(Game.find("P4StockHUD(Clone)"));
		Assert.Null(Game.find("P4ScoreHUD(Clone)"));
		Assert.Equal("Lives: 2", Game.text("P4Lives"));
	}

	[Fact]
	public void clockCountsAndDropsPowerUpsUntilTheMinutesRunOut()
	{
		// Reseeding after the match has started fixes where the power-up drops.
		Game.match("Timed", 1, 3, 3);
		Random.seed = 1;
		Game.frames(60 * 5);
		Assert.Equal("5", Game.text("Clock"));
		Assert.Null(GameObject.Find("PowerUp1(Clone)"));
		// The power-up has appeared by 16 seconds, counted as 5 + 11 batches of 60 frames.
		Game.frames(60 * 11);
		Assert.Equal(new Vector3(0, 3.5f, 10).ToString(), Game.find("PowerUp1(Clone)").transform.position.ToString());
		// At 5 + 11 + 43 = 59 batches of 60 frames the one-minute match is still running, and two
		// more batches reach the results.
		Game.frames(60 * 43);
		Assert.Equal("TestStage1", Game.scene);
		Game.frames(60 * 2);
		Assert.Equal("ResultsMenu", Game.scene);
	}
}
