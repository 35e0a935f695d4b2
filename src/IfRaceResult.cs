/*
 * Reads the current championship number and hides the kills object for number 0, or when that
 * championship's saved race count equals a set value. In every other case kills keeps its scene
 * state.
 */
using UnityEngine;


public class IfRaceResult : MonoBehaviour
{
    public  GameObject      kills;
    [SerializeField]
    private int             championshipnumber ;
    // Use this for initialization
    void Start()
    {

        championshipnumber = PlayerPrefs.GetInt("championshipnumber", 0);


        if (championshipnumber == 0 ) { kills.SetActive(false);}

        // The key is built by appending the number, so championship 6 reads racenumberloon6 and
        // hides kills only when it equals 13.
        if (championshipnumber == 6 && PlayerPrefs.GetInt("racenumberloon" + championshipnumber , 0) == 13) { kills.SetActive(false); }
        if (championshipnumber == 7 && PlayerPrefs.GetInt("racenumberloon" + championshipnumber , 0) == 4) {  kills.SetActive(false); }
        if (championshipnumber == 8 && PlayerPrefs.GetInt("racenumberloon" + championshipnumber , 0) == 4) {  kills.SetActive(false); }
        if (championshipnumber == 9 && PlayerPrefs.GetInt("racenumberloon" + championshipnumber , 0) == 1) {  kills.SetActive(false); }
        if (championshipnumber == 10 && PlayerPrefs.GetInt("racenumberloon" + championshipnumber , 0) == 4) {  kills.SetActive(false); }






    }


}
