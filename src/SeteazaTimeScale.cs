/*
 * Sets the global Time.timeScale to vitezaTimp once, when the object starts.
 */
using UnityEngine;

public class SeteazaTimeScale : MonoBehaviour
{
    public float vitezaTimp = .5f;

    private void Start()
    {
        Time.timeScale = vitezaTimp;
    }
}
