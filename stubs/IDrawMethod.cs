//Stand-in for the host program's IDrawMethod
using System;
using System.Collections.Generic;

namespace MainFormWithIterface
{
    public interface IDrawMethod
    {
        (string[] objClasses, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> drawMethod) DrawMethod();
    }
}
