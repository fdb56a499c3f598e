/*
 * Converts positions given on a 480 by 800 reference layout into pixels for the current screen,
 * and colors tk2dSprite objects from a fixed palette. It also starts an endless iTween scale loop
 * and updates saved preferences for the ad flag and the coin balance. The back-key check needs an
 * instance; everything else is static.
 */
using UnityEngine;

public class Utils
{
	public Utils ()
	{

	}

	public static float getX(float valX){
		// Multiplying by 100 and dividing by 100 again cancels, so the result is valX / 480 *
		// Screen.width; for example, 240 on a 1080-wide screen gives 540.
		float totalWidth = (valX / 480)*100;
		return (totalWidth / 100) * Screen.width;
	}

	public static float getY(float valY){
		float totalHeight = (valY / 800)*100;
		return (totalHeight / 100) * Screen.height;
	}

	public bool isBackKeyPressed(){
		if (Input.GetKeyDown (KeyCode.Escape)) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Uses the same arithmetic as getX, so both return the same value for the same input.
	/// </summary>
	public static float percX(float valX){
		float totalWidth = (valX / 480)*100;
		return (totalWidth / 100) * Screen.width;
	}
	
	public static float percY(float valY){
		float totalHeight = (valY / 800)*100;
		return (totalHeight / 100) * Screen.height;
	}

	public static void ZoomInOutModifier(GameObject pGameObject, float pTime, float pScaleValueX, float pScaleValueY, float pScaleValueZ){
		
		// With pingPong, the object scales to the given values over pTime seconds, then back
		// again, repeating until the tween is stopped.
		iTween.ScaleTo(pGameObject, iTween.Hash("x",pScaleValueX,"y",pScaleValueY,"z",pScaleValueZ, "time",pTime, "loopType", iTween.LoopType.pingPong));
	}

	/// <summary>
	/// Only colorNum 0 to 14 picks a color; any other value leaves the sprite's color as it was.
	/// </summary>
	public static void setSpriteColor(tk2dSprite sprite, int colorNum){
		if (colorNum == 0) {
			changeSpriteColor(sprite, 238, 150, 37);
		} else if (colorNum == 1) {
			changeSpriteColor(sprite, 125, 143, 57);
		} else if (colorNum == 2) {
			changeSpriteColor(sprite, 98, 36, 71);
		} else if (colorNum == 3) {
			changeSpriteColor(sprite, 189, 0, 6);
		} else if (colorNum == 4) {
			changeSpriteColor(sprite, 212, 41, 35);
		} else if (colorNum == 5) {
			changeSpriteColor(sprite, 174, 0, 0);
		} else if (colorNum == 6) {
			changeSpriteColor(sprite, 172, 208, 86);
		} else if (colorNum == 7) {
			changeSpriteColor(sprite, 125, 187, 70);
		} else if (colorNum == 8) {
			changeSpriteColor(sprite, 251, 230, 181);
		} else if (colorNum == 9) {
			changeSpriteColor(sprite, 227, 55, 36);
		} else if (colorNum == 10) {
			changeSpriteColor(sprite, 235, 170, 45);
		} else if (colorNum == 11) {
			changeSpriteColor(sprite, 252, 149, 31);
		} else if (colorNum == 12) {
			changeSpriteColor(sprite, 149, 37, 46);
		} else if (colorNum == 13) {
			changeSpriteColor(sprite, 255, 244, 134);
		} else if (colorNum == 14) {
			changeSpriteColor(sprite, 140, 48, 53);
		}
	}
	
	public static void changeSpriteColor(tk2dSprite sprite, float rValue, float gValue, float bValue){
		// Divides the 0 to 255 components into Unity's 0 to 1 range (238 gives about 0.933); alpha
		// stays 1.
		sprite.color = new Color (rValue / 255, gValue / 255, bValue / 255);
	}
	
	public static void unlockRemoveAds(){
		PlayerPrefsX.SetBool ("REMOVEADS_LOCKED", false);
		// Stores the flag first, then hides the banner that is already showing.
		ConsoliAds.Instance.HideBanner ();
	}
	
	public static void add_OneThousand_SupaCoins(){
		// GetInt returns 0 for a missing key, so the first grant stores 1000.
		PlayerPrefs.SetInt ("COINS_EARNED", PlayerPrefs.GetInt ("COINS_EARNED") + 1000);
	}
	
	public static void add_TenThousand_SupaCoins(){
		PlayerPrefs.SetInt ("COINS_EARNED", PlayerPrefs.GetInt ("COINS_EARNED") + 10000);
	}
	
	public static void add_TwentyFiveThousand_SupaCoins(){
		PlayerPrefs.SetInt ("COINS_EARNED", PlayerPrefs.GetInt ("COINS_EARNED") + 25000);
	}
	
	public static void add_FiftyThousand_SupaCoins(){
		PlayerPrefs.SetInt ("COINS_EARNED", PlayerPrefs.GetInt ("COINS_EARNED") + 50000);
	}

}
