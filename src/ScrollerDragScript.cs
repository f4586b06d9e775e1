/*
 * Runs a vertical throttle slider on the HUD. Each frame it raycasts from the HUD camera at each
 * touch, or at the mouse on other platforms. When the ray hits an object tagged Scroller, a press
 * records a grab offset and a drag moves the slider at a fixed screen x. The slider's local y is
 * clamped to a range and written into both engine scripts, and that height also switches the
 * engines between Starting and Running.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class ScrollerDragScript : MonoBehaviour
{
    private Vector3 screenPoint;
   
    private Vector3 offset;
    public GameObject cameraObject;
    private Camera cam;
    public GameObject LEngine;
	public GameObject REngine;
	public GameObject planeObject;
	private Engine LEngineScript;
	private Engine REngineScript;
	private Rigidbody planeObjectRigidbody;
    private RaycastHit hit;
    private Ray myRay;
    private Ray ray;
    private Touch touch;
    private int Platform;
    private bool isScrollerSelected=false;
    
    /// <summary>
    /// The world y captured at Start, which Reset restores.
    /// </summary>
    private float oldPositionY;
    
    void Start()
    {
        cam = GameObject.Find("Hud Camera").GetComponent<Camera>();
        // These lookups overwrite the inspector fields. Only the engine scripts found under the
        // aircraft's Dynamics child drive the engines in the code shown.
        planeObject = GameObject.FindGameObjectWithTag("Aircraft").gameObject;
		LEngine = GameObject.Find("LEngine").gameObject;
		REngine = GameObject.Find("REngine").gameObject;
		LEngineScript = planeObject.transform.FindChild("Dynamics").FindChild("LEngine").GetComponent<Engine>();
		REngineScript = planeObject.transform.FindChild("Dynamics").FindChild("REngine").GetComponent<Engine>();
		planeObjectRigidbody = planeObject.GetComponent<Rigidbody>();
        oldPositionY=transform.position.y;
    }
    
    
    public void Reset()
    {
        transform.position=new Vector3(transform.position.x, oldPositionY, transform.position.z);
    }
    
    
   
    
   
        
    void Update()
    {
        if ((Application.platform == RuntimePlatform.Android) || (Application.platform == RuntimePlatform.IPhonePlayer))
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                touch = Input.GetTouch(i);
                ray = cam.ScreenPointToRay(touch.position);
                isScrollerSelected = false;
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.collider != null)
                    {
                        if (hit.collider.tag == ("Scroller"))
                        {
                            // Began sets the grab offset and Moved drags. A stationary touch
                            // changes nothing.
                            if (touch.phase == TouchPhase.Began)
                            {
                                OnMouseDownEvent(touch.position);
                            }
                            if (touch.phase == TouchPhase.Moved)
                            {
                                OnMouseDragEvent(touch.position);
                            }
                        }
                    }
                }
            }
        }
        else
        {
            ray = cam.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider != null)
                {
                    if (hit.collider.tag == ("Scroller"))
                    {
                        // On the press frame, both checks are true. The offset is computed and
                        // then the drag is applied in the same frame, giving the current position
                        // plus zero net movement.
                        if (Input.GetMouseButtonDown(0))
                        {
                            OnMouseDownEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                        }
                        if (Input.GetMouseButton(0))
                        {
                            OnMouseDragEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                        }
                    }
                }
            }
        }
    }
    
    
    
    private void OnMouseDownEvent(Vector2 touch)
    {
            // The x coordinate is replaced with Utils.getX(74), so horizontal finger motion is
            // ignored. A z of 10 is the depth in front of the camera, and the offset keeps the
            // grab point under the finger.
            offset = gameObject.transform.position - cam.ScreenToWorldPoint(new Vector3(Utils.getX(74), touch.y, 10.0f));
    }
	
	private void OnMouseDragEvent(Vector2 touch)
    {
		float maxScrollHeight =1.397458f;
        float minScrollHeight =0.5398332f;
       
		
        Vector3 screenSpacePoint = new Vector3(Utils.getX(74), touch.y, 10.0f);
        // A drag only continues while the ray still hits the Scroller. If the finger moves off its
        // collider, the slider stops following.
        Vector3 curPosition = cam.ScreenToWorldPoint(screenSpacePoint) + offset;
        
        // Binding inside bounds
       transform.position=curPosition;
       
       
       
		// Clamping happens only when y reaches or passes a bound, and it also zeroes local x and
		// z. For example, a local y of 1.5 becomes (0, 1.397458, 0).
		if ((transform.localPosition.y >=maxScrollHeight)||(transform.localPosition.y <= minScrollHeight)) {
           float clampY=Mathf.Clamp(transform.localPosition.y,minScrollHeight,maxScrollHeight);
           transform.localPosition=new Vector3(0,clampY,0);
           
        } 
       
		// The engines get the raw local y, between about 0.54 and 1.40, not a 0–1 value.
		LEngineScript.engineInputValue = transform.localPosition.y;
		REngineScript.engineInputValue = transform.localPosition.y;
     
     
		// The threshold is 0.7398332. A y of 0.7 sets Starting, and 0.8 sets Running.
		if (transform.localPosition.y <= (minScrollHeight+0.2f)) {
			LEngineScript.SetEngineState (Engine.EngineState.Starting);
			REngineScript.SetEngineState (Engine.EngineState.Starting);
		} else {
			LEngineScript.SetEngineState (Engine.EngineState.Running);
			REngineScript.SetEngineState (Engine.EngineState.Running);
		}
        
    }
}
