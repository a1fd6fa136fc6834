// Stands in for the FOG portal SDK, which no package registry serves: SubmitScore prints the
// submitted score and calls the callback; FOGScore and FOGUser are bare types.
using UnityEngine;

namespace FOG
{
    public static class API
    {
        public static void SubmitScore(int score, BoolCallback callback)
        {
            Debug.Log("FOG.API.SubmitScore " + score);
            if (callback != null) callback(true);
        }
    }
}

public class FOGScore { }

public class FOGUser { }
