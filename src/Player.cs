/*
 * Holds whether the wingsuit is out; ToggleWingsuit flips it.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
	public bool wingsuitOut;

	public void ToggleWingsuit ()
	{
		wingsuitOut = !wingsuitOut;
	}
}
