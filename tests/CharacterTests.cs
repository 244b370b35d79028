/*
 * Drops a character built by Room.Character onto named sprites. Each test checks which parent the
 * character takes, whether it shows its sitting sprite, the sorting orders of it and its target,
 * and where its tween leaves it. Each step of a drag is one frame, and the drop resolves on
 * release. Make already gives every target one AudioSource, so a test that adds another gives the
 * target a second sound. The x-ray, MRI, seesaw and swing are wired by hand with the fields and
 * children they read.
 */
using UnityEngine;
using Xunit;

// A character dragged onto the drop targets, and the rides that it sits on.
public class CharacterTests : Room {
	readonly characterClass character;
	readonly SpriteRenderer rend;
	/// <summary>
	/// A sprite of its own, so comparing the renderer's sprite with it tells whether the character
	/// sits.
	/// </summary>
	readonly Sprite sitting = new Sprite();

	public CharacterTests() {
		// The character is 2 high at y -2, so its bottom and its platform are both at y -3.
		character = Character(-6, -2);
		character.sittingSprite = sitting;
		rend = character.GetComponent<SpriteRenderer>();
	}

	// The character's bottom centre lands at x, y.
	void DropAt(float x, float y) { Drag(Position(character).x, Position(character).y, x, y + 1); }

	[Fact]
	public void DraggedOntoAChairOnTheFloorItSitsThere() {
		GameObject chair = Make("chair", 0, -2, 40, floor);
		Down(-6, -2);
		// While dragged, the character follows the finger and is raised to order 120.
		Move(-3, -1);
		Assert.Equal(new Vector3(-3, -1), Position(character));
		Assert.Equal(120, rend.sortingOrder);
		// Released at (0, -1), the character spans y -2 to 0 and overlaps the chair, which spans
		// -2.5 to -1.5 under the floor.
		Move(0, -1);
		Up();
		Assert.Same(chair.transform, character.transform.parent);
	}

	[Theory]
	[InlineData("floorGroup", 40, 0, "floorGroup", false, 30, 2.9f, 40)]
	[InlineData("floorGroupTop", 80, 0, "floorGroupTop", false, 81, 2.9f, 80)]
	[InlineData("platform", 40, 0, "characterGroup", false, 102, -2, 40)]
	[InlineData("slide", 40, 0, null, true, 30, 1.5f, 40)]
	[InlineData("chair", 40, 0, "chair", true, 41, 2.9f, 40)]
	[InlineData("salvagente", 40, 2, null, true, 41, 2.9f, 40)]
	[InlineData("rocketMachine", 40, 0, "rocketMachine", true, 30, 2.71f, 31)]
	[InlineData("mriMachine", 40, 1, "mriMachine", true, 30, -1.38f, 31)]
	[InlineData("radioMachine", 40, 1, "radioMachine", true, 30, 2.35f, 31)]
	[InlineData("chairPlank", 40, 0, "chairPlank", true, 30, 2.5f, 40)]
	[InlineData("altalenaSit", 40, 0, "altalenaSit", true, 41, 3, 40)]
	[InlineData("walker", 40, 1, "walker", false, 4, 2.71f, 40)]
	[InlineData("chairMusic", 40, 0, null, true, 30, 2.9f, 40)]
	[InlineData("fridgeDoor", 40, 0, "characterGroup", false, 50, -2, 40)]
	[InlineData("chair", 40, 1, "characterGroup", false, 50, -2, 40)]
	[InlineData("bin", 40, 0, "GameGroup", false, 120, 3, 40)]
	public void EachDropTargetSetsParentSpriteOrderAndTween(string name, int order, int children, string parent, bool sits, int sortingOrder, float y, int orderAfter) {
		// Every target is 2 by 2 and centred at (0.5, 1.5), so it spans x -0.5 to 1.5 and y 0.5 to
		// 2.5, and the drop at (0, 2) lands inside it.
		GameObject target = Make(name, 0.5f, 1.5f, order, null, 2, 2);
		// This is the target's second AudioSource, after the one Make adds.
		target.AddComponent<AudioSource>();
		// The salvagente row needs two seat children. A chair with one child is expected to refuse
		// the character, which then goes back to characterGroup.
		for (int i = 0; i < children; i++)
			Make("seat" + i, 0, 2, 5, target);
		Host.Frame(0.02f);
		// For example, in the rocketMachine row the character takes the machine as parent, sits,
		// drops to order 30, and the machine goes from 40 to 31. Three seconds later the
		// character's centre is at y 2.71.
		DropAt(0, 2);
		// ?.name yields null when the character has no parent, which the slide, salvagente and
		// chairMusic rows expect.
		Assert.Equal(parent, character.transform.parent?.name);
		Assert.Equal(sits, rend.sprite == sitting);
		Assert.Equal(sortingOrder, rend.sortingOrder);
		Assert.Equal(orderAfter, target.GetComponent<SpriteRenderer>().sortingOrder);
		Wait(3);
		// In the rows with y -2, the character went back to where it started at (-6, -2).
		Assert.Equal(y, Position(character).y, 2);
	}

