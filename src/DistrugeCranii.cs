using UnityEngine;
using UnityEngine.SceneManagement;

public class DistrugeCranii : MonoBehaviour
{
	//Timpul dupa care Obiectul are voie sa existe de la instantiere
	public float timpDistr = 3.0f;

	/// <summary>
	/// The lifetime is read in Awake, so changing timpDistr after instantiation has no effect.
	/// </summary>
	void Awake()
	{
		//In scena, se face un destroy obiectului dupa timpDistr secunde
		Destroy(gameObject, timpDistr);
	}
}
