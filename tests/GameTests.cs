/*
 * Drives the game through Game.run and Game.click and checks the resulting engine state. xUnit
 * builds a new instance per test, so the constructor restarts the game and loads Level1 before
 * each one. All engine state is static, so tests must run one at a time. Expected numbers follow
 * from the stub's fixed 0.02 s frame.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	public GameTests() {
		Game.start();
		level("Level1");
	}

	static GameObject find(string name) => GameObject.Find(name);
	static Transform player => find("Player").transform;
	static PlayerScript script => player.GetComponent<PlayerScript>();

	static void level(string name) {
		Application.LoadLevel(name);
		// The first frame builds the level at its end, and the second calls Start and then Update
		// and OnGUI on the new scripts.
		Game.run(2);
	}

	/// <summary>
	/// Vectors count as equal within 0.05 units.
	/// </summary>
	static void near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 0.05f);

	[Theory, InlineData("MainMenu", 345, "Level1"), InlineData("YouWin", 400, "Level1"), InlineData("GameOver", 355, "MainMenu"), InlineData("MainMenu", 425, "quit"), InlineData("GameOver", 425, "quit")]
	public void MenuButtonsOpenTheirLevelOrQuit(string menu, float y, string opened) {
		level(menu);
		Game.click(400, y);
		Assert.Equal(opened, Application.quitRequested ? "quit" : Application.loadedLevelName);
	}

	[Fact]
	public void ClickedObjectsRetryAndQuit() {
		level("YouWin");
		Game.click("TryAgain");
		Assert.Equal("Level1", Application.loadedLevelName);
		level("YouWin");
		Game.click("Quit");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void ArrowsWalkAlongTheFacingAndTurn() {
		var animator = player.GetComponent<Animator>();
		// 1.2 units in 10 frames is 0.12 per frame, 6 units per second.
		Game.run(10, KeyCode.UpArrow);
		near(new Vector3(0, 0, 1.2f), player.position);
		Assert.True(animator.GetBool("isMoving"));
		Game.run(18, KeyCode.RightArrow);
		Assert.False(animator.GetBool("isMoving"));
		Game.run(5, KeyCode.DownArrow);
		// Five more frames at 0.12 move 0.6 backward along x, so the right turn left the player
		// facing +x.
		near(new Vector3(-0.6f, 0, 1.2f), player.position);
		Game.run(18, KeyCode.LeftArrow);
		near(Vector3.forward, player.forward);
	}

	[Fact]
	public void HudShowsClothesTimeAndOpeningMessage() {
		Assert.Equal(new[] { "Clothes :  0/5", "Time:  0", "Pick up your clothes and get out!!" }, GUI.boxes);
		// Together with the constructor's two frames that is 262 frames, 5.24 s, shown as 5, and
		// by then the opening message is gone.
		Game.run(260);
		Assert.Equal(new[] { "Clothes :  0/5", "Time:  5" }, GUI.boxes);
		level("Level1");
		Assert.Equal("Time:  0", GUI.boxes[1]);
	}

	[Fact]
	public void ClothesAreTakenCountedAndSound() {
		// 15 frames reach z 1.8, within the 1.0 summed radius of Clothes0 at z 2.
		Game.run(15, KeyCode.UpArrow);
		Assert.Null(find("Clothes0"));
		Assert.Equal("Clothes :  1/5", GUI.boxes[0]);
		Assert.True(player.GetComponent<AudioSource>().isPlaying);
	}

	[Theory, InlineData(25, "YouWin"), InlineData(15, "Level1")]
	public void MainDoorWinsOnlyWithClothes(int towardClothes, string reached) {
		// 25 frames up reach z 3 and take Clothes0 and Clothes1, and the walk down passes the
		// other three before MainDoor at -5. With 15 frames only Clothes0 is taken first, so the
		// door is reached with four.
		Game.run(towardClothes, KeyCode.UpArrow);
		Game.run(towardClothes + 45, KeyCode.DownArrow);
		Assert.Equal(reached, Application.loadedLevelName);
	}

	[Theory, InlineData("Bed"), InlineData("Shower"), InlineData("Wardrobe")]
	public void LettingGoOfEHidesAndPressingItComesOut(string cover) {
		// Child 0 is the Model under the player.
		var model = player.GetChild(0).renderer.material;
		Game.run(60);
		player.position = find(cover).transform.position;
		Game.run(1, KeyCode.E);
		Game.run(2);
		Assert.True(script.invisible);
		Assert.InRange(model.color.a, 0.9f, 1);
		Game.run(50);
		// After 50 more frames the model is fully transparent.
		Assert.Equal(0, model.color.a);
		Game.run(1, KeyCode.E);
		Game.run(1);
		Assert.False(script.invisible);
	}

	[Fact]
	public void HusbandPatrolsThenChasesAndCatches() {
		near(find("Waypoint0").transform.position, find("Husband").GetComponent<NavMeshAgent>().destination);
		// Walking up brings the player toward the Office area around the husband at z 14.
		Game.run(120, KeyCode.UpArrow);
		Game.run(100);
		Assert.Equal("GameOver", Application.loadedLevelName);
	}

	[Theory, InlineData("in front", true), InlineData("hidden", false), InlineData("behind", false), InlineData("behind the wardrobe", false)]
	public void HusbandChasesOnlyWhatItSees(string where, bool chased) {
		var husband = find("Husband").transform;
		// "behind" is 3 units back and 1.2 to the right of the husband; the other cases are 3
		// units ahead.
		player.position = husband.position + (where == "behind" ? husband.right * 1.2f - husband.forward * 3 : husband.forward * 3);
		script.invisible = where == "hidden";
		// The wardrobe, 2 units ahead, is nearer than the player, so Physics.Raycast reports it
		// first.
		if (where == "behind the wardrobe") find("Wardrobe").transform.position = husband.position + husband.forward * 2;
		Game.run(1);
		// A chase shows as the agent's destination sitting on the player.
		Assert.Equal(chased, Vector3.Distance(player.position, husband.GetComponent<NavMeshAgent>().destination) < 0.01f);
	}

	[Fact]
	public void GuardPatrolsInOrderAndStepsTowardThePlayer() {
		var guard = find("Guard").transform;
		Game.run(20);
		// After 20 frames (0.4 s) the guard is still at its first post while the 0.5 s pause runs.
		near(new Vector3(-9, 0, -4), guard.position);
		Game.run(30);
		near(Vector3.right, guard.up);
		Game.run(70);
		near(-Vector3.right, guard.up);
		player.position = guard.position + guard.up * 5;
		Game.run(1);
		// One frame moves the guard 0.15 of the 5 units toward the player.
		near(player.position - guard.up * 4.85f, guard.position);
	}

	[Fact]
	public void PlayerContainerWalksToItsDestination() {
		// The cat's 6 units to the lamp at the stub's 0.07 per frame take about 86 frames, fewer
		// than 100.
		Game.run(100);
		near(find("Lamp").transform.position, find("Cat").transform.position);
	}

	[Fact]
	public void CameraFollowsThePlayer() {
		Game.run(40, KeyCode.UpArrow);
		Game.run(300);
		near(player.position + Vector3.up * 10, find("Camera").transform.position);
	}

	[Fact]
	public void MoveLookMovesTurnsAndSpins() {
		var box = find("Box").transform;
		Game.run(20, KeyCode.A, KeyCode.S);
		near(new Vector3(-1, 0, -1).normalized, box.forward);
		Game.run(20, KeyCode.D, KeyCode.W);
		near(new Vector3(6, 0, -6), box.position);
		// The K key turns the box at least 10 degrees off the diagonal in a single frame.
		Game.run(1, KeyCode.D, KeyCode.W, KeyCode.K);
		Assert.True(Vector3.Angle(new Vector3(1, 0, 1), box.forward) > 10);
	}

	[Fact]
	public void LampRisesAndFallsBetween2And3_5() {
		var light = find("Lamp").GetComponent<Light>();
		float low = 9, high = 0;
		for (int i = 0; i < 300; i++) {
			Game.run(1);
			low = Math.Min(low, light.intensity);
			high = Math.Max(high, light.intensity);
		}
		Assert.InRange(low, 1.97f, 2);
		Assert.InRange(high, 3.47f, 3.5f);
	}

	[Theory, InlineData(-0.9f, 1), InlineData(0.9f, -1)]
	public void DoorSwingsAwayFromThePlayer(float side, float turn) {
		// 0.9 units is inside the summed Collider2D radii of 1.0, so the door is entered from that
		// side.
		player.position = find("Door").transform.position + Vector3.right * side;
		Game.run(1);
		near(Vector3.up * turn, find("Hinge").transform.right);
	}

	[Fact]
	public void WaypointsLinkBackAndDrawTheirLinks() {
		var console = Console.Out;
		var drawn = new StringWriter();
		// Console output is captured to read the gizmo lines and restored before asserting.
		Console.SetOut(drawn);
		find("Waypoint1").SendMessage("OnDrawGizmos");
		Console.SetOut(console);
		// Waypoint1 draws a line back to Waypoint0, though level1 gave it only a null neighbour.
		Assert.Equal("gizmo: cube (2.0, 0.0, 14.0) size (0.5, 0.5, 0.5)\ngizmo: line (2.0, 0.0, 14.0) (-2.0, 0.0, 14.0)\n", drawn.ToString());
	}
}
