using UnityEngine;

public static class MKExtensions
{
    public static void RemoveAllChild(this Transform i_Transform)
    {
        for (int i = i_Transform.childCount - 1; i >= 0; i--)
        {
            Object.Destroy(i_Transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// The sprite's size in world units: its pixels over its pixels per unit.
    /// </summary>
    public static Vector2 GetSpriteSizeUint(this Sprite i_Sprite)
    {
        return new Vector2(i_Sprite.rect.width, i_Sprite.rect.height) / i_Sprite.pixelsPerUnit;
    }
}
