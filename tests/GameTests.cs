/*
 * Plays the level through Program.Step as a player would, one input line per step, and checks the
 * camera, labels, sounds and objects that result, reading spawns from the lines Step prints. At
 * 0.02 s a frame, the frame counts in the tests stand for times, so 50 frames make one second. A
 * fresh level is built before every test. Helpers enter a room and check its camera position,
 * hint, clip and that its trigger is gone, or gather what appeared over a number of frames.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// the engine's state is static: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// Runs before every test: a fresh level and one frame with space held, which the tests expect
	/// to start the game.
	/// </summary>
	public GameTests()
	{
		Level.Build();
		Program.Step("space");
	}

	static T Get<T>(string name) where T : Component
	{
		// Throws NullReferenceException if no live object has that name, since Find then gives
		// null.
		return GameObject.Find(name).GetComponent<T>();
	}

	// what appeared, a frame at a time, as "NAME at (x, y, z)"
	static string[] Spawned(int frames)
	{
		// Each Step("") runs one frame; 9 is the length of "appears: ", so "appears: Ball0(Clone)
		// at (90.00, 1.00, -10.00) turned (0.00, 0.00, 0.00)" yields "Ball0(Clone) at (90.00,
		// 1.00, -10.00)".
		return Enumerable.Range(0, frames).SelectMany(frame => Program.Step("").Split('\n'))
			.Where(line => line.StartsWith("appears: ")).Select(line => line.Substring(9, line.IndexOf(" turned") - 9)).ToArray();
	}

	// every label is drawn whole on the screen
	static void AssertOnScreen()
	{
		foreach (var position in GUI.positions)
			Assert.True(position.x >= 0 && position.x + position.width <= Screen.width, position.ToString());
	}

	static void AssertRoom(string trigger, Vector3 cameraPos, string hint, string clip)
	{
		Program.Step("touch " + trigger);
		var camera = GameObject.Find("Main Camera");
		Assert.Equal(cameraPos, camera.transform.position);
		Assert.Contains(hint, GUI.labels);
		AssertOnScreen();
		Assert.Equal(clip, camera.GetComponent<AudioSource>().clip.name);
		Assert.True(camera.GetComponent<AudioSource>().isPlaying);
		// Destroyed objects leave Engine.objects at the end of the frame, so a trigger that
		// removes itself is gone by the time Step returns.
		Assert.Null(GameObject.Find(trigger));
	}

	[Fact]
	public void TheFirstKeyLetsThePlayerMoveAndTurnsTheCameraDown()
	{
		// Built again to undo the constructor's space, so the camera is seen before any key.
		Level.Build();
		var camera = Get<CameraMovement>("Main Camera");
		Program.Step("10");
		Assert.Equal(camera.startingPoint, camera.transform.position);
		Assert.Equal(Vector3.zero, camera.transform.eulerAngles);
		Assert.Empty(GUI.labels);
		Program.Step("d");
		// After any key the camera is expected to look straight down, 90 about x, and the player
		// to be free but not yet moved.
		Assert.Equal(new Vector3(90, 0, 0), camera.transform.eulerAngles);
		Assert.True(Get<BasicPlayer>("Player").canMove);
		Assert.Equal(new Vector3(0, 1, 0), GameObject.Find("Player").transform.position);
	}

	[Theory]
	[InlineData("w", 0)]
	[InlineData("right", 90)]
	[InlineData("s", 180)]
	[InlineData("left", 270)]
	[InlineData("w d", 45)]
	[InlineData("right down", 135)]
	[InlineData("s a", 225)]
	[InlineData("a up", 315)]
	public void KeysTurnThePlayerAndPushItThatWayWhileTheTimerCounts(string keys, float heading)
	{
		var player = Get<BasicPlayer>("Player");
		var from = player.transform.position;
		// Ten frames of 0.02 s give the timer's 0.2; the push is along the player's local x, which
		// TransformDirection turns to (cos, 0, -sin) of the heading, so 90 goes toward -z.
		Program.Step(keys + " 10");
		Assert.Equal(heading, player.transform.eulerAngles.y);
		float dx = player.transform.position.x - from.x, dz = player.transform.position.z - from.z;
		double length = Math.Sqrt(dx * dx + dz * dz), angle = heading * Math.PI / 180;
		Assert.Equal(Math.Cos(angle), dx / length, 3);
		Assert.Equal(-Math.Sin(angle), dz / length, 3);
		Assert.Equal(0.2f, player.timer, 3);
		Assert.Equal(player.timer.ToString(), GUI.labels[0]);
	}

	[Theory]
	[InlineData("a d")]
	[InlineData("up down")]
	[InlineData("")]
	public void OppositeKeysOrNoKeyStopThePlayer(string keys)
	{
		var player = GameObject.Find("Player").transform;
		Program.Step("w 10");
		// One frame with these keys comes first, so the stop has taken effect before the position
		// is recorded.
		Program.Step(keys);
		var at = player.position;
		Program.Step(keys + " 10");
		Assert.Equal(at, player.position);
	}

	[Fact]
	public void EscapeQuitsTheGame()
	{
		var output = new StringWriter();
		Console.SetOut(output);
		// Main reads lines until quit; escape sets it in the first step, so the second line is
		// never read and the trigger stays.
		Console.SetIn(new StringReader("escape\ntouch Room02_Trigger\n"));
		Program.Main();
		Assert.EndsWith("quit" + Environment.NewLine, output.ToString());
		Assert.NotNull(GameObject.Find("Room02_Trigger"));
	}

	[Fact]
	public void Room2MovesTheCameraShowsTheHintStartsTheBlocksAndPlays()
	{
		AssertRoom("Room02_Trigger", new Vector3(20, 30, 0), "otherSide", "whatNow1");
		Assert.True(Get<BlockSpawner>("BlockSpawner").activated);
	}

	[Fact]
	public void TheHintHidesAfterGuiShowTime()
	{
		// 245 frames reach 4.9 s and 10 more reach 5.1 s, so the hint must hide between the two.
		Program.Step("touch Room02_Trigger 245");
		Assert.Contains("otherSide", GUI.labels);
		Program.Step("10");
		Assert.DoesNotContain("otherSide", GUI.labels);
	}

	[Theory]
	[InlineData(30, 30)]
	[InlineData(100, 60)]
	[InlineData(-100, 20)]
	public void InRoom2TheCameraFollowsThePlayerWithinItsLimits(float playerX, float cameraX)
	{
		Program.Step("touch Room02_Trigger");
		GameObject.Find("Player").transform.position = new Vector3(playerX, 1, 0);
		Program.Step("");
		Assert.Equal(cameraX, GameObject.Find("Main Camera").transform.position.x);
	}

	[Fact]
	public void ABlockComesAtOnceThenEverySpawnTimeRollsSinksAndIsGone()
	{
		Program.Step("touch Room02_Trigger");
		// The first block is spawned in the touch's own frame; it rolls from x 25 and is gone
		// within 0.6 s.
		var block = GameObject.Find("Block1(Clone)").transform;
		Assert.Contains("gone: Block1(Clone)", Program.Step("30"));
		Assert.InRange(block.position.x, 45, 52);
		Assert.True(block.position.y < -4);
		// No block in the next 68 frames and one in the 4 after: the next spawn comes about 2 s
		// after the first.
		Assert.Empty(Spawned(68));
		Assert.Single(Spawned(4));
	}

	[Fact]
	public void BlocksGoRoundTheSpawnOrderAndTheObstaclesWrapping()
	{
		Program.Step("touch Room02_Trigger");
		// 310 frames hold three spawns after the first, which came in the touch step and is not
		// counted.
		Assert.Equal(new[] { "Block2(Clone) at (25.00, 1.00, -5.00)", "Block1(Clone) at (25.00, 1.00, -5.00)", "Block2(Clone) at (25.00, 1.00, 5.00)" }, Spawned(310));
	}

	[Fact]
	public void Room3MovesTheCameraShowsTheHintStartsTheBallsStopsTheBlocksAndPlays()
	{
		Program.Step("touch Room02_Trigger");
		AssertRoom("Room03_Trigger", new Vector3(80, 30, 0), "catchBalls", "whatNow2");
		Assert.True(Get<BallSpawner>("Room03_Floor").spawning);
		Assert.False(Get<BlockSpawner>("BlockSpawner").activated);
	}

	[Fact]
	public void FiveGoodBallsCaughtClearTheBallsAndSlideTheDoorOpen()
	{
		var spawner = Get<BallSpawner>("Room03_Floor");
		var door = spawner.theDoor.transform;
		var shut = door.position.x;
		// 102 frames, 2.04 s, are enough for the first GoodBall to appear.
		Program.Step("touch Room03_Trigger 102");
		var ball = GameObject.Find("GoodBall(Clone)").transform;
		var from = ball.position;
		Program.Step("");
		Assert.NotEqual(from, ball.position);
		int caught = 0;
		// Catches each GoodBall as it appears, stepping a frame each loop, with a cap of 1200
		// frames; the door must stay shut until the fifth.
		for (int frame = 0; caught < 5 && frame < 1200; frame++, Program.Step(""))
			if (GameObject.Find("GoodBall(Clone)") != null)
			{
				Assert.Equal(shut, door.position.x);
				Program.Step("touch GoodBall(Clone)");
				Assert.Equal(++caught, spawner.ballsCollected);
			}
		Assert.Equal(5, caught);
		Program.Step("30");
		Assert.Empty(GameObject.FindGameObjectsWithTag("Ball"));
		Assert.False(spawner.spawning);
		Assert.InRange(door.position.x - shut, 5, 5.3);
		Assert.Equal(0, spawner.ballsCollected);
	}

	[Fact]
	public void BallsGoRoundTheirPlacesAndTypesWrapping()
	{
		Program.Step("touch Room03_Trigger");
		Assert.Equal(new[] { "GoodBall(Clone) at (70.00, 1.00, -10.00)", "Ball0(Clone) at (90.00, 1.00, -10.00)", "GoodBall(Clone) at (90.00, 1.00, -10.00)", "Ball1(Clone) at (70.00, 1.00, -10.00)", "GoodBall(Clone) at (90.00, 1.00, -10.00)" }, Spawned(510));
	}

	[Fact]
	public void APlainBallTouchedIsNotCollected()
	{
		// 205 frames are enough for Ball0, the second spawn, to appear.
		Program.Step("touch Room03_Trigger 205");
		Program.Step("touch Ball0(Clone)");
		Assert.NotNull(GameObject.Find("Ball0(Clone)"));
		Assert.Equal(0, Get<BallSpawner>("Room03_Floor").ballsCollected);
	}

	[Fact]
	public void Room4MovesTheCameraShowsTheHintAndPlays()
	{
		AssertRoom("Room04_Trigger", new Vector3(80, 30, 40), "hammerTime", "whatNow3");
	}

	[Fact]
	public void TheHammerGoesToThePlayerAndSetsTheWallsMoving()
	{
		var wall = GameObject.Find("Wall1").transform;
		var at = wall.position;
		Program.Step("touch Hammer");
		Assert.True(Get<BasicPlayer>("Player").pickedHammerUp);
		Assert.NotEqual(at, wall.position);
		Assert.Null(GameObject.Find("Hammer"));
		// the walls swing to and fro, at most twice distance / speed from where they were
		var movement = Get<WallMovement>("Wall1");
		var swing = 2 * movement.distance / movement.speed;
		for (int i = 0; i < 8; i++)
		{
			Program.Step("50");
			Assert.InRange(wall.position.z - at.z, -swing, swing);
		}
	}

	[Fact]
	public void WithTheHammerEveryButtonPressedOpensTheDoor()
	{
		var door = GameObject.Find("Door04").transform;
		var shut = door.position.z;
		Program.Step("touch Button1");
		Assert.False(Get<Button>("Button1").pressed);
		Program.Step("touch Hammer");
		Program.Step("touch Button1 30");
		Assert.Equal("ButtonPressed", GameObject.Find("Button1").renderer.material.name);
		Assert.Equal(shut, door.position.z);
		// The door moves only after both buttons: 10 to 10.3 along z within 60 frames.
		Program.Step("touch Button2 60");
		Assert.InRange(door.position.z - shut, 10, 10.3);
	}

	[Fact]
	public void Room5StopsThePlayerAndTheTimerAndCongratulates()
	{
		var player = Get<BasicPlayer>("Player");
		Program.Step("touch Room05_Trigger");
		var time = player.timer;
		Program.Step("d 10");
		Assert.Equal(time, player.timer);
		Assert.Equal(0, player.transform.eulerAngles.y);
		Assert.Equal(new Vector3(80, 30, 80), GameObject.Find("Main Camera").transform.position);
		// Exactly two labels: the congratulations texture's name and the message with the frozen
		// time.
		Assert.Equal(new[] { "congratulations", "Your time was: " + time + ". Thanks for playing! Press ESC to quit." }, GUI.labels);
		AssertOnScreen();
	}
}
