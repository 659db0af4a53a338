using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript;
using UnityScript.Lang;


[System.Serializable]
public class MoveRight : UnityEngine.MonoBehaviour
{
    public MoveRight()
    {
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
        // Local x moves 10 units per second regardless of frame rate, e.g. 0.02 s frame gives 0.2.
        this.transform.Translate(UnityEngine.Time.deltaTime * 10, 0, 0);
    }
    
    public virtual void Main()
    {
    }
    
}
