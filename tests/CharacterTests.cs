using UnityEngine;
using Xunit;

// Job 2 and the drop targets that it rests on; the rides of jobs 28 to 30.
public class CharacterTests : Room {
	readonly characterClass character;
	readonly SpriteRenderer rend;
	readonly Sprite sitting = new Sprite();

	public CharacterTests() {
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
		Move(-3, -1);
		Assert.Equal(new Vector3(-3, -1), Position(character));
		Assert.Equal(120, rend.sortingOrder);
		Move(0, -1);
		Up();
		Assert.Same(chair.transform, character.transform.parent);
	}

	[Theory]
	[InlineData("floorGroup", 40, 0, "floorGroup", false, 30, 2.9f)]
	[InlineData("floorGroupTop", 80, 0, "floorGroupTop", false, 81, 2.9f)]
	[InlineData("platform", 40, 0, "characterGroup", false, 102, -2)]
	[InlineData("slide", 40, 0, null, true, 30, 2)]
	[InlineData("chair", 40, 0, "chair", true, 41, 2.9f)]
	[InlineData("salvagente", 40, 2, null, true, 41, 2.9f)]
	[InlineData("rocketMachine", 40, 0, "rocketMachine", true, 30, 3.21f)]
	[InlineData("mriMachine", 40, 1, "mriMachine", true, 30, -0.88f)]
	[InlineData("radioMachine", 40, 1, "radioMachine", true, 30, 2.85f)]
	[InlineData("chairPlank", 40, 0, "chairPlank", true, 30, 3)]
	[InlineData("altalenaSit", 40, 0, "altalenaSit", true, 41, 3)]
	[InlineData("walker", 40, 1, "walker", false, 4, 3.21f)]
	[InlineData("chairMusic", 40, 0, null, true, 30, 2.9f)]
	[InlineData("fridgeDoor", 40, 0, "characterGroup", false, 50, -2)]
	[InlineData("chair", 40, 1, "characterGroup", false, 50, -2)]
	[InlineData("bin", 40, 0, "GameGroup", false, 120, 3)]
	public void EachDropTargetSetsParentSpriteOrderAndTween(string name, int order, int children, string parent, bool sits, int sortingOrder, float y) {
		GameObject target = Make(name, 0, 2, order, null, 2, 2);
		target.AddComponent<AudioSource>();
		for (int i = 0; i < children; i++)
			Make("seat" + i, 0, 2, 5, target);
		Host.Frame(0.02f);
		DropAt(0, 2);
		Assert.Equal(parent, character.transform.parent?.name);
		Assert.Equal(sits, rend.sprite == sitting);
		Assert.Equal(sortingOrder, rend.sortingOrder);
		Wait(3);
		Assert.Equal(y, Position(character).y, 2);
	}

	[Fact]
	public void SlideEndsStandingAndSalvagenteRaisesItsFront() {
		GameObject slide = Make("slide", 0, 2, 40, null, 2, 2);
		DropAt(0, 2);
		Wait(3);
		Assert.NotEqual(sitting, rend.sprite);
		Assert.Equal(40, rend.sortingOrder);
		GameObject ring = Make("salvagente", 4, 2, 40, null, 2, 2);
		Make("back", 4, 2, 5, ring);
		Make("front", 4, 2, 5, ring);
		DropAt(4, 2);
		Assert.Equal(42, ring.transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder);
	}

	[Fact]
	public void MetalDetectorShowsWhetherTheCharacterCarriesDanger() {
		GameObject detector = Make("metalDetector", 0, 2, 40, null, 2, 2);
		AudioSource[] sounds = { detector.GetComponent<AudioSource>(), detector.AddComponent<AudioSource>() };
		GameObject safe = Make("safe", 0, 2, 5, detector), alarm = Make("alarm", 0, 2, 5, detector);
		DropAt(0, 2);
		Assert.True(safe.activeSelf && !alarm.activeSelf && sounds[1].isPlaying);
		Make("danger", -6, -2, 5, character.gameObject);
		DropAt(0, 2.5f);
		Assert.True(!safe.activeSelf && alarm.activeSelf && sounds[0].isPlaying);
	}

	[Fact]
	public void ChairMusicPlaysEachOfItsSounds() {
		GameObject chair = Make("chairMusic", 0, 2, 40, null, 2, 2);
		AudioSource[] sounds = { chair.GetComponent<AudioSource>(), chair.AddComponent<AudioSource>() };
		bool[] played = new bool[2];
		for (int i = 0; i < 40; i++) {
			DropAt(0, 2);
			played[0] |= sounds[0].isPlaying;
			played[1] |= sounds[1].isPlaying;
		}
		Assert.Equal(new[] { true, true }, played);
	}

	[Fact]
	public void LeftWhereNothingIsItStays() {
		DropAt(3, 3);
		Assert.Equal(new Vector3(3, 4), Position(character));
		Assert.Same(gameGroup.transform, character.transform.parent);
	}
}
