/*
 * Holds the dimension annotations of the geometric model: a base dimension with text, text
 * position, plane normal and an attached line, plus aligned, arc, three-point angular, two-line
 * angular and diametric kinds that each add their own defining points. The classes mostly store
 * data; the behaviour they share is TransformBy. Each of the five subclasses overrides TransformBy
 * by first calling the base version, which moves the normal and the text position, and then
 * transforming each of its own points in place. Callers build a dimension from its points and
 * text, may set TextPos and Normal, and later move the whole annotation with one TransformBy call.
 */
using System;

using Pelretec.Graphics.GeometricProcessor;


namespace Pelretec.Graphics.GeometricModel
{
    /// <summary>
    /// Summary description for Dimension.
    /// </summary>
    public class GmDimension:GmPrimitive
    {

        /// <summary>
        /// Direction normal to the dimension plane; defaults to world Z.
        /// </summary>
        GeDirection3d m_Normal = GeDirection3d.DZ;
        /// <summary>
        /// Setting this to any point other than the origin makes the text follow later TransformBy
        /// calls; the setter itself does no checking.
        /// </summary>
        public GePoint3d TextPos
        {
            get
            {
                return m_ptTextPos;
            }
            set
            {
                m_ptTextPos = value;
            }
        }
        /// <summary>
        /// The origin doubles as the "not placed" marker that TransformBy tests against.
        /// </summary>
        GePoint3d m_ptTextPos = GePoint3d.Origin;
        /// <summary>
        /// No default is given, so the text stays null until a constructor that takes text, or this
        /// setter, assigns it.
        /// </summary>
        public String DimText
        {
            get
            {
                return m_strDimText;
            }
            set
            {
                m_strDimText= value;               
            }
        }
        /// <summary>
        /// The setter stores the value as given, and TransformBy later changes the stored normal in
        /// place.
        /// </summary>
        public GeDirection3d Normal
        {
            get
            {
                return m_Normal;
            }
            set
            {
                m_Normal = value;
            }
        }
        /// <summary>
        /// Line is stored and returned as given. TransformBy does not touch it, so it keeps its
        /// coordinates when the rest of the dimension is moved.
        /// </summary>
        public GmLine Line
        {
            get
            {
                return m_Line;
            }
            set
            {
                m_Line = value;
            }
        }

        /// <summary>
        /// Moves the common data of every dimension; each subclass calls this first and then moves
        /// its own defining points.
        /// </summary>
        public override void TransformBy(GeTransformation3d form)
        {
            // The normal is transformed in place through the field.
            m_Normal.Transform(form);
            // A text position equal to the origin is treated as not set and is left in place, so
            // text placed exactly at the origin is never moved.
            if (TextPos != GePoint3d.Origin)
            {
                // Transformed returns a point that is written back through the setter. The
                // subclasses' defining points are instead transformed in place on their fields.
                TextPos = TextPos.Transformed(form);
            }
        }

        /// <summary>
        /// Keeps the defaults: text position at the origin, normal along Z, no text and no line.
        /// </summary>
        public GmDimension()
		{
		}
        /// <summary>
        /// Stays null unless a caller sets Line, because no constructor in these classes assigns
        /// it.
        /// </summary>
        private GmLine m_Line;
        /// <summary>
        /// Written only through DimText, including by the subclass constructors, since this field
        /// is private to the base class.
        /// </summary>
        private String m_strDimText;
	}

    /// <summary>
    /// Aligned dimension measured between Start and End, with the dimension line passing through
    /// DimLine.
    /// </summary>
    public class GmAlignedDimension:GmDimension
    {
        /// <summary>
        /// Leaves the points and oblique angles at their default values; they can be set afterwards
        /// through the properties.
        /// </summary>
        public GmAlignedDimension()
        {
        }


        /// <summary>
        /// The oblique angles are stored as given; the text position and normal keep their
        /// defaults.
        /// </summary>
        public GmAlignedDimension(GePoint3d ptStart, GePoint3d ptEnd, GePoint3d ptDimLine, String strDimText, double dDimOblique, double dTextOblique)
        {
            // Text goes through the inherited property because the base field is private.
            DimText = strDimText;
            m_ptStart = ptStart;
            m_ptEnd   = ptEnd;
            m_ptDimLine = ptDimLine;
            m_dDimOblique = dDimOblique;
            m_dTextOblique = dTextOblique;
        }
        public GePoint3d Start
        {
            get
            {
                return m_ptStart;
            }
            set
            {
                m_ptStart = value;
            }
        }
   
