using UnityEngine;

[AddComponentMenu("CarPhys/AIScripts/AIBrakeSector")]
[System.Serializable]
public class AIBrakeSector : MonoBehaviour {

	public float maxBreakTorque;
	public float minCarSpeed;
	
	/// <summary>
	/// While an AI car stays inside at or above minCarSpeed, its rear wheels get maxBreakTorque and
	/// inSector stops Move from overriding them. Below that speed the brakes are released.
	/// isBreaking stays set until the car leaves.
	/// </summary>
	public void OnTriggerStay(Collider other)
	{
		if(other.tag=="AI")
		{

			// The collider's root must carry an AICarScript. Otherwise the lookup is null and
			// reading currentSpeed throws.
			float AIcurrentSpeed=((AICarScript)other.transform.root.GetComponent(typeof(AICarScript))).currentSpeed;

		 if(AIcurrentSpeed>=minCarSpeed)
		 {

			((AICarScript)other.transform.root.GetComponent(typeof(AICarScript))).inSector=true;

			((AICarScript)other.transform.root.GetComponent(typeof(AICarScript))).wheelRR.brakeTorque = maxBreakTorque;
			((AICarScript)other.transform.root.GetComponent(typeof(AICarScript))).wheelRL.brakeTorque = maxBreakTorque;
		 
		 }
		else{

			((AICarScript)other.transform.root.GetComponent(typeof(AICarScript))).inSector=false;
			((AICarScript)other.transform.root.GetComponent(typeof(AICarScript))).wheelRR.brakeTorque = 0;
			((AICarScript)other.transform.root.GetComponent(typeof(AICarScript))).wheelRL.brakeTorque = 0;
			
			}


			((AICarScript)other.transform.root.GetComponent(typeof(AICarScript))).isBreaking=true;
			
		}
	}
	
	public void OnTriggerExit(Collider other)
	{
		if(other.tag=="AI")
		{
			((AICarScript)other.transform.root.GetComponent(typeof(AICarScript))).inSector=false;
			((AICarScript)other.transform.root.GetComponent(typeof(AICarScript))).wheelRR.brakeTorque = 0;
			((AICarScript)other.transform.root.GetComponent(typeof(AICarScript))).wheelRL.brakeTorque = 0;
			((AICarScript)other.transform.root.GetComponent(typeof(AICarScript))).isBreaking=false;
		}	
	}
}
