/*
 * Carries a level's name, built from either a string or an integer.
 */
using UnityEngine;

public class LevelData
{
    public string Name;

    public LevelData(string i_Name)
    {
        this.Name = i_Name;
    }

    public LevelData(int i_Name)
    {
        this.Name = i_Name.ToString();
    }
}
