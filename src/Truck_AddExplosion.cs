/*
 * Gives a truck health that drops when it collides with an object carrying Weapon_Demage, and
 * blows the truck up once health reaches zero. After reloadHealtbarTime seconds without a hit,
 * Update slowly refills health. OnGUI draws a crosshair and a health bar over the truck while it
 * is in front of the camera. The component is enabled only while the truck is visible, so Update
 * and OnGUI stop when it is off screen.
 */
using UnityEngine;

public class Truck_AddExplosion : MonoBehaviour {

	public GameObject explosion_prefap;
	public GameObject smoke_prefap;
	
	private float damage_enemy;
	
	public float MaxHealth = 100f;
	public float CurHealth = 100f;
    private Vector3 worldPosition = new Vector3();
    private Vector3 screenPosition  = new Vector3();
	
    private Transform myTransform;
    private Camera myCamera;
	
    public GUISkin mySkin;
    
	private GUIStyle myStyle = new GUIStyle();
	
	private float selecttimer;	//timer für nachladen vom healtbar
	public float reloadHealtbarTime = 10;	//wie lange zeit wird gewartet bis das healtbar nachgeladen wird
	
	public int points;
	
	public Texture2D m_crosshairTexture;
	private Rect m_crosshairRect;
	
	private bool m_bIsCrosshairVisible = true;
	/// <summary>
	/// Guards against a second explosion and a double count, because Destroy takes effect only at
	/// the end of the frame and more collisions can arrive first.
	/// </summary>
	private bool testroy;
	
	void Start () {
		testroy = false;
	}
	
	void Update () {
	
	   // Each hit resets the timer, so the refill starts only after a spell with no hits.
	   if(selecttimer >= reloadHealtbarTime && CurHealth < MaxHealth){
		   reloadHealtbar();
	   }
	   selecttimer += Time.deltaTime;
	}
	
	void Awake () {
	   myTransform = transform;
	    myCamera = Camera.main;
	    
	    myStyle.normal.textColor = Color.magenta;
	    myStyle.fontSize = 17;
		myStyle.fontStyle = FontStyle.Bold;
		myStyle.clipping = TextClipping.Overflow;
		
		useGUILayout = false;
	}	
	
	void OnCollisionEnter (Collision collision) {
		
		Weapon_Demage enemy_weaponlogic = collision.gameObject.GetComponent<Weapon_Demage>();

		if(CurHealth > 0 && enemy_weaponlogic){
			damage_enemy = enemy_weaponlogic.demage;
			CurHealth -= damage_enemy;
			damage_enemy = 0;
			selecttimer = 0;
		}
		
		if(CurHealth <= 0 && !testroy){
			
			Instantiate(explosion_prefap, transform.position, transform.rotation);
			Instantiate(smoke_prefap, transform.position, transform.rotation);
			
			destroyed_trucks.destroyedtrucks += 1;
			testroy = true;
			Destroy(gameObject);
		}
    }

    void OnGUI() {
		
		worldPosition = new Vector3(myTransform.position.x, myTransform.position.y + 0, myTransform.position.z);
		screenPosition = myCamera.WorldToScreenPoint(worldPosition);
		
		if(m_bIsCrosshairVisible && screenPosition.z > 0){
		
			// Screen y is flipped because GUI coordinates start at the top left, while screen
			// points start at the bottom left.
			m_crosshairRect = new Rect(screenPosition.x-m_crosshairTexture.width/2, Screen.height - screenPosition.y-m_crosshairTexture.height/2, m_crosshairTexture.width, m_crosshairTexture.height);
			GUI.DrawTexture (m_crosshairRect, m_crosshairTexture);
			
			GUI.skin = mySkin;
			GUI.color = Color.cyan;
			// The thumb size is CurHealth out of MaxHealth, so its length shows health; the bar
			// sits 8 pixels above the crosshair.
			GUI.HorizontalScrollbar (new Rect (screenPosition.x-m_crosshairTexture.width/2, Screen.height - screenPosition.y-m_crosshairTexture.height/2-8, m_crosshairTexture.width, 0), 0.0f,CurHealth,0.0f,MaxHealth);
			
		}
    }
	
	void reloadHealtbar(){
		
		// Each call adds MaxHealth × 0.001: with 100 that is 0.1 per frame, about 6 per second at
		// 60 frames per second.
		for(float i =0; i<MaxHealth; i++){
			CurHealth += 0.001f;
		}
	}
	
	void OnBecameVisible(){
		enabled = true;
	}
	
	void OnBecameInvisible(){
		enabled = false;
	}
}
