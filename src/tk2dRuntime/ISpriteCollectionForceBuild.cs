using UnityEngine;

namespace tk2dRuntime
{
	// This is used to inform the prefab that any sprite collections being changed require a forced
	public interface ISpriteCollectionForceBuild
	{
		/// <summary>
		/// Return true only when this object depends on the given collection, so ForceBuild runs
		/// where needed.
		/// </summary>
		bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);
		void ForceBuild();
	}
}
