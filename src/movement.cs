using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript;
using UnityScript.Lang;


[System.Serializable]
public class movement : UnityEngine.MonoBehaviour
{
    public movement()
    {
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
        // Local z decreases one unit per second; frame time scaling keeps speed steady across
        // frame rates.
        this.transform.Translate(0, 0, -UnityEngine.Time.deltaTime);
    }
    
    public virtual void Main()
    {
    }
    
}
