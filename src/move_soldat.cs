/*
 * Steers this object relative to a target GameObject through a state machine that Update runs once
 * per frame. Rotate only turns in place, the Verfolgen states hold the object between
 * safeDistance-20 and safeDistance from the target, and Rescue walks to the target until within 3
 * units, then destroys the object and adds one to a shared rescue counter. Every state except Idle
 * reads target, and all motion scales with Time.deltaTime.
 */
using UnityEngine;

public class move_soldat : MonoBehaviour
{
    private GameObject closest;
    public GameObject target;
    private int currentWaypoint;
    public bool moveY;
    private Transform myTransform;
    public AIState currentState;
    public enum AIState
    {
        Idle, Rotate, VerfolgenGround, VerfolgenAir, Rescue
    }
    public float moveSpeed = 6f;
    public float rotationSpeed = 1f;
    /// <summary>
    /// With the default 60, the object advances while farther than 60 units and backs off when
    /// closer than 40; between 40 and 60 it stays put.
    /// </summary>
    public int safeDistance = 60;
    public float attackMaximumDistance = 50f;



    void Start()
    {
    }
    void Awake()
    {
        // get a referenct to this components transform
        myTransform = transform;
    }
    void Update()
    {
        switch (currentState)
        {
            case AIState.Idle:
                break;
            case AIState.Rotate:
                {
                    Rotate();

                    break;
                }
            case AIState.VerfolgenGround:
                {
                    VerfolgenGround();
                    break;
                }
            case AIState.VerfolgenAir:
                VerfolgenAir();
                break;

            case AIState.Rescue:
                Rescue();

                break;
        }
    }
    
    void Rotate()
    {
        Vector3 vectorToTarget = target.transform.position - transform.position;
        // Zeroing y keeps the turn horizontal, so the object yaws without tilting toward a higher
        // or lower target.
        vectorToTarget.y = 0;
        Quaternion targetRotation = Quaternion.LookRotation(vectorToTarget);

        transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, rotationSpeed * Time.deltaTime);
    }

    void VerfolgenGround()
    {
        Vector3 vectorToTarget = target.transform.position - transform.position;

        if (vectorToTarget.magnitude > safeDistance)
        {


            Quaternion targetRotation = Quaternion.LookRotation(vectorToTarget);
            // Clearing x and z keeps only the yaw part of the look rotation before blending.
            targetRotation.x = 0.0f;
            targetRotation.z = 0.0f;
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, rotationSpeed * Time.deltaTime);
            vectorToTarget.y = 0;
            Vector3 moveforward = vectorToTarget.normalized * moveSpeed * Time.deltaTime;

            this.transform.position += moveforward;
        }
        if (vectorToTarget.magnitude < (safeDistance - 20))
        {


            Quaternion targetRotation = Quaternion.LookRotation(vectorToTarget);
            targetRotation.x = 0.0f;
            targetRotation.z = 0.0f;
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, rotationSpeed * Time.deltaTime);
            vectorToTarget.y = 0;
            Vector3 moveforward = vectorToTarget.normalized * moveSpeed * Time.deltaTime;

            this.transform.position -= moveforward;
        }
    }
    void VerfolgenAir()
    {
        Vector3 vectorToTarget = target.transform.position - transform.position;


        if (vectorToTarget.magnitude > safeDistance)
        {
            
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(vectorToTarget), rotationSpeed * Time.deltaTime);
            // The vertical part becomes normalized y times moveSpeed*150, which is 900 per unit
            // with the defaults. For example, 100 units across and 10 up gives y of about 90, so
            // the step climbs at roughly 42 degrees instead of about 6.
            vectorToTarget.y = vectorToTarget.normalized.y * moveSpeed * 150;
            Vector3 moveforward = vectorToTarget.normalized * moveSpeed * Time.deltaTime;

            this.transform.position += moveforward;
        }
        if (vectorToTarget.magnitude < (safeDistance - 20))
        {
            
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(vectorToTarget), rotationSpeed * Time.deltaTime);
            // Retreat flattens y, so backing away stays level.
            vectorToTarget.y = 0;
            Vector3 moveforward = vectorToTarget.normalized * moveSpeed * Time.deltaTime;

            this.transform.position -= moveforward;
        }
    }

    void Rescue()
    {
     

        Walk();
        // Plays the legacy Animation clip "Run" at double speed while rescuing.
        this.animation["Run"].speed = 2.0f;
      
    }
    protected void Walk()
    {
      
        
        Vector3 vectorToTarget = target.transform.position - transform.position;
        Quaternion targetRotation = Quaternion.LookRotation(vectorToTarget);
        targetRotation.x = 0.0f;
        targetRotation.z = 0.0f;
        transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, rotationSpeed * Time.deltaTime);
        // Unlike the ground chase, y is not flattened, so the walker also moves vertically.
        Vector3 moveforward = vectorToTarget.normalized * moveSpeed * Time.deltaTime;        
        this.transform.position += moveforward;             
        // Destroy with delay 0 takes effect after this frame's update, so the counter increment
        // below still runs.
        if(vectorToTarget.magnitude < 3f)
		{
            Destroy(this.gameObject, 0);
            rescue_people.rescued_people += 1;
        } 
    }
}
