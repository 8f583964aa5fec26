/*
 * Static helpers that move a primitive's drawing representation between a geometry model element,
 * a DrawingRepresentation and a row of the geometry set grid. They also map primitive classes to
 * PrimitiveType and back, and wrap simple node-tree and enum conversions. The two
 * GetRepresentationRule and two SetRepresentationRule overloads read and write the same fields:
 * the lower and upper levels, the obstruction, and the tube and centre-line flags. Data can
 * therefore pass from element to rule to row and back. Errors inside those four methods are
 * reported to ErrorManager rather than thrown.
 */
namespace Pelretec.Catalogue.Transaction
{

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    using Pelretec.Graphics.GeometricModel;
    using Pelretec.FrameWork;

    using Pelretec.Catalogue.CatalogueDomain.GM;
    using Pelretec.Catalogue.Transaction;

    public static class Util
    {
        /// <summary>
        /// The columns of the geometry set grid (Form_GeometrySetDefinition), in their order.
        /// </summary>
        public enum CEGMSEDGVColumnIndexs
        {
            Type = 0,
            Name = 1,
            Representation = 2,
            LowerLevel = 3,
            UpperLevel = 4,
            Obstruction = 5
        }


        /// <summary>
        /// The tests run in the order written and the first match wins, so a class deriving from an
        /// earlier-tested one would get that earlier value; null or any unlisted class gives
        /// Undefined.
        /// </summary>
        public static PrimitiveType GetPrimitiveType(GTPrimitive prim)
        {
            if (prim is GTBox) return PrimitiveType.Box;
            if (prim is GTCircularTorus) return PrimitiveType.CircularTorus;
            if (prim is GTCone) return PrimitiveType.Cone;
            if (prim is GTDisc) return PrimitiveType.Disc;
            if (prim is GTDish) return PrimitiveType.Dish;
            if (prim is GTExtrusion) return PrimitiveType.Extrusion;
            if (prim is GTBoxing) return PrimitiveType.ImpliedBoxing;
            if (prim is GTLCylinder) return PrimitiveType.LCylinder;
            if (prim is GTPyramid) return PrimitiveType.Pyramid;
            if (prim is GTRectangularTorus) return PrimitiveType.RectangularTorus;
            if (prim is GTRevolution) return PrimitiveType.Revolution;
            if (prim is GTSCylinder) return PrimitiveType.SCylinder;
            if (prim is GTSlopeEndCylinder) return PrimitiveType.SlopeEndCylinder;
            if (prim is GTSnout) return PrimitiveType.Snout;
            if (prim is GTSphere) return PrimitiveType.Sphere;
            if (prim is GTTube) return PrimitiveType.Tubing;
            if (prim is GTLine) return PrimitiveType.Line;
            return PrimitiveType.Undefined;
        }

        /// <summary>
        /// This is the inverse of GetPrimitiveType for the listed types and returns a fresh default
        /// instance; Undefined or any other value returns null, so callers must check the result.
        /// </summary>
        public static GTPrimitive NewPrimitive(PrimitiveType priType)
        {
            switch (priType)
            {
                case PrimitiveType.Box:
                    return new GTBox();
                case PrimitiveType.CircularTorus:
                    return new GTCircularTorus();
                case PrimitiveType.Cone:
                    return new GTCone();
                case PrimitiveType.LCylinder:
                    return new GTLCylinder();
                case PrimitiveType.SCylinder:
                    return new GTSCylinder();
                case PrimitiveType.Disc:
                    return new GTDisc();
                case PrimitiveType.Dish:
                    return new GTDish();
                case PrimitiveType.Extrusion:
                    return new GTExtrusion();
                case PrimitiveType.ImpliedBoxing:
                    return new GTBoxing();
                case PrimitiveType.Pyramid:
                    return new GTPyramid();
                case PrimitiveType.RectangularTorus:
                    return new GTRectangularTorus();
                case PrimitiveType.Revolution:
                    return new GTRevolution();
                case PrimitiveType.SlopeEndCylinder:
                    return new GTSlopeEndCylinder();
                case PrimitiveType.Snout:
                    return new GTSnout();
                case PrimitiveType.Sphere:
                    return new GTSphere();
                case PrimitiveType.Tubing:
                    return new GTTube();
                case PrimitiveType.Line:
                    return new GTLine();
                default:
                    return null;
            }
        }

