// Build indexes of the scenes that are loaded by index.
public enum SceneIndex {
	LEVEL_SCREEN = 2
}
