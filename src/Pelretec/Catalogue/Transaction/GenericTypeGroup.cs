using System;
using System.Collections.Generic;
using System.Reflection;

namespace Pelretec.Catalogue.Transaction
{
    /// <summary>
    /// A named group of generic types, looked up through an element's Gtype and Skey properties.
    /// </summary>
    public class GenericTypeGroup
        : NameDescriptionPair
    {
        /// <summary>
        /// Gets the SymbolKeyGroup corresponding to the Skey of the element.
        /// </summary>
        /// <param name="aElement"></param>
        /// <returns></returns>
        public SymbolKey GetSymbolKey(Object aElement)
        {
            //First, find out the GenericType of the element.
            GenericType aGenericType = this.GetGenericType(aElement);

            //If no GenericType, return null directly, since Skey can't be supported
            if (aGenericType == null)
            {
                // No Skey lookup is possible without a generic type to hold the keys.
                return null;
            }

            //If there is no Skey property supported, return null;
            PropertyInfo aPropertyInfo = aElement.GetType().GetProperty("Skey", BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public);
            if (aPropertyInfo == null)
            {
                return null;
            }
            //If the Skey value is null, no SymbolKey supported, return null;
            Object aValue = aPropertyInfo.GetValue(aElement, null);
            if (aValue == null)
            {
                return null;
            }
            // The value is converted to text so non-string Skey properties can still be compared
            // by name.
            Object aKey = aValue.ToString();

            //If both GenericType and Skey exist, return the SymbolKey.
            return aGenericType.GetSymbolKey(aKey.ToString());
        }

        /// <summary>
        /// Gets the GenericType corresponding to the Gtype of the element.
        /// </summary>
        /// <param name="aElement"></param>
        /// <returns></returns>
        public GenericType GetGenericType(Object aElement)
        {
            //If there is no Gtype property supported, return null;
            PropertyInfo aPropertyInfo = aElement.GetType().GetProperty("Gtype", BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public);
            if (aPropertyInfo == null)
            {
                return null;
            }
            //If the Gtype value is null, no GenericType supported, return null;
            Object aValue = aPropertyInfo.GetValue(aElement, null);
            if (aValue == null)
            {
                return null;
            }
            // Delegating to the name overload means an unseen Gtype value adds a new GenericType
            // to the group as a side effect.
            return this.GetGenericType(aValue.ToString());
        }

        /// <summary>
        /// Gets the GenericType based on the provided GenericTypeName. If the related GenericType doesn't exist, new GenericType is created and added into the group.
        /// </summary>
        /// <param name="aGenericTypeName"></param>
        /// <returns></returns>
        public GenericType GetGenericType(String aGenericTypeName)
        {
            // Names are compared exactly, so "Elbow" and "ELBO" create two separate types.
            foreach (GenericType aGenericType in this.GenericTypeList)
            {
                if (aGenericType.Name == aGenericTypeName)
                {
                    return aGenericType;
                }
            }
            // A missing name is added rather than reported, so this never returns null.
            GenericType aType = new GenericType();
            aType.Name = aGenericTypeName;
            this.GenericTypeList.Add(aType);
            return aType;
        }

        /// <summary>
        /// Gets the internal used GenericTypeList.
        /// </summary>
        public List<GenericType> GenericTypeList
        {
            get { return this.m_GenericTypeList; }
        }
        /// <summary>
        /// The internal used GenericTypeList.
        /// </summary>
        private List<GenericType> m_GenericTypeList = new List<GenericType>();
    }
}
