/*
 * Checks the particle system every half second while enabled, and once it and its children are
 * finished, deactivates or destroys this object according to OnlyDeactivate.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
    public bool OnlyDeactivate;

    void OnEnable()
    {
        // Runs on every enable, so a deactivated object starts checking again when reused.
        StartCoroutine("CheckIfAlive");
    }

    IEnumerator CheckIfAlive()
    {
        ParticleSystem ps = GetComponent<ParticleSystem>();

        while(ps != null)
        {
            yield return new WaitForSeconds(0.5f);
            if (!ps.IsAlive(true))
            {
                if (OnlyDeactivate)
                { 
					this.gameObject.SetActive(false);
				}
                else
				{
					Destroy(this.gameObject);
				}
                break;
            }
        }
    }
}
