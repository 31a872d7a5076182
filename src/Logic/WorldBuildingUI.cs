/*
 * Gives a world building an overhead UI widget and passes values to it: Create loads the widget
 * prefab under the shared follow-target UI root and binds it to this object's transform. Reset
 * binds an existing widget again when the building comes back from the pool. The setters write
 * labels, the slider and active flags on the widget, so Create must have run before any of them.
 */
using UnityEngine;
using Common;
using Config;
using Data;
using UILogic;

namespace Logic
{
	// ----------------------------------------------------
	// 说明:世界建筑UI管理
	// ----------------------------------------------------

	public class WorldBuildingUI : MonoBehaviour
	{
		/// <summary>
		/// Null until Create runs; every setter dereferences it.
		/// </summary>
		private UIWorldBuilding m_buildingUI = null;
		public UIWorldBuilding BuildingUI
		{
			get { return m_buildingUI; }
		}

		//====================================================
		protected virtual void OnDestroy()
		{
			// The widget lives under a separate UI root rather than under this object, so it has
			// to be destroyed here or it would outlive the building.
			if (m_buildingUI != null)
			{
				GameObject.Destroy(m_buildingUI.gameObject);
			}
		}

		//====================================================
		public void Create()
		{
			PrefabInfo info = ConfigManager.Instance.PrefabConfig.GetInfo();
			GameObject goPrefab = ResourcesManager.LoadPrefab(info.worldBuildingUIPrefab);
			// NGUITools.AddChild instantiates the prefab as a child of the follow-target root, not
			// of the building.
			GameObject go = NGUITools.AddChild(FollowTargetUIRoot.RootObject, goPrefab);
			m_buildingUI = go.GetComponent<UIWorldBuilding>();
			// The widget tracks this building's transform, so it moves with the building instead
			// of being parented to it.
			m_buildingUI.FollowTarget(gameObject.transform);
			m_buildingUI.ResetUI();
		}

		//====================================================
		public void Reset()
		{
			// Used on pooled reuse: it rebinds the same widget to this transform and resets its
			// contents instead of loading a new one.
			m_buildingUI.FollowTarget(gameObject.transform);
			m_buildingUI.ResetUI();
		}

		//====================================================
		// 设置名字
		public void SetName(string name)
		{
			m_buildingUI.m_nameLabel.text = name;
		}

		//====================================================
		// 设置名字颜色
		public void SetNameColor(Color co)
		{
			m_buildingUI.m_nameLabel.color = co;
		}

		//====================================================
		// 设置军团名字
		public void SetLegionName(string name)
		{
			m_buildingUI.m_legionName.text = name;
		}

		//====================================================
		// 设置所在城市
		public void SetCenterCityName(string name)
		{
			m_buildingUI.m_centerCityName.text = name;
		}

		//====================================================
		// 设置等级
		public void SetLevel(uint level, WorldBuildingType buildingType)
		{
			// The level number becomes the label text, and the level background is turned on every
			// time a level is set.
			m_buildingUI.m_levelLabel.text = "" + level;
			BitUnity.SetActiveSelf(m_buildingUI.m_levelGroundSprite, true);
		}

		//====================================================
		// 设置名字可见
		public void SetNameVisible(bool visible)
		{
			BitUnity.SetActiveSelf(m_buildingUI.m_buildingName, visible);
		}

		//====================================================
		// 设置名字底图可见
		public void SetNameGroundVisible(bool visible)
		{
			// Unlike the other toggles, this calls SetActive directly on the widget's field.
			m_buildingUI.m_nameGroundSprite.SetActive(visible);
		}

		//====================================================
		// 设置等级可见
		public void SetLevelVisible(bool visible)
		{
			BitUnity.SetActiveSelf(m_buildingUI.m_buildingLevel, visible);
		}

		//====================================================
		// 设置采集可见
		public void SetCaptureSignVisible(bool visible)
		{
			BitUnity.SetActiveSelf(m_buildingUI.m_buildingCaptureSign, visible);
		}

		//====================================================
		// 设置收集可见
		public void SetCollectSignVisible(bool visible)
		{
			BitUnity.SetActiveSelf(m_buildingUI.m_buildingCollectSign, visible);
		}

		//====================================================
		// 设置军团标识可见
		public void SetLegionFlagVisible(bool visible)
		{
			BitUnity.SetActiveSelf(m_buildingUI.m_buildingLegionSign, visible);
		}

		//====================================================
		// 设置军团中心城可见
		public void SetCenterCityVisible(bool visible)
		{
			BitUnity.SetActiveSelf(m_buildingUI.m_buildingCenterCitySign, visible);
		}

		//====================================================
		// 设置积分进度
		public void SetLegionPointScoreProgress(float progress)
		{
			// Setting a value always makes the slider visible first, so a score update also
			// reveals the bar.
			SetLegionPointScoreProgressVisible(true);
			m_buildingUI.m_scoreSlider.value = progress;
		}

		//====================================================
		// 设置积分进度可见
		public void SetLegionPointScoreProgressVisible(bool visible)
		{
			// The whole slider GameObject is toggled, which hides its background as well as the
			// fill.
			BitUnity.SetActiveSelf(m_buildingUI.m_scoreSlider.gameObject, visible);
		}

	}
}
