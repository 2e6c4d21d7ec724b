using UnityEngine;

/// <summary>
/// Enemy that turns red and grows while tinta is within distanta, and reverts to white at normal
/// size otherwise.
/// </summary>
public class InamicDistanta : MonoBehaviour
{
    //Tintele ce sunt in camera
    public Transform tinta;
    public GameObject cranii; //Copii ce au sa fie instantiati
    GameObject _obiectParinte;
    public AudioClip[] efecteSonore;

    //Distanta minima fata de care activeaza aparitia de parinte instantiere
    public float distanta = 10f;
    public int numarInamici = 1;
    private AudioSource _as;

    private SpriteRenderer _sprite;

    void Start()
    {
        //Modificarile de tip activ pe sprite-uri
        _sprite = GetComponent<SpriteRenderer>();
        _as = GetComponent<AudioSource>();
        //Parintele inamicilor instantiati
        _obiectParinte = GameObject.Find("Inamic_Inteligent");
        Debug.Log("OBIECT PARINTE: " + _obiectParinte);

        int _inamiciLunga= 0;
        _inamiciLunga = GameObject.FindGameObjectsWithTag("Monstru").Length;

        Debug.Log("Numar inamici: " + _inamiciLunga);
    }


    void Update()
    {
        if (tinta)
        {
            //Pozitia culegata de la obiect, la momentul instantei de timp
            Vector3 pozitieCur = tinta.position - transform.position;

            // The squared distance is compared against distanta squared, which avoids a square
            // root. For example, with distanta 10, the enemy reacts below 100 units squared.
            float dist = pozitieCur.sqrMagnitude;

            Debug.DrawLine(tinta.position, transform.position, Color.red);

            if (dist < distanta * distanta)
            {
                 //Activarea paraemtrului de culoare rosu in cazul detectiei
                _sprite.color = Color.red;

                //Schimbarea dimensiunii inamicului la detectie
                transform.localScale = new Vector3(5, 5, 1);
            }
            else
            {
                //Activarea paraemtrului de culoare alb in cazul lipsei detectiei
                _sprite.color = Color.white;

                //Revenirea la dimensiunea initiala a inamicului
                transform.localScale = new Vector3(3, 3, 1);
                // The AudioSource is stopped on every frame the target is out of range. Nothing in
                // this class starts it.
                _as.Stop();
            }
        }
    }

    //Quaternion.identity = nu exista schema de rotatie in objectul ce se va naste. Quaternion-ul e identitate
    private void InitiazaInamici()
    {
        for (int i = 0; i < numarInamici; i++)
        {
            //Copie de inamic ce are asociat activ un parinte si o pozitie pentru instantiere
            GameObject _obiectul = Instantiate(gameObject, transform.position, Quaternion.identity) as GameObject;
            _obiectul.name = "_clona_" + i;
            _obiectul.transform.SetParent(transform);
            _obiectul.transform.position = new Vector3(_obiectul.transform.position.x + 10, 0, 0);

            Debug.Log(_obiectul.name + " " + _obiectul.transform.childCount);
        }
    }
}
