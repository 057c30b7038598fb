/*
 * Completes task id on the first Update if it is in the player's obecneZadania: it marks the task
 * done, puts its follow-up task in the same slot or removes the entry, then saves.
 */
using UnityEngine;

public class MarkQuestScena : MonoBehaviour
{
    public int id;
    bool isDone = false;

    // Update is called once per frame
    void Update()
    {
        if (!isDone)
        {
            Gracz_TopDown g = GameObject.Find("Player").GetComponent<Gracz_TopDown>();
            for (int i = 0; i < g.mz.zd.obecneZadania.Count; i++)
            {
                if (g.mz.zd.obecneZadania[i] == id)
                {
                    g.mz.zd.wykonaneZadania[g.mz.zd.obecneZadania[i]] = true;
                    if (g.mz.zd.zadania[g.mz.zd.obecneZadania[i]].nastepneZadanie >= 0)
                    {
                        g.mz.zd.obecneZadania[i] = g.mz.zd.zadania[g.mz.zd.obecneZadania[i]].nastepneZadanie;
                    }
                    else
                    {
                        g.mz.zd.obecneZadania.RemoveAt(i);
                    }
                    g.ZapiszPostac();
                    break;
                }
            }
            // The flag is set whether or not id was found, so the check runs only on the first
            // frame.
            isDone = true;
        }
    }
}
