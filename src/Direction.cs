// The axis Rotation spins about: None is the object's forward axis, then up and right.
public enum Direction {
	None,
	Up,
	Right
}
