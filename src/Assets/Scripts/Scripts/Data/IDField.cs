/*
 * Marker attribute for the key field that cBaseEntity uses to build record keys.
 */
using System;

[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public class IDField : System.Attribute
{
	public IDField()
	{

	}
}
