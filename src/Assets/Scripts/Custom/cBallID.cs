/// <summary>
/// Value-type ball descriptor holding a numeric ID, name, Resources prefab path, image path and
/// radius; BallFactory loads PrefabName from the copy stored in GameGraph.BallType.
/// </summary>
public struct cBallID
{
    #region Fields
    public int ID;
    public string Name;
    public string PrefabName;
    public string ImageName;
    public float Radius;
    #endregion

    #region Methods
    public cBallID(int _ID, string _Name, string _PrefabName, string _ImageName, float _Radius)
    {
        this.ID = _ID;
        this.Name = _Name;
        this.PrefabName = _PrefabName;
        this.ImageName = _ImageName;
        this.Radius = _Radius;
    }
    #endregion
}
