/*
 * Holds one power-up's name, description, cost, drop value, goal and progress count in private
 * fields that are reached through set and get methods, which store and return values without any
 * checks.
 */
using UnityEngine;

public class PowerUpData{
	private string id = null;
	private string name = null;
	private int goal = 0;
	private string description = null;
	private int cost = 0;
	private float drop = 0;
	private int count = 0;

	public PowerUpData(){
	}

	public void setProductName(string pname){
		// The name is upper-cased with the current culture when set, so getProductName never
		// returns the original casing, and a null argument throws here.
		this.name = pname.ToUpper();
	}

	public void setGoal(int pgoal){
		goal = pgoal;
	}

	public void setProductID(string productId){
		this.id = productId;
	}

	public void setProductDescription(string desc){
		this.description = desc;
	}
	
	public void setCost(int pcoins){
        this.cost = pcoins;
    }

	public void setDrop(float pdrop){
        this.drop = pdrop;
    }

	public float getDrop(){
		return this.drop;
	}

	public string getDescription(){
		return this.description;
	}

	public string getProductName(){
		return this.name;
	}

	public int getCost(){
		return this.cost;
	}

	/// <summary>
	/// The status is the count field, which setCurrentStatus overwrites directly and which is not
	/// compared with or limited to the goal.
	/// </summary>
	public int getCurrentStatus(){
		return this.count;
	}

	public void setCurrentStatus(int status){
        this.count = status;
    }

	public int getGoal(){
		return goal;
	}
}
