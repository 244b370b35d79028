using UnityEngine;

/// <summary>
/// What touchController calls on the touched object. touchPosition is a screen point; a true
/// return from TouchBegan gives the object the focus.
/// </summary>
public interface ITouchable {
	bool MustFocus { get; set; }

	bool TouchBegan (Vector2 touchPosition);

	bool TouchMoved (Vector2 touchPosition, bool isInBounds);

	bool TouchEnded (Vector2 touchPosition);
}
