/*
 * Spins its object at a set speed, in degrees per second, about a chosen local axis, after an
 * optional start delay. Start runs as a coroutine that only flips the `isReady` flag once `delay`
 * seconds have passed, and Update does nothing until then.
 */
using UnityEngine;
using System.Collections;

public class Rotation : MonoBehaviour {
	[SerializeField]
    private Direction direction;
    [SerializeField]
    private float speed=1;
    [SerializeField]
  private bool reverse;
    [SerializeField]
    private float delay;
    bool isReady;
  
    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine, so the rest of the object's setup is not
    /// blocked while it waits.
    /// </summary>
    IEnumerator Start()
    {
		yield return new WaitForSeconds(delay);
		isReady = true;
	}
	
    void Update()
    {
		if (isReady == false)
			return;
		if (reverse == false)
		{
			// Rotate takes Euler degrees, so speed times deltaTime gives a frame-rate-independent
			// turn: at speed 90 the object turns a quarter circle each second.
			if (direction == Direction.None)
			{
				transform.Rotate(Vector3.forward * Time.deltaTime * speed);
			}
			else if (direction == Direction.Up)
			{
				transform.Rotate(Vector3.up * Time.deltaTime * speed);
			}
			else if (direction == Direction.Right)
			{
				transform.Rotate(Vector3.right * Time.deltaTime * speed);
			}
		}
		else if (reverse == true)
		{
			// Reverse only negates the axis, so the speed and the choice of axis stay the same and
			// the spin simply runs the other way.
			if (direction == Direction.None)
			{
				transform.Rotate(-Vector3.forward * Time.deltaTime * speed);
			}
			else if (direction == Direction.Up)
			{
				transform.Rotate(-Vector3.up * Time.deltaTime * speed);
			}
			else if (direction == Direction.Right)
			{
				transform.Rotate(-Vector3.right * Time.deltaTime * speed);
			}
		}
    }
}
