using UnityEngine;

/// <summary>
/// The finish-line trigger. It counts the laps of the player and of each AI car; the counters are
/// static, so CarMain1, CaclPos_Laps and every AICarScript read them.
/// </summary>
[System.Serializable]
public class LapCounter : MonoBehaviour {

	public static int CarLaps, AI1Laps, AI2Laps, AI3Laps;
	public bool lapes;

	public void Start () {
		// The counters survive reloads like the clearN counters, so each race starts from zero.
		CarLaps = 0;
		AI1Laps = 0;
		AI2Laps = 0;
		AI3Laps = 0;
	}

	public void OnTriggerEnter (Collider other) {
		// The player's lap is done, and CarMain1 shows the result once lapes is set.
		if (other.tag == "PlayerCar")
		{
			CarLaps++;
			lapes = true;
		}
		// An AI car is known by its root's name. AICarScript stops it once its counter is above zero.
		if (other.transform.root.name == "AI1")
			AI1Laps++;
		if (other.transform.root.name == "AI2")
			AI2Laps++;
		if (other.transform.root.name == "AI3")
			AI3Laps++;
	}
}
