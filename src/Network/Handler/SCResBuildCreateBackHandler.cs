/*
 * Handles the reply to placing a new resource building. On success it creates and stores a
 * BuildData record, notifies two UIs, updates the scene object when the base scene is open and
 * plays a sound. On failure the area UI is told of the refusal and an error tip is shown.
 */
using System;
using System.IO;
using UnityEngine;
using Common;
using UILogic;
using Data;
using Config;

namespace Network.Handler
{
    public class SCResBuildCreateBackHandler : HandlerBase 
    {
        private packet.SCResBuildCreateBack m_packet;
        
        public SCResBuildCreateBackHandler ()
        {}

        public override void Deserialize (MemoryStream stream) 
        {
            m_packet = new packet.SCResBuildCreateBack ();
            MessageHandler.Deserialize<packet.SCResBuildCreateBack> (stream, m_packet);
        }

        public override void Process () 
        {
            // The code is read once as uint and reused for both the test and the error tip.
            uint code = (uint)m_packet.Code;
            if(code == 0)
            {
                uint buildingId = m_packet.BuildingID;
                uint index = m_packet.Index;
                uint pos = m_packet.Pos;
                long time = m_packet.Time;

                BuildData buildData = new BuildData();
                buildData.Id = buildingId;
                buildData.ResIndex = index;
                buildData.ResCellID = pos;
                // A new building starts in LevelUp with both timers set to the packet's Time; Time
                // 60 gives 60 of 60 remaining.
                buildData.State = BuildState.BuildState_LevelUp;
                buildData.SurplusTime = time;
                buildData.AllTime = time;
                // The record is stored before the UIs and scene read it.
                Singleton<RoleResBuildData>.Instance.AddResBuildData(buildData);

                Singleton<UIManager>.Instance.ResBuildAreaUI.CreateBack(buildData);
                Singleton<UIManager>.Instance.RoleInfoUI.CreateResBuildingBack(buildData);

                // The scene manager is updated only while the base scene is current.
                if (Singleton<Scene.SceneManager>.Instance.CurrSceneType == Scene.SceneType.Base)
                {
                    Singleton<Logic.ResAreaBuildingManager>.Instance.SetBuildingData(buildData);
                }

                Singleton<SoundManager>.Instance.PlayUpBuildingVoice();
            }
            else
            {
                // A refusal both resets the area UI and shows an error tip.
                Singleton<UIManager>.Instance.ResBuildAreaUI.CreateRefused();
                FlyTips.ShowErrorCode(MsgID.SCResBuildCreateBack, code);
            }
        }
    }
}
