using UnityEngine;

/// <summary>
/// Marks the hero units; it adds no members.
/// </summary>
public interface iHeroUnit {

}
