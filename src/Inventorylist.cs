/*
 * Holds a name and power pair that sorts in ascending order of power, with null ordered before any
 * instance.
 */
using System;
using UnityEngine;

public class Inventorylist :IComparable<Inventorylist>
{
	public string name;
	public int power;
	
	public Inventorylist(string newName,int newPower)
	{
		this.name = newName;
		this.power = newPower;
	}
	
	public int CompareTo(Inventorylist other)
	{
		if(other == null) return 1;
		return this.power - other.power;
	}
}
