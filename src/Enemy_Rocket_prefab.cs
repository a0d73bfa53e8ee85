/*
 * Flies one rocket toward its assigned target and blows it up on collision, after 15 seconds, or
 * when the target is gone. Nothing happens until Enemy_Rocket sets the target and the launcher's
 * transform. The rocket then leaves its parent, shows its trail and pushes straight ahead until it
 * is more than 50 units from the launcher. From there it turns on physics and homes in on the
 * target.
 */
using UnityEngine;

public class Enemy_Rocket_prefab : MonoBehaviour {
	
	public Transform target;
	public float moveSpeed;
	public float rotationSpeed;
	public GameObject explosion_prefap;
	public GameObject smoke_prefap;
	public bool ontheway;
	private float rocketdestroytimer;
	private float rocketdealy = 15f;
	public Transform myTransform;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		 if(Activity.z_profiler){
		 CodeProfiler.Begin("Rocket_prefab:Update");
		 }
		
	 if(target){
		Vector3 moveDirection = target.transform.position - transform.position;
		rocketdestroytimer +=  Time.deltaTime;
		transform.parent = null;
		// The lifetime counts only frames that have a target, at 15 seconds per rocket.
		if(rocketdestroytimer >= rocketdealy){
			Destroy(this.gameObject);
			rocketdestroytimer = 0f;
		}
		
		gameObject.GetComponent<TrailRenderer>().enabled = true;
		
		if(myTransform != null){
			ontheway = true;
		// Within 50 units the rocket moves 3 units per frame along its own forward axis, so this
		// phase depends on frame rate. Beyond 7 units it also turns at a tenth of its normal rate;
		// beyond 50 units it homes at moveSpeed units per second.
		if(Vector3.Distance(myTransform.position, transform.position) > 50f){
		collider.enabled = true;
		collider.isTrigger=false;
		rigidbody.isKinematic=false;
		transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation(moveDirection), rotationSpeed * Time.deltaTime);
		Vector3 velocity = moveDirection.normalized * moveSpeed * Time.deltaTime;
		transform.position = transform.position + velocity;
		}else{
			
			transform.Translate(0F, 0F, 3F);	
		if(Vector3.Distance(myTransform.position, transform.position) > 7f){
		transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation(moveDirection), rotationSpeed/10f * Time.deltaTime);
			
		}
		}
		}else{
		
		Instantiate(explosion_prefap, transform.position, transform.rotation);
	    Destroy(this.gameObject);
		}
		
		  }	   
		 // ontheway is set only after launch, so rockets still in the rack are not affected when
		 // the target becomes null.
		 if(target == null && ontheway){ 
			Instantiate(explosion_prefap, transform.position, transform.rotation);
		    Destroy(this.gameObject);
		}
		if(Activity.z_profiler){
		 CodeProfiler.End("Rocket_prefab:Update");
		 }
	}
	void OnCollisionEnter (Collision collision) {
		Instantiate(explosion_prefap, transform.position, transform.rotation);
		Destroy(this.gameObject);
	}
	
}
