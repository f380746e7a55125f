/*
 * LandUnit subclass that also implements iHeroUnit and declares no members of its own.
 */
using UnityEngine;

public class MajorPayne : LandUnit, iHeroUnit {

}
