/*
 * Routes diagnostic messages. The compiler drops Log, Warning and Assert calls unless UNITY_EDITOR
 * is defined. Error and Exception write the formatted message to the Upload singleton's remote log
 * and then append it to the local log file.
 */
using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Common
{
    public class Output : MonoBehaviour
    {
        [Conditional("UNITY_EDITOR")]
        public static void Log(string text)
        {
            Debug.Log(text);
        }

        [Conditional("UNITY_EDITOR")]
        public static void Warning(string text)
        {
            Debug.LogWarning(text);
        }

        [Conditional("UNITY_EDITOR")]
        public static void Assert(bool condition, string text)
        {
            if (!condition)
            {
                Error(text);
            }
        }

        public static void Error(string text)
        {
            try
            {
                // The exception is thrown only so that its Message and StackTrace can be formatted
                // into the report.
                throw new System.Exception();
            }
            catch (System.Exception e)
            {
                string msg = string.Format("@Error {0}\n{1}\n{2}", text, e.Message, e.StackTrace);
                RemoteLog(msg);
                LocalLog(msg);
            }
        }

        public static void Exception(System.Exception ex)
        {
            string text = string.Format("@Exception {0}\n{1}", ex.Message, ex.StackTrace);
            RemoteLog(text);
            LocalLog(text);
        }

        public static void RemoteLog(string text)
        {
            Singleton<Upload>.Instance.RemoteLog(text);
        }


        public static void LocalLog(string text)
        {
            // Appends one line per message and creates the file if it is absent.
            File.AppendAllText(AppDefine.LogFielName, text + "\n");
        }
    };
};
