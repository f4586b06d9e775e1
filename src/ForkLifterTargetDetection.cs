/*
 * Drives a forklift's pickup-and-deliver loop. Entering the trigger named Parking4 snaps the
 * lifter into place and starts a lift coroutine chosen by the loaded scene index. Entering a drop
 * trigger starts a coroutine that swaps the carried item for its placed counterpart. Each lift and
 * drop picks the lowest-numbered item that is still active, so items are handled in order and
 * hiding one advances the sequence. Non-final drops re-enable the Parking4 collider and the arrow
 * for the next trip, while the last item shows the success dialog and freezes time. Collisions
 * with anything outside a list of names count toward a game over.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ForkLifterTargetDetection : MonoBehaviour {

    /// <summary>
    /// Bikes picked up in scene 5, in order; each is paired with the parked object of the same
    /// number, which is shown when that bike is dropped.
    /// </summary>
    public GameObject bike1;
    public GameObject bike2;
    public GameObject bike3;
    public GameObject bike4;
    public GameObject bike5;
    public GameObject bike6;

    /// <summary>
    /// Shown in place of a delivered bike; the car sequence reuses the first four for delivered
    /// cars.
    /// </summary>
    public GameObject parked1;
    public GameObject parked2;
    public GameObject parked3;
    public GameObject parked4;
    public GameObject parked5;
    public GameObject parked6;

    /// <summary>
    /// Pickup pose: the lifter's x, z and rotation are copied from it when Parking4 is entered,
    /// while the lifter keeps its own height.
    /// </summary>
    public GameObject parkingRef;
    /// <summary>
    /// Its x and z are where a lifted box, bike or luggage item is moved before being parented to
    /// the lifter.
    /// </summary>
    public GameObject forklift;
    public GameObject parkingRef1;
    /// <summary>
    /// Drop trigger for the second bike, activated when that bike is lifted; parkBike2 disables its
    /// collider after the drop.
    /// </summary>
    public GameObject parking2;
    /// <summary>
    /// Drop triggers for bikes three to six, in that order; each is activated when its bike is
    /// lifted.
    /// </summary>
    public GameObject parking5, parking6, parking7, parking8;

    /// <summary>
    /// Activated only when the final item of a sequence is delivered.
    /// </summary>
    public GameObject success;
    /// <summary>
    /// Hidden while an item is being lifted and shown again after each non-final delivery.
    /// </summary>
    public GameObject arrow;
    /// <summary>
    /// Carries TargetPod and TargetPod1; scenes 2 and 3 enable one and disable the other on pickup,
    /// then swap them back on drop.
    /// </summary>
    public GameObject arrowForkLifter;

    //for boxes
    public GameObject box1, box2, box3, box4;
    /// <summary>
    /// Placed counterparts of box1 to box4, shown as each box is dropped at Parking1.
    /// </summary>
    public GameObject place1, place2, place3, place4;

    //luggage
    public GameObject lug1, lug2, lug3, lug4, lug5;
    /// <summary>
    /// Placed counterparts of lug1 to lug5, shown as each item is dropped at Parking1.
    /// </summary>
    public GameObject los1, los2, los3, los4, los5;

    //cars
    public GameObject car1, car2, car3, car4;
    /// <summary>
    /// Shown in place of car1 to car4 when that car is lifted, and hidden again when it is parked.
    /// </summary>
    public GameObject rep1, rep2, rep3, rep4;

    // Collisions with anything outside the named scene objects; the third ends the level.
    public static int count;

	void Start () {
		// count is static, so it outlives this object and every instance shares it; resetting it
		// here restarts the three-hit limit whenever the lifter starts in a scene.
		count = 0;
	}
	
	void Update () {
	
	}

    void OnCollisionEnter(Collision col)
    {
        Debug.Log("SomePlace");
        // A hit counts only if the collider is not tagged ground and its name matches none of
        // these exact, case-sensitive names. For example, three wall hits raise count to 1, 2 and
        // 3, and the third calls the game over dialog.
        if (col.collider.tag != "ground"
            && col.collider.name != "Parking4"
            && col.collider.name != "Parking1"
            && col.collider.name != "Parking3"
            && col.collider.name != "Parking2"
            && col.collider.name != "Parking6"
            && col.collider.name != "Parking5"
            && col.collider.name != "Parking7"
            && col.collider.name != "Parking8"
            && col.collider.name != "box1"
            && col.collider.name != "box2"
            && col.collider.name != "box3"
            && col.collider.name != "box4"
            && col.collider.name != "ParkingRef"
            && col.collider.name != "pack1"
            && col.collider.name != "pack2"
            && col.collider.name != "pack3"
            && col.collider.name != "pack4"
            && col.collider.name != "pack5"
            && col.collider.name != "Car1"
            && col.collider.name != "Car2"
            && col.collider.name != "BMw3"
            && col.collider.name != "jeep4"
            && col.collider.name != "jeep fbx4"

            && col.collider.name != "bike1"
            && col.collider.name != "bike2"
            && col.collider.name != "bike3"
            && col.collider.name != "bike4"
            && col.collider.name != "bike5"
            && col.collider.name != "bike6"
            && col.collider.name != "parked1"
            && col.collider.name != "parked2"
            && col.collider.name != "parked3"
            && col.collider.name != "parked4"
            && col.collider.name != "parked5"
            && col.collider.name != "parked6"

            && col.collider.name != "part1"
            && col.collider.name != "part2"
            && col.collider.name != "rep1"
            && col.collider.name != "rep2"
            && col.collider.name != "rep3"
            && col.collider.name != "rep4")
        {
            Debug.Log(col.collider.name);
            count++;
            Debug.Log("Number of Collisions: " + count);
            // The test is >= rather than ==, so every counted hit after the third calls
            // Dia_GameOver again.
            if (count >= 3)
            {
                // Needs an active object tagged MainCamera that carries a GameDialogs component.
                GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_GameOver();
            }
          
                
        }
    }

    /// <summary>
    /// Dispatches on the trigger's name and on Application.loadedLevel, the build index of the
    /// current scene. The name checks are separate ifs, but at most one name can match per call.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {

        if (col.collider.name == "Parking4")
        {
            // Only x and z come from parkingRef; y stays the lifter's own, and the rotation is
            // copied whole.
            transform.position = new Vector3(parkingRef.transform.position.x, transform.position.y, parkingRef.transform.position.z);
            transform.rotation = parkingRef.transform.rotation;
            // Kinematic stops physics from moving the lifter while the lift coroutine runs; each
            // lift coroutine sets it back to false at its end.
            rigidbody.isKinematic = true;
            // Disabling the collider, not the object, stops repeat triggers while keeping Parking4
            // findable by GameObject.Find, which skips inactive objects. Drop coroutines re-enable
            // it.
            GameObject.Find("Parking4").GetComponent<BoxCollider>().enabled = false;

            // Index 2 lifts boxes, 3 luggage, 4 cars and 5 bikes; any other index starts nothing
            // and leaves the lifter kinematic.
            if (Application.loadedLevel == 2)
            {
                // The Parking1 branch for the same scene swaps these back when the item is
                // dropped.
                arrowForkLifter.GetComponent<TargetPod1>().enabled = true;
                arrowForkLifter.GetComponent<TargetPod>().enabled = false;
                // Coroutines are started by name, so the string must match the method name
                // exactly.
                StartCoroutine("liftBoxes");

            }
            else if (Application.loadedLevel == 5)
            {
                StartCoroutine("liftBikes");
            }
            else if (Application.loadedLevel == 3)
            {
                arrowForkLifter.GetComponent<TargetPod1>().enabled = true;
                arrowForkLifter.GetComponent<TargetPod>().enabled = false;
                StartCoroutine("liftLuggage");
            }
            else if (Application.loadedLevel == 4)
            {
                StartCoroutine("liftCars");
            }
            
        }

        // Parking1 is the drop point for the first bike and the first car, and for every box and
        // luggage item.
        if (col.collider.name == "Parking1")
        {
            rigidbody.isKinematic = true;
            // This if stands apart from the chain below; in scene 5 none of that chain's branches
            // match, so only parkBike1 runs.
            if (Application.loadedLevel == 5)
            {
               
                    StartCoroutine("parkBike1");
                
            }
           
            if (Application.loadedLevel == 4)
            {
                StartCoroutine("parkCar1");
            }
            else if (Application.loadedLevel == 2)
            {
                arrowForkLifter.GetComponent<TargetPod1>().enabled = false;
                arrowForkLifter.GetComponent<TargetPod>().enabled = true;
                // Stops another placement on re-entry until liftBoxes or liftLuggage enables the
                // collider again at the next pickup.
                GameObject.Find("Parking1").GetComponent<BoxCollider>().enabled = false;

                // Picks the lowest-numbered active box. With box1 and box2 hidden and box3 active,
                // the first two tests fail and placeBox3 runs; if all four are hidden, nothing
                // starts.
                if (box1.activeSelf)
                {
                    StartCoroutine("placeBox1");
                   
                }
                else if (!box1.activeSelf && box2.activeSelf)
                {
                    StartCoroutine("placeBox2");
                }
                else if (!box2.activeSelf  && box3.activeSelf)
                {
                    StartCoroutine("placeBox3");
                }
                else if (!box3.activeSelf && box4.activeSelf)
                {
                    StartCoroutine("placeBox4");
                }

            }
            else if (Application.loadedLevel == 3)
            {
                arrowForkLifter.GetComponent<TargetPod1>().enabled = false;
                arrowForkLifter.GetComponent<TargetPod>().enabled = true;
                GameObject.Find("Parking1").GetComponent<BoxCollider>().enabled = false;

                // Same lowest-active rule as the box chain, over five luggage items.
                if (lug1.activeSelf)
                {
                    StartCoroutine("placeLuggage1");
                }
                else if (!lug1.activeSelf && lug2.activeSelf)
                {
                    StartCoroutine("placeLuggage2");
                }
                else if (!lug2.activeSelf && lug3.activeSelf )
                {
                    StartCoroutine("placeLuggage3");
                }
                else if (!lug3.activeSelf && lug4.activeSelf)
                {
                    StartCoroutine("placeLuggage4");
                }
                else if (!lug4.activeSelf && lug5.activeSelf)
                {
                    StartCoroutine("placeLuggage5");
                }
            }
        }

        // Parking2 drops the second car in scene 4 or the second bike in scene 5; in other scenes
        // it only makes the lifter kinematic.
        if (col.collider.name == "Parking2")
        {
            rigidbody.isKinematic = true;
            if (Application.loadedLevel == 4)
            {
                StartCoroutine("parkCar2");
            }
            else if (Application.loadedLevel == 5)
            {
                StartCoroutine("parkBike2");
            }


        }

        
        // Parking5 maps to the third car or bike, and Parking6 below to the fourth.
        if (col.collider.name == "Parking5")
        {
            rigidbody.isKinematic = true;

            if (Application.loadedLevel == 4)
            {
                StartCoroutine("parkCar3");
            }
            else if (Application.loadedLevel == 5)
            {
                StartCoroutine("parkBike3");
            }


        }
        if (col.collider.name == "Parking6")
        {
            rigidbody.isKinematic = true;
            if (Application.loadedLevel == 4)
            {
                StartCoroutine("parkCar4");
            }
            else if (Application.loadedLevel == 5)
            {
                StartCoroutine("parkBike4");
            }


        }
        // Parking7 and Parking8 start bike drops without any scene check.
        if (col.collider.name == "Parking7")
        {
            rigidbody.isKinematic = true;
            StartCoroutine("parkBike5");

        }
        if (col.collider.name == "Parking8")
        {
            rigidbody.isKinematic = true;
            StartCoroutine("parkBike6");

        }

    }
    /// <summary>
    /// After 0.1 s it closes Parking4, hides the arrow and plays the lifter animation. After 0.5 s
    /// more it moves the lowest-numbered active bike onto the lifter and parents it there, so the
    /// bike travels with the lifter.
    /// </summary>
    IEnumerator liftBikes()
    {
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("Parking4").GetComponent<BoxCollider>().enabled = false;
        arrow.SetActive(false);
       
        animation.Play();
        yield return new WaitForSeconds(0.5f);
        Debug.Log("Animation Played by fork lifter");

        if (bike1.activeSelf)
        {


            // The bike keeps its own y. Bike1 activates no drop trigger here; Parking1 is looked
            // up by name in parkBike1, so it must already be active.
            bike1.transform.position = new Vector3(forklift.transform.position.x, bike1.transform.position.y, forklift.transform.position.z);
            bike1.transform.parent = transform;
        }

        else if (!bike1.activeSelf && bike2.activeSelf)
        {

            bike2.transform.position = new Vector3(forklift.transform.position.x, bike2.transform.position.y, forklift.transform.position.z);
            bike2.transform.parent = transform;
            // Opens this bike's drop trigger: bike2 pairs with parking2, bike3 with parking5, and
            // so on up to bike6 with parking8.
            parking2.SetActive(true);
        }

        else if (!bike2.activeSelf && bike3.activeSelf)
        {
            bike3.transform.position = new Vector3(forklift.transform.position.x, bike3.transform.position.y ,forklift.transform.position.z);
            bike3.transform.parent = transform;
            parking5.SetActive(true);
        }

        else if (!bike3.activeSelf && bike4.activeSelf)
        {
            bike4.transform.position = new Vector3(forklift.transform.position.x, bike4.transform.position.y, forklift.transform.position.z);
            bike4.transform.parent = transform;
            parking6.SetActive(true);
        }

        else if (!bike4.activeSelf && bike5.activeSelf)
        {
            bike5.transform.position = new Vector3(forklift.transform.position.x, bike5.transform.position.y, forklift.transform.position.z);
            bike5.transform.parent = transform;
            parking7.SetActive(true);
        }

        else if (!bike5.activeSelf && bike6.activeSelf)
        {
            bike6.transform.position = new Vector3(forklift.transform.position.x, bike6.transform.position.y, forklift.transform.position.z);
            bike6.transform.parent = transform;
            parking8.SetActive(true);
        }

        
        // Runs even when no bike was active, so the lifter is freed either way.
        rigidbody.isKinematic = false;
       
    }

    /// <summary>
    /// Cars are not carried. After the same 0.1 s and 0.5 s waits, the lowest-active car is hidden
    /// and its rep object shown. Parking4's collider was already disabled by OnTriggerEnter before
    /// this started.
    /// </summary>
    IEnumerator liftCars()
    {
        yield return new WaitForSeconds(0.1f);
        arrow.SetActive(false);
       
        animation.Play();
        yield return new WaitForSeconds(0.5f);

        if (car1.activeSelf)
        {
            car1.SetActive(false);
            rep1.SetActive(true);
        }
        else if (!car1.activeSelf && car2.activeSelf)
        {
            car2.SetActive(false);
            rep2.SetActive(true);
        }

        else if (!car2.activeSelf && car3.activeSelf)
        {
            car3.SetActive(false);
            rep3.SetActive(true);
        }

        else if (!car3.activeSelf && car4.activeSelf)
        {
            car4.SetActive(false);
            rep4.SetActive(true);
        }

        rigidbody.isKinematic = false;
      
    }

    /// <summary>
    /// Unlike the bike lift, it re-enables the Parking1 collider that the previous box drop
    /// disabled, so the next box can be delivered there.
    /// </summary>
    IEnumerator liftBoxes()
    {
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("Parking4").GetComponent<BoxCollider>().enabled = false;
        GameObject.Find("Parking1").GetComponent<BoxCollider>().enabled = true;
        arrow.SetActive(false);

        animation.Play();
        yield return new WaitForSeconds(0.5f);


        if (box1.activeSelf)
        {
           
            // Moved to the forklift's x and z at its own height, then parented so it follows the
            // lifter to Parking1.
            box1.transform.position = new Vector3(forklift.transform.position.x, box1.transform.position.y, forklift.transform.position.z);
            box1.transform.parent = transform;
        }

        else if (!box1.activeSelf && box2.activeSelf)
        {
            
            box2.transform.position = new Vector3(forklift.transform.position.x, box2.transform.position.y, forklift.transform.position.z);
            box2.transform.parent = transform;
        }

        else if (!box2.activeSelf && box3.activeSelf)
        {
          
            box3.transform.position = new Vector3(forklift.transform.position.x, box3.transform.position.y, forklift.transform.position.z);
            box3.transform.parent = transform;
        }

        else if (!box3.activeSelf && box4.activeSelf)
        {
           
            box4.transform.position = new Vector3(forklift.transform.position.x, box4.transform.position.y, forklift.transform.position.z);
            box4.transform.parent = transform;
        }
      
        rigidbody.isKinematic = false;
        

    }

    /// <summary>
    /// No 0.5 s wait here, and the animation plays only inside a matching branch, so with no active
    /// luggage it does not play.
    /// </summary>
    IEnumerator liftLuggage()
    {
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("Parking4").GetComponent<BoxCollider>().enabled = false;
        GameObject.Find("Parking1").GetComponent<BoxCollider>().enabled = true;
        arrow.SetActive(false);

        

        if (lug1.activeSelf)
        {
            // MoveFast is enabled on the item before it is moved and parented.
            lug1.GetComponent<MoveFast>().enabled = true;
            lug1.transform.position = new Vector3(forklift.transform.position.x, lug1.transform.position.y, forklift.transform.position.z);
            lug1.transform.parent = transform;
            animation.Play();
        }

        else if (!lug1.activeSelf && lug2.activeSelf)
        {
            lug2.GetComponent<MoveFast>().enabled = true;
            lug2.transform.position = new Vector3(forklift.transform.position.x, lug2.transform.position.y, forklift.transform.position.z);
            lug2.transform.parent = transform;
            animation.Play();
        }

        else if (!lug2.activeSelf && lug3.activeSelf)
        {
            lug3.GetComponent<MoveFast>().enabled = true;
            lug3.transform.position = new Vector3(forklift.transform.position.x, lug3.transform.position.y, forklift.transform.position.z);
            lug3.transform.parent = transform;
            animation.Play();
        }

        else if (!lug3.activeSelf && lug4.activeSelf)
        {
            lug4.GetComponent<MoveFast>().enabled = true;
            lug4.transform.position = new Vector3(forklift.transform.position.x, lug4.transform.position.y, forklift.transform.position.z);
            lug4.transform.parent = transform;
            animation.Play();
        }

        else if (!lug4.activeSelf && lug5.activeSelf)
        {
            lug5.GetComponent<MoveFast>().enabled = true;
            lug5.transform.position = new Vector3(forklift.transform.position.x, lug5.transform.position.y, forklift.transform.position.z);
            lug5.transform.parent = transform;
            animation.Play();
        }

        rigidbody.isKinematic = false;
    }

    /// <summary>
    /// Each bike drop waits 0.1 s, hides the carried bike and shows its parked counterpart. It then
    /// disables that drop trigger's collider, frees the lifter, and reopens Parking4 and the arrow
    /// for the next pickup.
    /// </summary>
    IEnumerator parkBike1()
    {
        yield return new WaitForSeconds(0.1f);
        // Hiding bike1 is what makes liftBikes choose bike2 next, since its chain picks the first
        // active bike.
        bike1.SetActive(false);
        parked1.SetActive(true);
        Debug.Log("First Bike parked");
        GameObject.Find("Parking1").GetComponent<BoxCollider>().enabled = false;

        Debug.Log("going for second bike");
        rigidbody.isKinematic = false;
        GameObject.Find("Parking4").GetComponent<BoxCollider>().enabled = true;
        arrow.SetActive(true);
    }

    IEnumerator parkBike2()
    {
        yield return new WaitForSeconds(0.1f);
        bike2.SetActive(false);
        parked2.SetActive(true);
        Debug.Log("Second Bike parked");
        parking2.GetComponent<BoxCollider>().enabled = false;

        Debug.Log("going for third bike");
        rigidbody.isKinematic = false;
        GameObject.Find("Parking4").GetComponent<BoxCollider>().enabled = true;
        arrow.SetActive(true);
    }

    IEnumerator parkBike3()
    {
        yield return new WaitForSeconds(0.1f);
        bike3.SetActive(false);
        parked3.SetActive(true);
        Debug.Log("Second Bike parked");
        parking5.GetComponent<BoxCollider>().enabled = false;

        Debug.Log("going for third bike");
        rigidbody.isKinematic = false;
        GameObject.Find("Parking4").GetComponent<BoxCollider>().enabled = true;
        arrow.SetActive(true);
    }

    IEnumerator parkBike4()
    {
        yield return new WaitForSeconds(0.1f);
        bike4.SetActive(false);
        parked4.SetActive(true);
        Debug.Log("Second Bike parked");
        parking6.GetComponent<BoxCollider>().enabled = false;

        Debug.Log("going for third bike");
        rigidbody.isKinematic = false;
        GameObject.Find("Parking4").GetComponent<BoxCollider>().enabled = true;
        arrow.SetActive(true);
    }

    IEnumerator parkBike5()
    {
        yield return new WaitForSeconds(0.1f);
        bike5.SetActive(false);
        parked5.SetActive(true);
        Debug.Log("Second Bike parked");
        parking7.GetComponent<BoxCollider>().enabled = false;

        Debug.Log("going for third bike");
        rigidbody.isKinematic = false;
        GameObject.Find("Parking4").GetComponent<BoxCollider>().enabled = true;
        arrow.SetActive(true);
    }

    /// <summary>
    /// Final bike: Parking4 is not reopened and the lifter stays kinematic.
    /// </summary>
    IEnumerator parkBike6()
    {
        yield return new WaitForSeconds(0.1f);
        bike6.SetActive(false);
        parked6.SetActive(true);
        Debug.Log("Second Bike parked");
        parking8.GetComponent<BoxCollider>().enabled = false;

        success.SetActive(true);
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
        // Disabling Rotation and setting Time.timeScale to 0 freezes the scene; any WaitForSeconds
        // still pending stops advancing too.
        GetComponent<Rotation>().enabled = false;
        Time.timeScale = 0;
    }

    /// <summary>
    /// Hides the rep shown for car1 and shows parked1, then reopens Parking4 for the next car.
    /// </summary>
    IEnumerator parkCar1()
    {
        yield return new WaitForSeconds(0.1f);
        rep1.SetActive(false);
        parked1.SetActive(true);
        Debug.Log("First Bike parked");
        GameObject.Find("Parking1").GetComponent<BoxCollider>().enabled = false;

        Debug.Log("going for second car");
       
        rigidbody.isKinematic = false;
        GameObject.Find("Parking4").GetComponent<BoxCollider>().enabled = true;
        arrow.SetActive(true);
    }

    IEnumerator parkCar2()
    {
        yield return new WaitForSeconds(0.1f);
        rep2.SetActive(false);
        parked2.SetActive(true);
        Debug.Log("First Bike parked");
        GameObject.Find("Parking2").GetComponent<BoxCollider>().enabled = false;

        Debug.Log("going for second car");
       
        rigidbody.isKinematic = false;
        GameObject.Find("Parking4").GetComponent<BoxCollider>().enabled = true;
        arrow.SetActive(true);
    }

    IEnumerator parkCar3()
    {
        yield return new WaitForSeconds(0.1f);
        rep3.SetActive(false);
        parked3.SetActive(true);
        Debug.Log("First Bike parked");
        GameObject.Find("Parking5").GetComponent<BoxCollider>().enabled = false;

        Debug.Log("going for second car");
       
        rigidbody.isKinematic = false;
        GameObject.Find("Parking4").GetComponent<BoxCollider>().enabled = true;
        arrow.SetActive(true);
    }

    /// <summary>
    /// Final car: no trigger is reopened and the lifter stays kinematic.
    /// </summary>
    IEnumerator parkCar4()
    {
        yield return new WaitForSeconds(0.1f);
        rep4.SetActive(false);
        parked4.SetActive(true);
       
        // WaitForSeconds uses scaled time, so this delay only ends while Time.timeScale is above
        // 0.
        yield return new WaitForSeconds(1f);
        success.SetActive(true);
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
        Time.timeScale = 0;
    }

    /// <summary>
    /// Swaps box1 for place1 and reopens Parking4; Parking1 stays disabled until liftBoxes enables
    /// it again.
    /// </summary>
    IEnumerator placeBox1()
    {
        yield return new WaitForSeconds(0.1f);
        box1.SetActive(false);
        place1.SetActive(true);
        
        rigidbody.isKinematic = false;
        GameObject.Find("Parking4").GetComponent<BoxCollider>().enabled = true;
        arrow.SetActive(true);

    }

    IEnumerator placeBox2()
    {
        yield return new WaitForSeconds(0.1f);
        box2.SetActive(false);
        place2.SetActive(true);

        rigidbody.isKinematic = false;
        GameObject.Find("Parking4").GetComponent<BoxCollider>().enabled = true;
         arrow.SetActive(true);
    }

    IEnumerator placeBox3()
    {
       
       
        yield return new WaitForSeconds(0.1f);
        box3.SetActive(false);
        place3.SetActive(true);

        rigidbody.isKinematic = false;
        GameObject.Find("Parking4").GetComponent<BoxCollider>().enabled = true;
        arrow.SetActive(true);
    }

    /// <summary>
    /// Last box: swaps in place4, waits 1 s, then shows success and stops time instead of reopening
    /// Parking4.
    /// </summary>
    IEnumerator placeBox4()
    {
        yield return new WaitForSeconds(0.1f);
        box4.SetActive(false);
        place4.SetActive(true);
        yield return new WaitForSeconds(1f);
        success.SetActive(true);
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
        
        Time.timeScale = 0;
    }

    /// <summary>
    /// Luggage drops mirror the box drops: hide the item, show its los counterpart, free the lifter
    /// and reopen Parking4.
    /// </summary>
    IEnumerator placeLuggage1()
    {
        yield return new WaitForSeconds(0.1f);
        lug1.SetActive(false);
        los1.SetActive(true);

        rigidbody.isKinematic = false;
        GameObject.Find("Parking4").GetComponent<BoxCollider>().enabled = true;
        arrow.SetActive(true);

    }

    IEnumerator placeLuggage2()
    {
        yield return new WaitForSeconds(0.1f);
        lug2.SetActive(false);
        los2.SetActive(true);

        rigidbody.isKinematic = false;
        GameObject.Find("Parking4").GetComponent<BoxCollider>().enabled = true;
        arrow.SetActive(true);
    }

    IEnumerator placeLuggage3()
    {
        yield return new WaitForSeconds(0.1f);
        lug3.SetActive(false);
        los3.SetActive(true);

        rigidbody.isKinematic = false;
        GameObject.Find("Parking4").GetComponent<BoxCollider>().enabled = true;
        arrow.SetActive(true);
    }	

    IEnumerator placeLuggage4()
    {
        yield return new WaitForSeconds(0.1f);
        lug4.SetActive(false);
        los4.SetActive(true);

        rigidbody.isKinematic = false;
        GameObject.Find("Parking4").GetComponent<BoxCollider>().enabled = true;
        arrow.SetActive(true);
    }

     /// <summary>
     /// Last luggage item: ends the level the same way placeBox4 does.
     /// </summary>
     IEnumerator placeLuggage5()
    {
        yield return new WaitForSeconds(0.1f);
        lug5.SetActive(false);
        los5.SetActive(true);
        yield return new WaitForSeconds(1f);
        success.SetActive(true); 
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
        Time.timeScale = 0;
    }




}
