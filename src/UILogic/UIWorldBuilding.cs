/*
 * Name, level and status widgets shown over a building on the world map. FollowTarget adds a
 * UIFollowTarget to the name background, the name, the level and each of the four signs, all
 * tracking one transform, so these widgets stay over the building as the view moves. ResetUI hides
 * the name background, the name, the level, and the capture, collect and center-city signs.
 */
using UnityEngine;

namespace UILogic
{
    public class UIWorldBuilding : MonoBehaviour
    {	
		public GameObject m_buildingName;
		public GameObject m_buildingLevel;
		public GameObject m_nameGroundSprite;
		public GameObject m_levelGroundSprite;	

		public GameObject m_buildingCaptureSign;
		public GameObject m_buildingCollectSign;
        public GameObject m_buildingLegionSign;
		public GameObject m_buildingCenterCitySign;

		public UILabel m_nameLabel;
		public UILabel m_levelLabel;
		
		public UISprite m_captureSprite;
		public UISprite m_collectSprite;

		public UILabel m_legionName;

		public UISlider m_scoreSlider;

		public UILabel m_centerCityName;

		void Start () 
		{	
		}

		/// <summary>
		/// parentTransform is the world object to track. AddComponent attaches another follower on
		/// every call, so one call per widget set gives each widget exactly one follower.
		/// </summary>
		public void FollowTarget( Transform parentTransform )
		{
			UIFollowTarget followTarget = m_nameGroundSprite.AddComponent<UIFollowTarget>();
			followTarget.target = parentTransform;

			followTarget = m_buildingName.AddComponent<UIFollowTarget>();
			followTarget.target = parentTransform;
			
			followTarget = m_buildingLevel.AddComponent<UIFollowTarget>();
			followTarget.target = parentTransform;
			
			followTarget = m_buildingCaptureSign.AddComponent<UIFollowTarget>();
			followTarget.target = parentTransform;
			
			followTarget = m_buildingCollectSign.AddComponent<UIFollowTarget>();
			followTarget.target = parentTransform;
			
			followTarget = m_buildingLegionSign.AddComponent<UIFollowTarget>();
			followTarget.target = parentTransform;
			
			followTarget = m_buildingCenterCitySign.AddComponent<UIFollowTarget>();
			followTarget.target = parentTransform;
		}

		public void ResetUI()
		{	
			Common.BitUnity.SetActiveSelf( m_nameGroundSprite , false );
			Common.BitUnity.SetActiveSelf( m_buildingName , false );
			Common.BitUnity.SetActiveSelf( m_buildingLevel, false );

			Common.BitUnity.SetActiveSelf( m_buildingCaptureSign, false );
			Common.BitUnity.SetActiveSelf( m_buildingCollectSign, false );
            Common.BitUnity.SetActiveSelf( m_buildingCenterCitySign, false );
		}
	}
}
