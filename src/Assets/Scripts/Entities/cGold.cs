/// <summary>
/// A saved record in table "Data3" holding only an ID. GetGoldEntity loads record 1, creating and
/// saving it when it is absent.
/// </summary>
[DBTable("Data3")]
public class cGoldEntity : cBaseEntity
{
	[DBField("ID" , 0)]
	[IDField]
	public int ID;

	public cGoldEntity(int _ID)
		: base(_ID)
	{
	}

	public cGoldEntity()
	{

	}

	public static cGoldEntity GetGoldEntity()
	{
		cGoldEntity __Gold = cBaseEntity.GetEntityByID_ForBase(typeof(cGoldEntity) , 1) as cGoldEntity;

		if (__Gold == null)
		{
			__Gold = new cGoldEntity();
			__Gold.ID = 1;
			__Gold.Save();
		}

		return __Gold;
	}
}
