/// <summary>
/// Stores one car's tuning record in the "Data1" table through cBaseEntity's reflection storage.
/// Each DBField field is written under the key "&lt;ID&gt;_&lt;column&gt;", and the record is
/// marked by "ID_&lt;ID&gt;". Constructing with an ID first applies the attribute defaults, then
/// overwrites them with whatever the stored row holds. Add builds a record from scratch and saves
/// it, while GetEntityByID returns null when no row exists. Each stat follows a Base / Max / Max
/// level / Current level pattern, and GetCurrentFuelTankTime shows how the fuel stat is
/// interpolated from it.
/// </summary>
[DBTable("Data1")]
public class cCarEntity : cBaseEntity
{
	/// <summary>
	/// Key field: its value forms the "ID_&lt;ID&gt;" marker key and the prefix of every column
	/// key. A value below 1 makes GetEntityByID return null.
	/// </summary>
	[DBField("ID" , 0)]
	[IDField]
	public int ID;
	/// <summary>
	/// Locked defaults to true and EnablePrice to 75000. These defaults apply to a new entity and
	/// to any column missing from a stored row.
	/// </summary>
	[DBField("Locked" , true)]
	public bool Locked;
	[DBField("EnablePrice" , 75000)]
	public int EnablePrice;
	/// <summary>
	/// Stored as a string. The empty default is replaced by the stored value whenever the row holds
	/// a non-null entry for this column.
	/// </summary>
	[DBField("ImageName" , "")]
	public string ImageName;
	[DBField("UseFourmatic", true)]
    public bool UseFourmatic;
    /// <summary>
    /// Base* columns hold each stat's starting value, and GetCurrentFuelTankTime treats
    /// BaseFuelTankSecond as the value at level 1.
    /// </summary>
    [DBField("BaseMotorTorque", 10000000)]
    public int BaseMotorTorque;
	[DBField("BaseMotorSpeed", 2000)]
	public int BaseMotorSpeed;
	[DBField("BaseWheelFriction", 2)]
	public double BaseWheelFriction;
	[DBField("BaseFourMaticFrictionRatio", 1)]
	public double BaseFourMaticFrictionRatio;
	[DBField("BaseSuspensionRatio", 1)]
	public double BaseSuspensionRatio;
	[DBField("BaseAirRotationSpeed" , 80)]
	public double BaseAirRotationSpeed;
	[DBField("BaseAirRotationResponsInc" , 0.2)]
	public double BaseAirRotationResponsInc;
	[DBField("BaseGroundRotationSpeed" , 80)]
	public double BaseGroundRotationSpeed;
	[DBField("BaseGroundRotationResponsInc" , 0.1)]
	public double BaseGroundRotationResponsInc;
	[DBField("BaseFuelTankSecond" , 60)]
	public int BaseFuelTankSecond;
	/// <summary>
	/// Max* columns hold the value a stat reaches at its top level. For fuel with the defaults, 60
	/// seconds at level 1 rises to 180 at MaxFuelTankSecond_Level.
	/// </summary>
	[DBField("MaxMotorTorque", 10000000)]
	public int MaxMotorTorque;
	[DBField("MaxMotorSpeed", 2000)]
	public int MaxMotorSpeed;
	[DBField("MaxWheelFriction", 2)]
	public double MaxWheelFriction;
	[DBField("MaxFourMaticFrictionRatio", 1)]
	public double MaxFourMaticFrictionRatio;
	[DBField("MaxSuspensionRatio", 1)]
	public double MaxSuspensionRatio;
	[DBField("MaxAirRotationSpeed" , 80)]
	public double MaxAirRotationSpeed;
	[DBField("MaxAirRotationResponsInc" , 0.2)]
	public double MaxAirRotationResponsInc;
	[DBField("MaxGroundRotationSpeed" , 80)]
	public double MaxGroundRotationSpeed;
	[DBField("MaxGroundRotationResponsInc" , 0.1)]
	public double MaxGroundRotationResponsInc;
	[DBField("MaxFuelTankSecond" , 180)]
	public int MaxFuelTankSecond;
	/// <summary>
	/// Max*_Level columns give the top level for each stat (default 15). The interpolation divides
	/// the Base-to-Max span into MaxLevel - 1 equal steps.
	/// </summary>
	[DBField("MaxMotorTorque_Level", 15)]
	public int MaxMotorTorque_Level;
	[DBField("MaxMotorSpeed_Level", 15)]
	public int MaxMotorSpeed_Level;
	[DBField("MaxWheelFriction_Level", 15)]
	public int MaxWheelFriction_Level;
	[DBField("MaxFourMaticFrictionRatio_Level", 15)]
	public int MaxFourMaticFrictionRatio_Level;
	[DBField("MaxSuspensionRatio_Level", 15)]
	public int MaxSuspensionRatio_Level;
	[DBField("MaxAirRotationSpeed_Level" , 15)]
	public int MaxAirRotationSpeed_Level;
	[DBField("MaxAirRotationResponsInc_Level" , 15)]
	public int MaxAirRotationResponsInc_Level;
	[DBField("MaxGroundRotationSpeed_Level" , 15)]
	public int MaxGroundRotationSpeed_Level;
	[DBField("MaxGroundRotationResponsInc_Level" , 15)]
	public int MaxGroundRotationResponsInc_Level;
	[DBField("MaxFuelTankSecond_Level" , 15)]
	public int MaxFuelTankSecond_Level;
	/// <summary>
	/// Current*_Level columns hold the level reached, starting at 1, which maps to the Base value.
	/// </summary>
	[DBField("CurrentMotorTorque_Level", 1)]
	public int CurrentMotorTorque_Level;
	[DBField("CurrentMotorSpeed_Level", 1)]
	public int CurrentMotorSpeed_Level;
	[DBField("CurrentWheelFriction_Level", 1)]
	public int CurrentWheelFriction_Level;
	[DBField("CurrentFourMaticFrictionRatio_Level", 1)]
	public int CurrentFourMaticFrictionRatio_Level;
	[DBField("CurrentSuspensionRatio_Level", 1)]
	public int CurrentSuspensionRatio_Level;
	[DBField("CurrentAirRotationSpeed_Level" , 1)]
	public int CurrentAirRotationSpeed_Level;
	[DBField("CurrentAirRotationResponsInc_Level" , 1)]
	public int CurrentAirRotationResponsInc_Level;
	[DBField("CurrentGroundRotationSpeed_Level" , 1)]
	public int CurrentGroundRotationSpeed_Level;
	[DBField("CurrentGroundRotationResponsInc_Level" , 1)]
	public int CurrentGroundRotationResponsInc_Level;
	[DBField("CurrentFuelTankSecond_Level" , 1)]
	public int CurrentFuelTankSecond_Level;
	/// <summary>
	/// GhostDriver*_Ratio columns are per-stat doubles defaulting to 1, persisted with the rest of
	/// the row.
	/// </summary>
	[DBField("GhostDriverMotorTorque_Ratio", 1)]
	public double GhostDriverMotorTorque_Ratio;
	[DBField("GhostDriverMotorSpeed_Ratio", 1)]
	public double GhostDriverMotorSpeed_Ratio;
	[DBField("GhostDriverWheelFriction_Ratio", 1)]
	public double GhostDriverWheelFriction_Ratio;
	[DBField("GhostDriverFourMaticFrictionRatio_Ratio", 1)]
	public double GhostDriverFourMaticFrictionRatio_Ratio;
	[DBField("GhostDriverSuspensionRatio_Ratio", 1)]
	public double GhostDriverSuspensionRatio_Ratio;
	[DBField("GhostDriverAirRotationSpeed_Ratio" , 1)]
	public double GhostDriverAirRotationSpeed_Ratio;
	[DBField("GhostDriverAirRotationResponsInc_Ratio" , 1)]
	public double GhostDriverAirRotationResponsInc_Ratio;
	[DBField("GhostDriverGroundRotationSpeed_Ratio" , 1)]
	public double GhostDriverGroundRotationSpeed_Ratio;
	[DBField("GhostDriverGroundRotationResponsInc_Ratio" , 1)]
	public double GhostDriverGroundRotationResponsInc_Ratio;

	
	public cCarEntity(int _ID)
		: base(_ID)
	{
	}

