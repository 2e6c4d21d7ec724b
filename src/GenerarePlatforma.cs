/*
 * Endlessly spawns a random prefab from obiecte in a rightward line, one every random interval
 * between spawnMin and spawnMax seconds.
 */
using System.Collections;
using UnityEngine;

public class GenerarePlatforma : MonoBehaviour
{
    public GameObject[] obiecte;
    public float spawnMin = 1f;
    public float spawnMax = 2f;
    public Vector2 pozitie = new Vector2(3, 0);
    public float size = 1;
    Vector2 directie = Vector2.right;

    void Start()
    {
        StartCoroutine(Spawn());
    }

    IEnumerator Spawn()
    {
        while (true)
        {
            // The integer Random.Range excludes its upper bound, so every index of obiecte can be
            // picked.
            Instantiate(obiecte[Random.Range(0, obiecte.Length)], pozitie, Quaternion.identity);
            // Each spawn moves the next position right by size: from (3,0) with size 1 the spawns
            // land at (3,0), (4,0), (5,0).
            pozitie += directie * size;
            yield return new WaitForSeconds(Random.Range(spawnMin, spawnMax));
        }
    }
}