        public GePoint3d End
        {
            get
            {
                return m_ptEnd ;
            }
            set
            { 
                m_ptEnd = value;
            }
        }
        public GePoint3d DimLine
        {
            get
            {
                return m_ptDimLine;
            }
            set
            {
                m_ptDimLine = value;
            }
        }

        /// <summary>
        /// Stored as given, with no check on range or unit. TransformBy does not change either
        /// oblique angle, so a rotation leaves both angles as they were.
        /// </summary>
        public double DimOblique
        {
            get
            {
                return m_dDimOblique;
            }

            set
            {
                m_dDimOblique = value;
            }
        }
        public double TextOblique
        {
            get
            {
                return m_dTextOblique;
            }
            set
            {
                m_dTextOblique = value;
            }
        }

        /// <summary>
        /// The defining points are moved through the fields rather than through the properties.
        /// </summary>
        public override void TransformBy(GeTransformation3d form)
        {
            // Moves the shared normal and text position. Each Transform call below uses only its
            // own point and form, so the order of the calls does not change the result.
            base.TransformBy(form);
            m_ptStart.Transform(form);
            m_ptEnd.Transform(form);
            m_ptDimLine.Transform(form);
        }

        private GePoint3d m_ptStart;
        private GePoint3d m_ptEnd;
        private GePoint3d m_ptDimLine;
        private double    m_dDimOblique;
        private double    m_dTextOblique;
    }
    /// <summary>
    /// Arc dimension defined by a center, two extension line points and a point on the dimension
    /// arc.
    /// </summary>
    public class GmArcDimension : GmDimension
    {
        public GmArcDimension()
        {
        }


        /// <summary>
        /// The points are stored as given. Nothing checks that XLine1 and XLine2 lie at the same
        /// distance from Center or that ptArc lies between them.
        /// </summary>
        public GmArcDimension(GePoint3d ptCenter, GePoint3d ptXLine1, GePoint3d ptXLine2, GePoint3d ptArc, String strText)
        {
            DimText = strText;
            m_ptCenter = ptCenter;
            m_ptXLine1 = ptXLine1;
            m_ptXLine2 = ptXLine2;
            m_ptArc = ptArc;
        }

        public GePoint3d Center
        {
            get
            {
                return m_ptCenter;
            }
            set
            {
                m_ptCenter = value;
            }
        }

        public GePoint3d XLine1
        {
            get
            {
                return m_ptXLine1;
            }
            set
            {
                m_ptXLine1 = value;
            }
        }

        public GePoint3d XLine2
        {
            get
            {
                return m_ptXLine2;
            }
            set
            {
                m_ptXLine2 = value;
            }
        }

        public GePoint3d ArcPos
        {
            get
            {
                return m_ptArc;
            }
            set
            {
                m_ptArc = value;
            }
        }

        public override void TransformBy(GeTransformation3d form)
        {
            // The base data moves first, then the center with the other three points, so all of
            // them share the same transformation.
            base.TransformBy(form);
            m_ptCenter.Transform(form);
            m_ptXLine1.Transform(form);
            m_ptXLine2.Transform(form);
            m_ptArc.Transform(form);
        }

        private GePoint3d m_ptCenter;
        private GePoint3d m_ptXLine1;
        private GePoint3d m_ptXLine2;
        private GePoint3d m_ptArc;
    }
    /// <summary>
    /// Angular dimension given by a vertex (Center), one point on each leg and a point on the
    /// dimension arc.
    /// </summary>
    public class Gm3PointAngularDimension:GmDimension
    {
        public Gm3PointAngularDimension()
        {
        }

        /// <summary>
        /// Takes the same five arguments, in the same order, as GmArcDimension. Here Center is the
        /// vertex of the angle, not the center of an existing arc.
        /// </summary>
        public Gm3PointAngularDimension(GePoint3d ptCenter, GePoint3d ptXLine1, GePoint3d ptXLine2, GePoint3d ptArc, String strText)
        {
            DimText = strText;
            m_ptCenter = ptCenter;
            m_ptXLine1 = ptXLine1;
            m_ptXLine2 = ptXLine2;
            m_ptArc = ptArc;
        }

        public GePoint3d Center
        {
            get
            {
                return m_ptCenter;
            }
            set
            {
                m_ptCenter = value;
            }
        }

        public GePoint3d XLine1
        {
            get
            {
                return m_ptXLine1;
            }
            set
            {
                m_ptXLine1 = value;
            }
        }

        public GePoint3d XLine2
        {
            get
            {
                return m_ptXLine2;
            }
            set
            {
                m_ptXLine2 = value;
            }
        }
        public GePoint3d ArcPos
        {
            get
            {
                return m_ptArc;
            }
            set
            {
                m_ptArc = value;
            }
        }

