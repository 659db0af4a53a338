/*
 * Keeps at most one of the two side flags set on each Update, in edit mode too; thisRight wins
 * when both are set.
 */
using UnityEngine;
[System.Serializable]
[ExecuteInEditMode]
public class AICarDetector : MonoBehaviour {
	
	public bool thisRight;
	public bool thisLeft;
	public bool turnLeft;
	public bool turnRight;
	
    public void Update()
    {

        if (thisRight)
        {
			thisLeft = false;
			thisRight = true;
		}
		if (thisLeft)
        {
			thisRight = false;
			thisLeft = true;
		}
	}
	
	public void OnTriggerEnter(Collider other)
    {
	}
}
