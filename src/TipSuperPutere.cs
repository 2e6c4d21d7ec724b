using UnityEngine;

/// <summary>
/// Pickup that names which power it gives; the message goes to the player that touches it.
/// </summary>
public class TipSuperPutere : MonoBehaviour
{
    public enum _TipPutere
    {
        Scut,
        Magnet,
        Dublaj,
        Fantoma,
	    Vampirism,
	    LuminaSfanta
    }

    public _TipPutere _tipPutere;

    void OnTriggerEnter2D(Collider2D o)
    {
        if (o.gameObject.tag == "Player")
        {
            o.gameObject.SendMessage("SchimbaPutere", _tipPutere, SendMessageOptions.DontRequireReceiver);
        }
    }
}
