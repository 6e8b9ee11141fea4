/*
 * Drives a melee character. While searching, it picks a target, turns to face it and steps toward
 * it until within two units. It then swings its Prawa and Lewa children back and forth and deals
 * damage each time a hand reaches full extension. HP sets the color of its children and destroys
 * the character at zero. Pocisk also lowers HP.
 */
using UnityEngine;

public class PoruszanieKwadrat : MonoBehaviour
{
    public CharacterController Kwadrat;
    private GameObject Przeciwnik, Prawa, Lewa, Szpadel, nowyprzeciwnik;
    private bool atak, OdwroceniePrawa, LewaStart, OdwrocenieLewa, szukanie = true;
    private Vector3 NowaPozycjaPrzeciwnika;
    public float HP;
    private float PrawaAtak, LewaAtak;
    public float Obrazenia;
    private float OstatniaWalka;
    /// <summary>
    /// Raises the upper damage bound by one for each defeated target.
    /// </summary>
    private int boost;

    private void Start()
    {
        HP = 255;
        Prawa = transform.Find("Prawa").gameObject;
        Lewa = transform.Find("Lewa").gameObject;
        Szpadel = transform.Find("Szpadel").gameObject;
    }

    void Update()
    {
        if(szukanie)
        {
            SzukaniePrzeciwnika();
        }
        if (Przeciwnik && Przeciwnik.transform.GetInstanceID() != transform.GetInstanceID())
        {
            szukanie = false;
            Vector3 targetPosition = Przeciwnik.transform.position;
            targetPosition.y = 1f;
            transform.LookAt(targetPosition);

            // Realigns the sword's yaw and roll with this object's when its local rotation has
            // drifted positive on y or z.
            if(Szpadel.transform.localRotation.y > 0 || Szpadel.transform.localRotation.z > 0)
            {
                Szpadel.transform.eulerAngles = new Vector3(Szpadel.transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z);
            }


            if (Vector3.Distance(transform.position, Przeciwnik.transform.position) > 2)
            {
                atak = false;
                // Steps 0.1 units per frame, so walking speed depends on frame rate.
                Kwadrat.Move(transform.forward * 0.1f);
            }
            else
            {
                atak = true;
            }
            
            if(atak)
            {
                OstatniaWalka = Time.time;

                // Zeroed on each attack frame, so damage lands only on frames where a hand reaches
                // full extension.
                Obrazenia = 0;
                if (OdwroceniePrawa)
                {
                    PrawaAtak -= 0.1f;
                }
                else
                {
                    PrawaAtak += 0.1f;
                }
                // PrawaAtak ping-pongs between 0 and 1 in steps of 0.1, moving the right hand from
                // z 0.1 to z 1 and back over about ten frames each way.
                Prawa.transform.localPosition = Vector3.Lerp(new Vector3(0.8f, -0.3f, 0.1f), new Vector3(0.8f, -0.3f, 1), PrawaAtak);

                if (PrawaAtak <= 0)
                {
                    OdwroceniePrawa = false;
                }
                if (PrawaAtak >= 1)
                {
                    OdwroceniePrawa = true;
                    // The left hand starts only after the right one first peaks, so the two swing
                    // out of phase.
                    if (!LewaStart)
                    {
                        LewaStart = true;
                    }
                    // The integer Random.Range excludes its maximum, so with boost 0 this gives 2
                    // to 5.
                    Obrazenia = Random.Range(2, 6 + boost);
                }

                if (LewaStart)
                {
                    if (OdwrocenieLewa)
                    {
                        LewaAtak -= 0.1f;
                    }
                    else
                    {
                        LewaAtak += 0.1f;
                    }
                    Lewa.transform.localPosition = Vector3.Lerp(new Vector3(-0.8f, -0.3f, 0.1f), new Vector3(-0.8f, -0.3f, 1), LewaAtak);

                    if (LewaAtak <= 0)
                    {
                        OdwrocenieLewa = false;
                    }
                    if (LewaAtak >= 1)
                    {
                        OdwrocenieLewa = true;
                        Obrazenia = Random.Range(1, 6 + boost);
                    }
                    
                }

                // A target named Player is approached and swung at but loses no HP here.
                if(Przeciwnik.name != "Player")
                {
                    Przeciwnik.GetComponent<PoruszanieKwadrat>().HP -= Obrazenia;
                    // Rewards the kill with a higher damage bound and 50 HP, capped at 255. This
                    // runs on every frame in which the target still exists with HP at or below
                    // zero.
                    if (Przeciwnik.GetComponent<PoruszanieKwadrat>().HP <= 0)
                    {
                        boost++;
                        HP += 50;
                        if (HP > 255)
                        {
                            HP = 255;
                        }
                    }
                }
                
            }
                
        }

        // Half a second after the last attack frame, the hands are reset and searching resumes.
        if (!atak || !Przeciwnik)
        {
            if (OstatniaWalka + 0.5f < Time.time)
            {
                Prawa.transform.localPosition = new Vector3(0.8f, -0.3f, 0.1f);
                Lewa.transform.localPosition = new Vector3(-0.8f, -0.3f, 0.1f);
                atak = false;
                szukanie = true;
            }
        }

        // Red rises and green falls as HP drops: HP 255 gives (0, 1, 0.05), and HP 128 gives about
        // (0.5, 0.5, 0.05).
        Color zmianakolorow = new Color((255 - HP) / 255, HP / 255, 12f / 255);
        Prawa.GetComponent<Renderer>().material.color = zmianakolorow;
        Lewa.GetComponent<Renderer>().material.color = zmianakolorow;
        Szpadel.GetComponent<Renderer>().material.color = zmianakolorow;

        // Below half health the children stop glowing, and emission is not turned back on if HP
        // recovers.
        if(HP < 128)
        {
            Prawa.GetComponent<Renderer>().material.DisableKeyword("_EMISSION");
            Lewa.GetComponent<Renderer>().material.DisableKeyword("_EMISSION");
            Szpadel.GetComponent<Renderer>().material.DisableKeyword("_EMISSION");
        }

        if (HP <= 0)
        {

            Destroy(gameObject);
        }
    }

