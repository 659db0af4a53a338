/*
 * Switches on the assigned GameObject whenever another collider enters this object's trigger,
 * leaving it active afterwards.
 */
using UnityEngine;


[System.Serializable]
public class ActivateOnTrigger : MonoBehaviour
{
    public GameObject @object;
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void OnTriggerEnter(Collider colision)
    {
        this.@object.SetActive(true);
    }
    
}
