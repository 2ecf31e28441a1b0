/*
 * A MonoBehaviour that survives scene loads and publishes itself through the static Instance, so
 * plain classes such as GameSound can start coroutines on it; Instance is null until Awake runs.
 */
using System.Collections;
using UnityEngine;

using System.Collections.Generic;



/// <summary>
/// Simple corutine manager. 
/// </summary>
public class CoroutineManager : MonoBehaviour 
{
	public static CoroutineManager Instance;
	
	void Awake()
	{
		Instance = this;
		
		GameObject.DontDestroyOnLoad(gameObject);
	}
	
	
	public IEnumerator WaitCoroutine(IEnumerator routine)
	{		
       yield return Instance.StartCoroutine(routine);
    }
	
	//不进行队列管理，直接开始执行
	public void StartTaskNotQueue(IEnumerator task)
	{
		StartCoroutine(task);
	}
}
