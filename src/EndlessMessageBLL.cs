/*
 * Lets other code hook a callback that runs just before DestroySelf immediately destroys this
 * object's GameObject.
 */
using UnityEngine;
using dradevan;
using dradevan.Role;
using dradevan.Feature;
using dradevan.Tools;
using PathologicalGames;

public class EndlessMessageBLL : MonoBehaviour 
{
	public delegate void FuncVoid();
	public FuncVoid OnDestroy = null;

	void Start()
	{
	}

	public void DestroySelf()
	{
		if(OnDestroy != null)
		{
			OnDestroy();
		}
		GameObject.DestroyImmediate(this.gameObject);
	}
}