    void SzukaniePrzeciwnika()
    {
        szukanie = false;
        Przeciwnik = GameObject.Find("Player");
        if (Przeciwnik && Vector3.Distance(Przeciwnik.transform.position, transform.position) > 25)
        {
            Przeciwnik = null;
        }
        if (!Przeciwnik)
        {

            GameObject[] gos = (GameObject[])FindObjectsOfType(typeof(GameObject));

            foreach (GameObject obj in gos)
            {
                if (obj.name == "KwadratCharacter")
                {
                    if (obj.transform.GetInstanceID() != transform.GetInstanceID())
                    {
                        Przeciwnik = obj;
                        break;
                    }
                }
            }
        }

        if (!Przeciwnik)
        {
            // Random.Range is drawn again at each loop test, so between one and nine characters
            // are spawned.
            for (int i = 0; i < Random.Range(1, 10); i++)
            {
                nowyprzeciwnik = Instantiate(Resources.Load("KwadratCharacter")) as GameObject;
                // Kept inactive until it is placed, so its components don't start at the prefab's
                // position.
                nowyprzeciwnik.SetActive(false);

                bool Sprawdzanie = true;
                while(Sprawdzanie)
                {
                    // The x and z offsets span -100 to 99. A spot is retried while the small
                    // sphere overlaps a collider or while no downward ray hits anything.
                    NowaPozycjaPrzeciwnika = transform.position + (new Vector3(Random.Range(-100, 100), 0, Random.Range(-100, 100)));
                    Sprawdzanie = Physics.CheckSphere(NowaPozycjaPrzeciwnika, 0.2f);
                    if (!Physics.Raycast(NowaPozycjaPrzeciwnika, transform.TransformDirection(Vector3.down)) && !Sprawdzanie)
                    {
                        Sprawdzanie = true;
                    }
                }

                nowyprzeciwnik.transform.position = NowaPozycjaPrzeciwnika;
                // Instantiate gives the copy a (Clone) suffix, and renaming it lets the name-based
                // search find it.
                nowyprzeciwnik.name = "KwadratCharacter";

                nowyprzeciwnik.SetActive(true);
            }
        }
    }
}
