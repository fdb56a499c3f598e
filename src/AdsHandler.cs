/*
 * Lazily created singleton that wraps one Java class through AndroidJavaClass and keeps two object
 * handles fetched from it; FSCMainScript reaches the Java side only through obj.
 */
using UnityEngine;

public class AdsHandler
{
	static AdsHandler instance;

	private AdsHandler ()
	{
	}

	public static AdsHandler Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new AdsHandler ();
			}

			return instance;
		}
	}

	public AndroidJavaClass adTest;
	public AndroidJavaObject _adTestObj;
	public AndroidJavaObject obj;
	void Start ()
	{

	}

	void Update ()
	{

	}

	public void InitializeAds ()
	{
			//load android native jar file

			loadAndroidNative ();
	}


	public void CheckInstalledApp (string AppPackage)
	{
		loadAndroidNative ();
		// Loads again first, so obj is set even if InitializeAds never ran.
		obj.Call ("CheckInstalledApp", AppPackage);
	}

	public void loadAndroidNative ()
	{
		Debug.Log ("LOAD ECLIPSE JAR FILE");

		adTest = new AndroidJavaClass ("com.plum.androidlib.AdsClass");

		_adTestObj = adTest.CallStatic<AndroidJavaObject> ("instance");
		// Every load overwrites all three fields, so whichever loader ran last decides which Java
		// class obj.Call reaches.
		obj = adTest.GetStatic<AndroidJavaObject> ("_instance");
                }

	public void loadAndroidNative1 ()
	{
		Debug.Log ("LOAD ECLIPSE JAR FILE");

		adTest = new AndroidJavaClass ("com.dravetix.AdsClass1");

		_adTestObj = adTest.CallStatic<AndroidJavaObject> ("instance");
		obj = adTest.GetStatic<AndroidJavaObject> ("_instance");

	}

}
