/*
 * Class attribute giving the table name that cBaseEntity loads and saves. Subclasses inherit it.
 */
using System;

[AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
public class DBTable : System.Attribute
{
	string m_TableName;
	
	public DBTable(string _TableName)
	{
		m_TableName = _TableName;
	}

	public string TableName
	{
		get
		{
			return m_TableName;
		}
	}
}
