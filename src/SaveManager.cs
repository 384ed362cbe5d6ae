/*
 * The whale chase counts as done only when the saved flag is exactly 1.
 */
using UnityEngine;

public class SaveManager
{
    public static bool CheckWhaleCompleted()
    {
        return PlayerPrefs.GetInt("WhaleCompleted", 0) == 1;
    }
}
