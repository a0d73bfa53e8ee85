/*
 * Measures how far a target object is from this object and, while a target is set, draws a texture
 * centred on screen once that distance reaches 50 units short of maxradius or beyond.
 */
using UnityEngine;

public class barriere : MonoBehaviour 
{
    public GameObject target = null;
    public int maxradius = 0;
    public float actuellradius = 0f;
    public Texture outofrange = null;

    GUIStyle myStyle = new GUIStyle();
	void Start ()
    {
	}
    void Awake()
    {
        myStyle.normal.textColor = Color.yellow;
        myStyle.fontSize = 50;
        myStyle.fontStyle = FontStyle.Bold;
        myStyle.clipping = TextClipping.Overflow;
        useGUILayout = false;
    }
	void Update ()
    {
        if (target != null)
        {
            Vector3 distance = (target.transform.position)-(this.transform.position);
            actuellradius = distance.magnitude;
        }
    }
    void OnGUI()
    {
        if(target != null)
        {
            // The warning starts 50 units early: with maxradius 500 it shows from distance 450
            // onward.
            if( (target.transform.position-transform.position).magnitude >= maxradius-50 )
                GUI.Label(new Rect(Screen.width/2 - outofrange.width / 2, Screen.height/2 - outofrange.height / 2, outofrange.width, outofrange.height), outofrange);
        }
    }
}
