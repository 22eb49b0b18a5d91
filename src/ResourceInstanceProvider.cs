using System;
using UnityEngine;

using strange.framework.api;

/// <summary>
/// ResourceInstanceProvider
/// https://github.com/strangeioc/strangeioc/blob/master/test/UnitySuite/TestScripts/StrangeIoC/ResourceInstanceProvider.cs
/// </summary>
public class ResourceInstanceProvider: IInstanceProvider
{
	private GameObject prototype;

	private string resourceName;

	private int layer = 0;

	private int id = 0;

	public ResourceInstanceProvider(string name)
	{
		resourceName = name;
	}

	public T GetInstance<T>()
	{
		//GetInstance's only accessible way is through a templated method.
		object result = GetInstance(typeof(T));
		
		//Cast the results as T
		T retv = (T)result;

		//return our result
		return retv;
	}

	/// <summary>
	/// The prefab is loaded once and cached; each call clones it with a name suffix counting up
	/// from 0.
	/// </summary>
	public object GetInstance(Type key)
	{
		if (prototype == null)
		{
			prototype = Resources.Load<GameObject>(resourceName);
			prototype.transform.localScale = Vector3.one;
		}

		GameObject result = GameObject.Instantiate (prototype);
		result.name = resourceName + "_" + id++;

		return result;
	}

}
