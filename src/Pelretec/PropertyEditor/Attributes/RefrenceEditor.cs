/*
 * Attribute carrying the Type of an editor form; without AttributeUsage it may be applied to any
 * target, at most once.
 */
namespace Pelretec.PropertyEditor.Attributes
{
    using Pelretec.FrameWork;
    using System;

    public class RefrenceEditor : Attribute
    {
        private Type m_typeOfEditorForm;

        public Type TypeOfEditorForm
        {
            get
            {
                return m_typeOfEditorForm;
            }
        }

        public RefrenceEditor(Type typeOfEditorForm )
        {
            m_typeOfEditorForm = typeOfEditorForm;
        }
    }
}
