using UnityEngine;

public class GameUtils
{
    /// <summary>
    /// Centre of a cell of the 8 x 10 game box: column 0 is at the left, row 0 is the top row
    /// </summary>
    public static Vector3 ConvertColumnRowToCoordinate(int _Column, int _Row)
    {
        return new Vector3((_Column - 3.5f) * GameController.ItemWidth, (4.5f - _Row) * GameController.ItemWidth, 0);
    }
}
