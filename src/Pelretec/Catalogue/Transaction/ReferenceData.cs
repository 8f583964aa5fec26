using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.Catalogue.Transaction;
using Pelretec.Catalogue.CatalogueDomain;

namespace Pelretec.Catalogue.Transaction
{
    /// <summary>
    /// The ReferenceData provides referencial data for the STL related data object creation.
    /// </summary>
    public class ReferenceData
    {
        /// <summary>
        /// Gets the list of DataSets owned by the PropertyDefinitionSetOwner, which are the possible DataSet mof PropertyDefinitionSet for the related Category.
        /// </summary>
        public IList<DataSet> PropertyDefinitionSets
        {
            get
            {
                // A null owner yields null rather than an empty list, so callers must tell "no
                // owner set" apart from "owner with no data sets".
                if (this.PropertyDefinitionSetOwner == null)
                {
                    return null;
                }
                // A fresh list is built on every read; adding to it does not change the owner's
                // SubObjects.
                IList<DataSet> PropertyDefinitionSets = new List<DataSet>();
                foreach (Object anObject in this.PropertyDefinitionSetOwner.SubObjects)
                {
                    // Sub objects of other types are skipped, so the result holds only the
                    // DataSets in the owner's order.
                    if (anObject is DataSet)
                    {
                        PropertyDefinitionSets.Add(anObject as DataSet);
                    }
                }
                return PropertyDefinitionSets;
            }
        }

        /// <summary>
        /// Gets the list of GTPortSets owned by the PointPortSetOwner, which are the possible GTPortSets mof PointPortSet for the related Category.
        /// </summary>
        public IList<GTPortSet> PointPortSets
        {
            get
            {
                // Null here means no owner is set; an owner without port sets gives an empty list
                // instead.
                if (this.PointPortSetOwner == null)
                {
                    return null;
                }
                // Built anew on each get, so repeated reads in a loop repeat the scan of
                // SubObjects.
                IList<GTPortSet> PointPortSets = new List<GTPortSet>();
                foreach (Object anObject in this.PointPortSetOwner.SubObjects)
                {
                    if (anObject is GTPortSet)
                    {
                        PointPortSets.Add(anObject as GTPortSet);
                    }
                }
                return PointPortSets;
            }
        }

        /// <summary>
        /// Gets the list of GeometrySets owned by the PlusGeometrySetOwner, which are the possible GeometrySets mof PlusGeometrySet for the related Category.
        /// </summary>
        public IList<GeometrySet> PlusGeometrySets
        {
            get
            {
                // Null means no owner; keep this distinct from an empty list when binding to a
                // selector.
                if (this.PlusGeometrySetOwner == null)
                {
                    return null;
                }
                // Only GeometrySet children are kept; the Minus list is filtered from its own
                // owner the same way.
                IList<GeometrySet> PlusGeometrySets = new List<GeometrySet>();
                foreach (Object anObject in this.PlusGeometrySetOwner.SubObjects)
                {
                    if (anObject is GeometrySet)
                    {
                        PlusGeometrySets.Add(anObject as GeometrySet);
                    }
                }
                return PlusGeometrySets;
            }
        }

        /// <summary>
        /// Gets the list of GeometrySets owned by the MinusGeometrySetOwner, which are the possible GeometrySets mof MinusGeometrySet for the related Category.
        /// </summary>
        public IList<GeometrySet> MinusGeometrySets
        {
            get
            {
                // Same null rule as the other owner-based lists: no owner set gives null, not an
                // empty list.
                if (this.MinusGeometrySetOwner == null)
                {
                    return null;
                }
                IList<GeometrySet> MinusGeometrySets = new List<GeometrySet>();
                foreach (Object anObject in this.MinusGeometrySetOwner.SubObjects)
                {
                    if (anObject is GeometrySet)
                    {
                        MinusGeometrySets.Add(anObject as GeometrySet);
                    }
                }
                return MinusGeometrySets;
            }
        }

