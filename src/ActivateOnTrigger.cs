using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript;
using UnityScript.Lang;


[System.Serializable]
public class ActivateOnTrigger : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject @object;
    
    public ActivateOnTrigger()
    {
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void OnTriggerEnter(UnityEngine.Collider colision)
    {
        // Runs on any collider entering, with no filter; a null object throws. Activation is never
        // undone here.
        this.@object.SetActive(true);
    }
    
    public virtual void Main()
    {
    }
    
}
