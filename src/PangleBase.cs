/*
 * Holds a Pangle SDK version constant and delegate types for SDK initialization and its
 * success-and-message callback.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class PangleBase
{
	public const string PangleSdkVersion = "3.7.0.0";
	public delegate void PangleInitializeCallBack(bool success, string message);
	public delegate void InitializeSDK(PangleInitializeCallBack callback);
}
