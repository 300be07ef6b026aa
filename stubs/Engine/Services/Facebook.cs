// Stand-in for the Facebook sign-in SDK: no sign-in service is reached; a sign-in always succeeds
// with an account id kept for this device in the player's data folder.
using System;
using System.IO;
using UnityEngine;

namespace Facebook.Unity
{
    public class LoginResult
    {
        public string UserId;
        public string Error;
    }

    public static class FB
    {
        public static void LogIn(Action<LoginResult> callback)
        {
            var file = Path.Combine(Application.persistentDataPath, "facebook-account");
            if (!File.Exists(file))
            {
                File.WriteAllText(file, Guid.NewGuid().ToString("N").Substring(0, 12));
            }
            callback(new LoginResult { UserId = File.ReadAllText(file) });
        }
    }
}
