/*
 * Holds the current screen phase, which the menu and game scripts compare against and change.
 * StartMenuScript's Start also writes SplashScreen into the same field.
 */
using System;
using UnityEngine;

[Serializable]
public class ScreenManager : MonoBehaviour
{
	public string screenPhase;
	
	public virtual void Start()
	{
		screenPhase = "StartScreen";
	}
	
	public virtual void Update()
	{
	}
}
