/*
 * Holds four independently settable values, a text string, a target Transform, an integer index
 * and a float stay duration, with no logic or validation; Info starts as an empty string while the
 * others start at null or zero.
 */
using System;
using UnityEngine;

namespace UILogic
{
    public class GetGoodsTextInfo
    {
        private String mInfo = String.Empty;
        private Transform mTarget;
        private int mTargetIndex;  
        private float mStayDuration;

        public String Info
        {
            get { return mInfo; }
            set { mInfo = value; }
        }

        public float StayDuration
        {
            get { return mStayDuration; }
            set { mStayDuration = value; }
        }

        public Transform Target
        {
            get { return mTarget; }
            set { mTarget = value; }
        }   

        public int TargetIndex
        {
            get { return mTargetIndex; }
            set { mTargetIndex = value; }
        }  
    }
}
