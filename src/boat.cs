/*
 * Logs each collision's tag, and hitting a Metal-tagged object sets the crashed preference to
 * true.
 */
using UnityEngine;

[System.Serializable]
public class boat : MonoBehaviour {
	
	public void OnCollisionEnter(Collision obj){
		Debug.Log(obj.gameObject.tag);
		if((obj.gameObject.tag=="Metal"))
		{
			Invoke("generate",0);
		}
	}

	public void generate()
	{
		PlayerPrefs.SetString("crashed","true");
	}

}
