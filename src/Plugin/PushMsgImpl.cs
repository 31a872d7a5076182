/*
 * Backs the push-message interface on Android. Each override passes a fixed native method name,
 * plus its argument, to CallAndroidMethod.CallMethod, and GetToken reads a string result back. The
 * native names differ from the C# ones, mostly by a Push prefix.
 */
using UnityEngine;
using Common;

namespace Plugin
{
    public class PushMsgImpl : PushMsgInterface
    {
        public override void SetAccessID(long accessID)
        {
            // These strings must match the native method names exactly; a mismatch only shows up
            // when the call is made.
            CallAndroidMethod.CallMethod("SetPushAccessID", accessID);
        }

        public override void SetAccessKey(string accessKey)
        {
            CallAndroidMethod.CallMethod("SetPushAccessKey", accessKey);
        }

        public override void StartPush()
        {
            CallAndroidMethod.CallMethod("StartPush");
        }

        public override void StopPush()
        {
            CallAndroidMethod.CallMethod("StopPush");
        }

        public override void SetAlias(string alias)
        {
            CallAndroidMethod.CallMethod("SetPushAlias", alias);
        }

        public override void DelecteAlias(string alias)
        {
            CallAndroidMethod.CallMethod("DelectePushAlias", alias);
        }

        public override void SetTags(string tags)
        {
            CallAndroidMethod.CallMethod("SetPushTags", tags);
        }

        public override void DeleteTags(string tags)
        {
            CallAndroidMethod.CallMethod("DeletePushTags", tags);
        }

        public override string GetToken()
        {
            // Uses the generic overload so the native return value comes back as a string.
            return CallAndroidMethod.CallMethod<string>("GetPushToken");
        }
    }
}
