/*
 * Each toy is built with Make, given its script and fields, touched with Tap, and stepped with
 * Wait to check the sprite, colour, rotation, animator flags or sound that follow. Rotations are
 * read as quaternion parts, so z 0 or w 1 means unturned. Where a toy has two states, two taps
 * check both directions.
 */
using UnityEngine;
using Xunit;

// The toys of a room, each played with a touch.
public class ToyTests : Room {
	[Theory]
	[InlineData(false, false, false, true)]
	[InlineData(true, false, false, false)]
	[InlineData(false, true, true, true)]
	public void LightFadesOffThenOn(bool stopSound, bool skipFade, bool offAtOnce, bool playing) {
		toggleLightClass light = Add<toggleLightClass>("light", 0, 0);
		light.stopSound = stopSound;
		light.skipFade = skipFade;
		SpriteRenderer rend = light.GetComponent<SpriteRenderer>();
		Tap(0, 0);
		Assert.Equal(offAtOnce, rend.color.a == 0);
		Assert.Equal(playing, light.GetComponent<AudioSource>().isPlaying);
		Wait(0.5f);
		Assert.Equal(0, rend.color.a);
		Tap(0, 0);
		Wait(0.5f);
		Assert.Equal(1, rend.color.a);
		Assert.True(light.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void TwoAnimationsSwap() {
		toggleBetweenAnimationsClass toy = Add<toggleBetweenAnimationsClass>("toy", 0, 0);
		Animator animator = toy.gameObject.AddComponent<Animator>();
		toy.firstAnim = "jump";
		toy.secondAnim = "sit";
		// The first tap sets firstAnim's bool and clears secondAnim's, and the next tap swaps
		// them.
		Tap(0, 0);
		Assert.True(animator.GetBool("jump") && !animator.GetBool("sit"));
		Tap(0, 0);
		Assert.True(!animator.GetBool("jump") && animator.GetBool("sit"));
	}

	[Fact]
	public void AnimationStartsAndItsColliderGoesOff() {
		activateAnimationOnTouchClass toy = Add<activateAnimationOnTouchClass>("toy", 0, 0);
		Animator animator = toy.gameObject.AddComponent<Animator>();
		toy.animActivation = "open";
		toy.deactivateOnDone = true;
		// With deactivateOnDone set, the collider goes off right after the touch.
		Tap(0, 0);
		Assert.True(animator.GetBool("open"));
		Assert.False(toy.GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void FanSpinsUntilItsSoundStops() {
		fanRotateClass fan = Add<fanRotateClass>("fan", 0, 0);
		Tap(0, 0);
		Wait(0.3f);
		// w below 1 shows the fan has turned. About a second later its sound and its spin have
		// stopped.
		Assert.NotEqual(1, fan.transform.rotation.w, 3);
		Assert.True(fan.GetComponent<AudioSource>().isPlaying);
		Wait(1);
		Assert.False(fan.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void BeehiveShakesThenStops() {
		beehiveClass hive = Add<beehiveClass>("hive", 0, 0);
		Tap(0, 0);
		Wait(0.1f);
		Quaternion shaking = hive.transform.rotation;
		Wait(0.1f);
		// Two readings 0.1 s apart differ while the hive shakes and match once it has stopped.
		Assert.NotEqual(shaking, hive.transform.rotation);
		Wait(1);
		shaking = hive.transform.rotation;
		Wait(0.1f);
		Assert.Equal(shaking, hive.transform.rotation);
	}

	[Fact]
	public void GumballDropsAfterTheSpin() {
		Sprite[] gums = { new Sprite(), new Sprite() };
		gumDispenserClass dispenser = Add<gumDispenserClass>("dispenser", 0, 2, 10, gameGroup);
		// The template waits at (50, 50), so no clone exists until the spin ends. The gumball then
		// appears half a unit below the dispenser, under GameGroup, with one of the gum sprites.
		dispenser.gumBall = Make("gumBall", 50, 50);
		dispenser.gumSprite = gums;
		Tap(0, 2);
		Assert.Null(GameObject.Find("gumBall(Clone)"));
		Wait(2);
		GameObject gum = GameObject.Find("gumBall(Clone)");
		Assert.Contains(gum.GetComponent<SpriteRenderer>().sprite, gums);
		Assert.Equal(new Vector3(0, 1.5f), Position(gum.transform));
		Assert.Same(gameGroup.transform, gum.transform.parent);
		Assert.True(dispenser.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(1, gum.transform.localScale.x);
	}

	[Fact]
	public void SpritesFollowInSequence() {
		Sprite[] sprites = { new Sprite(), new Sprite(), new Sprite() };
		changeSpriteInSequenceOnTapClass toy = Add<changeSpriteInSequenceOnTapClass>("toy", 0, 0);
		toy.sequenceSprites = sprites;
		SpriteRenderer rend = toy.GetComponent<SpriteRenderer>();
		// The first tap shows index 1, so each tap advances before setting the sprite and wraps
		// after the last.
		foreach (int i in new[] { 1, 2, 0 }) {
			Tap(0, 0);
			Assert.Same(sprites[i], rend.sprite);
		}
	}

	[Fact]
	public void SignTakesTextFromTheListsAndAColour() {
		changeTextOnTouchClass sign = Add<changeTextOnTouchClass>("sign", 0, 0);
		TextMesh mesh = sign.gameObject.AddComponent<TextMesh>();
		sign.timeText = new[] { "9:00" };
		sign.cityText = new[] { "Rome" };
		sign.capText = new[] { "A1" };
		sign.colors = new[] { new Color(1, 0, 0) };
		// The frame lets the sign set its text first. Clearing text and colour afterwards shows
		// that the tap sets both again, joining the three single entries with runs of spaces.
		Host.Frame(0.02f);
		mesh.text = null;
		mesh.color = new Color(0, 0, 0);
		Tap(0, 0);
		Assert.Equal("9:00          Rome          A1", mesh.text);
		Assert.Equal(new Color(1, 0, 0), mesh.color);
	}

	[Fact]
	public void BoxIsRemoved() {
		removeBoxAndSpriteClass box = Add<removeBoxAndSpriteClass>("box", 0, 0);
		box.newSprite = new Sprite();
		Tap(0, 0);
		Assert.Same(box.newSprite, box.GetComponent<SpriteRenderer>().sprite);
		Assert.False(box.GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void FridgeOpensAndCloses() {
		fridgeDoorClass fridge = Add<fridgeDoorClass>("fridgeDoor", 0, 0);
		BoxCollider2D[] boxes = { fridge.GetComponent<BoxCollider2D>(), fridge.gameObject.AddComponent<BoxCollider2D>() };
		fridge.newSprite = new Sprite();
		SpriteRenderer rend = fridge.GetComponent<SpriteRenderer>();
		Sprite shut = rend.sprite;
		Tap(0, 0);
		// Closed and open each have their own collider, sprite and name, and the second tap
		// restores all three.
		Assert.True(rend.sprite == fridge.newSprite && !boxes[0].enabled && boxes[1].enabled && fridge.name == "fridgeDoorOpen");
		Tap(0, 0);
		Assert.True(rend.sprite == shut && boxes[0].enabled && !boxes[1].enabled && fridge.name == "fridgeDoor");
	}

	[Fact]
	public void HelicopterFliesAwayAndBack() {
		GameObject helicopter = new GameObject("helicopter");
		helicopterClass body = Add<helicopterClass>("body", 0, 0, 10, helicopter);
		body.animatedElica = Make("animatedElica", 0, 0, 11, helicopter);
		body.smallElica = Make("smallElica", 0, 0, 11, helicopter);
		// The body and both rotor objects are children of "helicopter". It is expected to climb
		// above y 5 at half scale with its body faded out.
		Tap(0, 0);
		Wait(6);
		Assert.True(Position(helicopter.transform).y > 5);
		Assert.Equal(0.5f, helicopter.transform.localScale.x, 2);
		Assert.True(body.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(0, body.GetComponent<SpriteRenderer>().color.a);
		// The second tap hits the body at its current height. Sixteen seconds later the helicopter
		// is back at y 0, full size, opaque and silent.
		Tap(0, Position(body).y);
		Wait(16);
		Assert.Equal(1, body.GetComponent<SpriteRenderer>().color.a);
		Assert.Equal(0, Position(helicopter.transform).y, 2);
		Assert.Equal(1, helicopter.transform.localScale.x, 2);
		Assert.False(body.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void SliderFollowsTheFingerBetweenItsLimits() {
		moveOnXClass slider = Add<moveOnXClass>("slider", 0, 1);
		slider.leftLimit = new GameObject("left");
		slider.leftLimit.transform.position = new Vector3(-2, 0);
		slider.leftRight = new GameObject("right");
		slider.leftRight.transform.position = new Vector3(2, 0);
		// A touch at x 0.3 moves the slider there. The slider keeps y 1, and its x is clamped
		// between the limits at -2 and 2.
		Down(0.3f, 1.2f);
		Assert.Equal(0.3f, Position(slider).x, 3);
		Move(5, 3);
		Assert.Equal(new Vector3(2, 1), Position(slider));
		Move(-5, 3);
		Assert.Equal(new Vector3(-2, 1), Position(slider));
	}

	[Fact]
	public void BackgroundScrollsWhileHeldAndStopsAtTheEdge() {
		moveBackgroundArrowsClass arrow = Add<moveBackgroundArrowsClass>("arrow", 8, 0);
		arrow.BG = Make("background", 0, 0, 0, null, 30, 10);
		arrow.speed = -0.5f;
		Host.Frame(0.02f);
		float left = Camera.main.ScreenToWorldPoint(new Vector3(0, 0)).x;
		// The 30-wide background is placed with its left edge on the screen's left, so its centre
		// is at left + 15.
		Assert.Equal(left + 15, Position(arrow.BG.transform).x, 3);
		Down(8, 0);
		Host.Frame(0.02f);
		// The frames so far with the arrow held have moved the background one unit, and the arrow
		// is tinted to red 0.7.
		Assert.Equal(left + 14, Position(arrow.BG.transform).x, 3);
		Assert.Equal(0.7f, arrow.GetComponent<SpriteRenderer>().material.color.r);
		Wait(5);
		// Held long enough, it stops with its right edge at -left, and release clears the tint.
		Assert.Equal(-left - 15, Position(arrow.BG.transform).x, 3);
		Up();
		Assert.Equal(1, arrow.GetComponent<SpriteRenderer>().material.color.r);
	}
}
