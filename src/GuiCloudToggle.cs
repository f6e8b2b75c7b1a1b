/*
 * Passes each value change of the required UIToggle to SaveManager to turn cloud use on or off.
 */
using UnityEngine;

[RequireComponent (typeof (UIToggle))]
public class GuiCloudToggle : MonoBehaviour 
{
	public void OnValueChange (bool value)
	{
		Singleton<SaveManager>.Instance.EnableCloud (value);
	}
}
