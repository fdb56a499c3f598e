/*
 * Screenshot helper: CaptureButtonUp hides btn, switches AdsHandler to its second Java class,
 * saves the screen to the album through CaptureAndSave, shows a toast and a progress dialog, and
 * writes a screenshot file. screenShotCapture then passes that file to the Java savePhoto call,
 * toasts again and shows btn again, so it is the step that undoes the hiding.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using CaptureAndSaveLib;

public class FSCMainScript : MonoBehaviour
    {


        private static FSCMainScript instance;
        /// <summary>
        /// Found once in Start, so CaptureScreen throws if the scene has no CaptureAndSave.
        /// </summary>
        CaptureAndSave snapShot;
        public GameObject btn;
        public static FSCMainScript Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<FSCMainScript>();
                }
                return instance;
            }
        }
   
   
	// Use this for initialization
	void Start ()
        {
            snapShot = FindObjectOfType<CaptureAndSave>();
            AdsHandler.Instance.loadAndroidNative();
        }
	
    public void CaptureButtonUp()
        {
            Debug.Log("hello");
            CaptureScreen();
        }

	public  void disableButtons ()
        {
            Debug.Log ("btn hide");
            btn.SetActive (false);

          }

	public  void enableButtons ()
        {
            Debug.Log ("btn visible");
            btn.SetActive (true);


          }    
        
    public void CaptureScreen()
        {
            
            Debug.Log("hello");
            disableButtons();
            // Switches the bridge, so the obj.Call lines below reach the second Java class and not
            // the one Start loaded.
            AdsHandler.Instance.loadAndroidNative1();
            snapShot.CaptureAndSaveToAlbum();
            AdsHandler.Instance.obj.Call("showToast", "Image saved successfully !");
        AdsHandler.Instance.obj.Call ("showProgressDialog", "FinalSceneObject");
            // Plain concatenation, e.g. persistentDataPath "/data/files" and productName "Game"
            // give "/data/filesGame.png"; screenShotCapture builds the same string.
            String path = Application.persistentDataPath + ConsoliAds.Instance.productName+".png";
            Application.CaptureScreenshot(path);
        
        } 

	public  void screenShotCapture ()
        {
            String path = Application.persistentDataPath + ConsoliAds.Instance.productName + ".png";
            Debug.Log ("call back  of capture screenshot");
        
            {//for all
                AdsHandler.Instance.loadAndroidNative1();
                AdsHandler.Instance.obj.Call("savePhoto", path);
            }
            AdsHandler.Instance.loadAndroidNative1();
            AdsHandler.Instance.obj.Call ("showToast", "Image saved successfully !");
          		    enableButtons ();
        }
    }
