/*
 * Drives a progress Scrollbar for an AI racer from a mode-specific chain of map points. Start
 * picks the chain, sums its length and fetches the bar. Update sets the bar to the banked progress
 * plus the fraction toward the current point, and each MapTriggers hit banks the bar value and
 * moves on to the next point.
 */
using UnityEngine;
using UnityEngine.UI;

public class AINPCMap : MonoBehaviour
{
	Transform[] PointGroup;
	Refrences refObj;
	float totalDistance;
	float barLastValue;
	int index;
	[HideInInspector]
	public Scrollbar bar;
	bool timerVariable;
	LevelsDevelopment devObj;
	float cal;
	void Start()
	{
		refObj = GameObject.FindWithTag("Manager").GetComponent<Refrences>();
		devObj = GameObject.FindWithTag("Manager").GetComponent<LevelsDevelopment>();

        if (Variables.currentModeType == Variables.ModeType.CareerMode)
        {
            // Career uses the current level as the index into MapPointsParent, survival uses the
            // fixed slot 24, and double-bet uses the level index from LevelsDevelopment.
            PointGroup = refObj.GetPath(refObj.MapPointsParent[UserPrefs.currentLevel], PointGroup);
        }
        else if (Variables.currentModeType == Variables.ModeType.SurvivalMode)
        {
            PointGroup = refObj.GetPath(refObj.MapPointsParent[24], PointGroup);
        }
        else if (Variables.currentModeType == Variables.ModeType.DoubleBetMode) {
            PointGroup = refObj.GetPath(refObj.MapPointsParent[devObj.doubleBetModeLevelIndex], PointGroup);
        }
		totalDistance = 0;
		index = 0;
		barLastValue = 0;
		CalculateDistance();
		bar = refObj.GetAIHorseScrollBar();
	}


	void Update()
	{
		// Progress is the banked value plus the distance from the last point passed (index moves
		// on at each point's trigger) as a fraction of the total. For example, 0.3 + 20/100 gives 0.5.
		cal = Vector3.Distance(transform.position, PointGroup[index].position) / totalDistance;
		bar.value =  barLastValue + cal;
	}


	void CalculateDistance()
	{
		for(int i=1; i<PointGroup.Length; i++)
		{
			// Sums the segment lengths, so three points 10 and 20 apart give a total of 30.
			totalDistance += Vector3.Distance(PointGroup[i - 1].position, PointGroup[i].position);
		}
	}

	void OnTriggerEnter(Collider collide)
	{
		if(collide.CompareTag("MapTriggers") && !timerVariable)
		{
			barLastValue = bar.value;
			// A 0.4 s lockout stops one trigger from being counted twice, and index is held at the
			// last point once the chain runs out.
			timerVariable = true;
			Invoke("TimerVariableFalse", 0.4f);
			index++;
			if(index >= PointGroup.Length)
			{
				index = index - 1;
			}
		}
	}

	void TimerVariableFalse()
	{
		timerVariable = false;
	}
}
