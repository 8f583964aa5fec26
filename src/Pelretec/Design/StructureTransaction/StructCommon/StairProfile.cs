/*
 * Handler signature passing one untyped object argument, returning nothing.
 */
using System.Windows.Forms;


namespace Pelretec.Design.StructureTransaction.StructCommon
{
    public delegate void DataChangedHandler(object param);
}
