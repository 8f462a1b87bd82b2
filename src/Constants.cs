using UnityEngine;

/// <summary>
/// Values shared between the scenes and the scripts. Statics outlive a scene load, so the counts of
/// one game are reset by GameController when the Gameplay scene loads.
/// </summary>
public static class Constants
{
    public static int playerIndex;
    public static int mapIndex;
    public static int currentCash;

    public static int level;
    public static int xp;
    public static int xpRequiredForNextLevel;
    // XP needed to finish each level, indexed by level. Levels start at 1, so index 0 is unused,
    // and level 10 is the last: its requirement is never reached.
    public static int[] requiredXP = { 0, 100, 200, 300, 400, 500, 600, 700, 800, 900, int.MaxValue };

    public static int activePickups;
    public static int activePlayers;

    public static float playerMultiplier;
    public static float enemyMultiplier;

    /// <summary>
    /// Size progress a ball needs to grow from its whole-number scale: 10 per scale step plus 10,
    /// so scale 3 needs 40. Any other scale needs 0.
    /// </summary>
    public static float GetSizeRequirements(GameObject ball)
    {
        if (ball.transform.localScale.x.Equals(1))
            return 20;
        else if (ball.transform.localScale.x.Equals(2))
            return 30;
        else if (ball.transform.localScale.x.Equals(3))
            return 40;
        else if (ball.transform.localScale.x.Equals(4))
            return 50;
        else if (ball.transform.localScale.x.Equals(5))
            return 60;
        else if (ball.transform.localScale.x.Equals(6))
            return 70;
        else if (ball.transform.localScale.x.Equals(7))
            return 80;

        return 0;
    }
}
