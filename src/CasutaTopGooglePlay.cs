using UnityEngine;
using UnityEngine.UI;

public class CasutaTopGooglePlay : MonoBehaviour
{
    public Text loc; // numarul locului ocupat
    public Text punctaj; // punctajul realizat
    public Text numeJucator; // numele utilizatorului care a obtinut punctajul
    public Image avatar;

    void Awake()
    {
        // Each box gets its own copy of the material, so changing one avatar's material does not
        // change the shared asset or the other boxes.
        avatar.material = new Material(avatar.material);

    }

    /// <summary>
    /// Blanks the box for a place with no entry; the avatar is only hidden, not destroyed, so the
    /// box can be filled again.
    /// </summary>
    public void Disable()
    {
        loc.text = string.Empty;
        punctaj.text = string.Empty;
        numeJucator.text = string.Empty;
        avatar.enabled = false;
    }
}
