/// <summary>
/// Holds the StandartBall descriptor, which stays default until Initialize runs, as
/// GameGraph.StartUp does.
/// </summary>
public struct BallIDs
{
    #region Fields
    public static cBallID StandartBall;
    #endregion

    #region Methods
    public static void Initialize()
    {
        StandartBall = new cBallID(1, "StandartBall", "Prefabs/Ball", "Images/Ball1", 5.5f);
    }
    #endregion
}
