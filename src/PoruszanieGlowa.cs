/*
 * Tilts this object up and down with vertical mouse motion, keeping the total pitch between -90
 * and 40 degrees, and locks the cursor.
 */
using UnityEngine;

public class PoruszanieGlowa : MonoBehaviour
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
