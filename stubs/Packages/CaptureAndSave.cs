// Stand-in for the Capture And Save screenshot plugin (not the real one), written from how the game
// calls it: a component whose CaptureAndSaveToAlbum saves the screen as an image into the app's
// folder (Application.persistentDataPath); with no real screen here, the image is the engine's blank one.
using UnityEngine;

namespace CaptureAndSaveLib
{
	public class CaptureAndSave : MonoBehaviour
	{
		public void CaptureAndSaveToAlbum ()
		{
			string path = System.IO.Path.Combine (Application.persistentDataPath, "Screenshot_" + System.DateTime.Now.ToString ("yyyyMMdd_HHmmss_fff") + ".png");
			Debug.Log ("CaptureAndSave: saving the screen to the album as " + path);
			Application.CaptureScreenshot (path);
		}
	}
}
