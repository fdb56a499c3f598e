/*
 * Sprite button that greys itself while pressed and, on press and on release, calls the method
 * named in onButtonDown or onButtonUp on TargetObject through SendMessage.
 */
using System;
using UnityEngine;


/// <summary>
/// OnMouseDown and OnMouseUp only fire on objects with a collider, so the BoxCollider is required.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class DialogButton : MonoBehaviour
    {

    public GameObject TargetObject;
    public String onButtonDown;
    public String onButtonUp;

    public event Action ActionDownEvent;
    public event Action ActionUpEvent;

    // Use this for initialization
    void Start ()
        {

        gameObject.GetComponent<BoxCollider>().center = new Vector3(0, 0, -1);
        }
	
    // Update is called once per frame
    void Update ()
        {
	
        }

    private void OnMouseDown()
        {
        gameObject.GetComponent<SpriteRenderer>().color = new Color(0.75f,0.75f,0.75f);
        // Nothing is sent when either is unset, and SendMessage logs an error if TargetObject
        // lacks the named method.
        if (TargetObject!=null&&onButtonDown!=String.Empty)
            {
            TargetObject.SendMessage(onButtonDown);
            }
        }

    private void OnMouseUp()
        {
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1);

        if (TargetObject!=null&&onButtonUp!=String.Empty)
            {
           TargetObject.SendMessage(onButtonUp);
            }
        }
    }
