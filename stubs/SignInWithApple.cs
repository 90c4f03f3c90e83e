// Stand-in for the Sign in with Apple Unity plugin: no Apple account can sign in here, so Login answers
// with an error on the next frame. Only a test may hand it a signed-in user to answer with instead.
using System;
using System.Collections;

namespace UnityEngine.SignInWithApple
{
    public enum UserDetectionStatus
    {
        Unknown,
        LikelyReal
    }

    public enum UserCredentialState
    {
        Authorized,
        NotFound
    }

    public struct UserInfo
    {
        public string userId;
        public string email;
        public string displayName;
        public string idToken;
        public UserDetectionStatus userDetectionStatus;
    }

    public class SignInWithApple : MonoBehaviour
    {
        public struct CallbackArgs
        {
            public UserCredentialState credentialState;
            public UserInfo userInfo;
            public string error;
        }

        UserInfo? user;

        // For tests only: the next Login answers with this user.
        public void SignInForTest(UserInfo signedIn)
        {
            user = signedIn;
        }

        public void Login(Action<CallbackArgs> callback)
        {
            StartCoroutine(Answer(callback));
        }

        IEnumerator Answer(Action<CallbackArgs> callback)
        {
            yield return null;
            CallbackArgs args = new CallbackArgs();
            if (user.HasValue)
            {
                args.credentialState = UserCredentialState.Authorized;
                args.userInfo = user.Value;
            }
            else
            {
                args.credentialState = UserCredentialState.NotFound;
                args.error = "No Apple account can sign in on this device";
            }
            callback(args);
        }
    }
}
