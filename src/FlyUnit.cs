/*
 * Abstract, empty BaseUnit subclass that cannot be instantiated and only groups its subclasses.
 */
using UnityEngine;

public abstract class FlyUnit : BaseUnit {

}
