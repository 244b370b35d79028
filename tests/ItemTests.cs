/*
 * Drags items onto named targets and checks where each ends: its parent, its y after the landing
 * tween, its sorting order, or its return to where it was picked up. Spawners and the juice pourer
 * create the dragged object on touch, so tests look it up by name afterwards. The face target
 * plays Room's eating sound, and an eaten item is gone a second later. The belt, bag machine and
 * plate tests wire script fields by hand and step frames to watch timed changes.
 */
using UnityEngine;
using Xunit;

// Items dragged, spawned, poured, and the machines that take them.
public class ItemTests : Room {
	/// <summary>
	/// Two separate sprites, so the spawned item's sprite shows which one was passed.
	/// </summary>
	readonly Sprite item = new Sprite(), potato = new Sprite();
	readonly AudioClip clip = new AudioClip();

	// A spawner at x, y whose second sound is the item's.
	spawnOnTouchClass Spawner(string name, float x, float y) {
		spawnOnTouchClass spawner = Add<spawnOnTouchClass>(name, x, y, 20, gameGroup);
		spawner.gameObject.AddComponent<AudioSource>().clip = clip;
		// imageToUse is the spawned item's sprite. additionalSpriteToPass is expected to show only
		// under a createPotato spawner.
		spawner.imageToUse = item;
		spawner.additionalSpriteToPass = potato;
		return spawner;
	}

	/// <summary>
	/// Finds a spawned item by the default name Unity gives a GameObject created without one.
	/// </summary>
	static GameObject Spawned() { return GameObject.Find("New Game Object"); }

	[Fact]
	public void FlowerFedToTheFaceIsEaten() {
		GameObject flower = Add<flowerClass>("flower", 2, -1, 45, gameGroup).gameObject;
		Make("faceBody", 5, 1, 30, null, 2, 2);
		// The release point y 1.5 is inside the 2 by 2 face centred at (5, 1).
		Drag(2, -1, 5, 1.5f);
		Assert.True(eating.isPlaying);
		Wait(1);
		// Unity's Object turns false once destroyed, so this checks that the flower was eaten.
		Assert.False(flower);
	}

	[Theory]
	[InlineData("floorGroup", "GameGroup", 0.9f, 45)]
	[InlineData("leftHand", "arm", 0, 120)]
	[InlineData("bin", "bin", 1, 45)]
	[InlineData("fridgeDoor", "vase", -1, 44)]
	[InlineData("counterBit", "vase", -1, 44)]
	[InlineData("chair", "vase", 1, 120)]
	public void FlowerLandsOnItsTargets(string name, string parent, float y, int order) {
		// The flower starts under "vase" at order 44, and each target sits under "arm".
		flowerClass flower = Add<flowerClass>("flower", 2, -1, 44, new GameObject("vase"));
		Make(name, 0, 0, 30, new GameObject("arm"), 2, 2);
		// For example, in the bin row the flower becomes the bin's child at order 45 and settles
		// at y 1, the top of the 2 by 2 bin centred at 0. Rows with "vase" and y -1 send it back
		// to its start at (2, -1).
		Drag(2, -1, 0, 1);
		Wait(1);
		Assert.Equal(parent, flower.transform.parent.name);
		Assert.Equal(y, Position(flower).y, 2);
		Assert.Equal(order, flower.GetComponent<SpriteRenderer>().sortingOrder);
	}

	[Fact]
	public void DropPassesOverItselfAndUnlistedObjects() {
		flowerClass flower = Add<flowerClass>("bin", 2, 3, 45, gameGroup);
		Make("chair", 0, -2, 60, null, 2, 2);
		// On the chair it would settle at the chair's top, y -1. Landing at -1.6 instead shows it
		// passed over the chair and its own name "bin".
		Drag(2, 3, 0, -1.5f);
		Wait(1);
		Assert.Equal(-1.6f, Position(flower).y, 2);
	}

	[Fact]
	public void SpawnedItemFollowsTheFingerAndLands() {
		Spawner("spawner", 0, 2);
		Down(0, 2);
		GameObject spawned = Spawned();
		Assert.Same(item, spawned.GetComponent<SpriteRenderer>().sprite);
		// The item exists as soon as the finger is down, and it follows the finger.
		Move(3, -1);
		Assert.Equal(new Vector3(3, -1), Position(spawned.transform));
		Up();
		// Released over the floor, it joins GameGroup with its centre at y -1.1 and order 65.
		Wait(1);
		Assert.Same(gameGroup.transform, spawned.transform.parent);
		Assert.Equal(-1.1f, Position(spawned.transform).y, 2);
		Assert.Equal(65, spawned.GetComponent<SpriteRenderer>().sortingOrder);
		Assert.Same(clip, spawned.GetComponent<AudioSource>().clip);
	}

