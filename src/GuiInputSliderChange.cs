/*
 * Gives an object that must also have a UISlider a float value-change handler; the handler body
 * has no statements.
 */
using UnityEngine;

[RequireComponent (typeof (UISlider))]
public class GuiInputSliderChange : MonoBehaviour 
{
	public void OnValueChange (float value)
	{
	}
}
