/*
 * On click, calls ResetToTutorial on the TutorialManager singleton, with no confirmation step
 * here.
 */
using UnityEngine;

public class GuiResetTutorialButton : MonoBehaviour 
{
	void OnClick ()
	{
		Singleton<TutorialManager>.Instance.ResetToTutorial ();
	}
}
