/*
 * Each time the object is enabled with activat set, it deactivates itself after timpAscundere
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class AutoAscundere : MonoBehaviour {

	public bool activat;
	public float timpAscundere = 5f;

	void OnEnable ()
	{
		if (activat)
		{
			StartCoroutine(AscundeObiect());
		}
		else
			return;

	}

	IEnumerator AscundeObiect ()
	{
		// Deactivation stops this coroutine, so each re-enable starts a fresh full wait.
		yield return new WaitForSeconds(timpAscundere);
		gameObject.SetActive(false);
	}
}
