using System.Linq;

/// <summary>
/// The whole save: progress, the player's place and the settings. Zapisywacz writes and reads it
/// whole as JSON; a fresh one starts in "HIST1" with no items and no quests.
/// </summary>
[System.Serializable]
public class Zapis
{
    public bool[] ekwipunek = new bool[32];
    /// <summary>
    /// Current quest ids; -1 marks an empty slot.
    /// </summary>
    public int[] zadaniao = Enumerable.Repeat(-1, 32).ToArray();
    public bool[] zadaniaz = new bool[64];
    public string nazwaSceny = "HIST1";
    public float x;
    public float y;
    public bool czcionka;
    public bool[] dodatkoweDane = new bool[64];
    public bool[] porozmawiano = new bool[64];
    public int[] quizy = new int[64];

    // Ustawienia
    public int rozdzielczosc;
    public int jakoscTex;
    public float dzwiek;
    public bool fullscreen;
}
