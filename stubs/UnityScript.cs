// Stand-in for UnityScript's runtime library (UnityScript.Lang), which no registry serves: its
// Array, with the members the game's scripts call.
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array
    {
        readonly List<object> items = new List<object>();

        public void Add(object item)
        {
            items.Add(item);
        }

        public object this[int index] => items[index];
        public int length => items.Count;
    }
}
