/*
 * Marks a championship as finished once its saved race counter passes a fixed threshold. Each
 * Update reads "championshipnumber" and, for values 1 to 12, the matching "racenumberloonN"
 * counter from PlayerPrefs. When the counter exceeds that championship's limit, the code sets the
 * championship's "started" key to 0 and its progress key ending in p to 1. The stop flag then
 * latches so no later frame repeats or overwrites the result.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckRaceNumber : MonoBehaviour
{

    /// <summary>
    /// Holds the last counter read for the active championship; it is not updated once stop is
    /// true.
    /// </summary>
    public int racenumber;
    public int numberofchampionshipraces;
    public int championshipnumber;
    public Text race;
    public Text champ;
    public Text nationalstarted;
    public int nat;
    public int midlandsp;
    /// <summary>
    /// Once true, every branch is skipped for the rest of this component's lifetime, since nothing
    /// here resets it, so a later change of championshipnumber is not checked.
    /// </summary>
    public bool stop;

    public bool Test;

    void Update()
    {

        nat = PlayerPrefs.GetInt("nationalstarted", 0);
        // Any value outside 1 to 12, including the default 0, leaves all keys unchanged.
        championshipnumber = PlayerPrefs.GetInt("championshipnumber", 0);


        if (championshipnumber == 1 && !stop)
        {
            racenumber = PlayerPrefs.GetInt("racenumberloon1", 0);
            // The test is strictly greater than: with racenumberloon1 at 5 nothing happens, and at
            // 6 midlandstarted becomes 0 and midlandsp becomes 1.
            if (racenumber > 5)
            {
                PlayerPrefs.SetInt("midlandstarted", 0);
                PlayerPrefs.SetInt("midlandsp", 1);
                stop = true;
            }
        }
        if (championshipnumber == 2 && !stop)
        {
            racenumber = PlayerPrefs.GetInt("racenumberloon2", 0);
            // Same pattern with a limit of 8: a counter of 9 sets eaststarted to 0 and eastp to 1.
            if (racenumber > 8)
            {
                PlayerPrefs.SetInt("eaststarted", 0);
                PlayerPrefs.SetInt("eastp", 1);
                stop = true;
            }
        }
        if (championshipnumber == 3 && !stop)
        {
            racenumber = PlayerPrefs.GetInt("racenumberloon3", 0);
            if (racenumber > 8)
            {
                PlayerPrefs.SetInt("longhaulstarted", 0);
                PlayerPrefs.SetInt("longhaulp", 1);
                stop = true;
            }
        }
        if (championshipnumber == 4 && !stop)
        {
            racenumber = PlayerPrefs.GetInt("racenumberloon4", 0);
            if (racenumber > 7)
            {
                PlayerPrefs.SetInt("southstarted", 0);
                PlayerPrefs.SetInt("southp", 1);
                stop = true;
            }
        }
        if (championshipnumber == 5 && !stop)
        {
            racenumber = PlayerPrefs.GetInt("racenumberloon5", 0);
            if (racenumber > 6)
            {
                PlayerPrefs.SetInt("tarmacstarted", 0);
                PlayerPrefs.SetInt("tarmacp", 1);
                stop = true;
            }
        }
        if (championshipnumber == 6 && !stop)
        {
            racenumber = PlayerPrefs.GetInt("racenumberloon6", 0);
            if (racenumber > 12)
            {
                // Test is set only on this path, when the championship 6 counter exceeds 12.
                Test = true;
                PlayerPrefs.SetInt("nationalstarted", 0);
                PlayerPrefs.SetInt("nationalp", 1);
                stop = true;
            }
        }
        if (championshipnumber == 7 && !stop)
        {
            racenumber = PlayerPrefs.GetInt("racenumberloon7", 0);
            if (racenumber > 3)
            {
                PlayerPrefs.SetInt("orcstarted", 0);
                PlayerPrefs.SetInt("orcp", 1);
                stop = true;
            }
        }
        if (championshipnumber == 8 && !stop)
        {
            racenumber = PlayerPrefs.GetInt("racenumberloon8", 0);
            if (racenumber > 3)
            {
                PlayerPrefs.SetInt("britishstarted", 0);
                PlayerPrefs.SetInt("britishp", 1);
                stop = true;
            }
        }
        if (championshipnumber == 9 && !stop)
        {
            racenumber = PlayerPrefs.GetInt("racenumberloon9", 0);
            // A threshold of 0 means the first counted race completes this championship.
            if (racenumber > 0)
            {
                PlayerPrefs.SetInt("scottishstarted", 0);
                PlayerPrefs.SetInt("scottishp", 1);
                stop = true;
            }
        }
        if (championshipnumber == 10 && !stop)
        {
            racenumber = PlayerPrefs.GetInt("racenumberloon10", 0);
            if (racenumber > 3)
            {
                PlayerPrefs.SetInt("irishstarted", 0);
                PlayerPrefs.SetInt("irishp", 1);
                stop = true;
            }
        }
        if (championshipnumber == 11 && !stop)
        {
            racenumber = PlayerPrefs.GetInt("racenumberloon11", 0);
            // Needs a counter of at least 2.
            if (racenumber > 1)
            {
                PlayerPrefs.SetInt("worldstarted", 0);
                PlayerPrefs.SetInt("worldp", 1);
                stop = true;
            }
        }
        if (championshipnumber == 12 && !stop)
        {
            racenumber = PlayerPrefs.GetInt("racenumberloon12", 0);
            if (racenumber > 4)
            {
                PlayerPrefs.SetInt("shalestarted", 0);
                PlayerPrefs.SetInt("shalep", 1);
                stop = true;
            }
        }
    }
}
