/*
 * Maps entity classes to key/value tables loaded and saved through FileUtils, using reflection
 * over the DBTable, DBField and IDField attributes. A table holds one marker key "ID_<id>" per
 * record plus one "<id>_<column>" key per DBField field, so record 5 with columns ID and Name uses
 * "ID_5", "5_ID" and "5_Name". Constructors apply attribute defaults and then, given an ID,
 * overlay the stored row. Save and Delete load the whole table, change one record's keys and write
 * it back. GetAll and GetEntityByID_ForBase rebuild entities through the ID-taking constructor,
 * and only public fields take part.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;

public class cBaseEntity
{
	/// <summary>
	/// Order matters: defaults are applied first, so any column missing from the stored row, or
	/// stored as null, keeps its attribute default after InitializeDatas runs.
	/// </summary>
	public cBaseEntity(object _ID)
	{
		SetDefaultValue();
		InitializeDatas(_ID);
	}

	public cBaseEntity()
	{
		SetDefaultValue();
	}

	/// <summary>
	/// Reads the row for _ID. If the "ID_&lt;_ID&gt;" marker is absent, only the IDField field
	/// changes, to 0, which GetEntityByID_ForBase reads as not found; the other fields keep their
	/// defaults.
	/// </summary>
	private void InitializeDatas(object _ID)
	{
		Type _ClassType = this.GetType();
		
		foreach (System.Attribute cAttribute in _ClassType.GetCustomAttributes(true))
		{
			DBTable cAttributeDBTable = cAttribute as DBTable;
			if (cAttributeDBTable != null)
			{
				// The table is reloaded from file on every construction, so GetAll loads it once
				// for itself plus once per record.
				Hashtable cTableHashTable = FileUtils.LoadHashTableFromFile(cAttributeDBTable.TableName);
				
				if (cTableHashTable.ContainsKey("ID_" + _ID.ToString()))
				{
					foreach (FieldInfo cFieldInfo in _ClassType.GetFields())
					{
						foreach (System.Attribute cAttribute2 in cFieldInfo.GetCustomAttributes(true))
						{
							DBField cAttributeDBField = cAttribute2 as DBField;
							if (cAttributeDBField != null)
							{
								// Column keys use the raw ID string: _ID 7 and column "Locked"
								// give "7_Locked", and the ID column itself is read back from
								// "7_ID".
								System.Object cObject = cTableHashTable[_ID.ToString() + "_" + cAttributeDBField.FiledName];
								if (cObject != null)
								{
									// Stored values are converted to the field's declared type, so
									// a value held as another numeric type is narrowed or widened
									// to fit. Types not listed here, such as DateTime, are
									// assigned unconverted.
									if(cFieldInfo.FieldType == typeof(Int32))
									{
										cFieldInfo.SetValue(this , Convert.ToInt32(cObject));
									}
									else if(cFieldInfo.FieldType == typeof(Int64))
									{
										cFieldInfo.SetValue(this , Convert.ToInt64(cObject));
									}
									else if(cFieldInfo.FieldType == typeof(Double))
									{
										cFieldInfo.SetValue(this , Convert.ToDouble(cObject));
									}
									else if(cFieldInfo.FieldType == typeof(float))
									{
										cFieldInfo.SetValue(this , Convert.ToSingle(cObject));
									}
									else if(cFieldInfo.FieldType == typeof(decimal))
									{
										cFieldInfo.SetValue(this , Convert.ToDecimal(cObject));
									}
									else if(cFieldInfo.FieldType == typeof(string))
									{
										cFieldInfo.SetValue(this , cObject.ToString());
									}
									else if(cFieldInfo.FieldType == typeof(bool))
									{
										cFieldInfo.SetValue(this , Convert.ToBoolean(cObject));
									}
									else
									{
										cFieldInfo.SetValue(this, cObject);
									}
								}
							}
						}
					}
				}
				else
				{
					foreach (FieldInfo cFieldInfo in _ClassType.GetFields())
					{
						foreach (System.Attribute cAttribute2 in cFieldInfo.GetCustomAttributes(true))
						{
							IDField cAttributeIDField = cAttribute2 as IDField;
							if (cAttributeIDField != null)
							{
								// Stops at the first IDField field. The int 0 set here is what
								// GetEntityByID_ForBase compares against 1.
								cFieldInfo.SetValue(this, 0);
								return;
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Assigns each DBField field its attribute default. A C# attribute argument cannot be a
	/// DateTime or decimal constant, so DateTime fields take today's date and decimal fields
	/// convert the given default.
	/// </summary>
	private void SetDefaultValue()
	{
		Type _ClassType = this.GetType();
		
		foreach (System.Attribute cAttribute in _ClassType.GetCustomAttributes(true))
		{
			DBTable cAttributeDBTable = cAttribute as DBTable;
			if (cAttributeDBTable != null)
			{
				foreach (FieldInfo cFieldInfo in _ClassType.GetFields())
				{
					foreach (System.Attribute cAttribute2 in cFieldInfo.GetCustomAttributes(true))
					{
						DBField cAttributeDBField = cAttribute2 as DBField;
						if (cAttributeDBField != null)
						{
							if(cFieldInfo.FieldType == typeof(DateTime))
							{
								cFieldInfo.SetValue(this  , DateTime.Today);
							}
							else if(cFieldInfo.FieldType == typeof(decimal))
							{
								cFieldInfo.SetValue(this  , Convert.ToDecimal(cAttributeDBField.DefaultValue));
							}
							else
							{
								cFieldInfo.SetValue(this  , cAttributeDBField.DefaultValue);
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Writes the record only when the IDField field holds an integer type; with a string or other
	/// ID, nothing is saved and no error is raised. Only the first IDField field is considered.
	/// </summary>
	public void Save()
	{
		Type _ClassType = this.GetType();

		bool IsFound = false;
		
		foreach (FieldInfo cFieldInfo in _ClassType.GetFields())
		{
			foreach (System.Attribute cAttribute2 in cFieldInfo.GetCustomAttributes(true))
			{
				IDField cAttributeIDField = cAttribute2 as IDField;
				if (cAttributeIDField != null)
				{
					IsFound = true;

					System.Object _IDColumn_Object = cFieldInfo.GetValue(this);

					if (_IDColumn_Object is sbyte || _IDColumn_Object is byte || _IDColumn_Object is short || _IDColumn_Object is ushort || _IDColumn_Object is int || _IDColumn_Object is uint || _IDColumn_Object is long || _IDColumn_Object is ulong)
					{
						this.CoreUpdate();
					}

					break;
				}
			}
			
			if (IsFound)
				break;
		}
	}

	/// <summary>
	/// Loads the table, sets the "ID_&lt;id&gt;" marker to the ID value and each
	/// "&lt;id&gt;_&lt;column&gt;" key to the current field value, then writes the table back
	/// whole. Other records' keys are untouched, and saving a record twice just overwrites its
	/// keys.
	/// </summary>
	private void CoreUpdate()
	{
		Type _ClassType = this.GetType();
		
		foreach (System.Attribute cAttribute in _ClassType.GetCustomAttributes(true))
		{
			DBTable cAttributeDBTable = cAttribute as DBTable;
			if (cAttributeDBTable != null)
			{
				Hashtable cTableHashTable = FileUtils.LoadHashTableFromFile(cAttributeDBTable.TableName);
				
				bool IsFound = false;
				
				foreach (FieldInfo cFieldInfo in _ClassType.GetFields())
				{
					foreach (System.Attribute cAttribute2 in cFieldInfo.GetCustomAttributes(true))
					{
						IDField cAttributeIDField = cAttribute2 as IDField;
						if (cAttributeIDField != null)
						{
							System.Object CurrentID_Object = cFieldInfo.GetValue(this);
							
							if (cTableHashTable.ContainsKey("ID_" + CurrentID_Object.ToString()))
							{
								cTableHashTable["ID_" + CurrentID_Object.ToString()] = CurrentID_Object;
							}
							else
							{
								cTableHashTable.Add("ID_" + CurrentID_Object.ToString(), CurrentID_Object);
							}
							
							foreach (FieldInfo cFieldInfo2 in _ClassType.GetFields())
							{
								foreach (System.Attribute cAttribute3 in cFieldInfo2.GetCustomAttributes(true))
								{
									DBField cAttributeDBField = cAttribute3 as DBField;
									if (cAttributeDBField != null)
									{
										System.Object cObject = cFieldInfo2.GetValue(this);
										
										if (cTableHashTable.ContainsKey(CurrentID_Object.ToString() + "_" + cAttributeDBField.FiledName))
										{
											cTableHashTable[CurrentID_Object.ToString() + "_" + cAttributeDBField.FiledName] = cObject;
										}
										else
										{
											cTableHashTable.Add(CurrentID_Object.ToString() + "_" + cAttributeDBField.FiledName, cObject);
										}
										
										// One DBField per field is enough, because the attribute
										// disallows multiples.
										break;
									}
								}
							}
							
							IsFound = true;
						}
					}
					
					if (IsFound)
						break;
				}
				
				FileUtils.SaveHashTableToFile(cTableHashTable, cAttributeDBTable.TableName);
			}
		}
	}

	/// <summary>
	/// Builds one entity per "ID_" marker key in T's table. It converts the stored ID to the
	/// IDField field's type and calls the public constructor taking that type, which reloads the
	/// row. The order follows Hashtable enumeration, not insertion or ID order.
	/// </summary>
	public static List<T> GetAll<T>() where T : cBaseEntity	
	{
		List<T> cList = new List<T>();

		Type _ClassType = typeof(T);
		
		foreach (System.Attribute cAttribute in _ClassType.GetCustomAttributes(true))
		{
			DBTable cAttributeDBTable = cAttribute as DBTable;
			if (cAttributeDBTable != null)
			{
				Hashtable cTableHashTable = FileUtils.LoadHashTableFromFile(cAttributeDBTable.TableName);
			

				foreach (FieldInfo cFieldInfo in _ClassType.GetFields())
				{
					foreach (System.Attribute cAttribute2 in cFieldInfo.GetCustomAttributes(true))
					{
						IDField cAttributeIDField = cAttribute2 as IDField;
						if (cAttributeIDField != null)
						{
							Type IDType = cFieldInfo.FieldType;

							foreach (DictionaryEntry data in cTableHashTable)
							{
								// With numeric IDs, column keys start with digits, so only marker
								// keys pass this test.
								if (data.Key.ToString().StartsWith("ID_"))
								{
									Type[] types = new Type[] { IDType };
									object[] val = new object[1];

									if (IDType == typeof(Int32))
									{
										val[0] = Convert.ToInt32(data.Value);
									}
									else if (IDType == typeof(Int64))
									{
										val[0] = Convert.ToInt64(data.Value);
									}
									else if (IDType == typeof(Double))
									{
										val[0] = Convert.ToDouble(data.Value);
									}
									else if (IDType == typeof(float))
									{
										val[0] = Convert.ToDouble(data.Value);
									}
									else if (IDType == typeof(decimal))
									{
										val[0] = Convert.ToDecimal(data.Value);
									}
									else if (IDType == typeof(string))
									{
										val[0] = data.Value.ToString();
									}
									else if (IDType == typeof(bool))
									{
										// The stored value goes through Convert.ToInt32 and then
										// to bool: 0 gives false and any other number gives true.
										val[0] = Convert.ToBoolean(Convert.ToInt32(data.Value));
									}
									else
									{
										val[0] = data.Value;
									}

									T o = (T)_ClassType.GetConstructor(types).Invoke(val);
									
									cList.Add(o);
								}
							}						
						}
					}
				}
			}
		}

		return cList;
	}

	/// <summary>
	/// Removes the marker and every column key for this record's ID, then rewrites the table.
	/// Removing an absent key does nothing, so deleting an unsaved record only rewrites the file.
	/// </summary>
	public void Delete()
	{
		Type _ClassType = this.GetType();
		
		foreach (System.Attribute cAttribute in _ClassType.GetCustomAttributes(true))
		{
			DBTable cAttributeDBTable = cAttribute as DBTable;
			if (cAttributeDBTable != null)
			{
				Hashtable cTableHashTable = FileUtils.LoadHashTableFromFile(cAttributeDBTable.TableName);

				bool IsFound = false;
			
				foreach (FieldInfo cFieldInfo in _ClassType.GetFields())
				{
					foreach (System.Attribute cAttribute2 in cFieldInfo.GetCustomAttributes(true))
					{
						IDField cAttributeIDField = cAttribute2 as IDField;
						if (cAttributeIDField != null)
						{
							System.Object CurrentID_Object = cFieldInfo.GetValue(this);
									
							cTableHashTable.Remove("ID_" + CurrentID_Object.ToString());
							
							foreach (FieldInfo cFieldInfo2 in _ClassType.GetFields())
							{
								foreach (System.Attribute cAttribute3 in cFieldInfo2.GetCustomAttributes(true))
								{
									DBField cAttributeDBField = cAttribute3 as DBField;
									if (cAttributeDBField != null)
									{
										cTableHashTable.Remove(CurrentID_Object.ToString() + "_" + cAttributeDBField.FiledName);												
										break;
									}
								}
							}
							
							IsFound = true;
						}
					}
					
					if (IsFound)
						break;
				}

				FileUtils.SaveHashTableToFile(cTableHashTable, cAttributeDBTable.TableName);
			}
		}
	}
	
	/// <summary>
	/// Constructs the entity through the constructor matching _ID's runtime type, which loads the
	/// row. For integer IDs, a value below 1 after loading means not found and yields null:
	/// GetEntityByID(7) with no "ID_7" marker leaves ID at 0 and returns null. Non-integer IDs skip
	/// this check and return the constructed object.
	/// </summary>
	protected static object GetEntityByID_ForBase(Type _Class , object _ID)
	{
		object o = _Class.GetConstructor(new Type[]{ _ID.GetType() }).Invoke(new object[]{ _ID });
		
		object _IDColumn_Object = GetIDColumnValue(o);

		if (_IDColumn_Object is sbyte || _IDColumn_Object is byte || _IDColumn_Object is short || _IDColumn_Object is ushort || _IDColumn_Object is int || _IDColumn_Object is uint || _IDColumn_Object is long || _IDColumn_Object is ulong)
		{
			if(Convert.ToInt32(_IDColumn_Object) < 1)
				return null;

			return o;
		}
		else
		{
			return o;
		}
	}

	/// <summary>
	/// Returns the value of the first public field that carries both IDField and DBField on a
	/// DBTable class, or null when there is none.
	/// </summary>
	public static object GetIDColumnValue(object _Object)
	{
		Type _Type = _Object.GetType();

		foreach (System.Attribute cAttribute in _Type.GetCustomAttributes(true))
		{
			DBTable cAttributeDBTable = cAttribute as DBTable;
			if (cAttributeDBTable != null)
			{
				foreach (FieldInfo cFieldInfo in _Type.GetFields())
				{
					foreach (System.Attribute cAttribute2 in cFieldInfo.GetCustomAttributes(true))
					{
						IDField cAttributeIDField = cAttribute2 as IDField;
						if (cAttributeIDField != null)
						{
							foreach (System.Attribute cAttribute3 in cFieldInfo.GetCustomAttributes(true))
							{
								DBField cAttributeDBField = cAttribute3 as DBField;
								if (cAttributeDBField != null)
								{
									return cFieldInfo.GetValue(_Object);
								}
							}					
						}
					}
				}
			}
		}
		
		return null;
	}

	/// <summary>
	/// Same search as GetIDColumnValue, but returns the DBField column name, for example "ID" for
	/// cCarEntity.
	/// </summary>
	public static string GetIDColumnName(Type _ClassType)
	{
		foreach (System.Attribute cAttribute in _ClassType.GetCustomAttributes(true))
		{
			DBTable cAttributeDBTable = cAttribute as DBTable;
			if (cAttributeDBTable != null)
			{
				foreach (FieldInfo cFieldInfo in _ClassType.GetFields())
				{
					foreach (System.Attribute cAttribute2 in cFieldInfo.GetCustomAttributes(true))
					{
						IDField cAttributeIDField = cAttribute2 as IDField;
						if (cAttributeIDField != null)
						{
							foreach (System.Attribute cAttribute3 in cFieldInfo.GetCustomAttributes(true))
							{
								DBField cAttributeDBField = cAttribute3 as DBField;
								if (cAttributeDBField != null)
								{
									return cAttributeDBField.FiledName;
								}
							}	
						}
					}
				}
			}
		}
		
		return null;
	}

	/// <summary>
	/// Returns the DBTable name, such as "Data1" for cCarEntity, or null for a class without the
	/// attribute; inherited attributes count.
	/// </summary>
	public static string GetTableName(Type _ClassType)
	{
		foreach (System.Attribute cAttribute in _ClassType.GetCustomAttributes(true))
		{
			DBTable cAttributeDBTable = cAttribute as DBTable;
			if (cAttributeDBTable != null)
			{
				return cAttributeDBTable.TableName;
			}
		}
		
		return null;
	}
}
