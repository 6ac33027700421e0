/// <summary>
/// Saved player settings in table "Data2", each field's DBField giving its stored name and default.
/// GetSettingEntity loads record 1; when it is absent, a new record with ID 1 is saved and returned
/// instead of null.
/// </summary>
[DBTable("Data2")]
public class cSettingEntity : cBaseEntity
{
	[DBField("ID" , 0)]
	[IDField]
	public int ID;
	[DBField("SoundEnabled" , true)]
	public bool SoundEnabled;
	[DBField("GameType" , 1)]
	public int GameType;
	[DBField("MaxLevel" , 1)]
	public int MaxLevel;
	[DBField("MaxScore" , 0)]
	public int MaxScore;
	[DBField("LanguageCode" , "en")]
	public string LanguageCode;
	[DBField("TouchType" , 1)]
	public int TouchType;

	public cSettingEntity(int _ID)
		: base(_ID)
	{
	}

	public cSettingEntity()
	{

	}

	public static cSettingEntity GetSettingEntity()
	{
		cSettingEntity __Setting = cBaseEntity.GetEntityByID_ForBase(typeof(cSettingEntity) , 1) as cSettingEntity;

		if (__Setting == null)
		{
			__Setting = new cSettingEntity();
			__Setting.ID = 1;
			__Setting.Save();
		}

		return __Setting;
	}
}
