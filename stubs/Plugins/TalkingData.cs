// Analytics stand-in of the TalkingData SDK (not TalkingData): prints what it is sent.
using System;

public enum AccountType
{
    ANONYMOUS,
    REGISTERED,
}

public static class TalkingDataGA
{
    public static void OnStart(string appId, string channelId)
    {
        Console.WriteLine("[Analytics] TalkingData session started for " + appId + " on " + channelId);
    }

    public static string GetDeviceId()
    {
        // Returns the machine name here; the TalkingData SDK returns its own device identifier.
        return Environment.MachineName;
    }
}

public class TDGAAccount
{
    public string accountId;

    public static TDGAAccount SetAccount(string accountId)
    {
        Console.WriteLine("[Analytics] TalkingData account " + accountId);
        return new TDGAAccount { accountId = accountId };
    }

    public void SetAccountType(AccountType type)
    {
        Console.WriteLine("[Analytics] TalkingData account " + accountId + " is " + type);
    }
}

public static class TDGAMission
{
    public static void OnFailed(string missionId, string cause)
    {
        Console.WriteLine("[Analytics] TalkingData mission " + missionId + " failed: " + cause);
    }
}
