/*
 * Adds a double default value to the numeric prompt flags kept by PromptNumericalOptions; the
 * constructors only forward their strings to that base.
 */
using System.Runtime;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.EditorInput
{
    public sealed class PromptDoubleOptions : PromptNumericalOptions
    {
        private double m_dDefaultValue;

        public PromptDoubleOptions(string message) : base(message)
        {
        }

        public PromptDoubleOptions(string messageAndKeywords,
        string globalKeywords) : base(messageAndKeywords, globalKeywords)
        {
        }

        /// <summary>
        /// Starts at 0.0; the base UseDefaultValue flag is separate and must be set on its own.
        /// </summary>
        public double DefaultValue
        {
            get { return this.m_dDefaultValue; }
            set { this.m_dDefaultValue = value; }
        }
    }
}
