/*
 * Forwards calls to the Android activity held in the static currentActivity field of UnityPlayer,
 * in one form without a result and one with a typed result. Each call looks up the class and the
 * activity again and disposes both Java references before returning.
 */
using UnityEngine;

namespace Common
{
    public class CallAndroidMethod : MonoBehaviour
    {
        private static string m_className   = "com.unity3d.player.UnityPlayer" ;
        private static string m_fieldName   = "currentActivity" ;
        
        public static void CallMethod( string methodName , params object[] args )
        {
            using (AndroidJavaClass jClass = new AndroidJavaClass(m_className))
            {
                using (AndroidJavaObject jObj = jClass.GetStatic<AndroidJavaObject>(m_fieldName))
                {
                    jObj.Call(methodName, args);
                }
            }
        }
        /// <summary>
        /// ReturnType must be a type that AndroidJavaObject.Call can convert from the Java result.
        /// </summary>
        public static ReturnType CallMethod<ReturnType>(string methodName,params object[] args)
        {
            using (AndroidJavaClass jClass = new AndroidJavaClass(m_className))
            {
                using (AndroidJavaObject jObj = jClass.GetStatic<AndroidJavaObject>(m_fieldName))
                {
                    return jObj.Call<ReturnType>(methodName, args);
                }
            }
        }
    }
};
