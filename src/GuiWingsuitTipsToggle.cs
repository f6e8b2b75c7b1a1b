/*
 * Forwards each toggle value change to TutorialManager's WingsuitTutorialToggle, passing the new
 * state unchanged.
 */
using UnityEngine;

public class GuiWingsuitTipsToggle : MonoBehaviour 
{
	public void OnValueChange (bool value)
	{
		Singleton<TutorialManager>.Instance.WingsuitTutorialToggle (value);
	}
}
