/*
 * Plays background music, fixed-channel sounds and pooled one-shot effects, gated by two on/off
 * switches saved in PlayerPrefs. Init must run after the inspector-assigned AudioSources are set:
 * it reads the switches and records the long-running sources that StopAll silences. Background
 * tracks, the warning and the win/lose sounds follow the music switch, while clicks, building
 * sounds and PlayOther follow the effects switch. Named clips are loaded through ResourcesManager,
 * cached by name, and played by PlayOther on an idle pooled AudioSource. Combat sounds map a
 * tank's configured type to clip names from SoundConfig, and voice lines come from VoiceConfig,
 * some of them deferred through TimerManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Config;
using Logic;
using Scene;


namespace Common
{
	public class SoundManager : Singleton<SoundManager>
	{
        /// <summary>
        /// FormatDelayTime subtracts this from any delay longer than itself, so delayed hit, crit
        /// and death sounds start that much earlier.
        /// </summary>
        private const float cSoundAdvancePlayTime = 0.02f; //声音提前播放时间
        /// <summary>
        /// PlayerPrefs keys for the two switches; the toggles store 1 for on and 0 for off.
        /// </summary>
        private const string cMusicIsOpen = "SoundManager_MusicIsOpen";
        private const string cSoundEffectIsOpen = "SoundManager_SoundEffectIsOpen";

		/// <summary>
		/// The currently selected background track. SwitchBKMusic points it at one of the fields
		/// below, and PlayBackgroundMusic and StopBKMusic act on it.
		/// </summary>
		public AudioSource mBackgroundAudio;
        public AudioSource mLoginBKAudio;
        public AudioSource mMainBKAudio;
        public AudioSource mResourceBKAudio;
        public AudioSource mWorldBKAudio;
        public AudioSource mFightStartBKAudio;
        public AudioSource mFightBKAudio;

        public AudioSource mFightWinAudio;
        public AudioSource mFightLoseAudio;

        public AudioSource mCopterAudio;
		public AudioSource mWaringAudio;
		public AudioSource mOpenBuildingAudio;           
        public AudioSource mClickAudio;

        /// <summary>
        /// The music switch, stored as an int where nonzero means on; FillSoundSet loads it and
        /// SetBackgroundMusic flips it.
        /// </summary>
        private int mIsOpenMusic;
        public int IsOpenMusic {
            get { return mIsOpenMusic; }
        }

        private int mIsOpenSoundEffect;
        public int IsOpenSoundEffect
        {
            get { return mIsOpenSoundEffect; }
        }

        /// <summary>
        /// Parent for the pooled AudioSources that GetAudioSource creates; it must be assigned
        /// before the first PlayOther.
        /// </summary>
        public GameObject mOtherParentGO;
        /// <summary>
        /// mLongASList holds the long-running sources that StopAll stops; mOtherASList is the pool
        /// used by PlayOther, and nothing here removes entries from it.
        /// </summary>
        private List<AudioSource> mLongASList = new List<AudioSource>();
        private List<AudioSource> mOtherASList = new List<AudioSource>();

        /// <summary>
        /// Set by PlayWarning and cleared by StopWarning; while it is set, PlayBackgroundMusic
        /// plays the warning instead of the background track.
        /// </summary>
        private bool mCurHaveWarning;
        private Dictionary<String, AudioClip> mAudioClipDic = new Dictionary<String, AudioClip>();
        /// <summary>
        /// Pending voice markers that keep the build-complete and mission-complete voices from
        /// overlapping; each type is added at most once.
        /// </summary>
        private List<EVoiceType> mCurVoiceList = new List<EVoiceType>(); 

        /// <summary>
        /// Calling this again re-reads the switches and appends the sources to mLongASList a second
        /// time.
        /// </summary>
        public void Init()
        {
            CheckGameObj();
            FillSoundSet();
            FillAudioSourceList();
        }

        private void CheckGameObj()
        {
        }

        private void FillSoundSet()
        {
            // With a default of 1, a player who has no saved setting starts with both music and
            // effects on.
            mIsOpenMusic = PlayerPrefs.GetInt(cMusicIsOpen, 1);
            mIsOpenSoundEffect = PlayerPrefs.GetInt(cSoundEffectIsOpen, 1);
        }

        /// <summary>
        /// The long list only feeds StopAll, and entries may be null if the inspector fields are
        /// empty; StopAll skips null entries.
        /// </summary>
        private void FillAudioSourceList()
        {
            // The list stores the objects the fields point to now. A later reassignment of
            // mBackgroundAudio by SwitchBKMusic does not change the list, but each track it can
            // point to is listed through its own field.
            mLongASList.Add(mBackgroundAudio);
            mLongASList.Add(mLoginBKAudio);
            mLongASList.Add(mMainBKAudio);
            mLongASList.Add(mResourceBKAudio);
            mLongASList.Add(mWorldBKAudio);
            mLongASList.Add(mFightStartBKAudio);
            mLongASList.Add(mFightBKAudio);
            mLongASList.Add(mFightWinAudio);
            mLongASList.Add(mFightLoseAudio);
            mLongASList.Add(mCopterAudio);
            mLongASList.Add(mWaringAudio);
            mLongASList.Add(mOpenBuildingAudio);
        }

        public void SetBackgroundMusic()
        {
            // Flips between 1 and 0 and saves at once, so the choice survives restarts. Turning
            // music on restarts the current background or warning; turning it off stops every
            // long-running source.
            mIsOpenMusic = mIsOpenMusic != 0 ? 0 : 1;
            PlayerPrefs.SetInt(cMusicIsOpen, mIsOpenMusic);

            if (mIsOpenMusic != 0)
            {
                PlayBackgroundMusic();
            }
            else
            {
                StopAll();
            }
        }

        public void SetSoundEffect()
        {
            // Only flips and saves the effects switch; sounds already playing keep going, and
            // later effect calls check the new value.
            mIsOpenSoundEffect = mIsOpenSoundEffect != 0 ? 0 : 1;
            PlayerPrefs.SetInt(cSoundEffectIsOpen, mIsOpenSoundEffect);
        }

        private AudioClip GetAudioClip(string soundName)
        {
            AudioClip clip;
            // On the first request for a name, loads the clip and caches whatever the load
            // returns, null included; later requests read the cache.
            if (!mAudioClipDic.TryGetValue(soundName, out clip))
            {
                clip = ResourcesManager.LoadAudioClip(soundName);
                mAudioClipDic.Add(soundName, clip);
            }

            return clip;
        }

        private AudioSource GetAudioSource()
        {
            // Reuses the first pooled source that is not playing. Only when all of them are busy
            // does it create a new GameObject with an AudioSource under mOtherParentGO and add it
            // to the pool.
            foreach (AudioSource source in mOtherASList)
            {
                if (!source.isPlaying)
                {
                    return source;
                }
            }

            GameObject go = new GameObject();
            AudioSource as1 = go.AddComponent<AudioSource>();
            // playOnAwake is off so the new source stays silent until PlayOther gives it a clip.
            as1.playOnAwake = false;

            go.transform.parent = mOtherParentGO.transform;

            mOtherASList.Add(as1);

            return as1;
        }

        private void StopAll()
        {
            // Skips null and idle entries. Pooled PlayOther sources and mClickAudio are not in
            // this list, so they keep playing.
            foreach (AudioSource source in mLongASList)
            {
                if (source != null && source.isPlaying)
                {
                    source.Stop();
                }
            }
        }

        public void SwitchBKMusic(EBKMusicType type)
        {
            // Stops the outgoing track before choosing the new one. A type with no case below
            // leaves mBackgroundAudio unchanged, so the same track is restarted.
            StopBKMusic();            

            switch (type)
            {
                case EBKMusicType.LoginBKMusic:
                    {
                        mBackgroundAudio = mLoginBKAudio;
                        break;
                    }

                case EBKMusicType.MainBKMusic:
                    {
                        mBackgroundAudio = mMainBKAudio;
                        break;
                    }

                case EBKMusicType.ResourceBKMusic:
                    {
                        mBackgroundAudio = mResourceBKAudio;
                        break;
                    }

                case EBKMusicType.WorldBKMusic:
                    {
                        mBackgroundAudio = mWorldBKAudio;
                        break;
                    }

                case EBKMusicType.FightStartBKMusic:
                    {
                        mBackgroundAudio = mFightStartBKAudio;
                        break;
                    }

                case EBKMusicType.FightBKMusic:
                    {
                        mBackgroundAudio = mFightBKAudio;
                        break;
                    }
            }

            // Plays only if the music switch is on and no warning is active.
            PlayBackgroundMusic();
        }

        public void StopBKMusic()
        {
            if (mBackgroundAudio == null)
            {
                return;
            }

            if (mBackgroundAudio.isPlaying)
            {
                mBackgroundAudio.Stop();
            }
        }

        public void PlayBackgroundMusic()
        {
            // An active warning takes priority over the background track.
            if (mCurHaveWarning)
            {
                PlayWarning();
            }
            else if(mIsOpenMusic != 0 && mBackgroundAudio != null) 
            {
                // Stops every long-running source first so that only one background plays at a
                // time; this also cuts off the win, lose and copter sounds.
                StopAll();
                mBackgroundAudio.Play();
			}
		}       
               
        public void PlayFightWin()
        {
            // The win and lose stingers follow the music switch, not the effects switch; calling
            // Play on a source that is already playing restarts the clip.
            if (mIsOpenMusic != 0 && mFightWinAudio != null)
            {
                mFightWinAudio.Play();
            }
        }

        public void StopFightWin()
        {
            // When music is off nothing is stopped here, because the StopAll in SetBackgroundMusic
            // has already silenced this source.
            if (mIsOpenMusic != 0 && mFightWinAudio != null)
            {
                if (mFightWinAudio.isPlaying)
                {
                    mFightWinAudio.Stop();
                }
            }
        }

        public void PlayCopterSound()
        {
            // The copter sound ignores both switches.
            if (mCopterAudio != null)
            {
                mCopterAudio.Play();
            }
        }

        public void CloseCopterSound()
        {
            if (mCopterAudio != null)
            {
                if (mCopterAudio.isPlaying)
                {
                    mCopterAudio.Stop();
                }
            }
        }

        public void PlayFightLose()
        {
            if (mIsOpenMusic != 0 && mFightLoseAudio != null)
            {
                mFightLoseAudio.Play();
            }
        }

        public void StopFightLose()
        {
            if (mIsOpenMusic != 0 && mFightLoseAudio != null)
            {
                if (mFightLoseAudio.isPlaying)
                {
                    mFightLoseAudio.Stop();
                }
            }
        }

        public void PlayWarning()
        {
            // The flag is set even when music is off or the source is missing, so the warning
            // comes back when music is turned on.
            mCurHaveWarning = true;

            if (mIsOpenMusic != 0 && mWaringAudio != null)
            {
                // Calling again while the warning plays does nothing and leaves the background
                // stopped.
                if (!mWaringAudio.isPlaying)
                {
                    StopAll();
                    mWaringAudio.Play();
                }
            }
        }

        public void StopWarning()
        {
            mCurHaveWarning = false;
            // The flag is cleared before PlayBackgroundMusic runs, so it resumes the background
            // track instead of the warning.
            StopAll();
            PlayBackgroundMusic();
        }

        public void PlayBuilding(string path)
        {
            if (mIsOpenSoundEffect != 0)
            {
                // Stops the previous building sound, then plays the cached clip for this path as a
                // one-shot on the same source.
                if (mOpenBuildingAudio.isPlaying)
                {
                    mOpenBuildingAudio.Stop();
                }

                AudioClip clip = GetAudioClip(path);
                mOpenBuildingAudio.PlayOneShot(clip);
            }
        }

        public void PlayClick()
        {
            if (mIsOpenSoundEffect != 0 && mClickAudio != null)
            {
                // A click that is still playing is stopped and started again from the beginning.
                if (mClickAudio.isPlaying)
                {
                    mClickAudio.Stop();
                }

                mClickAudio.Play();
            }
        }

        /// <summary>
        /// Plays a clip by resource name on a pooled source after delayTime seconds; the default of
        /// 0 plays it at once. Nothing happens while effects are off.
        /// </summary>
        public void PlayOther(string path, float delayTime = 0f)
        {
            if (mIsOpenSoundEffect != 0)
            {
                AudioSource audioSource = GetAudioSource();
                audioSource.clip = GetAudioClip(path);
                audioSource.PlayDelayed(delayTime);
            }
        }

		public void PlayTankFire(uint tankID)
		{
			// The tank's configured Type picks which fire sound plays; the same lookup drives the
			// hit, crit and death methods below.
			uint tankType = Singleton<ConfigManager>.Instance.TankAttrConfig.GetInfo(tankID).Type;

			SoundInfo soundInfo = Singleton<ConfigManager>.Instance.SoundConfig.GetInfo();

			switch (tankType)
			{
				case (uint)Logic.TankType.Tank:
					PlayOther(soundInfo.tankFire, 0f);
					break;
				case (uint)Logic.TankType.Destroyer:
					PlayOther(soundInfo.destroyerFire, 0f);
					break;
				case (uint)Logic.TankType.SelfPropelledGun:
					PlayOther(soundInfo.artilleryFire, 0f);
					break;
				case (uint)Logic.TankType.RocketArtillery:
					PlayOther(soundInfo.rocketFire, 0f);
					break;
				default:
					// Types other than the four handled above log an error and play nothing.
					Output.Error(string.Format("SoundManager.PlayTankFire(), tankType={0} is error", tankType));
					break;
			}
		}

        /// <summary>
        /// Starts delayed sounds slightly early: a delay above 0.02 s loses 0.02 s, and any other
        /// delay is kept. Example: 0.5 becomes 0.48, 0.015 stays 0.015, and exactly 0.02 stays
        /// 0.02.
        /// </summary>
        private float FormatDelayTime(float delayTime)
        {
            float capatureDelayTime = delayTime;
            if (delayTime > cSoundAdvancePlayTime)
            {
                capatureDelayTime = delayTime - cSoundAdvancePlayTime;
            }
            return capatureDelayTime;
        }

		public void PlayHitTank(uint tankID, float delayTime)
		{
			uint tankType = Singleton<ConfigManager>.Instance.TankAttrConfig.GetInfo(tankID).Type;

			SoundInfo info = Singleton<ConfigManager>.Instance.SoundConfig.GetInfo();

            // The caller's delay is shortened by FormatDelayTime before it reaches PlayOther; the
            // crit and death methods do the same.
            float capatureDelayTime = FormatDelayTime(delayTime);

			switch (tankType)
			{
				case (uint)Logic.TankType.Tank:
                    PlayOther(info.tankHit, capatureDelayTime);
					break;
				case (uint)Logic.TankType.Destroyer:
                    PlayOther(info.destroyerHit, capatureDelayTime);
					break;
				case (uint)Logic.TankType.SelfPropelledGun:
                    PlayOther(info.artilleryHit, capatureDelayTime);
					break;
				case (uint)Logic.TankType.RocketArtillery:
                    PlayOther(info.rocketHit, capatureDelayTime);
					break;
				default:
					Output.Error(string.Format("SoundManager.PlayTankHit(), tankType={0} is error", tankType));
					break;
			}
		}

		public void PlayCritTank(uint tankID, float delayTime)
		{
			uint tankType = Singleton<ConfigManager>.Instance.TankAttrConfig.GetInfo(tankID).Type;

			SoundInfo info = Singleton<ConfigManager>.Instance.SoundConfig.GetInfo();

            float capatureDelayTime = FormatDelayTime(delayTime);

			switch (tankType)
			{
				case (uint)Logic.TankType.Tank:
                    PlayOther(info.critTank, capatureDelayTime);
					break;
				case (uint)Logic.TankType.Destroyer:
                    PlayOther(info.critDestroyer, capatureDelayTime);
					break;
				case (uint)Logic.TankType.SelfPropelledGun:
                    PlayOther(info.critArtillery, capatureDelayTime);
					break;
				case (uint)Logic.TankType.RocketArtillery:
                    PlayOther(info.critRocket, capatureDelayTime);
					break;
				default:
					Output.Error(string.Format("SoundManager.PlayCritTank(), tankType={0} is error", tankType));
					break;
			}
		}

		/// <summary>
		/// Takes the type directly instead of a tank ID, so there is no TankAttrConfig lookup.
		/// </summary>
		public void PlayTankSkill(Logic.TankType tankType)
		{
			SoundInfo soundInfo = Singleton<ConfigManager>.Instance.SoundConfig.GetInfo();

			switch (tankType)
			{
				case Logic.TankType.Tank:
					PlayOther(soundInfo.tankReleaseSkill, 0f);
					break;
				case Logic.TankType.Destroyer:
					PlayOther(soundInfo.destroyerReleaseSkill, 0f);
					break;
				case Logic.TankType.SelfPropelledGun:
					PlayOther(soundInfo.artilleryReleaseSkill, 0f);
					break;
				case Logic.TankType.RocketArtillery:
					PlayOther(soundInfo.rocketReleaseSkill, 0f);
					break;
				default:
					Output.Error(string.Format("SoundManager.PlayTankSkill(), tankType={0} is error", (uint)tankType));
					break;
			}
		}

		public void PlayTankDeath(uint tankID, float delayTime)
		{
			uint tankType = Singleton<ConfigManager>.Instance.TankAttrConfig.GetInfo(tankID).Type;

			SoundInfo info = Singleton<ConfigManager>.Instance.SoundConfig.GetInfo();

            float capatureDelayTime = FormatDelayTime(delayTime);

			switch (tankType)
			{
				case (uint)Logic.TankType.Tank:
                    PlayOther(info.tankDestroyed, capatureDelayTime);
					break;
				case (uint)Logic.TankType.Destroyer:
                    PlayOther(info.destroyerDestroyed, capatureDelayTime);
					break;
				case (uint)Logic.TankType.SelfPropelledGun:
                    PlayOther(info.artilleryDestroyed, capatureDelayTime);
					break;
				case (uint)Logic.TankType.RocketArtillery:
                    PlayOther(info.rocketDestroyed, capatureDelayTime);
					break;
				default:
					Output.Error(string.Format("SoundManager.PlayTankDeath(), tankType={0} is error", tankType));
					break;
			}
		}

		public void PlayComplete()
		{
            // Skipped in fight scenes; the same check guards the role-up, promote, building,
            // build-complete, mission-complete and produce-complete sounds.
            if (!Singleton<SceneManager>.Instance.IsFightScene())
            {
                SoundInfo info = Singleton<ConfigManager>.Instance.SoundConfig.GetInfo();
                PlayOther(info.complete, 0f);
            }
		}

        public void PlayRoleUp()
        {
            if (!Singleton<SceneManager>.Instance.IsFightScene())
            {
                SoundInfo info = Singleton<ConfigManager>.Instance.SoundConfig.GetInfo();
                PlayOther(info.roleUp, 0f);
            }
		}

        public void PlayPromote()
        {
            if (!Singleton<SceneManager>.Instance.IsFightScene())
            {
                SoundInfo info = Singleton<ConfigManager>.Instance.SoundConfig.GetInfo();
                PlayOther(info.promote, 0f);
            }
		}

        public void PlayUpBuildingVoice()
        {
            if (!Singleton<SceneManager>.Instance.IsFightScene())
            {
                VoiceInfo info = Singleton<ConfigManager>.Instance.VoiceConfig.GetInfo();
                PlayOther(info.building, 0f);
            }
		}

        /// <summary>
        /// If a mission-complete voice is pending, nothing plays now and the construction voice
        /// waits one mission clip length. Otherwise the construction voice plays, BuildComplete is
        /// marked pending, and a check is scheduled after one construction clip length.
        /// </summary>
        public void PlayBuildCompleteVoice()
        {
            if (!Singleton<SceneManager>.Instance.IsFightScene())
            {
                VoiceInfo info = Singleton<ConfigManager>.Instance.VoiceConfig.GetInfo();
                AudioClip clip = null;
                if (mCurVoiceList.Contains(EVoiceType.MissionComplete))
                {
                    clip = GetAudioClip(info.missionComplete);
                }
                else
                {
                    clip = GetAudioClip(info.constructionComplete);
                    PlayOther(info.constructionComplete, 0f);
                    if (!mCurVoiceList.Contains(EVoiceType.BuildComplete))
                    {
                        mCurVoiceList.Add(EVoiceType.BuildComplete);
                    }
                }

                if (clip != null)
                {
                    // This is a one-shot timer: with a repeat rate of 0, TimerManager adds a new
                    // timer on each call instead of reusing the one for this method. A null clip
                    // schedules nothing.
                    Singleton<TimerManager>.Instance.CreateTimer(DelayPlayBuildComplete, clip.length, 0f); 
                }
            }
		}

        /// <summary>
        /// Plays the deferred construction voice only if a mission-complete voice was pending, then
        /// clears that marker. Example: the mission voice starts at t=0 with a 3 s clip, a building
        /// completes at t=1, and the construction voice plays at t=4.
        /// </summary>
        private void DelayPlayBuildComplete(int deltaSeconds)
        {
            if (mCurVoiceList.Contains(EVoiceType.MissionComplete))
            {
                VoiceInfo info = Singleton<ConfigManager>.Instance.VoiceConfig.GetInfo();
                PlayOther(info.constructionComplete, 0f);

                mCurVoiceList.Remove(EVoiceType.MissionComplete);
            }
        }

        /// <summary>
        /// Mirror of PlayBuildCompleteVoice with the two voices swapped.
        /// </summary>
        public void PlayMissionCompleteVoice()
        {
            if (!Singleton<SceneManager>.Instance.IsFightScene())
            {
                VoiceInfo info = Singleton<ConfigManager>.Instance.VoiceConfig.GetInfo();
                AudioClip clip = null;
                if (mCurVoiceList.Contains(EVoiceType.BuildComplete))
                {
                    clip = GetAudioClip(info.constructionComplete);
                }
                else
                {
                    clip = GetAudioClip(info.missionComplete);
                    PlayOther(info.missionComplete, 0f);
                    if (!mCurVoiceList.Contains(EVoiceType.MissionComplete))
                    {
                        mCurVoiceList.Add(EVoiceType.MissionComplete);
                    }
                }

                if (clip != null)
                {
                    Singleton<TimerManager>.Instance.CreateTimer(DelayPlayMissionComplete, clip.length, 0f);
                }
            }
		}

        /// <summary>
        /// Plays the deferred mission voice only while BuildComplete is pending, then clears it.
        /// </summary>
        private void DelayPlayMissionComplete(int deltaSeconds)
        {
            if (mCurVoiceList.Contains(EVoiceType.BuildComplete))
            {
                VoiceInfo info = Singleton<ConfigManager>.Instance.VoiceConfig.GetInfo();
                PlayOther(info.missionComplete, 0f);

                mCurVoiceList.Remove(EVoiceType.BuildComplete);
            }
        }

        public void PlayNewTechnologyVoice()
        {
            VoiceInfo info = Singleton<ConfigManager>.Instance.VoiceConfig.GetInfo();
            PlayOther(info.newTechnologyAcquire, 0f);
		}
		
		public void PlayChangeSceneVoice()
        {
            VoiceInfo info = Singleton<ConfigManager>.Instance.VoiceConfig.GetInfo();
            PlayOther(info.selectTarget, 0f);		
		}

        public void PlaySelectRoleVoice(bool isBoy)
        {
            VoiceInfo info = Singleton<ConfigManager>.Instance.VoiceConfig.GetInfo();
            if (isBoy)
            {
                PlayOther(info.selectMan, 0f);
            }
            else
            {
                PlayOther(info.selectFeman, 0f);
            }
		}

        public void PlayProduceVoice()
        {
            VoiceInfo info = Singleton<ConfigManager>.Instance.VoiceConfig.GetInfo();
            PlayOther(info.training, 0f);
		}

        public void PlayProduceCompleteVoice()
        {
            if (!Singleton<SceneManager>.Instance.IsFightScene())
            {
                VoiceInfo info = Singleton<ConfigManager>.Instance.VoiceConfig.GetInfo();
                PlayOther(info.unitReady, 0f);
            }
		}
		
		public void PlayRepairCompleteVoice()
        {
            VoiceInfo info = Singleton<ConfigManager>.Instance.VoiceConfig.GetInfo();
            PlayOther(info.unitRepaired, 0f);
		}

		public void PlayFightBeginVoice()
		{
			VoiceInfo info = Singleton<ConfigManager>.Instance.VoiceConfig.GetInfo();
			PlayOther(info.fightBegin, 0f);		
		}

		public void PlayFightingRandomVoice()
		{
			// With a delay of 0 and a rate of 5, the first voice plays at once and then every 5 s.
			// Calling again resets the existing repeating timer instead of adding a second one.
			Singleton<TimerManager>.Instance.CreateTimer(UpdateFightingRandomVoice, 0f, 5f);
		}
		
		public void StopFightingRandomVoice()
		{
			// Stops the loop by removing the timer registered for this method.
			Singleton<TimerManager>.Instance.KillTimer(UpdateFightingRandomVoice);
		}
		
		private void UpdateFightingRandomVoice(int deltaSeconds)
		{		
			List<FightVoiceInfo> fightVoiceInfoList = Singleton<ConfigManager>.Instance.FightVoiceConfig.GetInfoList();
			if(fightVoiceInfoList.Count == 0)
			{
				return;
			}		 
			// Range with int arguments excludes the upper bound, so id is always a valid index;
			// the empty list has already returned above.
			int id = UnityEngine.Random.Range(0, fightVoiceInfoList.Count);   
			PlayOther(fightVoiceInfoList[id].voiceName, 0f);
		}
	}
}
