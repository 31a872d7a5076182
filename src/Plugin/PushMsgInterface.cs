/*
 * Abstract MonoBehaviour listing the push operations that PushMsgProxy drives: access credentials,
 * start and stop, alias and tag management, and token lookup. PushMsgImpl supplies the
 * Android-backed version.
 */
using UnityEngine;

namespace Plugin
{
    public abstract class PushMsgInterface : MonoBehaviour
    {
        public abstract void SetAccessID(long accessID);

        public abstract void SetAccessKey(string accessKey);

        public abstract void StartPush();

        public abstract void StopPush();

        public abstract void SetAlias(string alias);

        public abstract void DelecteAlias(string alias);

        public abstract void SetTags(string tags);

        public abstract void DeleteTags(string tags);

        public abstract string GetToken();
    }
}
