/*
 * Serializable weapon entry grouping its name, object, sound, icon and projectile-count text.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Arme
{
    public string numeArma;
    public GameObject arma;
    public AudioClip efectSonorArma;
    public Image icoArma;
    public Text nrProiectil;
}
