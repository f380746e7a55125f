/*
 * Abstract, empty BaseUnit subclass that groups concrete unit types while keeping inherited
 * behaviour unchanged.
 */
using UnityEngine;

public abstract class LandUnit : BaseUnit
{
}