        public override void TransformBy(GeTransformation3d form)
        {
            // Moves the vertex together with both leg points and the arc point, so the measured
            // angle follows the transformation.
            base.TransformBy(form);
            m_ptCenter.Transform(form);
            m_ptXLine1.Transform(form);
            m_ptXLine2.Transform(form);
            m_ptArc.Transform(form);
        }

        private GePoint3d m_ptCenter;
        private GePoint3d m_ptXLine1;
        private GePoint3d m_ptXLine2;
        private GePoint3d m_ptArc;
    }
    /// <summary>
    /// Angular dimension between two lines, each given by its start and end point, with a point on
    /// the dimension arc.
    /// </summary>
    public class Gm2LineAngularDimension:GmDimension
    {
        public Gm2LineAngularDimension()
        {
        }

        /// <summary>
        /// The arguments are the start and end of the first line, then the start and end of the
        /// second, then the arc point. Nothing checks that the lines are not parallel or that they
        /// intersect.
        /// </summary>
        public Gm2LineAngularDimension(GePoint3d ptXline1Start, GePoint3d ptXLine1End, GePoint3d ptXline2Start, GePoint3d ptXLine2End, GePoint3d ptArc, String strText)
        {
            DimText = strText;
            m_ptXLine1Start = ptXline1Start;
            m_ptXLine1End = ptXLine1End;
            m_ptXLine2Start = ptXline2Start;
            m_ptXLine2End = ptXLine2End;
            m_ptArc = ptArc;
        }

        public GePoint3d ArcPos
        {
            get
            {
                return m_ptArc;
            }
            set
            {
                m_ptArc = value;
            }
        }


        public GePoint3d XLine1Start
        {
            get
            {
                return m_ptXLine1Start;
            }
            set
            {
                m_ptXLine1Start = value;
            }
        }

        public GePoint3d XLine1End
        {
            get
            {
                return m_ptXLine1End;
            }
            set
            {
                m_ptXLine1End = value;
            }
        }

        public GePoint3d XLine2Start
        {
            get
            {
                return m_ptXLine2Start;
            }
            set
            {
                m_ptXLine2Start = value;
            }
        }

        public GePoint3d XLine2End
        {
            get
            {
                return m_ptXLine2End;
            }
            set
            {
                m_ptXLine2End = value;
            }
        }

        public override void TransformBy(GeTransformation3d form)
        {
            // Moves both starts and then both ends. This differs from the field order, but each
            // point is transformed on its own, so the result is the same.
            base.TransformBy(form);
            m_ptXLine1Start.Transform(form);
            m_ptXLine2Start.Transform(form);
            m_ptXLine1End.Transform(form);
            m_ptXLine2End.Transform(form);
            m_ptArc.Transform(form);
        }

        private GePoint3d m_ptXLine1Start;
        private GePoint3d m_ptXLine1End;
        private GePoint3d m_ptXLine2Start;
        private GePoint3d m_ptXLine2End;
        private GePoint3d m_ptArc;
    }
    /// <summary>
    /// Diametric dimension across the two chord points, with a leader of LeaderLength.
    /// </summary>
    public class GmDiametricDimension:GmDimension
    {
        public GmDiametricDimension()
        {
        }

        /// <summary>
        /// dLength becomes LeaderLength. The two chord points are stored as given, with no check
        /// that they differ.
        /// </summary>
        public GmDiametricDimension(GePoint3d ptChord, GePoint3d ptFarChord, double dLength, String strDimText)
        {
            DimText = strDimText;
            m_ptChord = ptChord;
            m_ptFarChord = ptFarChord;
            m_dLeaderLength = dLength;
        }

        public GePoint3d ChordPoint
        {
            get
            {
                return m_ptChord;
            }
            set
            {
                m_ptChord = value;
            }
        }

        public GePoint3d FarChordPoint
        {
            get
            {
                return m_ptFarChord;
            }
            set
            {
                m_ptFarChord = value;
            }
        }

        /// <summary>
        /// A plain length value with no range check; as noted on TransformBy, it is not rescaled.
        /// </summary>
        public double LeaderLength
        {
            get
            {
                return m_dLeaderLength;
            }
            set
            {
                m_dLeaderLength = value;
            }
        }

        /// <summary>
        /// LeaderLength is left unchanged by the transformation, so a scaling transformation does
        /// not scale the leader.
        /// </summary>
        public override void TransformBy(GeTransformation3d form)
        {
            // Only the two chord points and the base data move here.
            base.TransformBy(form);
            m_ptChord.Transform(form);      
            m_ptFarChord.Transform(form);
        }

        private GePoint3d m_ptChord;
        private GePoint3d m_ptFarChord;
        private double    m_dLeaderLength;
    }

}
