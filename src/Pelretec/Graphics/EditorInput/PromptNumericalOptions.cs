/*
 * Base class holding the allow and default flags shared by the double and integer prompt options.
 * Each flag is a bool that starts false and is only stored, never checked, here.
 */
using System.Runtime;

namespace Pelretec.Graphics.EditorInput
{
    public class PromptNumericalOptions : PromptOptions
    {
        private bool m_bUseDefaultValue;
        private bool m_bAllowNegative;
        private bool m_bAllowZero;
        private bool m_bAllowNone;
        private bool m_bAllowArbitraryInput;

        /// <summary>
        /// The constructors are protected internal, so only derived classes or code in the same
        /// assembly can create it, even though the class is not abstract.
        /// </summary>
        protected internal PromptNumericalOptions(string message) : base(message) { }

        protected internal PromptNumericalOptions(string messageAndKeywords,
        string globalKeywords) : base(messageAndKeywords, globalKeywords) { }

        public bool AllowArbitraryInput
        {
            get { return this.m_bAllowArbitraryInput; }
            set { this.m_bAllowArbitraryInput = value; }
        }
        public bool AllowNone
        {
            get { return this.m_bAllowNone; }
            set { this.m_bAllowNone = value; }
        }
        public bool AllowZero
        {
            get { return this.m_bAllowZero; }
            set { this.m_bAllowZero = value; }
        }
        public bool UseDefaultValue
        {
            get { return this.m_bUseDefaultValue; }
            set { this.m_bUseDefaultValue = value; }
        }
        /// <summary>
        /// Only the numeric options have this flag; the angle options do not.
        /// </summary>
        public bool AllowNegative
        {
            get { return this.m_bAllowNegative; }
            set { this.m_bAllowNegative = value; }
        }
    }
}
