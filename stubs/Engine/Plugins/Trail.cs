// Stands in for PigeonCoopToolkit's trail effects (PigeonCoopToolkit.Effects.Trails.Trail): whether it
// emits, and ClearSystem. Nothing is drawn.
using UnityEngine;

namespace PigeonCoopToolkit.Effects.Trails
{
	public class Trail : MonoBehaviour
	{
		public bool Emit = true;

		/// <summary>
		/// Drops the trail drawn so far and sets whether it goes on emitting.
		/// </summary>
		public void ClearSystem(bool emitState)
		{
			Emit = emitState;
		}
	}
}
