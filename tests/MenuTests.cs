/*
 * Walks each menu scene (credits, main menu, player count, ship and input select, map and mode
 * select, stage and game select, and the network lobby) and checks the scene it leads to, what it
 * draws, button colours, and the static fields it leaves for the match. The local helpers repeat
 * mouse-downs or button clicks, and input clicks one Next button and then reads both players'
 * control codes from NewGameScript.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Reads the material colour that the map menu uses to mark the selected or hovered button red.
	/// </summary>
	static Color colour(string name) { return Game.find(name).renderer.material.color; }

	static void press(string name, int times)
	{
		for (int i = 0; i < times; i++)
			Game.mouseDown(name);
	}

	static void clicks(string text, int times)
	{
		for (int i = 0; i < times; i++)
			Game.click(text);
	}

	/// <summary>
	/// Only players 1 and 2 are checked, so this helper suits two-player setups.
	/// </summary>
	static void input(int rank, int p1, int p2)
	{
		Game.click("Next", rank);
		Assert.Equal(p1, Game.controls(1));
		Assert.Equal(p2, Game.controls(2));
	}

	[Fact]
	public void creditsLeadToMainMenu()
	{
		Game.load("OpeningCredits");
		// At 230 frames the credits still show, and 20 frames later the main menu has loaded, so
		// the switch falls between those two points.
		Game.frames(60 * 4 - 10);
		Assert.Equal("OpeningCredits", Game.scene);
		Game.frames(20);
		Assert.Equal("NewMainMenu", Game.scene);
		Game.load("OpeningCredits");
		// Space skips the credits without waiting.
		Engine.pressKey(KeyCode.Space);
		Game.frames(1);
		Assert.Equal("NewMainMenu", Game.scene);
	}

	[Fact]
	public void mainMenuButtons()
	{
		Game.load("NewMainMenu");
		Game.click("Options");
		// Options plays a sound and leaves the scene as it is.
		Assert.True(Game.shows("sound: MainMenu"));
		Assert.Equal("NewMainMenu", Game.scene);
		Game.click("Play Game");
		Assert.Equal("PlayerNumberSelect", Game.scene);
		Game.load("NewMainMenu");
		Game.click("Network");
		Assert.Equal("NetworkingMenu", Game.scene);
		Game.load("NewMainMenu");
		Game.click("Exit Game");
		// Exit only sets the engine's quit flag, so the test can check it.
		Assert.True(Engine.quit);
	}

	[Fact]
	public void playerCountIsShownAndLastPicksReset()
	{
		Game.load("PlayerNumberSelect");
		Game.click("3 Players");
		Game.frames(1);
		Assert.True(Game.shows("label: Current Number of Players: 3"));
		Game.click("Select Ships");
		Assert.Equal("NewShipSelectMenu", Game.scene);
		Game.click("Next");
		// Rank 1 is player 1's ship button, and one press moves the ship from 0 to 1.
		Assert.Equal(1, ShipInputSelectGUI.player1Ship);
		// A score left over from the last match.
		NewGameScript.player2Score = 5;
		// Going back clears both the ship picks and the leftover score.
		Game.click("Back");
		Assert.Equal("PlayerNumberSelect", Game.scene);
		Assert.Equal(0, ShipInputSelectGUI.player1Ship);
		Assert.Equal(0, NewGameScript.player2Score);
		Game.click("Main Menu");
		Assert.Equal("NewMainMenu", Game.scene);
	}

	[Fact]
	public void shipSelectShowsChosenPlayersShipsAndInputs()
	{
		Game.load("PlayerNumberSelect");
		Engine.plugJoysticks(4);
		Game.click("2 Players");
		Game.click("Select Ships");
		Assert.True(Game.shows("label: Player 2"));
		// Player labels are drawn only up to the chosen player count.
		Assert.False(Game.shows("label: Player 3"));
		Game.click("Back");
		Game.click("4 Players");
		Game.click("Select Ships");
		Assert.True(Game.shows("label: Player 4"));
		for (int i = 0; i < 4; i++)
		{
			// Rank 7 is player 4's ship button; the ship goes 2, 3, 4 and then wraps to 1, which
			// is (i + 1) % 4 + 1 for i = 0 to 3.
			Game.click("Next", 7);
			Game.frames(1);
			Assert.True(Game.shows("picture: P4 ship " + ((i + 1) % 4 + 1)));
		}
		// Rank 8 is player 4's input; with four controllers plugged in, the second press reaches
		// Joystick 4.
		Game.click("Next", 8);
		Game.frames(1);
		Assert.Equal("Mouse", Game.text("P4Label"));
		Game.click("Next", 8);
		Game.frames(1);
		Assert.Equal("Joystick 4", Game.text("P4Label"));
		Assert.True(Game.shows("label: Joystick 4"));
		Assert.Equal("Computer", Game.text("P1Label"));
		Transform cylinder = Game.find("ShipCylinder").transform;
		// The Rotate message leaves the cylinder at 270 degrees, and a single Space press takes it
		// to 180, a step of 90.
		Engine.message("ShipCylinder", "Rotate");
		Assert.InRange(cylinder.eulerAngles.y, 269.9f, 270.1f);
		Engine.pressKey(KeyCode.Space);
		Game.frames(1);
		Assert.InRange(cylinder.eulerAngles.y, 179.9f, 180.1f);
		Game.click("Select Stage and Mode");
		Assert.Equal("MapModeSelectMenu", Game.scene);
	}

	[Fact]
	public void inputRulesShareTheMouseAndCountControllers()
	{
		Game.load("PlayerNumberSelect");
		Engine.plugJoysticks(1);
		Game.click("2 Players");
		Game.click("Select Ships");
		// Rank 2 steps player 1 from its start to Mouse, while rank 4 is player 2's input.
		input(2, 2, 4);
		// Mouse taken and only one controller: player 2 stays on Computer.
		input(4, 2, 4);
		// Player 1 then steps from Mouse to Joystick to Computer, which frees the mouse for player
		// 2.
		input(2, 3, 4);
		input(2, 4, 4);
		input(4, 4, 2);
		// Mouse taken: player 1 wraps to Joystick 1.
		input(2, 3, 2);
		// Joystick 2 needs two controllers.
		input(4, 3, 4);
	}

	[Fact]
	public void matchTypeSetsColourLabelAndLimit()
	{
		Game.load("MapModeSelectMenu");
		// Timed is selected on load, so it starts red with the minutes label.
		Assert.Equal(Color.red, colour("Timed"));
		Assert.Equal("Minutes:", Game.text("GameVariableLabel"));
		// The limit starts at 1, so two increases and one decrease leave 2.
		press("+", 2);
		Game.mouseDown("-");
		Assert.Equal("2", Game.text("GameVariable"));
		// Changing the match type sets the limit back to 1.
		Game.mouseDown("Points");
		Assert.Equal(Color.red, colour("Points"));
		Assert.Equal(Color.white, colour("Timed"));
		Assert.Equal(Color.white, colour("Stock"));
		Assert.Equal("Points:", Game.text("GameVariableLabel"));
		Assert.Equal("1", Game.text("GameVariable"));
		Game.mouseDown("Stock");
		Assert.Equal(Color.red, colour("Stock"));
		Assert.Equal(Color.white, colour("Points"));
		Assert.Equal("Lives:", Game.text("GameVariableLabel"));
	}

	[Fact]
	public void limitsCapFloorAndResetOnTypeChange()
	{
		Game.load("MapModeSelectMenu");
		// Twelve increases from 1 stop at the 10-minute cap.
		press("+", 12);
		Assert.Equal("10", Game.text("GameVariable"));
		Game.mouseDown("Points");
		Assert.Equal("1", Game.text("GameVariable"));
		// Points allow up to 50, and 52 decreases stop at the floor of 1.
		press("+", 52);
		Assert.Equal("50", Game.text("GameVariable"));
		press("-", 52);
		Assert.Equal("1", Game.text("GameVariable"));
	}

	[Fact]
	public void mapsWrapAndStartTheirStage()
	{
		Game.load("MapModeSelectMenu");
		// Starting on map 1, two presses reach map 3, whose stage is IxmelixTestStage.
		press("NextMap", 2);
		Assert.Equal("Map 3 picture", Game.find("MapPicture").renderer.material.name);
		Game.mouseDown("Start");
		Assert.Equal("IxmelixTestStage", Game.scene);
		Game.load("MapModeSelectMenu");
		// Going back from map 1 wraps to map 3, and two more forward presses go 3, 1, 2.
		Game.mouseDown("PreviousMap");
		Assert.Equal("Map 3 picture", Game.find("MapPicture").renderer.material.name);
		press("NextMap", 2);
		Assert.Equal("Map 2 picture", Game.find("MapPicture").renderer.material.name);
		Game.mouseDown("Start");
		Assert.Equal("GalrivelTestStage", Game.scene);
	}

	[Fact]
	public void mapModeButtonsLightUnderMouseAndMenuSlides()
	{
		Game.load("MapModeSelectMenu");
		// Hovering turns a button red, and moving to another button turns it white again.
		Engine.hover("Start");
		Assert.Equal(Color.red, colour("Start"));
		Engine.hover("+");
		Assert.Equal(Color.white, colour("Start"));
		Assert.Equal(Color.red, colour("+"));
		Engine.hover("-");
		Assert.Equal(Color.white, colour("+"));
		Assert.Equal(Color.red, colour("-"));
		Engine.hover("NextMap");
		Assert.Equal(Color.white, colour("-"));
		// The moveMenu message slides the menu to an x of about -112.
		Engine.message("Menu", "moveMenu");
		Assert.InRange(Game.find("Menu").transform.position.x, -112.1f, -111.9f);
	}

	[Fact]
	public void stageSelectStartsTimedMatchOfShownMinutes()
	{
		Game.load("MapModeSelectMenu");
		// Stock is picked first, yet stage select still leaves gameType at 1.
		Game.mouseDown("Stock");
		Game.load("StageSelect");
		// 99 subtractions stop at the 1-minute floor, so one addition gives 2 minutes, and the
		// clock starts at 2 × 60 = 120.
		clicks("Subtract Minute", 99);
		Game.click("Add Minute");
		Game.frames(1);
		Assert.True(Game.shows("label: 2 Minute Match"));
		Game.click("Stage 2");
		Assert.Equal("VegaTestStage", Game.scene);
		Assert.Equal(1, GameSelectMenu.gameType);
		Assert.Equal(120, Game.find("Clock").GetComponent<Timer>().clock);
		Game.load("StageSelect");
		Game.click("Stage 1");
		Assert.Equal("TestStage1", Game.scene);
		Game.load("StageSelect");
		Game.click("Stage 3");
		Assert.Equal("OrionTestStage", Game.scene);
		Game.load("StageSelect");
		Game.click("Main Menu");
		Assert.Equal("NewMainMenu", Game.scene);
		Game.load("StageSelect");
		Game.click("Back");
		Assert.Equal("ShipInputSelect", Game.scene);
	}

	[Fact]
	public void gameSelectClockEndsMatchAfterChosenMinutes()
	{
		Game.load("MapModeSelectMenu");
		Game.mouseDown("Stock");
		Game.load("GameSelect");
		// The 1-minute floor plus two additions gives 3 minutes: at 179 batches of 60 frames the
		// stage is still running, and by 182 the results show.
		clicks("Subtract Minute", 99);
		clicks("Add Minute", 2);
		Game.click("Play Game");
		Assert.Equal("TestStage", Game.scene);
		Game.frames(60 * 179);
		Assert.Equal("TestStage", Game.scene);
		Game.frames(60 * 3);
		Assert.Equal("ResultsMenu", Game.scene);
	}

	[Fact]
	public void lobbyHostsListsJoinsAndQuits()
	{
		Game.load("NetworkingMenu");
		// Text field 1 names the hosted game, which comes back as the Arena entry in the server
		// list after Refresh.
		Engine.typeText(1, "Arena");
		Game.click("Start Server");
		Game.frames(1);
		Assert.Equal(NetworkPeerType.Server, Network.peerType);
		Assert.True(Game.shows("label: Server"));
		Assert.True(Game.shows("label: Connections: 0"));
		Game.click("Logout");
		Assert.Equal(NetworkPeerType.Disconnected, Network.peerType);
		Game.click("Refresh");
		Assert.True(Game.shows("window: Servers"));
		Assert.True(Game.shows("box: Arena"));
		Game.click("Connect");
		Assert.Equal(NetworkPeerType.Client, Network.peerType);
		// Quitting the application also drops the client connection.
		Application.Quit();
		Assert.Equal(NetworkPeerType.Disconnected, Network.peerType);
	}

	[Fact]
	public void lobbyClientNeedsNumericPort()
	{
		Game.load("NetworkingMenu");
		// Fields 2 and 3 take the address and port, and a port that is not a number leaves the
		// peer disconnected.
		Engine.typeText(2, "127.0.0.1");
		Engine.typeText(3, "port");
		Game.click("Start Client");
		Assert.Equal(NetworkPeerType.Disconnected, Network.peerType);
		Engine.typeText(3, "25000");
		Game.click("Start Client");
		Assert.Equal(NetworkPeerType.Client, Network.peerType);
		Game.frames(1);
		Assert.True(Game.shows("label: Client"));
		Game.click("Logout");
		Assert.Equal(NetworkPeerType.Disconnected, Network.peerType);
		Game.click("Main Menu");
		// This lobby's Main Menu button leads to MainMenu, not NewMainMenu.
		Assert.Equal("MainMenu", Game.scene);
	}
}
