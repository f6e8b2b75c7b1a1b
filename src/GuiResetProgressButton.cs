/*
 * On click, calls ResetProgress on the SaveManager singleton, with no confirmation step here.
 */
using UnityEngine;

public class GuiResetProgressButton : MonoBehaviour 
{
	void OnClick ()
	{
		Singleton<SaveManager>.Instance.ResetProgress ();
	}
}
