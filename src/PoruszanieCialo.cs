/*
 * Moves a CharacterController with the Vertical and Horizontal input axes at 10 units per second
 * and turns it with horizontal mouse motion. It also adds gravity and jumping to a stored vertical
 * velocity.
 */
using UnityEngine;

public class PoruszanieCialo : MonoBehaviour
{
    private float mouseX;
    private float grawitacja = -9.81f, Skok = 1;
    private float AxisFront, AxisNext;
    private float boostspeed = 10;
    private float Speedgrawitacja;
    private bool podloga;
    private Vector3 predkosc;

    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
    }

    void Update()
    {
        Skok = 1;
        // The character counts as grounded when a sphere of radius 0.2, placed 1.105 below its
        // center, touches any collider.
        podloga = Physics.CheckSphere(transform.position - new Vector3(0, 1.105f, 0), 0.2f);
        if (podloga && predkosc.y < 0)
        {
            // Holds a small downward speed so falling speed doesn't build up while grounded.
            predkosc.y = -1;
        }
        if (Input.GetKey(KeyCode.Space) && podloga)
        {
            // While Space is held on the ground, the net upward acceleration is 110 − 9.81 ≈ 100
            // per second.
            Skok = 110;
        }
        mouseX = Input.GetAxis("Mouse X") * Time.deltaTime * 100;
        AxisFront = Input.GetAxis("Vertical");
        AxisNext = Input.GetAxis("Horizontal");

        predkosc.y += (grawitacja + Skok) * Time.deltaTime;

        transform.Rotate(Vector3.up * mouseX);
        GetComponent<CharacterController>().Move((transform.forward * AxisFront + transform.right * AxisNext) * boostspeed * Time.deltaTime);
        GetComponent<CharacterController>().Move(predkosc * Time.deltaTime);
    }
}
