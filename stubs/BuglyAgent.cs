// Stand-in for the Bugly crash reporting agent: nothing is reported; the user id is kept and logged.
using UnityEngine;

public static class BuglyAgent
{
    public static string userId { get; private set; }

    public static void SetUserId(string userId)
    {
        BuglyAgent.userId = userId;
        Debug.Log("[Bugly] user id " + userId);
    }
}
