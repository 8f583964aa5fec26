/*
 * Pairs a list of parameter descriptions with a StdArrayList of double parameters, plus an
 * optional design node. The Editor attribute makes property grids open DesignParamUITypeEditor for
 * it. ToString gives the grid a count summary. Equals treats two editors as equal when both lists
 * are present, the counts match and the parameters match element by element.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.ComponentModel;

using Pelretec.FrameWork.BaseType;

namespace Pelretec.Design
{
    [Editor(typeof(Pelretec.Converters.DesignParamUITypeEditor), typeof(UITypeEditor))]
    public class DesiParamEditor
    {
        public DesiParamEditor(IList<string> desiDescs, StdArrayList desiParams)
        {
            m_DesiDescs = desiDescs;
            m_DesiParams = desiParams;
        }

        public DesiParamEditor(IList<string> desiDescs, StdArrayList desiParams, DesignNodeObject currentNode)
            : this(desiDescs, desiParams)
        {
            m_currentNode = currentNode;
        }

        private DesignNodeObject m_currentNode;
        public DesignNodeObject CurrentNode
        {
            get
            {
                return m_currentNode;
            }
            set
            {
                m_currentNode = value;
            }
        }

        private IList<string> m_DesiDescs;
        public IList<string> DesiDescs
        {
            get
            {
                return m_DesiDescs;
            }
            set
            {
                m_DesiDescs = value;
            }
        }

        private StdArrayList m_DesiParams;
        public StdArrayList DesiParams
        {
            get
            {
                return m_DesiParams;
            }
            set
            {
                m_DesiParams = value;
            }
        }

        /// <summary>
        /// Returns the same instance, so callers share the lists.
        /// </summary>
        public object Clone()
        {
            return this;
        }

        public override string ToString()
        {
            // A null or empty parameter list shows the placeholder; otherwise the count is shown
            // in parentheses, e.g. 3 parameters give "(3" plus the label.
            if (m_DesiParams == null || m_DesiParams.Count == 0)
            {
                return "(无)";
            }
            return "(" + m_DesiParams.Count + "个设计参数)";
        }

        public override bool Equals(object obj)
        {
            DesiParamEditor dpe = obj as DesiParamEditor;
            if (dpe == null)
            {
                return false;
            }
            // Any null list on either side makes the result false, even when both editors hold
            // nulls.
            if (dpe.DesiDescs == null || dpe.DesiParams == null || DesiDescs == null || DesiParams == null)
            {
                return false;
            }
            // Descriptions are compared by count only; their text is not checked, so {"a","b"} and
            // {"x","y"} match if the parameters do.
            if (dpe.DesiDescs.Count != DesiDescs.Count || dpe.DesiParams.Count != DesiParams.Count)
            {
                return false;
            }
            for (int i = 0; i < dpe.DesiParams.Count; ++i)
            {
                // Elements are compared with object Equals, so boxed doubles match only on equal
                // values.
                if (!dpe.DesiParams[i].Equals(DesiParams[i]))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
