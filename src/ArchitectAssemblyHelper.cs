/*
 * Static helper that returns the assembly in which this class is compiled.
 */
using UnityEngine;
using System.Reflection;

public class ArchitectAssemblyHelper : MonoBehaviour {
	public static Assembly getCurentAssembly(){
		return typeof(ArchitectAssemblyHelper).Assembly;
	}
}
