/*
 * Detects the draggable scanner passing over a price object. Update tests whether the scannerTrans
 * collider's bounds overlap Price's. On the first overlap it flashes the scanner light for half a
 * second and sends itemScanned to LevelManager.
 */
using UnityEngine;
using System.Collections;

public class ScannerScript : MonoBehaviour {

	public GameObject Price;
	public GameObject text;
	/// <summary>
	/// Latches after one scan, so continued overlap does not resend itemScanned. resetCollision or
	/// enableScanner(true) clears it.
	/// </summary>
	public bool isCollided;
		
	void Start () {
		isCollided = false;
	}
	
	void Update () {
		if (Price != null) {
			// Scanning is also blocked while GameManager reports that the item value has been
			// entered.
			if (GameObject.Find("scannerTrans").GetComponent<Collider>().bounds.Intersects(Price.GetComponent<Collider>().bounds) && isCollided==false && !GameManager.Instance.isItemValueEntered) {
				isCollided =true;					
				StartCoroutine (showLaserEffect ());
				GameObject.Find ("LevelManager").SendMessage ("itemScanned");
			}
		}
	}
	
	public void resetCollision () {
		isCollided = false;
	}
	
	public void enableScanner(bool e){		
		if(e){			
			// Adding a Drag component makes the scanner movable, and removing it freezes the
			// scanner.
			gameObject.AddComponent<Drag>();
			isCollided = false;
		}else {
			Destroy(gameObject.GetComponent<Drag>());
		}
	}
	
	IEnumerator showLaserEffect (){
		GameObject.Find("gameplay_price_detector").GetComponent<AudioSource>().Play();		
		GameObject.Find("ScannerLight").GetComponent<Renderer>().enabled = true;		
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("ScannerLight").GetComponent<Renderer>().enabled = false;
	}
}
