using UnityEngine;

public class Proiectil : MonoBehaviour {
    public GameObject efectImpact;
    public string sunetImpact;
    public int daunaArma = 1;

    void OnCollisionEnter2D(Collision2D obiect)
    {
        if (obiect.gameObject.tag == "Inamici")
        {
            // SendMessage requires the enemy to have a receiver named OmoaraInamicul taking an
            // int; the damage is passed as that argument.
            obiect.gameObject.SendMessage("OmoaraInamicul", daunaArma);
            //Instantiem impactul proiectilului cu inamicul
            GameObject efect = CFX_SpawnSystem.GetNextObject(efectImpact, true);
            //Stabiltiem pozitia acestui obiect
            efect.transform.position = new Vector2(gameObject.transform.position.x, gameObject.transform.position.y);
            // The sound is played at the projectile position, so it must run before the delayed
            // destroy removes this object.
            SoundPalette.PlaySound(sunetImpact, 1, 1, transform.position);
            //Suntem in situatia in care avem impact cu inamicul, distrugem proiectilul
            Destroy(gameObject, 0.05f);
        }
    }
}
