/*
 * Defines two helpers: a threshold set that classifies a measured overlap or gap into a clashing
 * extent class, and a list of element types that can be filled, searched and trimmed by type name
 * through the element type manager.
 */
using Pelretec.Design.Pipe;
using Pelretec.Design.Primitives;
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.Graphics.GeometricModel;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pelretec.Design.DesignClashDetection
{
    public sealed class ClashingExtentSettings
    {
        public double UpperGapThreshold = 8;
        public double LowerGapThreshold = 2;
        public double OverlapThreshold = 5;
        /// <summary>
        /// Overlaps above 5 are Clash and smaller ones Touch; gaps above 8 are None, above 2
        /// Clearance, and otherwise Touch, so a gap of 3 gives Clearance while a gap of exactly 2
        /// gives Touch.
        /// </summary>
        public ClashingExtentClass GetClashingExtent(bool overlap, double extent)
        {
            if (overlap)
            {
                if (extent > OverlapThreshold)
                    return ClashingExtentClass.Clash;
                else
                    return ClashingExtentClass.Touch;
            }
            else
            {
                if (extent > UpperGapThreshold)
                    return ClashingExtentClass.None;
                else if (extent > LowerGapThreshold)
                    return ClashingExtentClass.Clearance;
                return ClashingExtentClass.Touch;
            }
        }
    }
    /// <summary>
    /// Names are resolved through the element type manager singleton, and unknown names are
    /// silently ignored when adding or loading.
    /// </summary>
    public sealed class ElementTypeList : List<ElementType>
    {
        #region Constructors
        public ElementTypeList() { }
        public ElementTypeList(List<string> aNameList)
        {
            NameList = aNameList;
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Hides the base Add for strings only; when the name does not resolve, the list is left
        /// unchanged.
        /// </summary>
        public new void Add(string aElementTypeName)
        {
            ElementType T = ElementTypeManager.Instance.GetElementType(aElementTypeName);
            if (T != null)
                base.Add(T);
        }
        /// <summary>
        /// Matches by exact type name.
        /// </summary>
        public bool Contains(string aElementTypeName)
        {
            foreach (ElementType aET in this)
            {
                if (aET.Name == aElementTypeName)
                    return true;
            }
            return false;
        }
        public new bool Remove(string aElementTypeName)
        {
            return Remove(ElementTypeManager.Instance.GetElementType(aElementTypeName));
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The getter builds a new list on each call, so editing it does not change this list; the
        /// setter clears first, then adds only names that resolve to a type.
        /// </summary>
        public List<string> NameList
        {
            get
            {
                List<string> Names = new List<string>();
                foreach (ElementType aET in this)
                {
                    Names.Add(aET.Name);
                }
                return Names;
            }
            set
            {
                Clear();
                foreach (string aName in value)
                {
                    ElementType aET = ElementTypeManager.Instance.GetElementType(aName);
                    if (aET != null)
                        Add(aET);
                }
            }
        }
        #endregion
    }
}
