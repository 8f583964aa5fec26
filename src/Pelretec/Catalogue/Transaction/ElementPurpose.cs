using System;
using System.Collections.Generic;
using Pelretec.FrameWork.ClassRelation;
using System.ComponentModel;

namespace Pelretec.Catalogue.Transaction
{
    /// <summary>
    /// The ElementPurpose provides an internal used element purpose information, comprising of the TypeName of the element and Purpose of the element.
    /// </summary>
    public class ElementPurpose
    {
        /// <summary>
        /// Sets/gets the ElementType.
        /// </summary>
        internal ElementType ElementType;

        /// <summary>
        /// Sets/gets the Purpose.
        /// </summary>
        private Purpose Purpose;

        /// <summary>
        /// The constructor for ElementPurpose is intended to be used by the ElementPurposeManager only.
        /// </summary>
        /// <param name="aElementType"></param>
        internal ElementPurpose(ElementType aElementType)
        {
            this.ElementType = aElementType;
            // A new Purpose has a null name, so this constructor always builds an omnipotent
            // purpose.
            this.Purpose = new Purpose(); //A non purpose may match any Gtype.
        }

        /// <summary>
        /// The constructor for ElementPurpose is intended to be used by the ElementPurposeManager only.
        /// </summary>
        /// <param name="aElementType"></param>
        /// <param name="aPurpose"></param>
        internal ElementPurpose(ElementType aElementType, Purpose aPurpose)
        {
            this.ElementType = aElementType;
            this.Purpose = aPurpose;
        }

        /// <summary>
        /// Adds the permissible ElementPuropse as the attributes of the child ElementPurpose.
        /// </summary>
        /// <param name="aPermissiblePurpose"></param>
        public void AddPermissiblePurpose(ElementPurpose aPermissiblePurpose)
        {
            // The entry is filed under its own element type; when that type is not a child of this
            // one, the purpose is silently dropped.
            List<ElementPurpose> aPurposeList = this.GetPermissiblePurposes(aPermissiblePurpose.ElementType);
            if (aPurposeList != null)
            {
                aPurposeList.Add(aPermissiblePurpose);
            }
        }

        /// <summary>
        /// The Element Purpose Dictionary includes all of the Permissible Element Purpose of the child purpose.
        /// </summary>
        private Dictionary<ElementType, List<ElementPurpose>> m_PermissiblePurposeDictionary = new Dictionary<ElementType, List<ElementPurpose>>();

        /// <summary>
        /// Gets the permissible purposes of the child element type.
        /// </summary>
        /// <param name="aChildElementType"></param>
        /// <returns></returns>
        public List<ElementPurpose> GetPermissiblePurposes(ElementType aChildElementType)
        {
            // Only child types of this element type may have permissible purposes; others give
            // null.
            if (!aChildElementType.IsChildOf(this.ElementType))
            {
                return null;
            }
            List<ElementPurpose> aClassificationList = null;
            // A list is created on first request, so a valid child type never yields null and is
            // remembered even if left empty.
            if (!this.m_PermissiblePurposeDictionary.TryGetValue(aChildElementType, out aClassificationList))
            {
                aClassificationList = new List<ElementPurpose>();
                this.m_PermissiblePurposeDictionary.Add(aChildElementType, aClassificationList);
            }
            return aClassificationList;
        }

        /// <summary>
        /// Gets the boolean value indicates whether the purpose is omnipotent.
        /// </summary>
        public bool IsOmnipotent
        {
            // True only while PurposeName is null; setting a name through PurposeName ends it.
            get { return this.Purpose.IsOmnipotent; }
        }

        /// <summary>
        /// Gets the type name for the displaying purpose.
        /// </summary>
        [Browsable(false)]
        public String ElementTypeName
        {
            get { return this.ElementType.Name; }
        }

        /// <summary>
        /// Returns the purpose's name.
        /// </summary>
        public String PurposeName
        {
            get { return this.Purpose.Name; }
            set { this.Purpose.Name = value; }
        }

        /// <summary>
        /// Returns the purpose's description.
        /// </summary>
        public String PurposeDescription
        {
            get { return this.Purpose.Description; }
            set { this.Purpose.Description = value; }
        }

        /// <summary>
        /// Returns the permissible purposes.
        /// </summary>
        public List<ElementPurpose> PermissiblePurposes
        {
            get
            {
                List<ElementPurpose> aPermissiblePurposes = new List<ElementPurpose>();
                // Lists from all child types are joined into one new list; changing it does not
                // change the dictionary.
                foreach (KeyValuePair<ElementType, List<ElementPurpose>> item in this.m_PermissiblePurposeDictionary)
                {
                    aPermissiblePurposes.AddRange(item.Value);
                }
                return aPermissiblePurposes;
            }
        }
    }
}
