/*
 * On Android, holding Escape slides this dialog from its parked spot to the origin, but only while
 * the shared RatingDialog pref reads 0, so it stays away while the rating dialog is up; Yes quits
 * the app and No parks it at (500, 500).
 */
using UnityEngine;

public class ExitDialog : MonoBehaviour
    {
    // Use this for initialization
    void Start ()
        {
            transform.FindChild("bg").FindChild("text").GetComponent<Renderer>().sortingOrder = 53;
        }
	
    // Update is called once per frame
    void Update ()
        {
       if(Application.platform == RuntimePlatform.Android)
                if (PlayerPrefs.GetInt(Rating.Pref_RatingDialogShow) == 0)
                    if (Input.GetKey(KeyCode.Escape))
                        {
                            iTween.MoveTo(gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 1f, "easeType", iTween.EaseType.easeOutBack));
                        }        	
        }

    void onYesBtnPress()
        {
            Application.Quit();
        }
    void onNoBtnPress()
        {
            gameObject.transform.position = new Vector2(500, 500);
        } 
    }
