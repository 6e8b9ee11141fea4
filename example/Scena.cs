using UnityEngine;

/// <summary>
/// The engine's part of the scene, built in code: the two prefabs that the scripts load, the ground, the
/// player and the spawner.
/// </summary>
public static class Scena
{
    /// <summary>
    /// Registers the prefabs and builds the scene; returns the player.
    /// </summary>
    public static GameObject Zbuduj()
    {
        Resources.Add("Pocisk", () =>
        {
            GameObject pocisk = new GameObject("Pocisk");
            pocisk.AddComponent<Rigidbody>();
            pocisk.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
            return pocisk;
        });
        Resources.Add("KwadratCharacter", ZbudujKwadrat);

        // The top of the ground is at y = 0.
        GameObject ziemia = new GameObject("Ziemia");
        ziemia.transform.position = new Vector3(0, -5, 0);
        ziemia.AddComponent<BoxCollider>().size = new Vector3(400, 10, 400);

        GameObject gracz = new GameObject("Player");
        gracz.transform.position = new Vector3(0, 1, 0);
        gracz.AddComponent<CharacterController>();
        gracz.AddComponent<PoruszanieCialo>();
        GameObject glowa = Dziecko(gracz, "Glowa", new Vector3(0, 0.5f, 0));
        glowa.AddComponent<PoruszanieGlowa>();
        GameObject bron = Dziecko(glowa, "Bron", new Vector3(0, -0.3f, 0));
        // Turned so that its up points forward, where the shots go.
        bron.transform.localRotation = Quaternion.Euler(90, 0, 0);
        bron.AddComponent<LewyStrzal>();
        bron.AddComponent<PrawyStrzal>();
        Dziecko(gracz, "Trojkaty", new Vector3(0, 0.5f, 0)).AddComponent<PoruszanieTrojkatami>();

        GameObject szukanie = new GameObject("Szukanie");
        szukanie.transform.position = new Vector3(0, 4, 0);
        szukanie.AddComponent<Szukanie>();
        return gracz;
    }

    /// <summary>
    /// A cube enemy standing on the ground at the given spot, as the scripts make them.
    /// </summary>
    public static PoruszanieKwadrat Kwadrat(float x, float z)
    {
        GameObject kwadrat = Object.Instantiate(Resources.Load("KwadratCharacter")) as GameObject;
        kwadrat.transform.position = new Vector3(x, 1, z);
        kwadrat.name = "KwadratCharacter";
        return kwadrat.GetComponent<PoruszanieKwadrat>();
    }

    static GameObject ZbudujKwadrat()
    {
        GameObject kwadrat = new GameObject("KwadratCharacter");
        // The value that Unity's editor would hold in the prefab.
        kwadrat.AddComponent<PoruszanieKwadrat>().Kwadrat = kwadrat.AddComponent<CharacterController>();
        Dziecko(kwadrat, "Prawa", new Vector3(0.8f, -0.3f, 0.1f)).AddComponent<Renderer>();
        Dziecko(kwadrat, "Lewa", new Vector3(-0.8f, -0.3f, 0.1f)).AddComponent<Renderer>();
        GameObject szpadel = Dziecko(kwadrat, "Szpadel", new Vector3(0, 0, 0));
        szpadel.AddComponent<Renderer>();
        szpadel.AddComponent<BoxCollider>();
        return kwadrat;
    }

    static GameObject Dziecko(GameObject rodzic, string nazwa, Vector3 pozycja)
    {
        GameObject dziecko = new GameObject(nazwa);
        dziecko.transform.parent = rodzic.transform;
        dziecko.transform.localPosition = pozycja;
        return dziecko;
    }
}
