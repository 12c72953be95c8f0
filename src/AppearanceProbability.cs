/*
 * Gives a spawn probability for a distance: a random roll against the no-occur curve can force
 * zero; otherwise the occur curve's value is returned.
 */
using UnityEngine;

public class AppearanceProbability : MonoBehaviour {
		
	public DistanceValueList occurProbabilities;
	public DistanceValueList noOccurProbabilities;

	public void init()
	{
		occurProbabilities.init();
		noOccurProbabilities.init();			
	}

	public float getProbability(float distance)
	{
		if( noOccurProbabilities.count() > 0 )
		{
			float noOccurProb = noOccurProbabilities.getValue(distance);
			if( Random.value < noOccurProb ) return 0.0f;
		}
		return occurProbabilities.getValue(distance);
	}
}
