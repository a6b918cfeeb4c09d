/*
 * Keeps one persistent music object: the first instance survives scene loads, and any later copy
 * destroys itself in Awake.
 */
using UnityEngine;

public class musicScript : MonoBehaviour
{
	private static musicScript instance = null;
	public static musicScript Instance
	{
		get { return instance; }
	}
	void Awake()
	{   if (instance != null && instance != this)
		{   Destroy(this.gameObject);   return;        }
		else{instance = this;}
		DontDestroyOnLoad(this.gameObject); }
}
