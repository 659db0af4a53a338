/*
 * Slides this object along its local x axis at 10 units per second, independent of frame rate.
 */
using UnityEngine;


[System.Serializable]
public class MoveRight : MonoBehaviour
{
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
        this.transform.Translate(Time.deltaTime * 10, 0, 0);
    }
    
}
