// Stand-in for Unity's script runtime (Boo.Lang, UnityScript), which no registry serves: the
// namespaces the converted scripts import, and UnityScript's Array with the members they call.
using System.Collections.Generic;

namespace Boo.Lang
{
}

namespace Boo.Lang.Runtime
{
}

namespace UnityScript
{
}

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
