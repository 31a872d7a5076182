/*
 * Shows the player's five stored resources in the main UI, each as a fill slider and a count
 * label. RefreshResCount reads the current amounts and capacities from RoleResData. It ranks each
 * resource as stopped, robbed or protected by comparing it with its capacity and the depot
 * protection amount. UpdateMainUIRes then routes that state to a per-resource Show method that
 * colours the label. Sliders and labels use one index order (Amethyst, Iron, HeavyOil, Nickel,
 * DU), so both inspector arrays need at least five entries in that order.
 */
using UnityEngine;
using Config;
using Data;
using Message;
using Common;

namespace UILogic
{
    public class ResProgressScript : MonoBehaviour
    {

        #region Members
        /// <summary>
        /// Number of resources handled; the fixed indices 0 to 4 used below assume both arrays hold
        /// this many entries.
        /// </summary>
        private const int cSumResCount = 5;
        public UISlider[] ResSliderArray;
        public UILabel[] ResLabelArray;
        
        /// <summary>
        /// Holds the state last computed by SetResState; after RefreshResCount it holds the state
        /// of Nickel, the last resource set there.
        /// </summary>
        private ResState m_resState;
        
        #endregion Members
        #region MainEvent

        // Use this for initialization
        void Start()
        {
            for (int index = 0; index < cSumResCount; index++)
            {
            }

        }


        /// <summary>
        /// Recomputes every resource's label colour and slider fill from the role's current amounts
        /// (ResData) and capacities (VolumeData). Call it again whenever either changes, since
        /// nothing here updates on its own.
        /// </summary>
        public void RefreshResCount()
        {
            ResourceData data = RoleResData.Instance.ResData;
            ResourceData maxData = RoleResData.Instance.VolumeData;

            SetResState(EResStoreType.Amethyst, data.Amethyst, maxData.Amethyst);
            SetResState(EResStoreType.DU, data.DU, maxData.DU);
            SetResState(EResStoreType.HeavyOil, data.HeavyOil, maxData.HeavyOil);
            SetResState(EResStoreType.Iron, data.Iron, maxData.Iron);
            SetResState(EResStoreType.Nickel, data.Nickel, maxData.Nickel);

            // Slider indices follow the same order as the label indices in the Show methods, not
            // the order of the SetResState calls above.
            ResSliderArray[0].value = Global.ValueToPercent(data.Amethyst,maxData.Amethyst);
            ResSliderArray[1].value = Global.ValueToPercent(data.Iron, maxData.Iron);
            ResSliderArray[2].value = Global.ValueToPercent(data.HeavyOil, maxData.HeavyOil);
            ResSliderArray[3].value = Global.ValueToPercent(data.Nickel, maxData.Nickel);
            ResSliderArray[4].value = Global.ValueToPercent(data.DU, maxData.DU);
        }

        /// <summary>
        /// Tests the states in priority order and stores the first match. Example with capacity 100
        /// and protection 50: owning 100 gives stopped, owning 60 gives robbed, and owning 40 gives
        /// protected.
        /// </summary>
        private void SetResState(EResStoreType type, ulong ownCount, ulong maxCount)
        {
            ulong deportProtect = RoleResData.Instance.DepotProtect;

            // 资源停采
            if (ownCount >= maxCount)
            {
                // Full storage is checked first, so an amount at capacity counts as stopped even
                // when it is also above the protection amount.
                m_resState = ResState.StoppedState;
                UpdateMainUIRes(type, m_resState);
                return;
            }

            // 资源被抢
            if (ownCount >= deportProtect)
            {
                // Reached only below capacity; an amount at or above the protected amount is shown
                // as exposed to robbery.
                m_resState = ResState.RobbedState;
                UpdateMainUIRes(type, m_resState);
                return;
            }

            // 资源保护
            if (deportProtect > ownCount)
            {
                // Covers every remaining amount, so each call sets exactly one of the three
                // states.
                m_resState = ResState.ProtectedState;
                UpdateMainUIRes(type, m_resState);
            }
        }

