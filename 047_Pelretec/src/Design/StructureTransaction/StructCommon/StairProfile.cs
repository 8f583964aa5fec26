using System.Windows.Forms;
using Pelretec.FrameWork.Attribute;
using Pelretec.Pdms.ParserFactory;
using CommonTransaction;


namespace Pelretec.Design.StructureTransaction.StructCommon
{
    /// <summary>
    /// Raised with the changed value as an untyped parameter.
    /// </summary>
    internal delegate void DataChangedHandler(object param);
}
