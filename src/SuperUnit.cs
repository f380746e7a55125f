/*
 * Concrete unit deriving directly from BaseUnit rather than from FlyUnit or LandUnit.
 */
using UnityEngine;

public class SuperUnit : BaseUnit {

}