        /// <summary>
        /// Gets the list of BoltSets owned by the BoltSetOwner, which are the possible BoltSets mof BoltSet for the related Category.
        /// </summary>
        public IList<BoltSet> BoltSets
        {
            get
            {
                // Null when no BoltSetOwner is assigned; callers must check before enumerating.
                if (this.BoltSetOwner == null)
                {
                    return null;
                }
                // A new list per call, filled only with the BoltSet children of the owner.
                IList<BoltSet> BoltSets = new List<BoltSet>();
                foreach (Object anObject in this.BoltSetOwner.SubObjects)
                {
                    if (anObject is BoltSet)
                    {
                        BoltSets.Add(anObject as BoltSet);
                    }
                }
                return BoltSets;
            }
        }

        /// <summary>
        /// Gets the list of DetailTexts owned by the DetailTextOwner, which are the possible DetailTexts mof DetailText for the related Category.
        /// </summary>
        public IList<DetailText> DetailTexts
        {
            get
            {
                // Returns null without an owner; an owner with no detail texts gives an empty
                // list.
                if (this.DetailTextOwner == null)
                {
                    return null;
                }
                IList<DetailText> DetailTexts = new List<DetailText>();
                foreach (Object anObject in this.DetailTextOwner.SubObjects)
                {
                    if (anObject is DetailText)
                    {
                        DetailTexts.Add(anObject as DetailText);
                    }
                }
                return DetailTexts;
            }
        }

        /// <summary>
        /// Gets the list of MaterialTexts owned by the MaterialTextOwner, which are the possible MaterialTexts mof MaterialText for the related Category.
        /// </summary>
        public IList<MaterialText> MaterialTexts
        {
            get
            {
                // Returns null without an owner; an owner with no material texts gives an empty
                // list.
                if (this.MaterialTextOwner == null)
                {
                    return null;
                }
                IList<MaterialText> MaterialTexts = new List<MaterialText>();
                foreach (Object anObject in this.MaterialTextOwner.SubObjects)
                {
                    if (anObject is MaterialText)
                    {
                        MaterialTexts.Add(anObject as MaterialText);
                    }
                }
                return MaterialTexts;
            }
        }

        /// <summary>
        /// Sets/gets the object owned the PropertyDefinitionSets.
        /// </summary>
        private NodeObject m_PropertyDefinitionSetOwner;
        /// <summary>
        /// Sets/gets the object owned the PropertyDefinitionSets.
        /// </summary>
        public NodeObject PropertyDefinitionSetOwner
        {
            get
            {
                return this.m_PropertyDefinitionSetOwner;
            }
            set
            {
                // Null is always accepted and clears the owner, which makes PropertyDefinitionSets
                // return null.
                if (value == null)
                {
                    this.m_PropertyDefinitionSetOwner = value;
                    return;
                }
                // Only Section, Category and StruCategory may own the sets; any other NodeObject
                // is rejected.
                if (value is Section || value is Category || value is StruCategory)
                {
                    this.m_PropertyDefinitionSetOwner = value;
                    return;
                }
                // The field keeps its previous value when this exception is thrown.
                throw new ArgumentException("为属性定义集指定的父元素无效，它必须是片段或类别");
            }
        }

        /// <summary>
        /// Sets/gets the object owned the PointPortSets.
        /// </summary>
        private NodeObject m_PointPortSetOwner;
        /// <summary>
        /// Sets/gets the object owned the PointPortSets.
        /// </summary>
        public NodeObject PointPortSetOwner
        {
            get
            {
                return this.m_PointPortSetOwner;
            }
            set
            {
                // Assigning null clears the owner and makes PointPortSets return null.
                if (value == null)
                {
                    this.m_PointPortSetOwner = value;
                    return;
                }
                // The same three owner types are accepted as for the other reference lists.
                if (value is Section || value is Category || value is StruCategory)
                {
                    this.m_PointPortSetOwner = value;
                    return;
                }
                throw new ArgumentException("为点端口集指定的父元素无效，它必须是片段或类别");
            }
        }

