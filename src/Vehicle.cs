/*
 * Counts hits; DoDamage returns true only on the fifth call.
 */
using UnityEngine;

public class Vehicle : MonoBehaviour
{
	private int damage;

	private void Start()
	{
	}

	public bool DoDamage()
	{
		this.damage++;
		return this.damage == 5;
	}

	private void Update()
	{
	}
}
