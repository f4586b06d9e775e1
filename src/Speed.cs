/*
 * Holds one public speed value, 0.00015 unless set in the Inspector.
 */
using UnityEngine;

public class Speed : MonoBehaviour
{
	public float speed = 0.00015f;

	private void Start()
	{
	}
}
