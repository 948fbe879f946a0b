/*
 * Grants a return bonus from the hours since GameInfo.PlayerLastLogin: 100 credits for 1 to 8
 * hours, 80 for 8 to 24, 50 for 24 to 48, and 25 beyond 48. It returns whether any bonus was
 * given.
 */
using System;

public static class PlayBehavior
{
    public static bool CheckInWhatTimeThePlayerComesToPlayAgain()
    {
        var hoursAway = (System.DateTime.Now - GameInfo.PlayerLastLogin).TotalHours;

        // All bounds are strict, so exactly 8, 24 or 48 hours, or one hour or less, gives nothing
        // and returns false.
        if (hoursAway > 1 && hoursAway < 8)
        {
            GameInfo.Credits += 100;
            return true;
        }

        if (hoursAway > 8 && hoursAway < 24)
        {
            GameInfo.Credits += 80;
            return true;
        }

        if ((hoursAway > 24 && hoursAway < 48))
        {
            GameInfo.Credits += 50;
            return true;
        }

        if (hoursAway > 48)
        {
            GameInfo.Credits += 25;
            return true;
        }

        return false;
    }
}
