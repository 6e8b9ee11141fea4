/*
 * Fires a projectile along this object's up axis on every frame the right mouse button is held,
 * with boost left at 0.
 */
using UnityEngine;

public class PrawyStrzal : MonoBehaviour
{
    private GameObject pocisk;
    void Start()
    {
        
    }

    void Update()
    {
        if (Input.GetMouseButton(1))
        {
            pocisk = Instantiate(Resources.Load("Pocisk")) as GameObject;
            pocisk.transform.position = transform.position + transform.up * 2;
            pocisk.AddComponent<Pocisk>();
            pocisk.GetComponent<Rigidbody>().AddForce(transform.up * 5000);

        }
    }
}
