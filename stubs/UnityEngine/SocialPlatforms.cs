// Plain stand-in of the Unity engine (not Unity): the social platform interfaces.
using System;

namespace UnityEngine.SocialPlatforms;

public interface ILeaderboard { }

public interface ILocalUser
{
    void Authenticate(Action<bool> callback);
}
