using System;
using System.Collections.Generic;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.Transaction
{
    /// <summary>
    /// The ElementPurposeManager provides a method of querying the purpose information, stored as the attributes of the element.
    /// </summary>
    public class ElementPurposeManager
    {
        /// <summary>
        /// The ElementPurposeManager is only for this class internal use only.
        /// </summary>
        internal ElementPurposeManager() { }

        /// <summary>
        /// Gets the dictionary in which the element purposes are stored by element type.
        /// </summary>
        private Dictionary<ElementType, List<ElementPurpose>> m_ElementPurposeDictionary = new Dictionary<ElementType, List<ElementPurpose>>();
        public Dictionary<ElementType, List<ElementPurpose>> ElementPurposeDictionary
        {
            get { return this.m_ElementPurposeDictionary; }
        }

        /// <summary>
        /// The list of omnipotent purposes, one per element type.
        /// </summary>
        private List<ElementPurpose> OmnipotentPurposeList = new List<ElementPurpose>();

        /// <summary>
        /// The purpose attribute name.
        /// </summary>
        public static readonly String PurposePropertyName = "Purpose";

        /// <summary>
        /// Gets all of the resident purpose child types (with Purpose field) of the parent element type.
        /// </summary>
        /// <param name="parent"></param>
        /// <returns></returns>
        public static List<ElementType> GetPurposesResidentChildren(ElementType parent)
        {
            //First, get all of the children.
            List<ElementType> aResidentList = ElementTypeManager.Instance.GetChildren(parent);

            //Remove all of the non-resident children, i.e. ones without Purpose atribute.
            List<ElementType> aWaitToRemove = new List<ElementType>();
            //First, put all of the children which need to be removed into the wait list.
            foreach (ElementType anElementType in aResidentList)
            {
                // A child counts as resident only if its domain type has a public property named
                // exactly "Purpose".
                if (anElementType.DomainType.GetProperty(PurposePropertyName) == null)
                {
                    aWaitToRemove.Add(anElementType);
                }
            }
            //Then, actually remove from the list.
            foreach (ElementType anElementType in aWaitToRemove)
            {
                aResidentList.Remove(anElementType);
            }
            return aResidentList;
        }

        /// <summary>
        /// Gets the purpose of the concrete element (generally nodeobject).
        /// </summary>
        /// <param name="aElement"></param>
        /// <returns></returns>
        public ElementPurpose GetPurpose(Object aElement)
        {
            ElementType aElementType = ElementTypeManager.Instance.GetElementType(aElement as NodeObject);
            if (aElementType == null)
            {
                // Elements whose type is not known to ElementTypeManager have no purpose at all.
                return null;
            }

            //If there is no Purpose property supported, return the omnipotent purpose;
            System.Reflection.PropertyInfo aPropertyInfo = aElementType.DomainType.GetProperty(ElementPurposeManager.PurposePropertyName);
            if (aPropertyInfo == null)
            {
                return this.GetOmnipotentPurpose(aElementType);
            }
            //If the Purpose value is null or empty, return the omnipotent purpose;
            Object aValue = aPropertyInfo.GetValue(aElement, null);
            if (aValue == null)
            {
                return this.GetOmnipotentPurpose(aElementType);
            }
            String aKey = aValue.ToString();
            // Null, a null value and an empty string all map to the one omnipotent purpose of the
            // type.
            if (aKey == null || aKey == String.Empty)
            {
                return this.GetOmnipotentPurpose(aElementType);
            }

            // An unknown purpose name is added to the type's list, so this call can grow the
            // dictionary.
            return this.GetPurpose(aElementType, aKey);
        }

        /// <summary>
        /// Gets the omnipotent purpose of the given element type, creating it when not yet present.
        /// </summary>
        /// <param name="aElementType"></param>
        /// <returns></returns>
        public ElementPurpose GetOmnipotentPurpose(ElementType aElementType)
        {
            // A linear scan; the list holds at most one omnipotent purpose per element type.
            foreach (ElementPurpose aPurpose in this.OmnipotentPurposeList)
            {
                if (aPurpose.ElementType == aElementType)
                {
                    return aPurpose;
                }
            }
            ElementPurpose aNewPurpose = new ElementPurpose(aElementType);
            this.OmnipotentPurposeList.Add(aNewPurpose);
            return aNewPurpose;
        }

        /// <summary>
        /// Gets the permissible purposes of the child element type.
        /// </summary>
        /// <param name="aParentPurpose"></param>
        /// <param name="aChildElementType"></param>
        /// <returns></returns>
        public List<ElementPurpose> GetPermissiblePurposes(ElementPurpose aParentPurpose, ElementType aChildElementType)
        {
            //If the parent purpose is omnipotent, no limitation on purposes for the given element.
            if (aParentPurpose.IsOmnipotent)
            {
                return this.GetPurposes(aChildElementType);
            }
            // Otherwise only the parent's own list applies, which is null when the child type is
            // not its child.
            return aParentPurpose.GetPermissiblePurposes(aChildElementType);
        }

        /// <summary>
        /// Gets the purpose with the purpose name.
        /// </summary>
        /// <param name="aElementType"></param>
        /// <param name="aPurposeName"></param>
        /// <returns></returns>
        public ElementPurpose GetPurpose(ElementType aElementType, String aPurposeName)
        {
            List<ElementPurpose> aPurposeGroup = this.GetPurposes(aElementType);

            foreach (ElementPurpose aPurpose in aPurposeGroup)
            {
                // Exact, case-sensitive name match; the first match wins.
                if (aPurpose.PurposeName == aPurposeName)
                {
                    return aPurpose;
                }
            }
            // A missing name is created on the fly, so this never returns null.
            ElementPurpose newPurpose = new ElementPurpose(aElementType);
            newPurpose.PurposeName = aPurposeName;
            aPurposeGroup.Add(newPurpose);
            return newPurpose;
        }

        /// <summary>
        /// Gets the list of element purposes.
        /// </summary>
        /// <param name="aElementType"></param>
        /// <returns></returns>
        public List<ElementPurpose> GetPurposes(ElementType aElementType)
        {
            List<ElementPurpose> aPurposeGroup = null;
            // A list is created and stored on first use, so repeated calls share the same list.
            if (!this.ElementPurposeDictionary.TryGetValue(aElementType, out aPurposeGroup))
            {
                aPurposeGroup = new List<ElementPurpose>();
                this.ElementPurposeDictionary.Add(aElementType, aPurposeGroup);
            }
            return aPurposeGroup;
        }

        /// <summary>
        /// Gets the list of element purposes.
        /// </summary>
        /// <returns></returns>
        public List<ElementPurpose> GetPurposes()
        {
            // A flat copy of every stored purpose; omnipotent purposes are kept apart and never
            // appear here.
            List<ElementPurpose> aPurposeList = new List<ElementPurpose>();
            foreach (KeyValuePair<ElementType, List<ElementPurpose>> pair in this.ElementPurposeDictionary)
            {
                aPurposeList.AddRange(pair.Value);
            }
            return aPurposeList;
        }
    }
}
