/*
 * Copies one asset bundle from the streaming assets path to the download path inside a coroutine.
 * IsFinish tells a polling caller when the copy has ended, whether it worked or not. A failed read
 * or a failed write shows the extract error popup.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using UILogic;
using Common;

namespace GameState
{
    public class Extractor : MonoBehaviour
    {
        private bool m_isFinish;

        public bool IsFinish
        {
            get
            {
                return m_isFinish;
            }
        }

        public void Extract(string assetBundleName)
        {
            StartCoroutine(ExtractThread(assetBundleName));
        }

        private IEnumerator ExtractThread(string assetBundleName)
        {
            // This runs before the first yield, so IsFinish is already false when Extract returns.
            m_isFinish = false;

            WWW www = new WWW(AppDefine.StreamingAssetsPath + assetBundleName);
            yield return www;

            if (!string.IsNullOrEmpty(www.error))
            {
                PopupUpdate.Instance.ShowExtractFileErrorPopup();
                m_isFinish = true;
                yield break;
            }

            try
            {
                File.WriteAllBytes(AppDefine.DownLoadPath + assetBundleName, www.bytes);
            }
            catch(Exception)
            {
                PopupUpdate.Instance.ShowExtractFileErrorPopup();
            }

            m_isFinish = true;
        }
    }
}