	[Fact]
	public void SlideEndsStandingAndSalvagenteRaisesItsFront() {
		GameObject slide = Make("slide", 0, 2, 40, null, 2, 2);
		DropAt(0, 2);
		// When the slide's tween ends, the character is expected to stand again at order 40.
		Wait(3);
		Assert.NotEqual(sitting, rend.sprite);
		Assert.Equal(40, rend.sortingOrder);
		GameObject ring = Make("salvagente", 4, 2, 40, null, 2, 2);
		Make("back", 4, 2, 5, ring);
		Make("front", 4, 2, 5, ring);
		DropAt(4, 2);
		// Child 1 is "front". It is raised to 42, one above the seated character's 41 from the
		// salvagente row.
		Assert.Equal(42, ring.transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder);
	}

	[Fact]
	public void MetalDetectorShowsWhetherTheCharacterCarriesDanger() {
		GameObject detector = Make("metalDetector", 0, 2, 40, null, 2, 2);
		// Make gave the detector sounds[0], and sounds[1] is added here.
		AudioSource[] sounds = { detector.GetComponent<AudioSource>(), detector.AddComponent<AudioSource>() };
		GameObject safe = Make("safe", 0, 2, 5, detector), alarm = Make("alarm", 0, 2, 5, detector);
		safe.SetActive(false);
		DropAt(0, 2);
		// Without a "danger" child, the drop shows "safe", hides "alarm" and plays the second
		// sound.
		Assert.True(safe.activeSelf && !alarm.activeSelf && sounds[1].isPlaying);
		// Giving the character a child named "danger" flips both children and plays the first
		// sound on the next drop.
		Make("danger", -6, -2, 5, character.gameObject);
		DropAt(0, 2.5f);
		Assert.True(!safe.activeSelf && alarm.activeSelf && sounds[0].isPlaying);
	}

	[Fact]
	public void ChairMusicPlaysEachOfItsSounds() {
		GameObject chair = Make("chairMusic", 0, 2, 40, null, 2, 2);
		AudioSource[] sounds = { chair.GetComponent<AudioSource>(), chair.AddComponent<AudioSource>() };
		bool[] played = new bool[2];
		// Forty drops give each sound a chance to be chosen. The test only asks that each plays at
		// least once.
		for (int i = 0; i < 40; i++) {
			DropAt(0, 2);
			played[0] |= sounds[0].isPlaying;
			played[1] |= sounds[1].isPlaying;
		}
		Assert.Equal(new[] { true, true }, played);
	}

	[Fact]
	public void LeftWhereNothingIsItStays() {
		// With nothing under (3, 3), the character keeps its centre at (3, 4) and moves from
		// characterGroup to GameGroup.
		DropAt(3, 3);
		Assert.Equal(new Vector3(3, 4), Position(character));
		Assert.Same(gameGroup.transform, character.transform.parent);
	}

