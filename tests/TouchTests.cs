/*
 * Checks that a tap on a bell plays its sound, that a larger block drawn above it at order 11
 * swallows the tap, and that a canvas draws while the finger stays on it.
 */
using UnityEngine;
using Xunit;

// The touch goes to the touchable on top, then moves and the release follow it.
public class TouchTests : Room {
	[Fact]
	public void TapPlaysASound() {
		AudioSource sound = Add<playSoundClass>("bell", 0, 0).GetComponent<AudioSource>();
		Tap(0, 0);
		Assert.True(sound.isPlaying);
	}

	[Fact]
	public void BlockOnTopTakesTheTouch() {
		AudioSource sound = Add<playSoundClass>("bell", 0, 0, 10).GetComponent<AudioSource>();
		Add<blockTouchClass>("block", 0, 0, 11, null, 20, 20);
		Tap(0, 0);
		Assert.False(sound.isPlaying);
	}

	[Fact]
	public void DrawingFollowsTheFingerUntilItSlidesOff() {
		drawOnCanvasClass canvas = Add<drawOnCanvasClass>("canvas", 0, 0, 10, null, 4, 4);
		canvas.scaleBrush = new Vector2(1, 1);
		Down(0, 0);
		Move(1, 1);
		// One move inside adds one stroke. Sliding off and back, then releasing, adds none.
		Assert.Equal(2, canvas.transform.childCount);
		Assert.Equal(new Vector3(1, 1), Position(canvas.transform.GetChild(1)));
		Move(5, 5);
		Move(1, 0);
		Up();
		Assert.Equal(2, canvas.transform.childCount);
	}
}
