/*
 * Drives the daily-bonus popup. On Awake and on each resume it checks the saved timestamp; if it
 * passes, the popup moves on screen and four boxes shuffle along named iTween paths before
 * becoming buttons. Picking a box hides the others and slides the chosen one to centre. When that
 * tween completes, the box opens, shows a random coin prize and adds it to the saved total. Five
 * seconds later the popup moves off screen, a new time is saved and the level reloads. Children of
 * MainObjBonusScene are fetched by index, so their order in the hierarchy matters.
 */
using UnityEngine;
using System.Collections;
using System;

public class BonusSceneScript : MonoBehaviour {
	
	GameObject starsParticles,upperText,lowerText;
	[SerializeField]private GameObject MainObjBonusScene;

	void Start(){}
		
	void Awake(){
		if (isBonusSceneFlagValid ()) {
						StartCoroutine (initializeUI ());
				} 
	}
	
	void Update () {
		
	}


	/// <summary>
	/// DateTime.Parse throws a FormatException if the saved text cannot be read as a date or time.
	/// A game that has saved no time yet reads it as now.
	/// </summary>
	bool isBonusSceneFlagValid(){
		
		string savedTime = PlayerPrefs.GetString("PREF_LAST_MINIMIZED", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
		Debug.LogError("......... LAST DATE "+savedTime);
		DateTime LastMinimizedDate = DateTime.Parse(savedTime); 
		Debug.LogError("......... date Format "+DateTime.Now.Subtract(LastMinimizedDate).Days);
		int minutesPassed = (int)DateTime.Now.Subtract(LastMinimizedDate).TotalMinutes;
		if(minutesPassed >= 480){
			return true;
		}
		return false;
	}

	IEnumerator initializeUI(){

		MainObjBonusScene.transform.position = new Vector2 (0,0);
		// Child indexes used here: 2 to 5 are the boxes, 7 the result text, 9 the star particles,
		// 8 the object set rotating on selection, 10 an object hidden after the first wait.
		lowerText = MainObjBonusScene.transform.GetChild(7).gameObject;
		starsParticles = MainObjBonusScene.transform.GetChild(9).gameObject;
		
		GameObject redBox,blueBox,greenBox,purpleBox;
		redBox = MainObjBonusScene.transform.GetChild (2).gameObject;
		purpleBox = MainObjBonusScene.transform.GetChild (3).gameObject;
		blueBox = MainObjBonusScene.transform.GetChild (4).gameObject;
		greenBox = MainObjBonusScene.transform.GetChild (5).gameObject;
		
		
		// The result text shares the boxes' sorting order and stays hidden until the shuffle ends.
		lowerText.GetComponent<Renderer>().sortingOrder = redBox.GetComponent<Renderer>().sortingOrder;
		lowerText.GetComponent<Renderer>().enabled = false;		
		starsParticles.GetComponent<ParticleSystem>().Stop ();
		
		yield return new WaitForSeconds (0.5f);
		
		MainObjBonusScene.transform.GetChild (10).gameObject.SetActive (false);
		
		yield return new WaitForSeconds (1f);
		
		yield return new WaitForSeconds (0.5f);

		GameObject.Find ("gameplay_item_popin-out2 (1)").GetComponent<AudioSource>().Play();
		// The shuffle runs in three 0.7 s steps: red and blue first, then purple and green, then
		// all four on their second paths. Each wait equals the tween time so the steps don't
		// overlap.
		iTween.MoveTo (redBox, iTween.Hash ("path", iTweenPath.GetPath ("Box1Path"), "time", 0.7f, "easeType", iTween.EaseType.linear));
		iTween.MoveTo (blueBox, iTween.Hash ("path", iTweenPath.GetPath ("Box3Path"), "time", 0.7f, "easeType", iTween.EaseType.linear));
				
		yield return new WaitForSeconds (0.7f);
		
		GameObject.Find ("gameplay_item_popin-out2 (1)").GetComponent<AudioSource>().Play();
		iTween.MoveTo (purpleBox, iTween.Hash ("path", iTweenPath.GetPath ("Box2Path"), "time", 0.7f, "easeType", iTween.EaseType.linear));
		iTween.MoveTo (greenBox, iTween.Hash ("path", iTweenPath.GetPath ("Box4Path"), "time", 0.7f, "easeType", iTween.EaseType.linear));
		
		yield return new WaitForSeconds (0.7f);

		GameObject.Find ("gameplay_item_popin-out2 (1)").GetComponent<AudioSource>().Play();
		// Sounds the pop again half a second later for the step where all four boxes move.
		GameObject.Find ("gameplay_item_popin-out2 (1)").GetComponent<AudioSource>().PlayDelayed(0.5f);
		iTween.MoveTo (redBox, iTween.Hash ("path", iTweenPath.GetPath ("Box1Path2"), "time", 0.7f, "easeType", iTween.EaseType.linear));
		iTween.MoveTo (purpleBox, iTween.Hash ("path", iTweenPath.GetPath ("Box2Path2"), "time", 0.7f, "easeType", iTween.EaseType.linear));
			
		iTween.MoveTo (blueBox, iTween.Hash ("path", iTweenPath.GetPath ("Box3Path2"), "time", 0.7f, "easeType", iTween.EaseType.linear));
		iTween.MoveTo (greenBox, iTween.Hash ("path", iTweenPath.GetPath ("Box4Path2"), "time", 0.7f, "easeType", iTween.EaseType.linear));

		yield return new WaitForSeconds (0.7f);
		
		// Boxes only become pressable here, after every shuffle step has finished.
		redBox.GetComponent<tk2dButton>().enabled = true;
		purpleBox.GetComponent<tk2dButton>().enabled = true;
		blueBox.GetComponent<tk2dButton>().enabled = true;
		greenBox.GetComponent<tk2dButton>().enabled = true;

		lowerText.GetComponent<Renderer>().enabled = true;
	}

	void boxSelected(GameObject sender){
		Debug.Log ("Box Selected");
		setSelectedBoxVisible (sender);
	
	}
	
	/// <summary>
	/// Matches children by name substring. Any child containing "Box" but not the sender's name is
	/// deactivated, and a child containing the sender's name becomes the selection. If several
	/// match, the last in child order wins.
	/// </summary>
	void setSelectedBoxVisible(GameObject sender){
		
		GameObject selBox=null;
		for(int i=0;i<MainObjBonusScene.transform.childCount;i++) {
			GameObject child= MainObjBonusScene.transform.GetChild(i).gameObject;
			if(child.transform.name.Contains("Box")&& !child.transform.name.Contains(sender.name)){
				child.SetActive(false);
			}
			else if(child.transform.name.Contains(sender.name)){
				
				selBox=child;
				selBox.GetComponent<BoxCollider> ().enabled = false;
				// Stops any tween still on the box so the slide to centre starts from where it is.
				iTween.Stop (selBox);
			}
		}
		// Slides the box to x = 0 over 1 s; iTween then calls showCoinsEarned on this object,
		// passing the box.
		iTween.MoveTo (selBox, iTween.Hash ("x", 0, "time", 1f, "easeType", iTween.EaseType.linear, "oncompleteparams", selBox, "oncomplete", "showCoinsEarned", "oncompletetarget",this.transform.gameObject));
		
		GameObject tempObj=MainObjBonusScene.transform.GetChild(8).gameObject;
		tempObj.GetComponent<Renderer>().enabled=true;
		
		tempObj.AddComponent<CFX2_AutoRotate>();
		tempObj.GetComponent<CFX2_AutoRotate>().speed=new Vector3(0,0,40);
	}
	
	void showCoinsEarned(GameObject obj){
		
		gameObject.GetComponent<AudioSource>().Play();
		
		// The open sprite name is built from the box's tag, so each box's tag must complete an
		// existing sprite name.
		obj.GetComponent<tk2dSprite>().SetSprite ("Box_Open_" + obj.tag);
		starsParticles.GetComponent<ParticleSystem>().Play ();
		starsParticles.GetComponent<Renderer>().sortingOrder = 65;        
		StartCoroutine (stopParticles ());
		int[] totalCoins = new int[] { 100, 200, 500, 1000 };
		// Index 0 to 3 with equal chance; for example 2 picks 500 coins.
		int randomValue = UnityEngine.Random.Range (0,4);
		Debug.Log("Random coins"+randomValue);
		GameObject.FindWithTag("dailyBonus").GetComponent<TextMesh>().text =  totalCoins[randomValue].ToString();
		
		iTween.ScaleTo(GameObject.FindWithTag ("dailyBonus"), iTween.Hash("x",0.1,"y", 0.1, "time", 1f, "easeType", iTween.EaseType.linear,"delay",0.5f));
		
		lowerText.GetComponent<TextMesh>().text = "You have earned " + totalCoins [randomValue] + " coins";
		// Adds to the running total. GetInt returns 0 for an absent key, so the first award
		// becomes the total.
		PlayerPrefs.SetInt ("COINS_EARNED", PlayerPrefs.GetInt ("COINS_EARNED") + totalCoins [randomValue]);
	}
	
	/// <summary>
	/// Runs five seconds after the box opens. It stops the stars, parks the popup at x = 100,
	/// stores the time and reloads the current level, which runs Awake again.
	/// </summary>
	IEnumerator stopParticles(){
		
		yield return new WaitForSeconds (5f);
		Debug.Log ("Particles stopped");
		starsParticles.GetComponent<ParticleSystem>().Stop ();
		MainObjBonusScene.transform.position = new Vector2 (100,0);
		PlayerPrefs.SetString ("PREF_LAST_MINIMIZED", DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss"));
		
		Application.LoadLevel (Application.loadedLevel);
		
		
	}

	/// <summary>
	/// Pausing only logs. On resume the timestamp is checked again, and the shuffle replays if it
	/// passes and the popup is not already on screen.
	/// </summary>
	void OnApplicationPause(bool isGamePause) 
	{
		
		print ("in bonus scene pause state");
		if (isGamePause) {
			
			print ("in bonus scene pause state yess");
		
		} else {
			
			print ("in bonus scene pause state no");
			if (isBonusSceneFlagValid () && MainObjBonusScene.transform.position.x != 0) {
				print ("in bonus scene pause state Valid conditions");
				StartCoroutine (initializeUI ());
			}
		}
		
	}

}
