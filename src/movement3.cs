/*
 * Moves this object along its local negative z axis at one unit per second, independent of frame
 * rate.
 */
using UnityEngine;


[System.Serializable]
public class movement3 : MonoBehaviour
{
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
        this.transform.Translate(0, 0, -Time.deltaTime);
    }
    
}
