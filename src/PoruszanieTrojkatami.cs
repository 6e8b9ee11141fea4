/*
 * Pitches this object with vertical mouse motion, clamping the accumulated angle to -90 to 40
 * degrees, and locks the cursor.
 */
using UnityEngine;

public class PoruszanieTrojkatami : MonoBehaviour
{
    private float mouseY;
    private float Rotation;
    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
    }

    void Update()
    {
        mouseY = Input.GetAxis("Mouse Y") * Time.deltaTime * 100;
        Rotation -= mouseY;
        Rotation = Mathf.Clamp(Rotation, -90, 40);

        transform.localRotation = Quaternion.Euler(Rotation, 0, 0);
    }
}
