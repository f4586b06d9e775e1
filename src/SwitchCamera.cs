/*
 * Enables the car picked by the saved ActiveCar index together with its parking object; cars and
 * parkings are paired by index.
 */
using UnityEngine;

public class SwitchCamera : MonoBehaviour
{
	public GameObject[] cars;

	public GameObject[] parkings;

	private GameObject UIcam;

	public bool wantToShowCars;

	private void Awake()
	{
	}

	private void Start()
	{
		this.UIcam = GameObject.FindWithTag("MainCamera");
		this.ActiveVehicle();
	}

	private void Update()
	{
	}

	public void SwitchVehicle()
	{
		this.ActiveVehicle2();
	}

	private void ActiveVehicle()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so the first car is picked by default.
		// parkings needs at least as many entries as cars.
		for (int i = 0; i < this.cars.Length; i++)
		{
			if (i == PlayerPrefs.GetInt("ActiveCar"))
			{
				this.cars[i].SetActive(true);
				this.cars[i].rigidbody.isKinematic = false;
				this.parkings[i].SetActive(true);
			}
			else
			{
				// The other cars stay visible when wantToShowCars is set, but their parkings are
				// always hidden.
				if (!this.wantToShowCars)
				{
					this.cars[i].SetActive(false);
				}
				this.parkings[i].SetActive(false);
			}
		}
	}

	private void ActiveVehicle2()
	{
		// Only switches the selected car on; cars and parkings that were on before stay on.
		for (int i = 0; i < this.cars.Length; i++)
		{
			if (i == PlayerPrefs.GetInt("ActiveCar"))
			{
				this.cars[i].SetActive(true);
				this.cars[i].rigidbody.isKinematic = false;
				this.parkings[i].SetActive(true);
			}
		}
	}
}
