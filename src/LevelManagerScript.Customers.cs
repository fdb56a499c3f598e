/*
 * Builds each customer's random order from the current level's rack data. It also runs the
 * auto-serve reward animation and switches the gameplay controls on and off for pause and resume.
 * generateCustomers fills the customers array that the other partial files index with
 * currentCustomer, so it must run before enableGameplay or any per-customer call. AutoServeEarned
 * flies an icon to the help desk and hands over, through iTween's completion callback, to
 * autoServeAnimation, which sets the auto-serve count and stops its particles later through
 * stopParticles.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public partial class LevelManagerScript : MonoBehaviour
{
	/// <summary>
	/// Coroutine that lets a particle burst run for 1.5 seconds of scaled time and then stops it;
	/// while Time.timeScale is 0 the wait does not advance.
	/// </summary>
	IEnumerator stopParticles(GameObject particlesObj)
	{
		yield return new WaitForSeconds(1.5f);
		particlesObj.GetComponent<ParticleSystem>().Stop();
		Debug.Log("inside stop patricles");
	}
	public void generateCustomers()
	{
		// currentLevel is 1-based, so the level data for day N sits at index N - 1.
		int totalCustomers = levels[currentLevel - 1].totalCustomers;
		int itemsPerCustomer = levels[currentLevel - 1].itemsPerCustomer;
		int racksCount = levels[currentLevel - 1].racks.Length;
		customers = new CustomerBO[totalCustomers];
		// Every customer gets exactly itemsPerCustomer items, and each is an independent random
		// draw, so one order can hold the same item more than once. The level must have at least
		// one rack and each rack at least one item, or the indexing below fails.
		for (int i = 0; i < totalCustomers; i++)
		{
			customers[i] = new CustomerBO(i);
			OrderBO order = new OrderBO();
			order.items = new ItemBO[itemsPerCustomer];
			for (int j = 0; j < itemsPerCustomer; j++)
			{
				order.items[j] = new ItemBO();
				ItemBO item;
				int itemsInRackTotal = 0;
				int randItem = 0;
				int rackNum = 0;
				// Only the first item of the first customer has a scripted source, and only on
				// some days. For example, on day 3 it is drawn at random from rack index 3 and on
				// day 19 from rack 0; day 1 and the unlisted days fall through to a fully random
				// rack. Each scripted rack index must exist in that level's racks array.
				if (i == 0 && j == 0)
				{
					if (currentLevel == 1)
					{
						// Unity's integer Random.Range excludes its upper bound, so with 4 racks
						// rand is 0 to 3.
						int rand = Random.Range(0, racksCount);
						itemsInRackTotal = levels[currentLevel - 1].racks[rand].items.Length;
						randItem = Random.Range(0, itemsInRackTotal);
						item = levels[currentLevel - 1].racks[rand].items[randItem];
						rackNum = rand;
					}
					else if (currentLevel == 3)
					{
						rackNum = 3;
						itemsInRackTotal = levels[currentLevel - 1].racks[rackNum].items.Length;
						randItem = Random.Range(0, itemsInRackTotal);
						item = levels[currentLevel - 1].racks[rackNum].items[randItem];
					}
					else if (currentLevel == 5)
					{
						rackNum = 4;
						itemsInRackTotal = levels[currentLevel - 1].racks[rackNum].items.Length;
						randItem = Random.Range(0, itemsInRackTotal);
						item = levels[currentLevel - 1].racks[rackNum].items[randItem];
					}
					else if (currentLevel == 7)
					{
						rackNum = 5;
						itemsInRackTotal = levels[currentLevel - 1].racks[rackNum].items.Length;
						randItem = Random.Range(0, itemsInRackTotal);
						item = levels[currentLevel - 1].racks[rackNum].items[randItem];
					}
					else if (currentLevel == 10)
					{
						rackNum = 6;
						itemsInRackTotal = levels[currentLevel - 1].racks[rackNum].items.Length;
						randItem = Random.Range(0, itemsInRackTotal);
						item = levels[currentLevel - 1].racks[rackNum].items[randItem];
					}
					else if (currentLevel == 14)
					{
						rackNum = 7;
						itemsInRackTotal = levels[currentLevel - 1].racks[rackNum].items.Length;
						randItem = Random.Range(0, itemsInRackTotal);
						item = levels[currentLevel - 1].racks[rackNum].items[randItem];
					}
					else if (currentLevel == 17)
					{
						rackNum = 3;
						itemsInRackTotal = levels[currentLevel - 1].racks[rackNum].items.Length;
						randItem = Random.Range(0, itemsInRackTotal);
						item = levels[currentLevel - 1].racks[rackNum].items[randItem];
					}
					else if (currentLevel == 19)
					{
						rackNum = 0;
						itemsInRackTotal = levels[currentLevel - 1].racks[rackNum].items.Length;
						randItem = Random.Range(0, itemsInRackTotal);
						item = levels[currentLevel - 1].racks[rackNum].items[randItem];
					}
					else if (currentLevel == 20)
					{
						rackNum = 4;
						itemsInRackTotal = levels[currentLevel - 1].racks[rackNum].items.Length;
						randItem = Random.Range(0, itemsInRackTotal);
						item = levels[currentLevel - 1].racks[rackNum].items[randItem];
					}
					else if (currentLevel == 24)
					{
						rackNum = 1;
						itemsInRackTotal = levels[currentLevel - 1].racks[rackNum].items.Length;
						randItem = Random.Range(0, itemsInRackTotal);
						item = levels[currentLevel - 1].racks[rackNum].items[randItem];
					}
					else if (currentLevel == 27)
					{
						rackNum = 6;
						itemsInRackTotal = levels[currentLevel - 1].racks[rackNum].items.Length;
						randItem = Random.Range(0, itemsInRackTotal);
						item = levels[currentLevel - 1].racks[rackNum].items[randItem];
					}
					else if (currentLevel == 30)
					{
						rackNum = 2;
						itemsInRackTotal = levels[currentLevel - 1].racks[rackNum].items.Length;
						randItem = Random.Range(0, itemsInRackTotal);
						item = levels[currentLevel - 1].racks[rackNum].items[randItem];
					}
					else if (currentLevel == 33)
					{
						rackNum = 7;
						itemsInRackTotal = levels[currentLevel - 1].racks[rackNum].items.Length;
						randItem = Random.Range(0, itemsInRackTotal);
						item = levels[currentLevel - 1].racks[rackNum].items[randItem];
					}
					else if (currentLevel == 36)
					{
						rackNum = 1;
						itemsInRackTotal = levels[currentLevel - 1].racks[rackNum].items.Length;
						randItem = Random.Range(0, itemsInRackTotal);
						item = levels[currentLevel - 1].racks[rackNum].items[randItem];
					}
					else if (currentLevel == 38)
					{
						rackNum = 6;
						itemsInRackTotal = levels[currentLevel - 1].racks[rackNum].items.Length;
						randItem = Random.Range(0, itemsInRackTotal);
						item = levels[currentLevel - 1].racks[rackNum].items[randItem];
					}
					else if (currentLevel == 40)
					{
						rackNum = 2;
						itemsInRackTotal = levels[currentLevel - 1].racks[rackNum].items.Length;
						randItem = Random.Range(0, itemsInRackTotal);
						item = levels[currentLevel - 1].racks[rackNum].items[randItem];
					}

					else
					{
						int rand = Random.Range(0, racksCount);
						itemsInRackTotal = levels[currentLevel - 1].racks[rand].items.Length;
						randItem = Random.Range(0, itemsInRackTotal);
						item = levels[currentLevel - 1].racks[rand].items[randItem];
						rackNum = rand;
					}
				}
				else
				{
					// Every other item takes a uniformly random rack, then a uniformly random item
					// within that rack.
					int rand = Random.Range(0, racksCount);
					itemsInRackTotal = levels[currentLevel - 1].racks[rand].items.Length;
					randItem = Random.Range(0, itemsInRackTotal);
					item = levels[currentLevel - 1].racks[rand].items[randItem];
					rackNum = rand;
				}
				
				// The drawn item replaces the placeholder created at the top of this loop.
				order.items[j] = item;
			
			}
			customers[i].order = order;
		}
	}

	public void AutoServeEarned()
	{
		// The icon borrows the sprite collection of the existing "icon" object so that SetSprite
		// can resolve "autoserve2".
		GameObject autoServeIcon = new GameObject("autoServeIcon");
		autoServeIcon.AddComponent<tk2dSprite>();
		autoServeIcon.GetComponent<tk2dSprite>().Collection = GameObject.Find("icon").GetComponent<tk2dSprite>().Collection;
		autoServeIcon.GetComponent<tk2dSprite>().SetSprite("autoserve2");
		autoServeIcon.transform.localScale = new Vector2(1f, 1f);
		autoServeIcon.transform.localPosition = new Vector3(1.455544f, -0.146871f, 0f);
		autoServeIcon.GetComponent<tk2dSprite>().SortingOrder = 18;
		// The earn particles are reparented to the icon so they travel with it during the flight.
		GameObject.Find("autoServeEarnParticles").transform.parent = autoServeIcon.transform;
		GameObject.Find("autoServeEarnParticles").GetComponent<ParticleSystem>().Play();
		GameObject.Find("autoServeEarnParticles").GetComponent<Renderer>().sortingOrder = 20;
		GameObject.Find("autoServeEarnParticles").transform.localPosition = new Vector2(0, 0);
		// iTween invokes autoServeAnimation by name on this object when the 1.5-second flight
		// ends, which is why that method can stay private.
		iTween.MoveTo(autoServeIcon, iTween.Hash("position", GameObject.Find("helpDesk").transform.position, "time", 1.5f, "easeType", iTween.EaseType.easeInBack, "oncomplete", "autoServeAnimation",
			"oncompletetarget", gameObject));
	}


	/// <summary>
	/// Destroying the icon also destroys the earn particles that were parented to it. The
	/// auto-serve count is set to 2 rather than increased, and the help desk gets a ButtonEffect
	/// that hideAutoCustomerDialog later removes.
	/// </summary>
	private void autoServeAnimation()
	{
		Destroy(GameObject.Find("autoServeIcon"));
		GameManager.Instance.autoServe = 2;
		autoServText.GetComponent<TextMesh>().text = GameManager.Instance.autoServe.ToString();
		GameObject.Find("Sparkles").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Glow").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Sparkles").GetComponent<Renderer>().sortingOrder = 10;
		GameObject.Find("Glow").GetComponent<Renderer>().sortingOrder = 10;
		StartCoroutine(stopParticles(GameObject.Find("Glow")));
		StartCoroutine(stopParticles(GameObject.Find("Sparkles")));
		GameObject.Find("helpDesk").AddComponent<ButtonEffect>();

	}

	/// <summary>
	/// Pausing sets Time.timeScale to 0, which freezes WaitForSeconds coroutines, time-scaled
	/// tweens and the patience bar. The current customer must exist, so this needs
	/// generateCustomers first. The coin rain is stopped and hidden on both pause and resume.
	/// </summary>
	public void enableGameplay(bool e)
	{
		if (e)
			Time.timeScale = 1;
		else
			Time.timeScale = 0;
		customers[currentCustomer].startPatienceBar(e);
		pauseBtn.GetComponent<tk2dButton>().enabled = e;
		moreCoinsBtn.GetComponent<tk2dButton>().enabled = e;
		GameObject.Find("helpDesk").GetComponent<tk2dButton>().enabled = e;
		moreAutoServBtn.GetComponent<tk2dButton>().enabled = e;
		calculator.enableCalculator(e);
		ccMachine.GetComponent<CCMachineScript>().enableCCMachine(e);
		moreRelaxBtn.GetComponent<tk2dButton>().enabled = e;
		GameObject.Find("CoinsRainyParticles").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("CoinsRainyParticles").GetComponent<Renderer>().enabled = false;
	}

	/// <summary>
	/// Toggles only the gameplay buttons and leaves time, the calculator and the card machine as
	/// they are; showGameOverDialog uses it to block input under the dialog.
	/// </summary>
	public void enableGamePlayBtns(bool e)
	{
		pauseBtn.GetComponent<tk2dButton>().enabled = e;
		moreCoinsBtn.GetComponent<tk2dButton>().enabled = e;
		GameObject.Find("helpDesk").GetComponent<tk2dButton>().enabled = e;
		moreAutoServBtn.GetComponent<tk2dButton>().enabled = e;
		moreRelaxBtn.GetComponent<tk2dButton>().enabled = e;
	}
	/// <summary>
	/// Undoes the highlight added in autoServeAnimation by removing the ButtonEffect and stopping
	/// any tween on the help desk.
	/// </summary>
	private void hideAutoCustomerDialog()
	{

		Destroy(GameObject.Find("helpDesk").GetComponent<ButtonEffect>());
		iTween.Stop(GameObject.Find("helpDesk"));
	}

	/// <summary>
	/// Opens the shared dialog in its new-item-required form and passes the rack name through.
	/// </summary>
	private void showGoToStoreDialog(string rackName)
	{
		GameObject.Find("GameDialog").GetComponent<DialogScript>().showDialog(DialogScript.DialogType.NewItemRequiredDialog, rackName);
	}

}
