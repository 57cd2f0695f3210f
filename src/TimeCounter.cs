using UnityEngine;
/// <summary>
/// The level timer. Once StartTime is called, it counts Minutes:Seconds down by one second of game
/// time at a time while check is true and its object is active, and stops at 0:00.
/// </summary>
public class TimeCounter : MonoBehaviour {
	public int Minutes;
	public int Seconds;
	public bool check;
	bool counting;
	float second;

	public void StartTime () {
		counting = true;
		second = 0;
	}

	void Update () {
		if (counting && check && (Minutes > 0 || Seconds > 0)) {
			second += Time.deltaTime;
			if (second >= 1) {
				second -= 1;
				if (Seconds == 0) {
					Minutes--;
					Seconds = 59;
				} else {
					Seconds--;
				}
			}
		}
	}
}
