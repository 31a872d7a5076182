using UnityEngine;

namespace Logic
{
	// 模型组件：身体，炮塔，炮管
	public class ModelParts : MonoBehaviour 
	{
		/// <summary>
		/// These are set in the inspector; nothing in this class fills them.
		/// </summary>
		public Transform Body;
		public Transform Tower;
		public Transform Barrel;
		
		// Use this for initialization
		void Start () 
		{

		}

	}
}
