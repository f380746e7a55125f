/*
 * Concrete LandUnit subclass that declares no members and adds no behaviour of its own.
 */
using UnityEngine;

public class Soldier : LandUnit {

}
