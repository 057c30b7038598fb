/*
 * Saves and loads one Zapis object as JSON in a fixed file under the persistent data path. Loading
 * returns a new default Zapis when the file is missing or parsing throws ArgumentException.
 */
using UnityEngine;
using System.IO;

public class Zapisywacz
{
    public static void Zapisz(Zapis z)
    {
        File.WriteAllText(Application.persistentDataPath + "/z.nre", JsonUtility.ToJson(z));
    }

    public static Zapis Wczytaj()
    {
        string sciezka = Application.persistentDataPath + "/z.nre";
        if (File.Exists(sciezka))
        {
            try
            {
                return JsonUtility.FromJson<Zapis>(File.ReadAllText(sciezka));
            }
            catch (System.ArgumentException)
            {
                return new Zapis();
            }
        }
        else
        {
            return new Zapis();
        }
    }
}
