/*
 * Runs delayed and repeating callbacks, each given either as a C# delegate or as a Lua function
 * name that LogicScriptManager calls. CreateTimer registers or resets a UserTimer and fires it at
 * once when its delay is not positive. Update then passes scaled frame time to ExeTimer, which
 * waits out each delay and hands repeating timers to CheckCallback. Callbacks receive a
 * whole-second delta: normally the repeat rate, but after the app resumes from a pause, the length
 * of the pause. Update switches itself off when the list empties, and CreateTimer switches it back
 * on.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaScript;


namespace Common
{
    /// <summary>
    /// Per-timer clock. DelaySeconds is the wait before the first firing, RepeatRate is the period
    /// (zero or less means fire once), CurSeconds accumulates frame time, and FloatDeltaSeconds is
    /// the value the next callback receives.
    /// </summary>
    public class BaseTime
    {
        public float DelaySeconds { get; set; }
        public float RepeatRate { get; set; }
        public float CurSeconds { get; set; }

        private float mFloatDeltaSeconds;
        public float FloatDeltaSeconds
        {
            get { return mFloatDeltaSeconds; }
            set
            {
                if (mFloatDeltaSeconds != value)
                {
                    mFloatDeltaSeconds = value;
                }
            }
        }

        /// <summary>
        /// Floors the delta to whole seconds and clamps negatives to 0. Example: 5.9 gives 5, and
        /// -1 gives 0.
        /// </summary>
        public int IntDeltaSeconds
        {
            get
            {
                if(mFloatDeltaSeconds <= 0f)
                {
                    return 0;
                }
                return Mathf.FloorToInt(mFloatDeltaSeconds);
            }
        }
    }

    /// <summary>
    /// A timer entry. Callback uses CSFunc when it is set, and otherwise LuaFunc when it is
    /// non-empty; an empty LuaFunc marks a C# timer.
    /// </summary>
    public class UserTimer
    {
        private BaseTime mBase = new BaseTime();
        public BaseTime Base
        {
            get { return mBase; }
            set { mBase = value; }
        }

        private string mLuaFunc = string.Empty;
        public string LuaFunc
        {
            get { return mLuaFunc; }
            set { mLuaFunc = value; }
        }

        private TimerManager.TimerCallback mCSFunc;
        public TimerManager.TimerCallback CSFunc
        {
            get { return mCSFunc; }
            set { mCSFunc = value; }
        }
    }

    public partial class TimerManager : Singleton<TimerManager>
    {
        public delegate void TimerCallback(int deltaSeconds);

        private List<UserTimer> mUserTimerList = new List<UserTimer>();

        private float mPauseRealTime;
        private float mRecoverRealTime;

        private bool mNeedUpdate;

        /// <summary>
        /// Uses Time.deltaTime, so timers follow Time.timeScale.
        /// </summary>
        void Update()
        {
            if (!mNeedUpdate)
            {
                return;
            }

            ExeTimer(Time.deltaTime);

            if (mUserTimerList.Count <= 0)
            {
                mNeedUpdate = false;
            }
        }

        /// <summary>
        /// Time.realtimeSinceStartup keeps advancing across a pause, so the difference taken on
        /// resume is the pause length.
        /// </summary>
        void OnApplicationPause(bool pause)
        {
            if (pause)
            {
                mPauseRealTime = Time.realtimeSinceStartup;
            }
            else
            {
                mRecoverRealTime = Time.realtimeSinceStartup;
                CorrectTimer();
            }
        }

        void OnDestroy()
        {
            Destroy();
        }

        private void Destroy()
        {
            mNeedUpdate = false;
            mUserTimerList.Clear();
        }

        /// <summary>
        /// Only sets the delta that each timer will report; CurSeconds is not advanced, so missed
        /// firings are not caught up. Example: after a 12.6 s pause, each timer's next callback
        /// receives 12, and then Callback resets the delta to RepeatRate.
        /// </summary>
        private void CorrectTimer()
        {
            float fDeltaSeconds = mRecoverRealTime - mPauseRealTime;
            if(fDeltaSeconds > 0f)
            {
                for (int i = 0; i < mUserTimerList.Count; i++)
                {
                    UserTimer timer = mUserTimerList[i];
                    timer.Base.FloatDeltaSeconds = fDeltaSeconds;
                }
            }

            // Sets both marks to the same time, so a resume without a new pause gives zero and
            // leaves the timers untouched.
            mPauseRealTime = Time.realtimeSinceStartup;
            mRecoverRealTime = mPauseRealTime;
        }

        void Callback(UserTimer timer)
        {
            if (timer.CSFunc != null)
            {
                timer.CSFunc(timer.Base.IntDeltaSeconds);
                // Resets the reported delta to the period, which undoes any pause correction after
                // one callback.
                timer.Base.FloatDeltaSeconds = timer.Base.RepeatRate;
            }
            else if (timer.LuaFunc != string.Empty)
            {
                Singleton<LogicScriptManager>.Instance.CallMethod(timer.LuaFunc, timer.Base.IntDeltaSeconds);
                timer.Base.FloatDeltaSeconds = timer.Base.RepeatRate;
            }
        }

        void CheckCallback(UserTimer timer)
        {
            // Fires once for each full period held in CurSeconds, recursing for the rest. Example:
            // a rate of 2 with CurSeconds 5.5 fires twice and leaves 1.5.
            if (timer.Base.CurSeconds >= timer.Base.RepeatRate)
            {
                timer.Base.CurSeconds -= timer.Base.RepeatRate;
                Callback(timer);

                if (timer.Base.RepeatRate <= 0f)  // 只执行一次，执行完立即清除
                {
                    // Removing the timer also ends the recursion: with a rate of 0, subtracting it
                    // would never bring CurSeconds below the rate.
                    mUserTimerList.Remove(timer);
                }
                else
                {
                    CheckCallback(timer);
                }
            }
        }

        void ExeTimer(float deltaTime)
        {
            // Iterates backwards over a copy because callbacks and one-shots remove entries from the
            // list during the loop; an entry a callback removed is skipped.
            UserTimer[] timers = mUserTimerList.ToArray();
            for (int i = timers.Length - 1; i >= 0; i--)
            {
                UserTimer timer = timers[i];
                if (!mUserTimerList.Contains(timer))
                {
                    continue;
                }
                timer.Base.CurSeconds += deltaTime;

                if (timer.Base.DelaySeconds > 0f)
                {
                    if (timer.Base.CurSeconds >= timer.Base.DelaySeconds)
                    {
                        // A one-shot leaves the list before its callback, so a callback that
                        // creates the same Lua timer again adds it anew.
                        if (timer.Base.RepeatRate <= 0f)  // 只执行一次，执行前清除
                        {
                            mUserTimerList.Remove(timer);
                            Callback(timer);
                        }
                        else
                        {
                            // Example: delay 1, rate 2 and 3.5 s accumulated fire here, leave 2.5
                            // with the delay cleared, and CheckCallback then fires once more,
                            // leaving 0.5.
                            Callback(timer);
                            timer.Base.CurSeconds -= timer.Base.DelaySeconds;
                            // With the delay zeroed, later frames go straight to CheckCallback.
                            timer.Base.DelaySeconds = 0f;
                            CheckCallback(timer);
                        }
                    }
                }
                else
                {
                    CheckCallback(timer);
                }
            }
        }

        /// <summary>
        /// Returns the first timer whose delegate equals csFunc; delegates for the same method on
        /// the same object compare equal.
        /// </summary>
        UserTimer GetTimer(TimerCallback csFunc)
        {
            for (int i = 0; i < mUserTimerList.Count; i++)
            {
                if (csFunc == mUserTimerList[i].CSFunc)
                {
                    return mUserTimerList[i];
                }
            }

            return null;
        }

        UserTimer GetTimer(string luaFunc)
        {
            for (int i = 0; i < mUserTimerList.Count; i++)
            {
                if (luaFunc == mUserTimerList[i].LuaFunc)
                {
                    return mUserTimerList[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Lua timers reuse any entry with the same name. C# timers reuse an entry with the same
        /// delegate only when repeating, so each one-shot C# call adds a new entry. A reused entry
        /// is reset, and its delay starts over.
        /// </summary>
        void CreateTimer(string luaFunc, TimerCallback csFunc, float delayTime, float repeatRate)
        {
            UserTimer timer = null;
            
            if (luaFunc != string.Empty)
            {
                timer = GetTimer(luaFunc);
            }
            else if(csFunc != null && repeatRate > 0f)
            {
                timer = GetTimer(csFunc);
            }

            if (timer == null)
            {
                timer = new UserTimer();
                mUserTimerList.Add(timer);
            }

			timer.LuaFunc = luaFunc;
			timer.CSFunc = csFunc;
            timer.Base.DelaySeconds = delayTime;
            timer.Base.RepeatRate = repeatRate;
            timer.Base.CurSeconds = 0;
            // The first callback reports the repeat rate, which is 0 for one-shots.
            timer.Base.FloatDeltaSeconds = repeatRate;

            // A delay of zero or less fires immediately; one-shots are removed first and never
            // reach Update.
            if (delayTime <= 0f)
            {
                if (repeatRate <= 0)
                {
                    mUserTimerList.Remove(timer);
                    Callback(timer);
                    return;
                }

                Callback(timer);
            }

            // Delayed and repeating timers depend on Update to fire later.
            mNeedUpdate = true;
        }

        public void CreateTimer(string luaFunc, float delaySeconds, float repeatRate)
        {
            CreateTimer(luaFunc, null, delaySeconds, repeatRate);
        }

        public void CreateTimer(TimerCallback csFunc, float delaySeconds, float repeatRate = 0f)
        {
            CreateTimer(string.Empty, csFunc, delaySeconds, repeatRate);
        }

        /// <summary>
        /// Ignores a null timer, and turns Update off if no timers remain.
        /// </summary>
        private void KillTimer(UserTimer timer)
        {
            if (timer != null)
            {
                mUserTimerList.Remove(timer);
            }

            if (mUserTimerList.Count <= 0)
            {
                mNeedUpdate = false;
            }
        }

        public void KillTimer(string luaFunc)
        {
            UserTimer timer = GetTimer(luaFunc);
            KillTimer(timer);
        }

        public void KillTimer(TimerCallback csFunc)
        {
            UserTimer timer = GetTimer(csFunc);
            KillTimer(timer);
        }
		
		/// <summary>
		/// Drops every timer without calling any of them.
		/// </summary>
		public void ClearData()
		{
			Destroy();
		}
    }
}
