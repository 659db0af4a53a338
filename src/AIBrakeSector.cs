/*
 * Braking zone for AI cars: while a collider tagged AI stays in this trigger, the zone brakes that
 * car's rear wheels at maxBreakTorque as long as its speed is at least minCarSpeed, and releases
 * them once it falls below. Leaving the zone clears all of that car's braking state.
 */
using UnityEngine;

[AddComponentMenu("CarPhys/AIScripts/AIBrakeSector")]
[System.Serializable]
public class AIBrakeSector : MonoBehaviour {

	public float maxBreakTorque;
	public float minCarSpeed;
	
	public void OnTriggerStay(Collider other)
	{
		if(other.tag=="AI")
		{

			float AIcurrentSpeed=other.transform.root.GetComponent<AICarScript>().currentSpeed;

		 if(AIcurrentSpeed>=minCarSpeed)
		 {

			// inSector makes AICarScript.Move skip both of its torque branches, so this brake
			// torque is not overwritten while the car is inside.
			other.transform.root.GetComponent<AICarScript>().inSector=true;

			other.transform.root.GetComponent<AICarScript>().wheelRR.brakeTorque = maxBreakTorque;
			other.transform.root.GetComponent<AICarScript>().wheelRL.brakeTorque = maxBreakTorque;
		 
		 }
		else{

			other.transform.root.GetComponent<AICarScript>().inSector=false;
			other.transform.root.GetComponent<AICarScript>().wheelRR.brakeTorque = 0;
			other.transform.root.GetComponent<AICarScript>().wheelRL.brakeTorque = 0;
			
			}


			other.transform.root.GetComponent<AICarScript>().isBreaking=true;
			
		}
	}
	
	public void OnTriggerExit(Collider other)
	{
		if(other.tag=="AI")
		{
			other.transform.root.GetComponent<AICarScript>().inSector=false;
			other.transform.root.GetComponent<AICarScript>().wheelRR.brakeTorque = 0;
			other.transform.root.GetComponent<AICarScript>().wheelRL.brakeTorque = 0;
			other.transform.root.GetComponent<AICarScript>().isBreaking=false;
		}	
	}
}