	[Fact]
	public void XrayShowsThePositionsRadiographyWhichSpawnsItsCopy() {
		radioMachineClass machine = Add<radioMachineClass>("radioMachine", 0, 2, 40, null, 2, 2);
		Make("frame", 0, 2, 5, machine.gameObject);
		// The screen starts at the origin with no parent, so the radiography's local y of 2 is
		// also its world y.
		machine.screenTarget = new GameObject("screen");
		spawnOnTouchClass radiography = Add<spawnOnTouchClass>("radiography", 5, 2, 60, machine.screenTarget);
		radiography.gameObject.AddComponent<AudioSource>();
		machine.possibleSprites = new[] { new Sprite(), new Sprite(), new Sprite() };
		machine.smallerSprites = new[] { new Sprite(), new Sprite(), new Sprite() };
		radioMovingClass up = Add<radioMovingClass>("up", -5, 4), down = Add<radioMovingClass>("down", -5, 2);
		up.radioMachineScript = down.radioMachineScript = machine;
		up.direction = 1;
		down.direction = -1;
		// One tap on "up" moves the screen to local y 1.34 within half a second and hides the
		// radiography.
		Tap(-5, 4);
		Wait(0.5f);
		Assert.Equal(1.34f, machine.screenTarget.transform.localPosition.y, 3);
		Assert.False(radiography.gameObject.activeSelf);
		DropAt(0, 2);
		Host.Frame(0.02f);
		// A drop on the machine shows the sprite for the screen's current stop, index 1 of
		// possibleSprites.
		Assert.Same(machine.possibleSprites[1], radiography.GetComponent<SpriteRenderer>().sprite);
		// The radiography now sits at world y 1.34 + 2 = 3.34. Tapping it spawns a copy showing
		// smallerSprites[1].
		Tap(5, 3.34f);
		Assert.Same(machine.smallerSprites[1], GameObject.Find("New Game Object").GetComponent<SpriteRenderer>().sprite);
		// Each array lists tap heights and then the expected screen y. Three taps on "up" (y 4)
		// give 2.62, then five on "down" (y 2) bring the screen back to 0.
		foreach (float[] taps in new[] { new float[] { 4, 4, 4, 2.62f }, new float[] { 2, 2, 2, 2, 2, 0 } }) {
			for (int i = 0; i < taps.Length - 1; i++)
				Tap(-5, taps[i]);
			Wait(0.5f);
			Assert.Equal(taps[^1], machine.screenTarget.transform.localPosition.y, 3);
		}
	}

	[Fact]
	public void MriScansTheCharacterThenLetsItGo() {
		GameObject mri = Make("mriMachine", 0, 2, 40, null, 3, 3);
		GameObject lights = new GameObject("lights");
		// The MRI reads its lamps from the child named "lights", seven of them.
		lights.transform.parent = mri.transform;
		GameObject[] lamps = new GameObject[7];
		for (int i = 0; i < 7; i++)
			lamps[i] = Make("lamp" + i, 0, 5, 5, lights);
		mri.AddComponent<mriAnimClass>();
		AudioSource sound = mri.GetComponent<AudioSource>();
		DropAt(0, 2);
		// While the MRI scans, the character's collider is off, so it can't be picked up.
		Assert.False(character.GetComponent<BoxCollider2D>().enabled);
		Wait(2);
		// After two seconds the looping sound plays and the lamps are lit up to index 2.
		Assert.True(sound.isPlaying && sound.loop && lamps[2].activeSelf && !lamps[3].activeSelf);
		Wait(5);
		Assert.True(!sound.isPlaying && lamps[6].activeSelf);
		// The scan ends with the character's centre at y -1.4.
		Assert.Equal(-1.4f, Position(character).y, 3);
		// The drag starts on the character where the scan left it and releases it at (4, -1), over
		// the floor.
		Drag(0.53f, -1.4f, 4, -1);
		Wait(1);
		Assert.Same(floor.transform, character.transform.parent);
		Assert.Equal(4, Position(character).x, 3);
	}

	[Fact]
	public void SeesawRocksOnlyWhileBothSeatsHoldSomeone() {
		seesawClass seesaw = Add<seesawClass>("seesaw", 0, 2, 30, null, 6, 1);
		Make("chairPlank", -2, 2, 40, seesaw.gameObject);
		Make("chairPlank", 2, 2, 40, seesaw.gameObject);
		// With one rider on the left plank, the seesaw stays level and silent.
		DropAt(-2, 2);
		Wait(0.5f);
		Assert.Equal(0, seesaw.transform.rotation.z);
		Assert.False(seesaw.GetComponent<AudioSource>().isPlaying);
		Character(4, -2);
		// Dragging the second character's centre to (2, 3) puts its bottom at y 2 on the right
		// plank.
		Drag(4, -2, 2, 3);
		Wait(0.5f);
		Assert.NotEqual(0, seesaw.transform.rotation.z);
		Assert.True(seesaw.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void SwingSwaysWhileSomeoneSits() {
		GameObject swing = new GameObject("swing");
		// The seat is a child of "swing", and it is the parent's rotation that is checked.
		Add<altalenaClass>("altalenaSit", 0, 2, 40, swing);
		Wait(0.5f);
		Assert.Equal(0, swing.transform.rotation.z);
		DropAt(0, 2);
		Wait(0.5f);
		Assert.NotEqual(0, swing.transform.rotation.z);
	}
}
