/*
 * Each test builds a fresh scene, sets input through the Input class, steps the engine in 0.02 s
 * frames and checks positions, HP, materials and which objects are in the scene. The engine,
 * input, clock and prefab table are static and shared, so parallel runs are disabled. xUnit makes
 * a new instance for each test, which resets that state in the constructor.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the scripts do and the rules that they rest on, in the scene that the start builds.
/// </summary>
public class Testy
{
    readonly GameObject gracz;

    public Testy()
    {
        // Reset must come before Zbuduj, because Zbuduj adds to the shared scene list. It also
        // sets the clock back to 0, which the ten-second spawn test counts from.
        Engine.Reset();
        gracz = Scena.Zbuduj();
    }

    /// <summary>
    /// 50 frames make one second of game time.
    /// </summary>
    static void Klatki(int ile)
    {
        for (int i = 0; i < ile; i++)
        {
            Engine.Step(0.02f);
        }
    }

    /// <summary>
    /// Destroyed objects leave the scene only at the end of the frame, so they disappear from this
    /// list from the next frame on.
    /// </summary>
    static T[] Wszystkie<T>() => ((GameObject[])GameObject.FindObjectsOfType(typeof(GameObject))).Select(o => o.GetComponent<T>()).Where(k => k != null).ToArray();

    /// <summary>
    /// The exact y == 1 holds because CharacterController.Move puts an object on the ground at the
    /// ground's top (0) plus 1.
    /// </summary>
    static bool NaZiemiWPromieniu100(Transform obiekt, Vector3 srodek) =>
        obiekt.position.y == 1 && Math.Abs(obiekt.position.x - srodek.x) <= 100 && Math.Abs(obiekt.position.z - srodek.z) <= 100;

    [Fact]
    public void GraczObracaSieChodziWzdluzPrzoduISkaczeZKursoremZablokowanym()
    {
        Input.SetAxis("Mouse X", 1);
        Klatki(45);
        Input.SetAxis("Mouse X", 0);
        Input.SetAxis("Vertical", 1);
        Klatki(50);
        // After 50 frames of walking, the player is expected 10 units along x. So the 45 frames of
        // Mouse X must have turned forward from +z to +x, and the walk runs at 10 units per
        // second.
        Assert.Equal(10f, gracz.transform.position.x, 0.01f);
        Assert.Equal(0f, gracz.transform.position.z, 0.01f);
        Assert.Equal(1f, gracz.transform.position.y);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Input.SetKey(KeyCode.Space, true);
        Klatki(10);
        Input.SetKey(KeyCode.Space, false);
        Assert.True(gracz.transform.position.y > 1.5f);
        // 150 frames (3 s) must be enough for the jump to come back down to exactly 1.
        Klatki(150);
        Assert.Equal(1f, gracz.transform.position.y);
    }

    [Theory]
    [InlineData("Glowa")]
    [InlineData("Trojkaty")]
    public void PochylenieMiedzy90WGoreA40WDol(string nazwa)
    {
        Transform obiekt = gracz.transform.Find(nazwa);
        Input.SetAxis("Mouse Y", -1);
        Klatki(50);
        // 50 frames of looking down should stop at 40 degrees below level, where forward.y = -sin
        // 40° ≈ -0.643.
        Assert.Equal(-MathF.Sin(40 * MathF.PI / 180), obiekt.forward.y, 0.001f);
        Input.SetAxis("Mouse Y", 1);
        Klatki(100);
        // 100 frames of looking up should stop straight up, at 90 degrees.
        Assert.Equal(1f, obiekt.forward.y, 0.001f);
    }

    [Fact]
    public void LewyKlikToJedenPociskZBoostem25()
    {
        // The button counts as newly pressed only in the first frame, because Step clears that
        // set. Holding it therefore gives one shot, and Single() would throw if a second shot
        // appeared.
        Input.SetMouseButton(0, true);
        Klatki(1);
        Transform pocisk = Wszystkie<Pocisk>().Single().transform;
        Assert.Equal(2f, pocisk.position.z, 0.001f);
        Klatki(9);
        // The boost is checked after 9 more frames. By then the shot is expected at z = 20, 18
        // units past its first position.
        Assert.Equal(25, Wszystkie<Pocisk>().Single().boost);
        Assert.Equal(20f, pocisk.position.z, 0.01f);
    }

    [Fact]
    public void PrawyPrzyciskToPociskCoKlatkeBezBoostu()
    {
        Input.SetMouseButton(1, true);
        Klatki(10);
        // Holding the right button is expected to give exactly one shot per frame: 10 frames, 10
        // shots.
        Assert.Equal(10, Wszystkie<Pocisk>().Count(p => p.boost == 0));
    }

    [Fact]
    public void PociskZabieraKwadratowi2PlusBoost()
    {
        PoruszanieKwadrat kwadrat = Scena.Kwadrat(0, 2);
        Input.SetMouseButton(0, true);
        Klatki(5);
        // Worked example: 255 - (2 + boost 25) = 228. The left button stays held but fires no more
        // shots.
        Assert.Equal(228, kwadrat.HP);
        Input.SetMouseButton(1, true);
        Klatki(1);
        Input.SetMouseButton(1, false);
        Klatki(5);
        // One right-button shot has boost 0, so HP goes 228 - 2 = 226.
        Assert.Equal(226, kwadrat.HP);
    }

    [Fact]
    public void PociskZnikaDwieSekundyPoOstatnimZderzeniu()
    {
        Input.SetMouseButton(1, true);
        Klatki(1);
        Input.SetMouseButton(1, false);
        // It meets the ground about 0.5 s after it is made.
        Klatki(110);
        // After the ground hit at about 0.5 s, removal at about 2.5 s (125 frames) lies between
        // frame 111 and frame 131.
        Assert.Single(Wszystkie<Pocisk>());
        Klatki(20);
        Assert.Empty(Wszystkie<Pocisk>());
    }

    [Fact]
    public void DalekieKwadratyZblizajaSieIWalczaAZabicieDodajeHP()
    {
        PoruszanieKwadrat a = Scena.Kwadrat(-60, 40), b = Scena.Kwadrat(-50, 40);
        Klatki(100);
        // After 2 s, the two far cubes are expected to have closed the 10-unit gap to between 1.8
        // and 2.
        Assert.InRange(Vector3.Distance(a.transform.position, b.transform.position), 1.8f, 2f);
        Assert.True(a.HP < 255 && b.HP < 255);
        a.HP = 250;
        b.HP = 1;
        Klatki(50);
        Assert.DoesNotContain(b, Wszystkie<PoruszanieKwadrat>());
        // b starts at 1 HP and should die. After that kill, a is expected to go from 250 to
        // exactly 255.
        Assert.Equal(255, a.HP);
    }

    [Fact]
    public void KwadratBliskoGraczaWybieraGraczaIMachaObiemaRekami()
    {
        // The close cube is 9 units from the player; the far cube is about 72 units away.
        PoruszanieKwadrat daleki = Scena.Kwadrat(-60, 40), bliski = Scena.Kwadrat(0, 10);
        Klatki(100);
        float prawa = 0, lewa = 0;
        for (int i = 0; i < 20; i++)
        {
            Klatki(1);
            prawa = Math.Max(prawa, bliski.transform.Find("Prawa").localPosition.z);
            lewa = Math.Max(lewa, bliski.transform.Find("Lewa").localPosition.z);
        }
        Assert.Equal(2f, Vector3.Distance(bliski.transform.position, gracz.transform.position), 0.1f);
        // The arms start at local z = 0.1, so passing 0.9 shows both of them swung forward.
        Assert.True(prawa > 0.9f && lewa > 0.9f);
        Assert.True(bliski.HP == 255 && daleki.HP == 255);
    }

    [Fact]
    public void SamotnyKwadratStawia1Do9NowychNaWolnejZiemi()
    {
        PoruszanieKwadrat sam = Scena.Kwadrat(60, 60);
        Klatki(1);
        PoruszanieKwadrat[] nowe = Wszystkie<PoruszanieKwadrat>().Where(k => k != sam).ToArray();
        Assert.InRange(nowe.Length, 1, 9);
        // Instantiate names copies with a "(Clone)" suffix. Cubes that the scripts create must
        // therefore be renamed to pass this check.
        Assert.All(nowe, k => Assert.True(k.name == "KwadratCharacter" && NaZiemiWPromieniu100(k.transform, sam.transform.position)));
    }

    [Fact]
    public void KolorIEmisjaIdaZaHPAZeroHPNiszczy()
    {
        PoruszanieKwadrat kwadrat = Scena.Kwadrat(0, 2);
        Material material = kwadrat.transform.Find("Lewa").GetComponent<Renderer>().material;
        Klatki(1);
        Assert.True(material.color.r == 0 && material.color.g == 1);
        kwadrat.HP = 128;
        Klatki(1);
        Assert.True(material.IsKeywordEnabled("_EMISSION"));
        kwadrat.HP = 51;
        Klatki(1);
        // Worked example: 51 / 255 = 0.2 for green, and red is 1 - 0.2 = 0.8.
        Assert.True(material.color.r == 0.8f && material.color.g == 0.2f);
        Assert.False(material.IsKeywordEnabled("_EMISSION"));
        kwadrat.HP = 0;
        Klatki(1);
        Assert.Empty(Wszystkie<PoruszanieKwadrat>());
    }

    [Fact]
    public void SzukanieStawiaKwadratPo10Sekundach()
    {
        // 499 frames reach 9.98 s, just short of ten seconds.
        Klatki(499);
        Assert.Empty(Wszystkie<PoruszanieKwadrat>());
        while (Wszystkie<PoruszanieKwadrat>().Length == 0)
        {
            Klatki(1);
        }
        Assert.InRange(Time.time, 10f, 10.1f);
        Transform nowy = Wszystkie<PoruszanieKwadrat>().Single().transform;
        // The spawner stands at y = 4, but the new cube must still stand on the ground, at y = 1.
        Assert.True(nowy.name == "KwadratCharacter" && NaZiemiWPromieniu100(nowy, new Vector3(0, 4, 0)));
    }
}
