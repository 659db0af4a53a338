using UnityEngine;

/// <summary>
/// The player's race position: 1 plus the AI cars that finished a lap first. Once the player's lap
/// counts, Position keeps the place it had then.
/// </summary>
[System.Serializable]
public class CaclPos_Laps : MonoBehaviour {

	public int Position;

	public void Update () {
		if (LapCounter.CarLaps == 0)
		{
			Position = 1;
			if (LapCounter.AI1Laps > 0)
				Position++;
			if (LapCounter.AI2Laps > 0)
				Position++;
			if (LapCounter.AI3Laps > 0)
				Position++;
		}
	}
}
