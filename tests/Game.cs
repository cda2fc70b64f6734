using System.Linq;
using UnityEngine;
using Xunit;

// The engine and the game keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the start command does: the example's scenes, clicks and frames.
/// </summary>
static class Game
{
	public static void load(string scene)
	{
		Engine.reset();
		Random.seed = 7;
		Engine.sceneBuilder = Scenes.build;
		Engine.loadScene(scene);
		Engine.runFrame();
	}

	public static void frames(int count)
	{
		string scene = Application.loadedLevelName;
		Engine.runFrames(count);
		if (Application.loadedLevelName != scene)
			Engine.runFrame();
	}

	public static void click(string text, int rank = 1)
	{
		Engine.clickButton(text, rank);
		frames(1);
	}

	public static void mouseDown(string name)
	{
		Assert.True(Engine.mouseDown(name));
		frames(1);
	}

	public static bool shows(string drawn) { return Engine.drawn.Contains(drawn); }

	public static string scene { get { return Application.loadedLevelName; } }

	public static GameObject find(string name) { return GameObject.Find(name); }

	public static T status<T>(string tag) where T : Component
	{
		return GameObject.FindGameObjectWithTag(tag).GetComponent<T>();
	}

	public static string text(string name)
	{
		GameObject go = find(name);
		return go.guiText != null ? go.guiText.text : go.GetComponent<TextMesh>().text;
	}

	// Walks the menus into a stage: the player count, each player's input (2 mouse, 3 joystick,
	// 4 computer), the match type button and its limit.
	public static void match(string mode, int limit, params int[] inputs)
	{
		load("PlayerNumberSelect");
		Engine.plugJoysticks(inputs.Contains(3) ? 4 : 0);
		click(inputs.Length + " Players");
		click("Select Ships");
		for (int p = 0; p < inputs.Length; p++)
			for (int tries = 0; tries < 3 && controls(p + 1) != inputs[p]; tries++)
				click("Next", 2 * p + 2);
		click("Select Stage and Mode");
		mouseDown(mode);
		for (int i = 1; i < limit; i++)
			mouseDown("+");
		mouseDown("Start");
		frames(1);
	}

	public static int controls(int player)
	{
		return (int)typeof(NewGameScript).GetField("Player" + player + "Controls").GetValue(null);
	}
}
