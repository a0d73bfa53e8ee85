/*
 * Flies a launched rocket. Once the launcher sets target and myTransform, Update detaches the
 * rocket, arms a 15-second self-destruct and steers it toward the target. It explodes on
 * collision, when the launcher transform is gone, or when the target vanishes after launch.
 */
using UnityEngine;

public class Rocket_prefab : MonoBehaviour {
	public Transform target;
	public float moveSpeed;
	public float rotationSpeed;
	public GameObject explosion_prefap;
	public GameObject smoke_prefap;
	public bool ontheway;
	public Transform myTransform;
	
	void Start ()
	{
	}

	void Update ()
	{
		if (target)
		{
			Vector3 moveDirection = target.transform.position - transform.position;

			transform.parent = null;
			Destroy(gameObject , 15);
			gameObject.GetComponent<TrailRenderer>().enabled = true;
			if( myTransform != null)
			{
				ontheway = true;
				// More than 50 units from the launcher, the rocket becomes a physical body and
				// homes at moveSpeed units per second, turning at rotationSpeed. Closer in, it is
				// pushed 3 units forward each frame and turns at a tenth of that rate once past 7
				// units.
				if(Vector3.Distance(myTransform.position, transform.position) > 50)
				{
					collider.isTrigger = false;
					rigidbody.isKinematic = false;
					transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(moveDirection), rotationSpeed * Time.deltaTime);
					Vector3 velocity = moveDirection.normalized * moveSpeed * Time.deltaTime;
					transform.position += velocity;
				}
				else
				{
					transform.Translate(0 , 0, 3);
					if(Vector3.Distance(myTransform.position, transform.position) > 7)
					{
						transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(moveDirection), rotationSpeed / 10 * Time.deltaTime);
					}
				}
			}
			else
			{
				Instantiate(explosion_prefap, transform.position, transform.rotation);
				Instantiate(smoke_prefap, transform.position, transform.rotation);
				Destroy(gameObject);
			}
		}

		if(target == null && ontheway)
		{
			Instantiate(explosion_prefap, transform.position, transform.rotation);
			Instantiate(smoke_prefap, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		Instantiate(explosion_prefap, transform.position, transform.rotation);
		Instantiate(smoke_prefap, transform.position, transform.rotation);
		Destroy(gameObject, 0);
	}
}
