/*
 * Empty base class that ConfigManager's typed lookups constrain their type arguments to.
 */
using UnityEngine;

public class TConfig
{
	public TConfig()
	{
	}
}
