using UnityEngine;

/// <summary>
/// What every unit offers: it can be attacked and it reports its hit points.
/// </summary>
public interface iUnit {
	void Attack(BaseUnit attacker);
	float getHP();
}
