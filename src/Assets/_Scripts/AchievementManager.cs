/*
 * Declares AchievementManager with only an empty constructor and no state.
 */
using UnityEngine;

public class AchievementManager
{
    public AchievementManager()
    {
      
    }
}