        /// <summary>
        /// Sets/gets the object owned the PlusGeometrySets.
        /// </summary>
        private NodeObject m_PlusGeometrySetOwner;
        /// <summary>
        /// Sets/gets the object owned the PlusGeometrySets.
        /// </summary>
        public NodeObject PlusGeometrySetOwner
        {
            get
            {
                return this.m_PlusGeometrySetOwner;
            }
            set
            {
                // Assigning null clears the owner and makes PlusGeometrySets return null.
                if (value == null)
                {
                    this.m_PlusGeometrySetOwner = value;
                    return;
                }
                // A rejected owner throws and leaves the previous owner in place.
                if (value is Section || value is Category || value is StruCategory)
                {
                    this.m_PlusGeometrySetOwner = value;
                    return;
                }
                throw new ArgumentException("为正型集指定的父元素无效，它必须是片段或类别");
            }
        }

        /// <summary>
        /// Sets/gets the object owned the MinusGeometrySets.
        /// </summary>
        private NodeObject m_MinusGeometrySetOwner;
        /// <summary>
        /// Sets/gets the object owned the MinusGeometrySets.
        /// </summary>
        public NodeObject MinusGeometrySetOwner
        {
            get
            {
                return this.m_MinusGeometrySetOwner;
            }
            set
            {
                // Assigning null clears the owner and makes MinusGeometrySets return null.
                if (value == null)
                {
                    this.m_MinusGeometrySetOwner = value;
                    return;
                }
                // Plus and Minus owners are checked independently, so they may be different
                // objects.
                if (value is Section || value is Category || value is StruCategory)
                {
                    this.m_MinusGeometrySetOwner = value;
                    return;
                }
                throw new ArgumentException("为负型集指定的父元素无效，它必须是片段或类别");
            }
        }

        /// <summary>
        /// Sets/gets the object owned the BoltSets.
        /// </summary>
        private NodeObject m_BoltSetOwner;
        /// <summary>
        /// Sets/gets the object owned the BoltSets.
        /// </summary>
        public NodeObject BoltSetOwner
        {
            get
            {
                return this.m_BoltSetOwner;
            }
            set
            {
                // Assigning null clears the owner and makes BoltSets return null.
                if (value == null)
                {
                    this.m_BoltSetOwner = value;
                    return;
                }
                // Any type other than Section, Category or StruCategory falls through to the
                // exception.
                if (value is Section || value is Category || value is StruCategory)
                {
                    this.m_BoltSetOwner = value;
                    return;
                }
                throw new ArgumentException("为螺栓集指定的父元素无效，它必须是片段或类别");
            }
        }

        /// <summary>
        /// Sets/gets the object owned the DetailTexts.
        /// </summary>
        private NodeObject m_DetailTextOwner;
        /// <summary>
        /// Sets/gets the object owned the DetailTexts.
        /// </summary>
        public NodeObject DetailTextOwner
        {
            get
            {
                return this.m_DetailTextOwner;
            }
            set
            {
                // Assigning null clears the owner and makes DetailTexts return null.
                if (value == null)
                {
                    this.m_DetailTextOwner = value;
                    return;
                }
                if (value is Section || value is Category || value is StruCategory)
                {
                    this.m_DetailTextOwner = value;
                    return;
                }
                throw new ArgumentException("为细节正文指定的父元素无效，它必须是片段或类别");
            }
        }

        /// <summary>
        /// Sets/gets the object owned the MaterialTexts.
        /// </summary>
        private NodeObject m_MaterialTextOwner;
        /// <summary>
        /// Sets/gets the object owned the MaterialTexts.
        /// </summary>
        public NodeObject MaterialTextOwner
        {
            get
            {
                return this.m_MaterialTextOwner;
            }
            set
            {
                // Assigning null clears the owner and makes MaterialTexts return null.
                if (value == null)
                {
                    this.m_MaterialTextOwner = value;
                    return;
                }
                if (value is Section || value is Category || value is StruCategory)
                {
                    this.m_MaterialTextOwner = value;
                    return;
                }
                throw new ArgumentException("为材料正文指定的父元素无效，它必须是片段或类别");
            }
        }

    }
}
