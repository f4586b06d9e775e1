/*
 * Keeps only the excavator picked by the saved choice index and holds the dumper still until
 * ChangeCar hands driving over to it.
 */
using UnityEngine;

public class VehicleController : MonoBehaviour
{
	public GameObject excavator1;

	public GameObject excavator2;

	public GameObject dumper;

	public GameObject[] exc;

	private void Start()
	{
		this.dumper.rigidbody.isKinematic = true;
		this.ActiveExc();
		base.GetComponent<AudioListener>().enabled = true;
	}

	public void ActiveExc()
	{
		for (int i = 0; i < this.exc.Length; i++)
		{
			if (i != PlayerPrefs.GetInt("choice"))
			{
				this.exc[i].SetActive(false);
			}
		}
	}

	private void Update()
	{
	}

	public void ChangeCar()
	{
		this.dumper.rigidbody.isKinematic = false;
		this.dumper.GetComponent<CarController>().enabled = true;
		this.dumper.GetComponent<CarController>().Default();
		this.dumper.GetComponent<Rotation>().enabled = true;
	}

	public void ApplyBreaks(bool a)
	{
		// SendMessage reports an error if neither object has a component with an ApplyBreaks
		// method.
		this.excavator1.SendMessage("ApplyBreaks");
		this.dumper.SendMessage("ApplyBreaks");
	}
}