	[Fact]
	public void PotatoLandsInItsCup() {
		Spawner("createPotato", 0, 2);
		GameObject cup = Make("potatoCup", 4, 2, 30);
		// A spawner named createPotato hands over the potato sprite, and on the cup the item
		// becomes the cup's child.
		Drag(0, 2, 4, 2);
		Assert.Same(cup.transform, Spawned().transform.parent);
		Assert.Same(potato, Spawned().GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void PouredJuiceIsDrunkAndGoesBack() {
		// The template waits at (50, 50), out of the finger's way. Its instantiated copy is named
		// "juice(Clone)".
		GameObject prefab = Make("juice", 50, 50);
		prefab.AddComponent<randomObjectClass>();
		Sprite full = new Sprite(), empty = new Sprite();
		prefab.AddComponent<juiceClass>().replaceSprite = empty;
		fillCupClass fill = Add<fillCupClass>("fillCup", 0, 2, 20, gameGroup);
		fill.prefab = prefab;
		fill.newSprite = full;
		Make("faceBody", 5, 1, 30, null, 2, 2);
		// Touching the pourer makes a full cup at the touch point.
		Down(0, 2);
		GameObject cup = GameObject.Find("juice(Clone)");
		Assert.Same(full, cup.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(new Vector3(0, 2), Position(cup.transform));
		Move(5, 1.5f);
		Up();
		// On the face the juice is drunk at once: eating plays and the sprite turns empty.
		Assert.True(eating.isPlaying);
		Assert.Same(empty, cup.GetComponent<SpriteRenderer>().sprite);
		Wait(1);
		// A second later the cup is back where it was poured, at order 120.
		Assert.Equal(new Vector3(0, 2), Position(cup.transform));
		Assert.Equal(120, cup.GetComponent<SpriteRenderer>().sortingOrder);
	}

	[Fact]
	public void SpawnedFoodIsEatenAndItemsGoBackFromOtherTargets() {
		Spawner("spawner", 0, 2);
		Make("fridgeDoor", 4, 2, 30);
		Drag(0, 2, 4, 2.5f);
		Wait(1);
		// The fridge door does not take food, so a second after release the item is back at the
		// spawner.
		Assert.Equal(new Vector3(0, 2), Position(Spawned().transform));
		Make("faceBody", -4, 2, 30);
		Drag(0, 2, -4, 2.5f);
		Assert.True(eating.isPlaying);
		Wait(1);
		// After the face eats it, no object with that default name is left.
		Assert.Null(Spawned());
	}

	[Fact]
	public void BeltCarriesAnItemThroughTheBagMachineAndOffTheEnd() {
		Spawner("spawner", -6, 3);
		Animator belt = Add<Animator>("counterBelt", 0, 0, 20, null, 8, 1);
		// The belt's Animator starts off. Holding the button runs it, and releasing stops it
		// again.
		belt.enabled = false;
		TextMesh weight = new GameObject("weight").AddComponent<TextMesh>();
		beltActivationButtonClass button = Add<beltActivationButtonClass>("button", -6, -3);
		button.belt = belt;
		button.weight = weight;
		Sprite bag = new Sprite();
		bagMachineClass machine = Add<bagMachineClass>("bagMachine", 2, 0, 30, null, 2, 2);
		machine.bagSprite = bag;
		GameObject text = new GameObject("text");
		text.AddComponent<TextMesh>();
		text.transform.parent = machine.transform;
		Drag(-6, 3, -3, 1);
		GameObject spawned = Spawned();
		// Released over the belt, the item becomes the belt's child so it rides along.
		Assert.Same(belt.transform, spawned.transform.parent);
		// Two more belt children, 0.9 apart in x, show that everything on the belt moves by the
		// same amount.
		GameObject second = Make("second", -3.9f, 1, 20, belt.gameObject), third = Make("third", -4.8f, 1, 20, belt.gameObject);
		Wait(0.5f);
		// The weight turns red at 200 or more and green below that.
		Assert.Equal(int.Parse(weight.text) >= 200 ? new Color(1, 0, 0) : new Color(0, 1, 0), weight.color);
		Down(-6, -3);
		// After two seconds held, the item has reached the bag machine, taken the bag sprite, and
		// set off its sound and text.
		Wait(2);
		Assert.Same(bag, spawned.GetComponent<SpriteRenderer>().sprite);
		Assert.True(machine.GetComponent<AudioSource>().isPlaying && text.activeSelf);
		Assert.Equal(0.9f, Position(second.transform).x - Position(third.transform).x, 3);
		Wait(1);
		Assert.False(spawned);
		// A second later the item is gone and the weight text is cleared.
		Assert.Equal("", weight.text);
		Up();
		Assert.False(belt.enabled);
	}

	[Fact]
	public void PlateTurnsRedUnderAnItem() {
		Spawner("spawner", -6, 3);
		Sprite red = new Sprite();
		counterXClass plate = Add<counterXClass>("counterBit", 0, 0, 20, null, 2, 2);
		plate.redSprite = red;
		SpriteRenderer plateRend = plate.GetComponent<SpriteRenderer>();
		Sprite normal = plateRend.sprite;
		// The item comes to rest on the 2 by 2 plate at the origin, which turns red. Dragging it
		// away restores the plate's sprite.
		Drag(-6, 3, 0, 0.5f);
		Wait(0.5f);
		Assert.Same(red, plateRend.sprite);
		Drag(0, 0.4f, 4, 4);
		Assert.Same(normal, plateRend.sprite);
	}

	[Fact]
	public void CounterBeltFlickersForASecondAfterAnItemLands() {
		Spawner("spawner", -6, 3);
		counterBeltClass belt = Add<counterBeltClass>("counterBelt", 0, 0, 20, null, 4, 1);
		Sprite anim = new Sprite();
		belt.anim1 = anim;
		SpriteRenderer beltRend = belt.GetComponent<SpriteRenderer>();
		Sprite normal = beltRend.sprite;
		Drag(-6, 3, 0, 0.5f);
		Host.Frame(0.1f);
		// 0.1 s after the drop the belt shows anim1, and 0.1 s later it shows its normal sprite
		// again.
		Assert.Same(anim, beltRend.sprite);
		Wait(0.1f);
		Assert.Same(normal, beltRend.sprite);
		Host.Frame(0.3f);
		Wait(2);
		Sprite last = beltRend.sprite;
		Wait(0.5f);
		// Two seconds on, the sprite no longer changes and is the normal one, so the flicker has
		// ended.
		Assert.Same(last, beltRend.sprite);
		Assert.Same(normal, last);
	}
}
