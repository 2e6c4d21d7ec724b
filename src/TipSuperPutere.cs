using UnityEngine;

/// <summary>
/// Pickup that names which power it gives; the message goes to this object's own components, not to
/// the player.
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
            // DontRequireReceiver means nothing happens and no error is logged if no component
            // here has SchimbaPutere.
            SendMessage("SchimbaPutere", _tipPutere, SendMessageOptions.DontRequireReceiver);
        }
    }
}
