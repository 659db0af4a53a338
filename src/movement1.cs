using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript;
using UnityScript.Lang;


[System.Serializable]
public class movement1 : UnityEngine.MonoBehaviour
{
    public movement1()
    {
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
        // Local z decreases five units per second, e.g. a 0.02 s frame moves 0.1.
        this.transform.Translate(0, 0, -UnityEngine.Time.deltaTime * 5);
    }
    
    public virtual void Main()
    {
    }
    
}
