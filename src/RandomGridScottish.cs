/*
 * Places the player and AI cars on sixteen start positions, but only when the stored championship
 * number is 9. For any other championship Start moves nothing. The front group holds six
 * positions, and the middle and back groups five each. A random 1, 2 or 3 decides which group
 * fills first. Each car takes a Transform from the first non-empty group in that order, the player
 * before the AI cars.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class RandomGridScottish : MonoBehaviour {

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
        championshipnumber = PlayerPrefs.GetInt("championshipnumber", 0);

        if (championshipnumber == 9)
        {
            // The integer overload of Random.Range leaves out its upper bound, so this yields 1, 2
            // or 3. These values give front-first, middle-first or back-first, and 3 reaches the
            // switch's default case.
            racenumbernz = UnityEngine.Random.Range(1, 4);
            // The lists are filled inside the championship check, so outside championship 9 all
            // three stay empty.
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
	}
	
    /// <summary>
    /// A car that gets no position is only reported through Debug.LogError and keeps its current
    /// position.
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
        // Groups are tried strictly in the order passed, moving on only when the previous one has
        // a Count of 0. A return of false means all three are empty.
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
