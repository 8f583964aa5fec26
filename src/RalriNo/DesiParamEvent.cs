using System.Collections.Generic;

namespace RalriNo
{
    /// <summary>
    /// Raised by ContextMap each time a formula reads a design parameter, with the arguments of
    /// that read (the first is the parameter's number).
    /// </summary>
    public delegate void DesiParamEvent(List<Variant> vars);
}
