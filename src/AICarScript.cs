/*
 * Drives an AI car along a loop of waypoints. Start sets the centre of mass and collects the path
 * from pathGroup. Each Update then steers toward the current waypoint, applies drive or brake
 * torque when isControll is set, swaps the brake light material and sets engine pitch from speed.
 * AIBrakeSector takes over rear braking by setting inSector and isBreaking. Once LapCounter
 * reports a lap for AI1 or AI2, every Update finds that car by name and holds it stopped.
 */
using UnityEngine;
using UnityScript.Lang;

[AddComponentMenu("CarPhys/AIScripts/AICarScript")]
[System.Serializable]
public class AICarScript : MonoBehaviour {
	

	public Vector3 centerOfMass;
	public Array path;
	public Transform pathGroup;
	public float maxSteer = 15f;
	public WheelCollider wheelFL;
	public WheelCollider wheelFR;
	public WheelCollider wheelRL;
	public WheelCollider wheelRR;
	public int currentPathObj;
	public float distFromPath = 20;
	public float maxTorque = 50;	
	public float currentSpeed;
	public float topSpeed = 150;
	public float decellarationSpeed = 10;



	public LapCounter Laps;

	public Renderer breakingMesh;
	public Material idleBreakLight;
	public Material activeBreakLight;
	
	public bool isBreaking;
	public bool inSector;
	public bool isControll;


	public int[] gearRatio;
	
	public int AI1,AI2,AI3; 

	public void Start () {
	 rigidbody.centerOfMass = centerOfMass;
	
	 GetPath();
	}
	
	public void GetPath () {
	 // GetComponentsInChildren includes pathGroup's own Transform, so pathGroup itself becomes the
	 // first node of path, ahead of its children.
	 Component[] paths = pathGroup.GetComponentsInChildren(typeof(Transform));
	 path = new Array();
	
	 foreach(Transform pathNode in paths)
	  {
	   this.path.Add(pathNode);
	  }
	}

	

	public void EngineSound(){
		// engine sound
		
		int gear = 0;
		// gearRatio must be non-empty and ascending. With {40, 80, 120} and speed 60, gear is 1
		// and pitch is (60 - 40) / (80 - 40) + 1 = 1.5. Within a gear, pitch runs from 1 to 2; the
		// last gear takes every speed above it, so there the pitch goes on rising past 2.
		for (; gear <gearRatio.Length - 1; gear++)
		{
			
			if (gearRatio[gear] > currentSpeed)
			{
				break;
			}
		}
		
		float lowerGearMax = 0;
		float upperGearMax = 0;
		if (gear == 0)
		{
			lowerGearMax = 0;
		}
		else
		{
			lowerGearMax = gearRatio[gear-1];
		}
		upperGearMax = gearRatio[gear];
		
		float pitchFactor = ((currentSpeed - lowerGearMax) / (upperGearMax - lowerGearMax))+1;
		audio.pitch = pitchFactor;
	}
	
	
	
	public void Update () {

		AI1 = LapCounter.AI1Laps;
		AI2 = LapCounter.AI2Laps;
		AI3 = LapCounter.AI3Laps;

		GetSteer();


		if(isControll==true)	
		Move();


		BreakingEffect();
		EngineSound();

		//---------------------------------------------------Lap AI------------------------------------------------//
		if(LapCounter.AI1Laps>0)
		{
			GameObject.Find("AI1").GetComponent<AICarScript>().wheelFL.steerAngle = 45;
			GameObject.Find("AI1").GetComponent<AICarScript>().wheelFR.steerAngle = 45;
			
			GameObject.Find("AI1").GetComponent<AICarScript>().wheelRL.brakeTorque = 100;
			GameObject.Find("AI1").GetComponent<AICarScript>().wheelRR.brakeTorque = 100;
			Debug.Log("AI1 stop");
		
		}
		if(LapCounter.AI2Laps>0)
		{
			GameObject.Find("AI2").GetComponent<AICarScript>().wheelFL.steerAngle = 45;
			GameObject.Find("AI2").GetComponent<AICarScript>().wheelFR.steerAngle = 45;

			GameObject.Find("AI2").GetComponent<AICarScript>().wheelRL.brakeTorque = 100;
			GameObject.Find("AI2").GetComponent<AICarScript>().wheelRR.brakeTorque = 100;
			Debug.Log("AI2 stop");
		}

		}
	

	public void FixedUpdate () {

	}
	
	public void GetSteer () {
	// transforms the WP' position into local position and calculates steer angle
	 Transform p = path[currentPathObj] as Transform;
	 Vector3 fwd = transform.InverseTransformPoint(p.position);
	 // Steer is scaled by the sideways share of the direction to the waypoint. With maxSteer 15
	 // and the waypoint at local (3, 0, 4), the magnitude is 5 and the steer is 15 * 3 / 5 = 9.
	 float newSteer = maxSteer * (fwd.x / fwd.magnitude);
	 wheelFL.steerAngle = newSteer;
	 wheelFR.steerAngle = newSteer;
	
	 // Within distFromPath the next waypoint is taken, and past the last one the index wraps to 0,
	 // so the path is driven as a loop.
	 if (fwd.magnitude <= distFromPath) {
	  currentPathObj++;
	 }
	 
	 if(currentPathObj >= path.length){
	  currentPathObj = 0;
	 }
	}
	
	public void Move () {

		// Speed comes from the rear-left wheel alone. With radius 0.5 and 100 rpm it is 6 * 0.5 *
		// 100 * 60 / 1000 = 18, then rounded.
		currentSpeed = 6 * wheelRL.radius * wheelRL.rpm * 60 / 1000;
		currentSpeed = Mathf.Round(currentSpeed);
		
		// Up to topSpeed the car drives with the brakes released. Above it the car coasts with
		// decellarationSpeed as brake torque. While inSector is set, neither branch runs, so
		// AIBrakeSector's torque stands.
		if (currentSpeed <= topSpeed && !inSector)
		{
		 wheelRL.motorTorque = maxTorque;	
		 wheelRR.motorTorque = maxTorque;
		
		 wheelRL.brakeTorque = 0;
		 wheelRR.brakeTorque = 0;
		}
		else if(!inSector)
		{
			wheelRL.motorTorque = 0;
		    wheelRR.motorTorque = 0;
			
			wheelRL.brakeTorque = decellarationSpeed;
			wheelRR.brakeTorque = decellarationSpeed;
		}
		


	}
	

	
	public void BreakingEffect () {
		
	 if(isBreaking){
	  breakingMesh.material = activeBreakLight;
	 }else{
	  breakingMesh.material = idleBreakLight;
	 }
	}


}