        public static DrawingRepresentation GetRepresentationRule(GTPrimitive elmt)
        {

            // The rule is built before the try so that the caller still gets one if an access
            // below throws: fields set before the failure keep their values and the rest keep what
            // the constructor gave.
            DrawingRepresentation repRule = new DrawingRepresentation();

            try
            {
                // Level holds the lower drawing level at index 0 and the upper at index 1; a
                // missing entry takes the default bound 0 or 10.
                repRule.LowerDrawingLevel = elmt.Level.Count >= 1 ? (int)elmt.Level[0] : 0;
                repRule.UpperDrawingLevel = elmt.Level.Count >= 2 ? (int)elmt.Level[1] : 10;
                // The element keeps the obstruction as a number and it is cast to the enum here;
                // SetRepresentationRule(GTPrimitive, ...) casts it back to int.
                repRule.Obstruction = (Obstruction)elmt.Obstruction;
                repRule.TubeFlag = elmt.Tuflag;
                repRule.CentreLineFlag = elmt.Clflag;
            }

            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }

            return repRule;
        }

        /// <summary>
        /// Reads a rule back from a grid row laid out as CEGMSEDGVColumnIndexs; an empty cell takes
        /// the same defaults as the element overload (levels 0 and 10, flags false), or eHard for
        /// the obstruction.
        /// </summary>
        public static DrawingRepresentation GetRepresentationRule(DataGridViewRow row)
        {
            DrawingRepresentation repRule = new DrawingRepresentation();
            try
            {
                DataGridViewCellCollection cells = row.Cells;
                // The levels and the obstruction are read from an int or enum, or from the text
                // Mono's grid keeps for a typed level or a chosen item; the flags must hold a bool.
                // Any other value throws and is reported below.
                if (cells[(int)CEGMSEDGVColumnIndexs.LowerLevel].Value != null)
                    repRule.LowerDrawingLevel = Convert.ToInt32(cells[(int)CEGMSEDGVColumnIndexs.LowerLevel].Value);
                else
                    repRule.LowerDrawingLevel = 0;

                if (cells[(int)CEGMSEDGVColumnIndexs.UpperLevel].Value != null)
                    repRule.UpperDrawingLevel = Convert.ToInt32(cells[(int)CEGMSEDGVColumnIndexs.UpperLevel].Value);
                else
                    repRule.UpperDrawingLevel = 10;

                // Enum.Parse on the text accepts the member name, so an enum value written by
                // SetRepresentationRule round-trips, e.g. Obstruction.eHard gives "eHard" and
                // parses back to eHard; a numeric string also parses.
                if (cells[(int)CEGMSEDGVColumnIndexs.Obstruction].Value != null)
                    repRule.Obstruction = (Obstruction)Enum.Parse(typeof(Obstruction), cells[(int)CEGMSEDGVColumnIndexs.Obstruction].Value.ToString());
                else
                    repRule.Obstruction = Obstruction.eHard;

                // Column 6 holds the tube flag and column 7 the centre-line flag, both past the
                // named columns of CEGMSEDGVColumnIndexs.
                if (cells[6].Value != null)
                    repRule.TubeFlag = (bool)cells[6].Value;
                else
                    repRule.TubeFlag = false;

                if (cells[7].Value != null)
                    repRule.CentreLineFlag = (bool)cells[7].Value;
                else
                    repRule.CentreLineFlag = false;
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
            return repRule;

        }

        /// <summary>
        /// Writes the same five cells that GetRepresentationRule(DataGridViewRow) reads and stores
        /// the obstruction as the enum value itself; a failure, such as a row with fewer than eight
        /// cells, is reported and leaves the remaining cells unchanged.
        /// </summary>
        public static void SetRepresentationRule(ref DataGridViewRow row, DrawingRepresentation repRule)
        {
            try
            {
                DataGridViewCellCollection cells = row.Cells;
                cells[(int)CEGMSEDGVColumnIndexs.LowerLevel].Value = repRule.LowerDrawingLevel;
                cells[(int)CEGMSEDGVColumnIndexs.UpperLevel].Value = repRule.UpperDrawingLevel;
                cells[(int)CEGMSEDGVColumnIndexs.Obstruction].Value = repRule.Obstruction;
                cells[6].Value = repRule.TubeFlag;
                cells[7].Value = repRule.CentreLineFlag;
            }

            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        public static void SetRepresentationRule(GTPrimitive elmt, DrawingRepresentation repRule)
        {
            try
            {
                // Clearing first leaves Level with two entries, lower then upper, which is the
                // index order GetRepresentationRule(GTPrimitive) reads.
                elmt.Level.Clear();
                elmt.Level.Add(repRule.LowerDrawingLevel);
                elmt.Level.Add(repRule.UpperDrawingLevel);
                elmt.Obstruction = (int)(repRule.Obstruction);
                elmt.Tuflag = repRule.TubeFlag;
                elmt.Clflag = repRule.CentreLineFlag;
            }

            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

       

        public static void AddChild(NodeObject father, NodeObject child)
        {
            father.AddSub(child);
        }

        public static void RemoveChild(NodeObject father, NodeObject child)
        {
            father.Remove(child);
        }

        /// <summary>
        /// Removes each listed child from father in list order through RemoveChild; an empty list
        /// does nothing.
        /// </summary>
        public static void RemoveChildren(NodeObject father, IList<NodeObject> children)
        {
            foreach (NodeObject o in children)
            {
                RemoveChild(father, o);
            }
        }

        /// <summary>
        /// Scans only the direct sub-objects with == and stops at the first match, so grandchildren
        /// are not searched.
        /// </summary>
        public static bool IsChild(NodeObject father, NodeObject child)
        {
            foreach (NodeObject o in father.SubObjects) 
                if (o == child) return true;
            return false;
        }

        /// <summary>
        /// Looks for a row whose Tag is elmt, compared as object references; the loop stops before
        /// the last row, so that row is never checked, and with 0 or 1 rows the result is always
        /// false.
        /// </summary>
        public static bool IsExist(DataGridViewRowCollection allRows, object elmt)
        {
            int maxIndex = allRows.Count - 1;

            for (int i = 0; i < maxIndex; i++)
            {
                if (elmt == allRows[i].Tag) return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the type converter of the value's runtime type; for a plain enum this gives the
        /// member name, e.g. Obstruction.eHard becomes "eHard".
        /// </summary>
        public static string EnumToString(object aEnumValue)
        {
            return TypeDescriptor.GetConverter(aEnumValue).ConvertTo(aEnumValue, typeof(string)) as string;
        }

        /// <summary>
        /// This is the inverse of EnumToString: the converter for aEnumType parses the text, the
        /// caller must cast the boxed result, and text that names no member throws.
        /// </summary>
        public static object StringToEnum(Type aEnumType, string aEnumString)
        {
            return TypeDescriptor.GetConverter(aEnumType).ConvertFrom(aEnumString);
        }


        /// <summary>
        /// Prefers the node's Name and falls back to its Id when Name is empty, e.g. a node with
        /// Name "" and Id 42 gives "42"; a null node gives null.
        /// </summary>
        public static string GetNodeObjectName(NodeObject elmt)
        {
            if (elmt == null)
                return null;
            string name;
            if (elmt.Name.Length > 0)
                name = elmt.Name;
            else
                name = elmt.Id.ToString();
            return name;
        }

        /// <summary>
        /// Both sides are typed object, so == is reference identity: equal boxed numbers, or equal
        /// strings held in different instances, do not count as found.
        /// </summary>
        public static bool DoesCollectionHaveItem(System.Collections.IEnumerable collection, object item)
        {
            foreach (object o in collection)
                if (o == item)
                    return true;
            return false;
        }

        /// <summary>
        /// Clones the source and clears the copy so that its children come only from the loop, then
        /// adds a separate clone of each direct child of the source; deeper levels are whatever
        /// each child's Clone carries.
        /// </summary>
        public static NodeObject CloneElementAndChildren(NodeObject srcElement)
        {
            NodeObject cpy = srcElement.Clone() as NodeObject;
            cpy.Clear();
            foreach (NodeObject o in srcElement.SubObjects)
            {
                cpy.AddSub(o.Clone() as NodeObject);
            }
            return cpy;
        }

      
    }


}
