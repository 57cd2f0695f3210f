using UnityEngine;
/// <summary>
/// The damage component on each player vehicle. Gameplay switches it off by name in check mode and
/// calls nothing more of it, so it adds no behaviour.
/// </summary>
public class playerdamage : MonoBehaviour {
}
