using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: builds the scene, plays a fixed input for 25 s of 0.02 s frames and prints what happens
/// every half second.
/// </summary>
public static class Program
{
    public static void Main()
    {
        GameObject gracz = Scena.Zbuduj();
        // The far cubes come first, so that each finds the other; the third stands in front of the player.
        Scena.Kwadrat(-60, 40);
        Scena.Kwadrat(-50, 40);
        Scena.Kwadrat(0, 8);
        for (int klatka = 1; klatka <= 1250; klatka++)
        {
            // 0-3.4 s: look down, up and back level; 3.5-4 s and 5-5.5 s: left clicks; 4-5 s: the right button
            // held; 6 s: jump; 8-9 s: walk; 9-9.9 s: turn right; 10-11 s: step right; then the cubes alone.
            Input.SetAxis("Mouse Y", klatka <= 50 ? -1 : klatka <= 125 ? 1 : klatka <= 170 ? -1 : 0);
            Input.SetMouseButton(0, (klatka > 175 && klatka <= 200 || klatka > 250 && klatka <= 275) && klatka % 5 == 0);
            Input.SetMouseButton(1, klatka > 200 && klatka <= 250);
            Input.SetKey(KeyCode.Space, klatka > 300 && klatka <= 305);
            Input.SetAxis("Vertical", klatka > 400 && klatka <= 450 ? 1 : 0);
            Input.SetAxis("Mouse X", klatka > 450 && klatka <= 495 ? 1 : 0);
            Input.SetAxis("Horizontal", klatka > 500 && klatka <= 550 ? 1 : 0);
            Engine.Step(0.02f);
            if (klatka % 25 == 0)
            {
                Wypisz(gracz);
            }
        }
        Console.WriteLine($"cursor: {Cursor.lockState}");
    }

    static void Wypisz(GameObject gracz)
    {
        GameObject[] obiekty = (GameObject[])GameObject.FindObjectsOfType(typeof(GameObject));
        string kwadraty = string.Join("; ", obiekty.Select(o => o.GetComponent<PoruszanieKwadrat>()).Where(k => k != null).Select(k =>
        {
            Material material = k.transform.Find("Szpadel").GetComponent<Renderer>().material;
            return $"{k.transform.position} HP {k.HP:F0} red {material.color.r:F2} green {material.color.g:F2}{(material.IsKeywordEnabled("_EMISSION") ? "" : " unlit")}";
        }));
        Console.WriteLine($"{Time.time:F1} s: player {gracz.transform.position}, pitch {Pochylenie(gracz, "Glowa"):F0}/{Pochylenie(gracz, "Trojkaty"):F0}, projectiles {obiekty.Count(o => o.GetComponent<Pocisk>() != null)}, cubes: {kwadraty}");
    }

    static float Pochylenie(GameObject gracz, string nazwa) => (gracz.transform.Find(nazwa).localRotation.eulerAngles.x + 180) % 360 - 180;
}
