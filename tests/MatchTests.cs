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
		Game.click("Next", 2);
		Game.frames(1);
		Assert.Equal("Mouse", Game.text("P1Label"));
		Assert.Equal("Computer", Game.text("P2Label"));
		Game.click("Next", 3);
		Game.click("Next", 3);
		Game.frames(1);
		Assert.True(Game.shows("picture: P2 ship 3"));
		Game.click("Select Stage and Mode");
		Game.mouseDown("Start");
		Assert.Equal("TestStage1", Game.scene);
		GameObject computer = Game.find("Ship3B(Clone)");
		Assert.Equal("Player2", computer.tag);
		Assert.NotNull(Game.find("Ship1R(Clone)").GetComponent<MouseController>());
		Assert.Null(GameObject.FindGameObjectWithTag("Player3"));
		Assert.Null(GameObject.FindGameObjectWithTag("Player4"));
		Vector3 before = computer.transform.position;
		Game.frames(30);
		Assert.True(Vector3.Distance(before, computer.transform.position) > 1f);
	}
}
