/*
 * Plays the delivery-car intro. Start sets up the rack sprite, then startEffect plays the glow and
 * engine sound, waits one second, spins both tyres and drives the car. When the drive ends, iTween
 * calls carReached, which brakes, stops the tyres and glow, and starts showDialog. After two
 * seconds, showDialog opens the new-item dialog for the current rack.
 */
using UnityEngine;
using System.Collections;

public class CarScene : MonoBehaviour {

	/// <summary>
	/// Subtracted from the camera ZoomFactor on each zoomOut step, so 20 steps take 1.3 down to
	/// about 1.
	/// </summary>
	private float zoomStep=0.015f;

	public CarScene () {
	}

	void Start () {
		GameObject.Find ("Sparkles").GetComponent<Renderer> ().sortingOrder = 5;
		GameObject.Find ("Rack").GetComponent<tk2dSprite> ().SetSprite (GameManager.Instance.CurrentLevelRack+"_Rack_InCar");
		// Only the Batteries and Gum racks are moved to a fixed local position.
		if (GameManager.Instance.CurrentLevelRack == "Batteries" || GameManager.Instance.CurrentLevelRack == "Gum") {
			GameObject.Find ("Rack").transform.localPosition = new Vector2 (-1.164438f, 0.4f);
		}
		StartCoroutine (startEffect ());
		GameObject.Find ("engineSound").GetComponent<AudioSource> ().Play ();
	}
	IEnumerator startEffect(){
	
		GameObject.Find ("Glow").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Glow").GetComponent<Renderer> ().sortingOrder = 5;
		GameObject.Find ("engineSound").GetComponent<AudioSource> ().Play ();

		yield return new WaitForSeconds (1f);


		GameObject.Find ("engineSound").GetComponent<AudioSource> ().Play ();
		iTween.RotateBy (GameObject.Find ("FrontTyre"), iTween.Hash ("z", -300f, "loopType", iTween.LoopType.loop, "speed", 600f, "easeType", iTween.EaseType.linear));

		iTween.RotateBy (GameObject.Find ("RearTyre"), iTween.Hash ("z", -300f, "loopType", iTween.LoopType.loop, "speed", 600f, "easeType", iTween.EaseType.linear));

		// The car moves linearly to x 1.42 over three seconds. oncompletetarget makes iTween call
		// carReached on this object.
		iTween.MoveTo (GameObject.Find ("Car"), iTween.Hash ("x", 1.42, "time", 3f, "easeType", iTween.EaseType.linear,"oncomplete","carReached","oncompletetarget",this.gameObject));
	}

	IEnumerator zoomOut(){

		// Each pass lowers the zoom one step and starts a new coroutine for the next step. Once
		// the zoom is at or below 1, it is set to exactly 1.
		if (GameObject.Find ("tk2dCamera").GetComponent<tk2dCamera> ().ZoomFactor > 1) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dCamera> ().ZoomFactor = GameObject.Find ("tk2dCamera").GetComponent<tk2dCamera> ().ZoomFactor - zoomStep;
			yield return new WaitForSeconds (0.001f);
			StartCoroutine (zoomOut ());
		} else {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dCamera> ().ZoomFactor = 1;
		}

	}

	void carReached(){
		GameObject.Find ("brakeSound").GetComponent<AudioSource> ().Play ();
		Debug.Log ("car reached");
		// Ends the looping tyre spins started in startEffect.
		iTween.Stop (GameObject.Find ("FrontTyre"));
		iTween.Stop (GameObject.Find ("RearTyre"));

		GameObject.Find ("Glow").GetComponent<ParticleSystem> ().Stop ();

		StartCoroutine (showDialog ());
	}

	IEnumerator showDialog(){
		yield return new WaitForSeconds (2f);
		GameObject.Find ("dialogAppearSound").GetComponent<AudioSource> ().Play ();
		showGoToStoreDialog (GameManager.Instance.CurrentLevelRack);
	}



	void Update () {
	
	}

	void showGoToStoreDialog(string rackName){
		// The dialog is told it was opened from CarScene before it is shown.
		GameObject.Find ("GameDialog").GetComponent<DialogScript> ().setFromScene (GameManager.SceneName.CarScene);
		GameObject.Find ("GameDialog").GetComponent<DialogScript> ().showDialog (DialogScript.DialogType.NewItemRequiredDialog, rackName);
	}

	public void goToStoreFromUpgrade(){
		GameManager.Instance.comingFromScene = GameManager.SceneName.Upgrade;
		Application.LoadLevel (4);
	}
}
