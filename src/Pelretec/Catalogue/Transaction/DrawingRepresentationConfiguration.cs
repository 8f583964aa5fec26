using System;
using System.Collections.Generic;

namespace Pelretec.Catalogue.Transaction
{
    /// <summary>
    /// The DrawingRepresentationConfiguration is a list of DrawingRepresentations, each of which consists of a string keyword, and the various 
    /// DBlock output parameters
    /// </summary>
    public class DrawingRepresentationConfiguration
    {
        /// <summary>
        /// Gets the DrawindRepresentation item based on the information passed in the DrawingRepresentation
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public DrawingRepresentation FindItemMatch(DrawingRepresentation dr)
        {
            int intFound;
            // Keyword and Description are not compared; only the five output settings decide a
            // match.
            DrawingRepresentationPredicate aMatcher = new DrawingRepresentationPredicate(dr);
            intFound = this.DrawingRepresentationList.FindIndex(
                aMatcher.IsMatched);
            // FindIndex returns -1 when nothing matches, which becomes null here.
            if (intFound < 0)
            {
                return null;
            }
            // With several matching entries, the first one in list order is returned.
            return this.DrawingRepresentationList[intFound];
        }

        private class DrawingRepresentationPredicate
        {
            private DrawingRepresentation Object;

            public DrawingRepresentationPredicate(DrawingRepresentation theObject)
            {
                this.Object = theObject;
            }
            public bool IsMatched(DrawingRepresentation theSubject)
            {
                // Both drawing levels must match exactly; an overlap in range does not count.
                if (theSubject.LowerDrawingLevel != this.Object.LowerDrawingLevel)
                {
                    return false;
                }
                if (theSubject.UpperDrawingLevel != this.Object.UpperDrawingLevel)
                {
                    return false;
                }
                if (theSubject.Obstruction != this.Object.Obstruction)
                {
                    return false;
                }
                if (theSubject.TubeFlag != this.Object.TubeFlag)
                {
                    return false;
                }
                if (theSubject.CentreLineFlag != this.Object.CentreLineFlag)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Gets the list of DrawingRepresentations. 
        /// </summary>
        public List<DrawingRepresentation> DrawingRepresentationList
        {
            // The live list is returned; its order sets which of several equal settings
            // FindItemMatch picks.
            get { return this.m_DrawingRepresentationList; }
        }
        public List<DrawingRepresentation> m_DrawingRepresentationList = new List<DrawingRepresentation>();
    }
}
