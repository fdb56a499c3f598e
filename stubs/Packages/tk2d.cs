// Stand-in for the 2D Toolkit package (not the real one), written from how the game calls it and
// from 2D Toolkit's public documentation. Art is a blank placeholder: a sprite keeps its sprite
// name, colour, scale, flip and sorting order (on its MeshRenderer) and has a placeholder size of
// one unit. tk2dButton sends its message to its target when clicked while enabled; tk2dUIItem
// raises its down / up / click events; tk2dSpriteAnimator plays a clip of one second of scaled time
// and then calls AnimationCompleted.
using System;
using UnityEngine;

// Placeholder for a sprite collection: the game only copies it from one sprite to another.
public class tk2dSpriteCollectionData
{
}

[RequireComponent (typeof (MeshRenderer))]
public class tk2dSprite : MonoBehaviour
{
	static readonly Vector3 placeholderSize = new Vector3 (1f, 1f, 0f);

	public Color color = new Color (1f, 1f, 1f, 1f);
	public Vector3 scale = new Vector3 (1f, 1f, 1f);

	public tk2dSpriteCollectionData Collection { get; set; }

	// The current sprite's name (the player's "show" prints it).
	public string CurrentSprite { get; private set; }

	public void SetSprite (string spriteName)
	{
		CurrentSprite = spriteName;
	}

	// Flipping horizontally is a negative x scale.
	public bool FlipX {
		get { return scale.x < 0f; }
		set { scale.x = value ? -Mathf.Abs (scale.x) : Mathf.Abs (scale.x); }
	}

	public int SortingOrder {
		get { return GetComponent<Renderer> ().sortingOrder; }
		set { GetComponent<Renderer> ().sortingOrder = value; }
	}

	// Local-space bounds of the sprite's mesh.
	public Bounds GetBounds ()
	{
		return new Bounds (Vector3.zero, new Vector3 (placeholderSize.x * Mathf.Abs (scale.x), placeholderSize.y * Mathf.Abs (scale.y), 0f));
	}
}

public class tk2dButton : MonoBehaviour
{
	public Camera viewCamera;
	public string buttonDownSprite = "", buttonUpSprite = "", buttonPressedSprite = "";
	public GameObject targetObject;
	public string messageName = "";
	public float targetScale = 1.1f;

	bool pressed;
	Vector3 restScale;

	// Pressing grows the button to targetScale and shows the down sprite.
	void OnMouseDown ()
	{
		if (!enabled)
			return;
		pressed = true;
		restScale = transform.localScale;
		transform.localScale = restScale * targetScale;
		Show (buttonDownSprite);
	}

	// Releasing restores it and sends messageName to targetObject with the button as the argument.
	void OnMouseUp ()
	{
		if (!pressed)
			return;
		pressed = false;
		transform.localScale = restScale;
		Show (buttonUpSprite);
		if (enabled && targetObject != null && !string.IsNullOrEmpty (messageName))
			targetObject.SendMessage (messageName, gameObject);
	}

	void Show (string spriteName)
	{
		tk2dSprite sprite = GetComponent<tk2dSprite> ();
		if (sprite != null && !string.IsNullOrEmpty (spriteName))
			sprite.SetSprite (spriteName);
	}
}

public class tk2dUIItem : MonoBehaviour
{
	public GameObject sendMessageTarget;

	public event Action<tk2dUIItem> OnDownUIItem;
	public event Action<tk2dUIItem> OnUpUIItem;
	public event Action<tk2dUIItem> OnClickUIItem;

	bool pressed;

	void OnMouseDown ()
	{
		if (!enabled)
			return;
		pressed = true;
		if (OnDownUIItem != null)
			OnDownUIItem (this);
	}

	void OnMouseUp ()
	{
		if (!pressed)
			return;
		pressed = false;
		if (OnUpUIItem != null)
			OnUpUIItem (this);
		if (enabled && OnClickUIItem != null)
			OnClickUIItem (this);
	}
}

// Placeholder for an animation clip: the game only receives it in AnimationCompleted.
public class tk2dSpriteAnimationClip
{
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	const float clipTime = 1f;

	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;

	tk2dSpriteAnimationClip clip = new tk2dSpriteAnimationClip ();
	bool playing;
	float elapsed;

	public void Play ()
	{
		playing = true;
		elapsed = 0f;
	}

	// Runs only while the animator is enabled, as Update does.
	void Update ()
	{
		if (!playing)
			return;
		elapsed += Time.deltaTime;
		if (elapsed < clipTime)
			return;
		playing = false;
		if (AnimationCompleted != null)
			AnimationCompleted (this, clip);
	}
}

public class tk2dCamera : MonoBehaviour
{
	public float ZoomFactor { get; set; } = 1f;
}
