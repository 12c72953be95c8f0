/*
 * Holds one level-up step: the stars it needs and the bonus coins it grants, set and read through
 * plain methods.
 */
using UnityEngine;

public class LevelUp  {

	private int numberOfStarsRequired ;
	private int bonusCoins ;



	public LevelUp ()
	{
	}

	public void SetNumberOfStars (int stars)
	{
		numberOfStarsRequired = stars ;
	}

	public void SetBonusCoins (int coins)
	{
		bonusCoins = coins ;
	}

	public int GetNumberOfStars()
	{	
		return numberOfStarsRequired ;
	}

	public int GetBonusCoins () 
	{ 
		return bonusCoins ;
	}

}
