/*
 * Shows this object's renderer only when the stored Effects preference equals 1.
 */
using UnityEngine;

public class SetEffect : MonoBehaviour
{
    void Start ()
    {
        if (PlayerPrefs.GetInt("Effects") == 1)
            this.renderer.enabled = true;
        else
            this.renderer.enabled = false;
    }
	void Update ()
    {
    }
}
