/*
 * Drowns the player by passing the kill to the attached OmoaraJucator component.
 */
using UnityEngine;

public class PleoscLac : MonoBehaviour
{
    public GameObject efectPleosc;
    public AudioClip sunetPleosc;

    public void IneacaJucatorul()
    {
        GetComponent<OmoaraJucator>().OmoaraJucatorul();
    }
}
