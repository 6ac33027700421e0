/*
 * Reward record kept in table "Data8" through cBaseEntity. Constructing with an ID loads the
 * stored row, and Add overwrites one record and saves it.
 */
using System;

[DBTable("Data8")]
public class cAwardsEntity : cBaseEntity
{
	[DBField("ID" , 0)]
	[IDField]
	public int ID;
	[DBField("AwardName" , "")]
	public string AwardName;
	[DBField("AwardLevel" , 1)]
	public System.Int64 AwardLevel;
	[DBField("TargetValue" , 0)]
	public System.Int64 TargetValue;

	
	public cAwardsEntity(int _ID)
		: base(_ID)
	{
	}

	public cAwardsEntity()
	{
		
	}
	
	public static cAwardsEntity Add(int _ID,string _AwardName,System.Int64 _AwardLevel,System.Int64 _TargetValue)
	{
		cAwardsEntity NewEntity = new cAwardsEntity();
		
		NewEntity.ID = _ID;
		NewEntity.AwardName = _AwardName;
		NewEntity.AwardLevel = _AwardLevel;
		NewEntity.TargetValue = _TargetValue;
		
		NewEntity.Save();
		
		return NewEntity;
	}

	public static cAwardsEntity GetEntityByID(int _ID)
	{
		// Returns null when there is no "ID_<_ID>" marker, or when _ID is below 1.
		return cBaseEntity.GetEntityByID_ForBase(typeof(cAwardsEntity) , _ID) as cAwardsEntity;
	}
}
