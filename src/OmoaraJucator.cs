/*
 * Kills the player through SufletJucator.JucatorMort when a collider named ColliderDaune enters
 * the trigger. amOmoratJucatorul blocks further kills until the Invoke re-arms it one second
 * later.
 */
using UnityEngine;

public class OmoaraJucator : MonoBehaviour
{
    public SufletJucator _SJ;
    public bool amOmoratJucatorul = true;

    void OnEnable()
    {
        amOmoratJucatorul = true;

        if (_SJ == null)
        {
            _SJ = GameObject.Find("_Jucator").GetComponent<SufletJucator>();
        }
    }

    void OnTriggerEnter2D(Collider2D o)
    {
        if (o.name == "ColliderDaune")
        {
            OmoaraJucatorul();
        }
    }

    public void OmoaraJucatorul()
    {
        if (amOmoratJucatorul == true)
        {
            _SJ.JucatorMort();

            Invoke("ReseteazaStareOmoaraJucator", 1f);
        }
        amOmoratJucatorul = false;
    }

    void ReseteazaStareOmoaraJucator()
    {
        amOmoratJucatorul = true;
    }
}
