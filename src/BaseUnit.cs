/*
 * Base unit class whose Attack does nothing and whose getHP always returns zero.
 */
using UnityEngine;

public class BaseUnit : iUnit {
	public void Attack(BaseUnit attacker)
	{
	}

	public float getHP(){
		return 0f;
	}
}
