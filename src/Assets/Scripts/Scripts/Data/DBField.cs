/*
 * Field attribute naming a persisted column and the default value that cBaseEntity assigns before
 * loading.
 */
using System;

[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public class DBField : System.Attribute
{
	public string FiledName;
	public System.Object DefaultValue;
	
	public DBField(string _FiledName,System.Object _DefaultValue)
	{
		FiledName = _FiledName;
		DefaultValue = _DefaultValue;
	}

	/// <summary>
	/// These checks use the runtime type of DefaultValue, not the field's type: BaseWheelFriction's
	/// default 2 counts as IsInteger although the field is a double.
	/// </summary>
	public bool IsInteger
	{
		get
		{
			return DefaultValue is Int16 || DefaultValue is Int32 || DefaultValue is Int64 || DefaultValue is UInt16 || DefaultValue is UInt32 || DefaultValue is UInt64
				|| DefaultValue is sbyte || DefaultValue is byte;
		}
	}

	public bool IsDouble
	{
		get
		{
			return DefaultValue is double  || DefaultValue is float || DefaultValue is decimal;
		}
	}
	
	public bool IsString
	{
		get
		{
			return DefaultValue is string;
		}
	}

	public bool IsDateTime
	{
		get
		{
			return DefaultValue is DateTime;
		}
	}
}
