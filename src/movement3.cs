using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript;
using UnityScript.Lang;


[System.Serializable]
public class movement3 : UnityEngine.MonoBehaviour
{
    public movement3()
    {
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
        // Local z decreases one unit per second, e.g. a 0.02 s frame moves 0.02.
        this.transform.Translate(0, 0, -UnityEngine.Time.deltaTime);
    }
    
    public virtual void Main()
    {
    }
    
}
