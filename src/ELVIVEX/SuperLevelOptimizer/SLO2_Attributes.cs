/*
 * Option enums for bake scope, search mode and combine target.
 */
using UnityEngine;

namespace ELVIVEX.SuperLevelOptimizer
{
	public enum BakeType
	{
		FullScene,
		Zonal
	}

	public enum SearchState
	{
		Automatical,
		User
	}

	public enum CombineState
	{
		CombineToScene,
		CombineToPrefab
	}
}
