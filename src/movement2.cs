using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript;
using UnityScript.Lang;


[System.Serializable]
public class movement2 : UnityEngine.MonoBehaviour
{
    public movement2()
    {
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
        // Local z decreases twelve units per second, e.g. a 0.02 s frame moves 0.24.
        this.transform.Translate(0, 0, -UnityEngine.Time.deltaTime * 12);
    }
    
    public virtual void Main()
    {
    }
    
}
