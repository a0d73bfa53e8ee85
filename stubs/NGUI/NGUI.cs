// Stand-in for the NGUI widget kit: only the widgets and members the game's scripts use. Nothing is
// drawn; the host reads the widgets' state. A click on a widget sends OnClick to its object, as NGUI
// does (the host sends it for the player's click).
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISlicedSprite : MonoBehaviour
{
	public Color color = Color.white;
}

public class UISlider : MonoBehaviour
{
	public delegate void OnValueChange(float val);
	public OnValueChange onValueChange;
	public int numberOfSteps;
	float mValue = 1;

	/// <summary>Kept in 0..1 and, with more than one step, snapped to the nearest step; a change calls onValueChange.</summary>
	public float sliderValue
	{
		get => mValue;
		set
		{
			float v = Mathf.Clamp01(value);
			if (numberOfSteps > 1) v = System.MathF.Round(v * (numberOfSteps - 1)) / (numberOfSteps - 1);
			if (v == mValue) return;
			mValue = v;
			if (onValueChange != null) onValueChange(v);
		}
	}
}

public class UICheckbox : MonoBehaviour
{
	public bool startsChecked = true;
	bool mChecked = true;

	void Start() { mChecked = startsChecked; }

	/// <summary>A change sends OnActivate(bool) to this object.</summary>
	public bool isChecked
	{
		get => mChecked;
		set
		{
			if (value == mChecked) return;
			mChecked = value;
			gameObject.SendMessage("OnActivate", value);
		}
	}
}

public class UIPopupList : MonoBehaviour
{
	public List<string> items = new List<string>();
	public string selection;
}