        /// <summary>
        /// Routes a resource type to its Show method; a type outside the five leaves every label
        /// unchanged.
        /// </summary>
        private void UpdateMainUIRes(EResStoreType type, ResState state)
        {
            switch (type)
            {
                case EResStoreType.Amethyst:
                    ShowAmethystCount(state);
                    break;

                case EResStoreType.Iron:
                    ShowIronCount(state);
                    break;

                case EResStoreType.HeavyOil:
                    ShowHeavyOilCount(state);
                    break;

                case EResStoreType.Nickel:
                    ShowNickelCount(state);
                    break;

                case EResStoreType.DU:
                    ShowDUCount(state);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Colours label 0 by state and writes the current Amethyst amount. The number is read
        /// again from ResData rather than passed in, so it matches the latest data even when this
        /// is called directly.
        /// </summary>
        public void ShowAmethystCount(ResState resState)
        {
            string downKey = string.Empty;
            ResourceData data = RoleResData.Instance.ResData;
            switch (resState)
            {
                case ResState.StoppedState:
                    // Stopped and robbed states prefix the text with different NGUI colour tags;
                    // the protected state adds no tag, so the label keeps its default colour.
                    downKey = "[ff0000]";
                    break;
                case ResState.RobbedState:
                    downKey = "[ffcc00]";
                    break;
                case ResState.ProtectedState:
                    downKey = string.Empty;
                    break;
            }
            ResLabelArray[0].text = downKey + Global.ResToDownString(data.Amethyst);
        }

        /// <summary>
        /// Same colouring as ShowAmethystCount, applied to Iron in label 1.
        /// </summary>
        public void ShowIronCount(ResState resState)
        {
            string downKey = string.Empty;
            ResourceData data = RoleResData.Instance.ResData;
            switch (resState)
            {
                case ResState.StoppedState:
                    downKey = "[ff0000]";
                    break;
                case ResState.RobbedState:
                    downKey = "[ffcc00]";
                    break;
                case ResState.ProtectedState:
                    downKey = string.Empty;
                    break;
            }
            ResLabelArray[1].text = downKey + Global.ResToDownString(data.Iron);
        }

        /// <summary>
        /// Same colouring as ShowAmethystCount, applied to HeavyOil in label 2.
        /// </summary>
        public void ShowHeavyOilCount(ResState resState)
        {
            string downKey = string.Empty;
            ResourceData data = RoleResData.Instance.ResData;
            switch (resState)
            {
                case ResState.StoppedState:
                    downKey = "[ff0000]";
                    break;
                case ResState.RobbedState:
                    downKey = "[ffcc00]";
                    break;
                case ResState.ProtectedState:
                    downKey = string.Empty;
                    break;
            }
            ResLabelArray[2].text = downKey + Global.ResToDownString(data.HeavyOil);
        }

        /// <summary>
        /// Same colouring as ShowAmethystCount, applied to Nickel in label 3.
        /// </summary>
        public void ShowNickelCount(ResState resState)
        {
            string downKey = string.Empty;
            ResourceData data = RoleResData.Instance.ResData;
            switch (resState)
            {
                case ResState.StoppedState:
                    downKey = "[ff0000]";
                    break;
                case ResState.RobbedState:
                    downKey = "[ffcc00]";
                    break;
                case ResState.ProtectedState:
                    downKey = string.Empty;
                    break;
            }
            ResLabelArray[3].text = downKey + Global.ResToDownString(data.Nickel);
        }

        /// <summary>
        /// Same colouring as ShowAmethystCount, applied to DU in label 4.
        /// </summary>
        public void ShowDUCount(ResState resState)
        {
            string downKey = string.Empty;
            ResourceData data = RoleResData.Instance.ResData;
            switch (resState)
            {
                case ResState.StoppedState:
                    downKey = "[ff0000]";
                    break;
                case ResState.RobbedState:
                    downKey = "[ffcc00]";
                    break;
                case ResState.ProtectedState:
                    downKey = string.Empty;
                    break;
            }
            ResLabelArray[4].text = downKey + Global.ResToDownString(data.DU);
        }
        #endregion MainEvent
    }
}
