/*
 * Spawns one KwadratCharacter every ten seconds at a random free spot around this object.
 */
using UnityEngine;

public class Szukanie : MonoBehaviour
{
    private GameObject nowyprzeciwnik;
    private Vector3 NowaPozycjaPrzeciwnika;
    private float czas;
    // Start is called before the first frame update
    void Start()
    {
        // Starting the timer here means the first spawn comes ten seconds in.
        czas = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        if(czas + 10 < Time.time)
        {
            czas = Time.time;
            nowyprzeciwnik = Instantiate(Resources.Load("KwadratCharacter")) as GameObject;
            nowyprzeciwnik.SetActive(false);

            bool Sprawdzanie = true;
            while (Sprawdzanie)
            {
                // The x and z offsets span -100 to 99, and y sits 3 below. Positions are redrawn
                // while the 0.2 sphere overlaps a collider or nothing lies below.
                NowaPozycjaPrzeciwnika = transform.position + (new Vector3(Random.Range(-100, 100), -3, Random.Range(-100, 100)));
                Sprawdzanie = Physics.CheckSphere(NowaPozycjaPrzeciwnika, 0.2f);
                if(!Physics.Raycast(NowaPozycjaPrzeciwnika, transform.TransformDirection(Vector3.down)) && !Sprawdzanie)
                {
                    Sprawdzanie = true;
                }
            }

            nowyprzeciwnik.transform.position = NowaPozycjaPrzeciwnika;
            // Dropping the (Clone) suffix lets the name-based search in PoruszanieKwadrat find it.
            nowyprzeciwnik.name = "KwadratCharacter";

            nowyprzeciwnik.SetActive(true);
        }
    }
}
