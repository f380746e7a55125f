/*
 * Concrete FlyUnit subclass that declares no members, so it keeps BaseUnit's behaviour unchanged.
 */
using UnityEngine;

public class Helicopter : FlyUnit {

}
