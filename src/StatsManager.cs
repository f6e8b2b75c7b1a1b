using UnityEngine;
using SerializableClasses;

/// <summary>
/// Holds the game's live stats.
/// </summary>
public class StatsManager : MonoBehaviour
{
	public StatProfileNew statsProfile = new StatProfileNew ();
}
