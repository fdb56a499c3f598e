/*
 * Counts launches in PlayerPrefs and, on every ratingDialogAppearCounter-th start, slides the
 * rating dialog to the origin. Each of its three buttons resets the shared key to 0 and parks the
 * dialog at (500, 500). The buttons then open a feedback mail, open the store page, or do nothing
 * more.
 */
using System;
using UnityEngine;

public class Rating : MonoBehaviour
    {
    /// <summary>
    /// Both constants name the same PlayerPrefs key, so the launch counter and the shown flag that
    /// ExitDialog reads are one entry.
    /// </summary>
    const String Pref_RatingDialog = "RatingDialog";
    public const String Pref_RatingDialogShow = "RatingDialog";


    GameObject rateUsDialog;
    public bool forceFullyOpenUrl;
    public string ForceFullUrl = "Null";

    // Use this for initialization
    void Start()
        {
        transform.FindChild("bg").FindChild("text").GetComponent<Renderer>().sortingOrder = 53;

        rateUsDialog = GameObject.Find("RatingDialog");

        int ratingDialogCounter = PlayerPrefs.GetInt(Pref_RatingDialog);

        ratingDialogCounter += 1;
        PlayerPrefs.SetInt(Pref_RatingDialog, ratingDialogCounter);

        // With the default of 5, a stored 4 becomes 5, 5 % 5 is 0, so the key is set to 1 and the
        // dialog slides in.
        if (PlayerPrefs.GetInt(Pref_RatingDialog) % ratingDialogAppearCounter == 0)
            {
            PlayerPrefs.SetInt(Pref_RatingDialogShow, 1);
            iTween.MoveTo(gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 1f, "easeType", iTween.EaseType.easeOutBack));
            }
        }

    // Update is called once per frame
    void Update()
        {

        }
    public void SendEmailBtnPress()
        {
        PlayerPrefs.SetInt (Pref_RatingDialog, 0);
        GameObject.Find ("RatingDialog").transform.position = new Vector2 (500, 500);
        string email = ConsoliAds.Instance.SupportEmail ();
        String subject = MyEscapeURL  ("Feeback");
        String body = MyEscapeURL (""); 
        Application.OpenURL ("mailto:" + email + "?subject=" + subject + "&body=" + body);
        }

    string MyEscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }
    public void rateUsBtnPress()
        {


        PlayerPrefs.SetInt(Pref_RatingDialog, 0);
        GameObject.Find("RatingDialog").transform.position = new Vector2(500, 500);
        // Saved in the device's local date format, as a plain string.
        PlayerPrefs.SetString("RatingDate", DateTime.Now.ToString());
        // When set, ForceFullUrl replaces the store link from ConsoliAds.
        if (forceFullyOpenUrl)
            {
            Application.OpenURL(ForceFullUrl);
            }
        else
            {
            Application.OpenURL(ConsoliAds.Instance.RateUsURL());
            }
        }

    public int ratingDialogAppearCounter = 5;
    public void LaterBtnPress()
        {
        PlayerPrefs.SetInt(Pref_RatingDialog, 0);
        GameObject.Find("RatingDialog").transform.position = new Vector2(500, 500);
        }
    }
