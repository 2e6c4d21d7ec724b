/*
 * Draws a pickup toward the Magnet-tagged trigger it touches: OnTriggerEnter2D stores that
 * transform and LateUpdate moves the pickup toward it each frame. PickUps groups a name, effect,
 * sound clip and value.
 */
using UnityEngine;
[System.Serializable]
public class PickUps
{
    public string nume;
    public GameObject efect;
    public AudioClip efectSonor;
    public int valuare;
}

public class PickUpuri : MonoBehaviour {

    private Transform punctAtractie;
    private float vitezaAtractie = 0.05f;
	
    private void LateUpdate()
    {
        // A step of deltaTime makes the pull one world unit per second.
        vitezaAtractie = Time.deltaTime;
        if (punctAtractie)
        {
            transform.position = Vector3.MoveTowards(transform.position, punctAtractie.transform.position, vitezaAtractie);
        }
    }

    private void OnTriggerEnter2D(Collider2D eticheta)
    {
        if (eticheta.transform.tag == "Magnet")
        {
            punctAtractie = eticheta.transform;
            transform.position = Vector3.MoveTowards(transform.position, punctAtractie.transform.position, vitezaAtractie);
            Debug.Log("PickUp atins!");
        }
    }
}
