/*
 * Fires one projectile per left mouse click, spawned two units along this object's up axis and
 * pushed along that axis.
 */
using UnityEngine;

public class LewyStrzal : MonoBehaviour
{
    private GameObject pocisk;
    void Start()
    {
        
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            pocisk = Instantiate(Resources.Load("Pocisk")) as GameObject;
            pocisk.transform.position = transform.position + transform.up * 2;
            pocisk.AddComponent<Pocisk>();
            pocisk.GetComponent<Rigidbody>().AddForce(transform.up * 5000);
            // Adds 25 to each hit's damage.
            pocisk.GetComponent<Pocisk>().boost = 25;
        }
    }
}
