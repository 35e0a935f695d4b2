/*
 * Places the player and every AI car on one of sixteen start positions at the start of a race. The
 * positions are split into a front group of six and middle and back groups of five. The race
 * number within the current championship decides which group fills first, so the starting order
 * rotates every three races. Start reads the race number and fills the three lists, then places
 * the player before the AI cars. Each car takes a Transform from the first non-empty group in the
 * chosen order.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class RandomGrid : MonoBehaviour {

    [Header("Race Number used for Grid Sorting")]
    public int racenumbernz;

    [Header("List of Start Position locations")]
    [Space(10f)]
    public Transform pos1;
    public Transform pos2;
    public Transform pos3;
    public Transform pos4;
    public Transform pos5;
    public Transform pos6;
    public Transform pos7;
    public Transform pos8;
    public Transform pos9;
    public Transform pos10;
    public Transform pos11;
    public Transform pos12;
    public Transform pos13;
    public Transform pos14;
    public Transform pos15;
    public Transform pos16;

    public int championshipnumber;
    private List<Transform> frontGroupTransform = new List<Transform>();
    private List<Transform> middleGroupTransform = new List<Transform>();
    private List<Transform> backGroupTransform = new List<Transform>();

    void Start ()
    {
        // Only championships 0, 1, 2 and 5 read a stored race number. For any other value
        // racenumbernz keeps its inspector value.
        championshipnumber = PlayerPrefs.GetInt("championshipnumber", 0);

        if (championshipnumber == 0)
        {
            racenumbernz = PlayerPrefs.GetInt("racenumbernzcareer", 0);
        }
        	
		if(championshipnumber == 1)
		{
			racenumbernz = PlayerPrefs.GetInt("racenumbernz1",0);
		} 

		if(championshipnumber == 2)
		{
			racenumbernz = PlayerPrefs.GetInt("racenumbernz2",0);
		}


        if (championshipnumber == 5)
        {
            racenumbernz = PlayerPrefs.GetInt("racenumbernz5",0);
        }



		 //RACE 4, 7, 10 becomes RACE 1
		if(racenumbernz == 4 || racenumbernz == 7 || racenumbernz == 10)
		{
			racenumbernz = 1;
		}	

		//RACE 5, 8 , 11 becomes RACE 2
		if(racenumbernz == 5 || racenumbernz == 8 || racenumbernz == 11)
		{
			racenumbernz = 2;
		}

		//RACE 6, 9 , 12 becomes RACE 3
		if(racenumbernz == 6 || racenumbernz == 9 || racenumbernz == 12)
		{
			racenumbernz = 3;
		}

        // The lists must be filled before any car is placed. Start runs once, so each position is
        // added only once.
        frontGroupTransform.Add(pos1);
        frontGroupTransform.Add(pos2);
        frontGroupTransform.Add(pos3);
        frontGroupTransform.Add(pos4);
        frontGroupTransform.Add(pos5);
        frontGroupTransform.Add(pos6);

        middleGroupTransform.Add(pos7);
        middleGroupTransform.Add(pos8);
        middleGroupTransform.Add(pos9);
        middleGroupTransform.Add(pos10);
        middleGroupTransform.Add(pos11);

        backGroupTransform.Add(pos12);
        backGroupTransform.Add(pos13);
        backGroupTransform.Add(pos14);
        backGroupTransform.Add(pos15);
        backGroupTransform.Add(pos16);


        //Select the player vehicle from the ordered list based on Vehicle highest to lowest.
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        selectRandomGridPositionFromOrderedGroup(player);

		//Select the AI Vehicles from ordered list based on vehicle highest to Lowest..
        var allcars = GameObject.FindGameObjectsWithTag("AICar").OrderBy(g => g.transform.GetSiblingIndex());
		foreach (GameObject go in allcars)
		{
            selectRandomGridPositionFromOrderedGroup(go);
        }
	}
	
    /// <summary>
    /// Picks the group order from racenumbernz: 1 puts the front group first, 2 the middle group,
    /// and anything else the back group. A car that gets no position is reported in the log and
    /// stays where it was.
    /// </summary>
    void selectRandomGridPositionFromOrderedGroup(GameObject car)
    {
        bool success = false;

        //FIRST GROUP = FRONT, SECOND GROUP = MIDDLE, LAST GROUP = BACK
        switch (racenumbernz)
        {
            case (1):
                 success = transformingCar(car, frontGroupTransform, middleGroupTransform, backGroupTransform);
                //FRONT GROUP FIRST, MIDDLE GROUP SECOND, BACK GROUP LAST.
                break;

            case (2):
                success = transformingCar(car, middleGroupTransform, backGroupTransform, frontGroupTransform);
                //MIDDLE GROUP FIRST, BACK GROUP SECOND, FRONT GROUO LAST.
                break;
            default:
                success = transformingCar(car, backGroupTransform, frontGroupTransform, middleGroupTransform);
                //BACK GROUP FIRST, FRONT GROUP SECOND, MIDDLE GROUP LAST.
                break;
        }

        if (!success)
        {
            Debug.LogError("Car: " + car.name + " - was not able to be positioned on track due to no transforms left");
        }
    }


    bool transformingCar(GameObject car, List<Transform> firstGroup, List<Transform> secondGroup, List<Transform> lastGroup)
    {
        // The order of these checks gives the fallback: a later group is used only when every
        // earlier one has a Count of 0. With race 1, cars draw from the front group until its
        // Count reaches 0, then from the middle, then from the back.
        if (firstGroup.Count > 0)
        {
            car.transform.position = firstGroup.RemoveRandom().transform.position;
            return true;
        }
        else if (secondGroup.Count > 0)
        {
            car.transform.position = secondGroup.RemoveRandom().transform.position;
            return true;
        }
        else if (lastGroup.Count > 0)
        {
            car.transform.position = lastGroup.RemoveRandom().transform.position;
            return true;
        }
        else
        {
            //If no transforms were left, then return false.
            return false;
        }
    }
}
