/*
 * Prompt that plays rewarded video 5 through ConsoliAds when one is ready and otherwise rewrites
 * its label; the video it started, once completed, sends onVideoCompeletedMessage to TargetObject.
 */
using System;
using UnityEngine;

public class RewardedVideo : MonoBehaviour
    {
    public int rewardedVideoSequenceNumber = -1;

    public GameObject TargetObject;
    public String onVideoCompeletedMessage;

    // Use this for initialization
    void Start()
        {
            transform.FindChild("bg").FindChild("text").GetComponent<Renderer>().sortingOrder = 53;
        }

    // Update is called once per frame
    void Update()
        {
        }
    void OnDestroy()
        {
        ConsoliAds.onRewardedVideoAdCompletedEvent -= onRewardedVideoCompleted;
        }
    void onRewardedVideoCompleted()
        {
        ConsoliAds.onRewardedVideoAdCompletedEvent -= onRewardedVideoCompleted;
        TargetObject.SendMessage(onVideoCompeletedMessage);
        }

    void onWatchVideoPressed()
        {
        if (ConsoliAds.Instance.IsRewardedVideoAvailable(5))
            {
            ConsoliAds.onRewardedVideoAdCompletedEvent += onRewardedVideoCompleted;
            ConsoliAds.Instance.ShowRewardedVideo(5);
            }
        else
            {
            transform.FindChild("bg").FindChild("text").GetComponent<TextMesh>().text = "Video Not Available";
            }
        }
    void onSkipButtonPressed()
        {
        gameObject.transform.position = new Vector2(500, 500);
        }    }
