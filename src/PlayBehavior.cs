using System;

public static class PlayBehavior
{
    /// <summary>
    /// The bonus shrinks the longer the player was away, e.g. 3 hours gives 100 credits and 30
    /// hours gives 50. Returns true only when credits were added.
    /// </summary>
    public static bool CheckInWhatTimeThePlayerComesToPlayAgain()
    {
        var timePlayed = (System.DateTime.Now - GameInfo.PlayerLastLogin).TotalHours;

        if (timePlayed > 1 && timePlayed < 8)
        {
            GameInfo.Credits += 100;
            return true;
        }

        if (timePlayed > 8 && timePlayed < 24)
        {
            GameInfo.Credits += 80;
            return true;
        }

        if ((timePlayed > 24 && timePlayed < 48))
        {
            GameInfo.Credits += 50;
            return true;
        }

        if (timePlayed > 48)
        {
            GameInfo.Credits += 25;
            return true;
        }

        return false;
    }
}
