/*
 * Tests that a save written by Zapisywacz comes back field for field, and that a missing or
 * non-JSON save file yields a default Zapis.
 */
using UnityEngine;
using Xunit;

public class ZapisTesty : TestGry
{
    [Fact]
    public void ZapisanyZapisWracaCaly()
    {
        Zapis z = new Zapis { nazwaSceny = "LAS", x = 2.5f, y = -1, czcionka = true, rozdzielczosc = 2, dzwiek = -20, fullscreen = true };
        z.ekwipunek[3] = true;
        z.zadaniao[0] = 5;
        z.zadaniaz[7] = true;
        z.dodatkoweDane[2] = true;
        z.porozmawiano[4] = true;
        z.quizy[1] = 8;
        Zapisywacz.Zapisz(z);

        // Strict equivalence means no field may be lost or added on the way through the file.
        Assert.Equivalent(z, Zapisywacz.Wczytaj(), strict: true);
    }

    [Fact]
    public void BrakPlikuLubNieJsonDajeNowyZapis()
    {
        SprawdzNowy(Zapisywacz.Wczytaj());
        // Wczytaj reads z.nre from the persistent data path, so unparsable text there must also
        // give defaults.
        File.WriteAllText(Application.persistentDataPath + "/z.nre", "to nie JSON");
        SprawdzNowy(Zapisywacz.Wczytaj());
    }

    static void SprawdzNowy(Zapis z)
    {
        Assert.Equal("HIST1", z.nazwaSceny);
        // A new save has 32 quest slots set to -1 and empty flag arrays of the sizes below.
        Assert.Equal(Enumerable.Repeat(-1, 32), z.zadaniao);
        Assert.Equal(new bool[32], z.ekwipunek);
        Assert.Equal(new bool[64], z.zadaniaz);
        Assert.Equal(64, z.dodatkoweDane.Length);
        Assert.Equal(64, z.porozmawiano.Length);
        Assert.Equal(64, z.quizy.Length);
    }
}
