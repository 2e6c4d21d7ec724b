/*
 * A platform that stays kinematic until the Player touches it, then 0.2 seconds later falls under
 * physics and is destroyed half a second after that.
 */
using System.Collections;
using UnityEngine;

public class AutoDPlatforma : MonoBehaviour
{
    public GameObject efectDistrugere;

    void OnEnable()
    {
        GetComponent<Rigidbody2D>().isKinematic = true;
    }

    void OnCollisionEnter2D(Collision2D eticheta)
    {
        if (eticheta.gameObject.CompareTag("Player"))
        {
            // Each Player contact starts its own delay coroutine.
            StartCoroutine(Amanare());
            Debug.Log("MA ATINS JUCATORUL!");
        }
    }

    IEnumerator Amanare()
    {
        yield return new WaitForSeconds(.2f);
        // Turning kinematic off hands the body to gravity, so the platform drops.
        GetComponent<Rigidbody2D>().isKinematic = false;
        Destroy(gameObject, 0.5f);
    }
}
