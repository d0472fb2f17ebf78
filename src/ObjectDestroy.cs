/*
 * Swaps an intact model for a wrecked one: Awake shows New and hides Old, and the first player
 * collision reverses that and counts one destroyed car once.
 */
using UnityEngine;

public class ObjectDestroy : MonoBehaviour
{
	public GameObject New;
	public GameObject Old;
	bool Done;

	void Awake()
	{
		if (Old)
		{
			Old.SetActive(false);
		}
		if (New)
		{
			New.SetActive(true);
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		if (collision.collider.transform.root.tag == "Player" && !Done)
		{
			Done = true;
			if (Old)
			{
				Old.SetActive(true);
			}
			if (New)
			{
				New.SetActive(false);
			}

			GamePlayManager.Instance.NoOfCarsDestroyed++;
		}
	}
}
