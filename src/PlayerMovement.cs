/*
 * Drives the player's Rigidbody each LateUpdate from the two input axes: the stick angle plus the
 * camera's yaw sets the heading, and the body moves along its forward direction at speed times
 * Constants.playerMultiplier. A downward raycast decides ground contact; off ground the direction
 * tilts down, and a RedZone hit or being dead only pushes the body down. When canControl is
 * cleared elsewhere, control returns 0.5 seconds later.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour {

    public float speed;
    public float rotationSpeed;
    public float groundDistance;

    public LayerMask layer;

    public bool dead;

    float h;
    float v;


    Rigidbody rb;

    Vector3 moveVector;

    float myAngle;



    Vector3 vel;

    public bool controlCheck;
    public bool canControl;

    void Start()
    {
        if(GameController.Instance)
            GameController.Instance.poolingManager.AddObject(gameObject);

        rb = GetComponent<Rigidbody>();
    }

    private void OnEnable()
    {
        canControl = true;
    }

    Vector3 dir;
    RaycastHit hit;

    void LateUpdate()
    {
        h = ControlFreak2.CF2Input.GetAxis("Horizontal");
        v = ControlFreak2.CF2Input.GetAxis("Vertical");

        if(dead)
        {
            GetComponent<Rigidbody>().AddForce(Vector3.down * 100);
            return;
        }
          
        dir =  transform.forward;
       
        if (Physics.Raycast(transform.position, -transform.up, out hit, groundDistance, layer))
        {
            if(hit.transform.tag == "RedZone")
            {
                GetComponent<Rigidbody>().AddForce(Vector3.down * 100);
                return;
            }
            dir.y = 0;
        }
        else
        {
            dir.y = -0.5f;
        }

        if (h!=0 || v!=0)
        {
            // Atan2(h, v) measures from forward toward right, e.g. h=1, v=0 gives 90 degrees;
            // adding the camera yaw makes input relative to the camera.
            myAngle = Mathf.Atan2(h, v) * Mathf.Rad2Deg;

            myAngle += Camera.main.transform.eulerAngles.y;

            transform.eulerAngles = Vector3.Lerp(transform.eulerAngles, new Vector3(0, myAngle, 0), rotationSpeed * Time.deltaTime);
        }

        // The heading is set directly each frame, so myAngle, kept from the last input, decides
        // facing.
        transform.eulerAngles = new Vector3(0, myAngle, 0);

        if (canControl)
        {
            vel = dir * speed * Time.fixedDeltaTime * Constants.playerMultiplier;
            rb.velocity = vel;
        }
        else
        {
            // controlCheck ensures only one RegainControl is scheduled while control is lost.
            if(!controlCheck)
            {
                controlCheck = true;
                Invoke("RegainControl", 0.5f);
            }
        }
    }

    void RegainControl()
    {
        canControl = true;
        controlCheck = false;
    }

}