	public cCarEntity()
	{
		
	}
	
	/// <summary>
	/// Creates and saves a car record from every column value. The parameterless constructor only
	/// applies attribute defaults and reads no file. Since every persisted field is assigned here,
	/// an existing row with the same ID is fully overwritten by Save. Saving with _ID 0 still
	/// writes "ID_0", but GetEntityByID(0) then returns null.
	/// </summary>
	public static cCarEntity Add(int _ID,bool _Locked,int _EnablePrice,string _ImageName,bool _UseFourmatic,int _BaseMotorTorque,int _BaseMotorSpeed,double _BaseWheelFriction,double _BaseFourMaticFrictionRatio,double _BaseSuspensionRatio,double _BaseAirRotationSpeed,double _BaseAirRotationResponsInc,double _BaseGroundRotationSpeed,double _BaseGroundRotationResponsInc,int _BaseFuelTankSecond,int _MaxMotorTorque,int _MaxMotorSpeed,double _MaxWheelFriction,double _MaxFourMaticFrictionRatio,double _MaxSuspensionRatio,double _MaxAirRotationSpeed,double _MaxAirRotationResponsInc,double _MaxGroundRotationSpeed,double _MaxGroundRotationResponsInc,int _MaxFuelTankSecond,int _MaxMotorTorque_Level,int _MaxMotorSpeed_Level,int _MaxWheelFriction_Level,int _MaxFourMaticFrictionRatio_Level,int _MaxSuspensionRatio_Level,int _MaxAirRotationSpeed_Level,int _MaxAirRotationResponsInc_Level,int _MaxGroundRotationSpeed_Level,int _MaxGroundRotationResponsInc_Level,int _MaxFuelTankSecond_Level,int _CurrentMotorTorque_Level,int _CurrentMotorSpeed_Level,int _CurrentWheelFriction_Level,int _CurrentFourMaticFrictionRatio_Level,int _CurrentSuspensionRatio_Level,int _CurrentAirRotationSpeed_Level,int _CurrentAirRotationResponsInc_Level,int _CurrentGroundRotationSpeed_Level,int _CurrentGroundRotationResponsInc_Level,int _CurrentFuelTankSecond_Level,double _GhostDriverMotorTorque_Ratio,double _GhostDriverMotorSpeed_Ratio,double _GhostDriverWheelFriction_Ratio,double _GhostDriverFourMaticFrictionRatio_Ratio,double _GhostDriverSuspensionRatio_Ratio,double _GhostDriverAirRotationSpeed_Ratio,double _GhostDriverAirRotationResponsInc_Ratio,double _GhostDriverGroundRotationSpeed_Ratio,double _GhostDriverGroundRotationResponsInc_Ratio)
	{
		cCarEntity NewEntity = new cCarEntity();
		
		NewEntity.ID = _ID;
		NewEntity.Locked = _Locked;
		NewEntity.EnablePrice = _EnablePrice;
		NewEntity.ImageName = _ImageName;
		NewEntity.UseFourmatic = _UseFourmatic;
		NewEntity.BaseMotorTorque = _BaseMotorTorque;
		NewEntity.BaseMotorSpeed = _BaseMotorSpeed;
		NewEntity.BaseWheelFriction = _BaseWheelFriction;
		NewEntity.BaseFourMaticFrictionRatio = _BaseFourMaticFrictionRatio;
		NewEntity.BaseSuspensionRatio = _BaseSuspensionRatio;
		NewEntity.BaseAirRotationSpeed = _BaseAirRotationSpeed;
		NewEntity.BaseAirRotationResponsInc = _BaseAirRotationResponsInc;
		NewEntity.BaseGroundRotationSpeed = _BaseGroundRotationSpeed;
		NewEntity.BaseGroundRotationResponsInc = _BaseGroundRotationResponsInc;
		NewEntity.BaseFuelTankSecond = _BaseFuelTankSecond;
		NewEntity.MaxMotorTorque = _MaxMotorTorque;
		NewEntity.MaxMotorSpeed = _MaxMotorSpeed;
		NewEntity.MaxWheelFriction = _MaxWheelFriction;
		NewEntity.MaxFourMaticFrictionRatio = _MaxFourMaticFrictionRatio;
		NewEntity.MaxSuspensionRatio = _MaxSuspensionRatio;
		NewEntity.MaxAirRotationSpeed = _MaxAirRotationSpeed;
		NewEntity.MaxAirRotationResponsInc = _MaxAirRotationResponsInc;
		NewEntity.MaxGroundRotationSpeed = _MaxGroundRotationSpeed;
		NewEntity.MaxGroundRotationResponsInc = _MaxGroundRotationResponsInc;
		NewEntity.MaxFuelTankSecond = _MaxFuelTankSecond;
		NewEntity.MaxMotorTorque_Level = _MaxMotorTorque_Level;
		NewEntity.MaxMotorSpeed_Level = _MaxMotorSpeed_Level;
		NewEntity.MaxWheelFriction_Level = _MaxWheelFriction_Level;
		NewEntity.MaxFourMaticFrictionRatio_Level = _MaxFourMaticFrictionRatio_Level;
		NewEntity.MaxSuspensionRatio_Level = _MaxSuspensionRatio_Level;
		NewEntity.MaxAirRotationSpeed_Level = _MaxAirRotationSpeed_Level;
		NewEntity.MaxAirRotationResponsInc_Level = _MaxAirRotationResponsInc_Level;
		NewEntity.MaxGroundRotationSpeed_Level = _MaxGroundRotationSpeed_Level;
		NewEntity.MaxGroundRotationResponsInc_Level = _MaxGroundRotationResponsInc_Level;
		NewEntity.MaxFuelTankSecond_Level = _MaxFuelTankSecond_Level;
		NewEntity.CurrentMotorTorque_Level = _CurrentMotorTorque_Level;
		NewEntity.CurrentMotorSpeed_Level = _CurrentMotorSpeed_Level;
		NewEntity.CurrentWheelFriction_Level = _CurrentWheelFriction_Level;
		NewEntity.CurrentFourMaticFrictionRatio_Level = _CurrentFourMaticFrictionRatio_Level;
		NewEntity.CurrentSuspensionRatio_Level = _CurrentSuspensionRatio_Level;
		NewEntity.CurrentAirRotationSpeed_Level = _CurrentAirRotationSpeed_Level;
		NewEntity.CurrentAirRotationResponsInc_Level = _CurrentAirRotationResponsInc_Level;
		NewEntity.CurrentGroundRotationSpeed_Level = _CurrentGroundRotationSpeed_Level;
		NewEntity.CurrentGroundRotationResponsInc_Level = _CurrentGroundRotationResponsInc_Level;
		NewEntity.CurrentFuelTankSecond_Level = _CurrentFuelTankSecond_Level;
		NewEntity.GhostDriverMotorTorque_Ratio = _GhostDriverMotorTorque_Ratio;
		NewEntity.GhostDriverMotorSpeed_Ratio = _GhostDriverMotorSpeed_Ratio;
		NewEntity.GhostDriverWheelFriction_Ratio = _GhostDriverWheelFriction_Ratio;
		NewEntity.GhostDriverFourMaticFrictionRatio_Ratio = _GhostDriverFourMaticFrictionRatio_Ratio;
		NewEntity.GhostDriverSuspensionRatio_Ratio = _GhostDriverSuspensionRatio_Ratio;
		NewEntity.GhostDriverAirRotationSpeed_Ratio = _GhostDriverAirRotationSpeed_Ratio;
		NewEntity.GhostDriverAirRotationResponsInc_Ratio = _GhostDriverAirRotationResponsInc_Ratio;
		NewEntity.GhostDriverGroundRotationSpeed_Ratio = _GhostDriverGroundRotationSpeed_Ratio;
		NewEntity.GhostDriverGroundRotationResponsInc_Ratio = _GhostDriverGroundRotationResponsInc_Ratio;
		
		// Save loads and rewrites the whole Data1 table, so each added car costs one full file
		// load and save.
		NewEntity.Save();
		
		return NewEntity;
	}

	/// <summary>
	/// Loads through the int constructor, which reads the stored row. Returns null when the row is
	/// absent, because the constructor then resets ID to 0.
	/// </summary>
	public static cCarEntity GetEntityByID(int _ID)
	{
		return cBaseEntity.GetEntityByID_ForBase(typeof(cCarEntity) , _ID) as cCarEntity;
	}
	
	/// <summary>
	/// Linearly interpolates fuel time between BaseFuelTankSecond at level 1 and MaxFuelTankSecond
	/// at MaxFuelTankSecond_Level. With the defaults 60, 180 and 15, the step is 120 / 14 ≈ 8.571,
	/// so level 1 gives 60, level 8 gives 60 + 7 × 8.571 = 120, and level 15 gives 180. The float
	/// cast keeps the step fractional; integer division alone would give 8. No clamping is done,
	/// and the result is finite only when MaxFuelTankSecond_Level is not 1.
	/// </summary>
	public float GetCurrentFuelTankTime()
	{
		return BaseFuelTankSecond + ((MaxFuelTankSecond - BaseFuelTankSecond) / (float)(MaxFuelTankSecond_Level - 1)) * (CurrentFuelTankSecond_Level - 1);
	}
}
