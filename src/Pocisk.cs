/*
 * A projectile that removes itself two seconds after it spawns, with each collision restarting
 * that countdown, and that damages the owner of any Szpadel it hits.
 */
using UnityEngine;

public class Pocisk : MonoBehaviour
{
    private float CzasZniszczenia;
    private float Obrazenia;
    public float boost = 0;
    void Start()
    {
        CzasZniszczenia = Time.time;
        Obrazenia = 2;
    }

    // Update is called once per frame
    void Update()
    {
        if(CzasZniszczenia + 2 < Time.time)
        {
            Destroy(gameObject);
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        CzasZniszczenia = Time.time;
        if(collision.transform.name == "Szpadel")
        {
            // Takes 2 plus boost from the HP of the sword's parent.
            collision.transform.parent.GetComponent<PoruszanieKwadrat>().HP -= (Obrazenia + boost);
        }

    }
}
