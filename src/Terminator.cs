using UnityEngine;

/// <summary>
/// LandUnit subclass that also implements iHeroUnit and declares no members of its own.
/// </summary>
public class Terminator : LandUnit, iHeroUnit {

}
