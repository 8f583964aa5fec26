/*
 * Wraps an AutoCAD MText entity behind the IMText interface and adds corner arithmetic on top of
 * AutoCAD's text properties. Location is the point the text is anchored at, as chosen by
 * Attachment. LocationToActualBottomLeftPoint turns the attachment, ActualWidth and ActualHeight
 * into an offset along XDirection and YDirection, and the top-left and middle-center offsets are
 * built from it. The Actual…Point properties add that offset to Location on read and subtract it
 * on write, so writing one moves the whole text until that corner lands on the given point. Other
 * properties forward to the wrapped MText, converting points and vectors through TranslatorForAcad
 * and enums by numeric value.
 */
using System;
using System.Collections.Generic;

using Pelretec.Graphics.Interface;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricTranslator;
using Pelretec.Graphics.Interface.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.GraphicsInterface;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    public class ArxMText : ArxEntity, IMText
    {
        public ArxMText()
            : base(new MText())
        {
        }
        public ArxMText(MText acadMText)
            : base(acadMText)
        {
        }

        #region The others of unimplement virtual functions that inheriting from Entity/DBObject
        public override object Clone()
        {
            // Wraps the copy from CloneAcadObject; a copy that is not an MText becomes null
            // through the as cast.
            return new ArxMText(CloneAcadObject() as MText);
        }
        #endregion

        #region Public attributes
        /// <summary>
        /// The setter keeps Attachment, size and directions and shifts only Location, by the offset
        /// computed from the current extents.
        /// </summary>
        public GePoint3d ActualTopLeftPoint
        {
            get
            {
                return Location + LocationToActualTopLeftPoint;
            }
            set
            {
                Location = value - LocationToActualTopLeftPoint;
            }
        }
        public GePoint3d ActualBottomLeftPoint
        {
            get
            {
                return Location + LocationToActualBottomLeftPoint;
            }
            set
            {
                Location = value - LocationToActualBottomLeftPoint;
            }
        }
        public GePoint3d ActualMiddleCenterPoint
        {
            get
            {
                return Location + LocationToActualMiddleCenterPoint;
            }
            set
            {
                Location = value - LocationToActualMiddleCenterPoint;
            }
        }

        public GeVector3d LocationToActualTopLeftPoint
        {
            get
            {
                // Climbs from the bottom-left by the full height along YDirection.
                return LocationToActualBottomLeftPoint + YDirection * ActualHeight;
            }
        }
        /// <summary>
        /// Offset from Location to the bottom-left corner of the laid-out text. Example:
        /// MiddleCenter, ActualWidth 10, ActualHeight 4, XDirection (1,0,0), YDirection (0,1,0)
        /// gives (-5,-2,0); Location (20,10,0) then puts bottom-left at (15,8,0), top-left at
        /// (15,12,0) and middle-center back at (20,10,0).
        /// </summary>
        public GeVector3d LocationToActualBottomLeftPoint
        {
            get
            {
                // Horizontally, Left needs no X term, Center half the width and Right the full
                // width; vertically, Top needs the full height, Middle half and Bottom none, all
                // negative because they step back toward the bottom-left.
                switch (Attachment)
                {
                    case Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint.TopLeft:
                        return YDirection * (-ActualHeight);
                    case Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint.MiddleLeft:
                        return YDirection * (-ActualHeight / 2);
                    case Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint.BottomLeft:
                        // Location already sits at the bottom-left, so no shift applies.
                        return GeVector3d.OrignAxis;
                    case Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint.TopCenter:
                        return XDirection * (-ActualWidth / 2) + YDirection * (-ActualHeight);
                    case Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint.MiddleCenter:
                        return XDirection * (-ActualWidth / 2) + YDirection * (-ActualHeight / 2);
                    case Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint.BottomCenter:
                        return XDirection * (-ActualWidth / 2);
                    case Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint.TopRight:
                        return XDirection * (-ActualWidth) + YDirection * (-ActualHeight);
                    case Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint.MiddleRight:
                        return XDirection * (-ActualWidth) + YDirection * (-ActualHeight / 2);
                    case Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint.BottomRight:
                        return XDirection * (-ActualWidth);
                    // Any attachment value outside these nine, such as one cast from an AutoCAD
                    // value with no counterpart, throws InvalidOperationException, as does every
                    // corner property built on this one.
                    default:
                        throw new InvalidOperationException("Error attachment mode for MText");
                }
            }
        }
        public GeVector3d LocationToActualMiddleCenterPoint
        {
            get
            {
                // Half the width along XDirection and half the height along YDirection from the
                // bottom-left; for a MiddleCenter attachment this cancels the bottom-left offset
                // exactly.
                return LocationToActualBottomLeftPoint + XDirection * (ActualWidth / 2) + YDirection * (ActualHeight / 2);
            }
        }

        /// <summary>
        /// ActualHeight and ActualWidth are read-only sizes taken from AutoCAD; every corner offset
        /// scales with them.
        /// </summary>
        public double ActualHeight
        {
            get
            {
                return WrappedMText.ActualHeight;
            }
        }
        public double ActualWidth
        {
            get
            {
                return WrappedMText.ActualWidth;
            }
        }
        public double LineSpacingFactor
        {
            get
            {
                return WrappedMText.LineSpacingFactor;
            }
            set
            {
                WrappedMText.LineSpacingFactor = value;
            }
        }
        public double TextHeight
        {
            get
            {
                return WrappedMText.TextHeight;
            }
            set
            {
                WrappedMText.TextHeight = value;
            }
        }
        /// <summary>
        /// The width assigned to the text, distinct from ActualWidth, which the corner arithmetic
        /// uses.
        /// </summary>
        public double Width
        {
            get
            {
                return WrappedMText.Width;
            }
            set
            {
                WrappedMText.Width = value;
            }
        }
        public double Rotation
        {
            get
            {
                return WrappedMText.Rotation;
            }
            set
            {
                WrappedMText.Rotation = value;
            }
        }
        public string Contents
        {
            get
            {
                return WrappedMText.Contents;
            }
            set
            {
                WrappedMText.Contents = value;
            }
        }
        public GePoint3d Location
        {
            get
            {
                return TranslatorForAcad.ToPoint3d(WrappedMText.Location);
            }
            set
            {
                WrappedMText.Location = TranslatorForAcad.ToPoint3d(value);
            }
        }
        public GeVector3d XDirection
        {
            get
            {
                return TranslatorForAcad.ToVector3d(WrappedMText.Direction);
            }
            set
            {
                WrappedMText.Direction = TranslatorForAcad.ToVector3d(value);
            }
        }
        /// <summary>
        /// Computed on each read as Normal.Crossed(XDirection) and never stored, so it has no
        /// setter; change XDirection or Normal instead.
        /// </summary>
        public GeVector3d YDirection
        {
            get
            {
                return Normal.Crossed(XDirection);
            }
        }
        public GeVector3d Normal
        {
            get
            {
                return TranslatorForAcad.ToVector3d(WrappedMText.Normal);
            }
            set
            {
                WrappedMText.Normal = TranslatorForAcad.ToVector3d(value);
            }
        }
        /// <summary>
        /// FlowDirection, LineSpacingStyle and Attachment cast between the program's and AutoCAD's
        /// enums by numeric value, so matching members must keep matching numbers.
        /// </summary>
        public Pelretec.Graphics.Interface.DatabaseServices.FlowDirection FlowDirection
        {
            get
            {
                return (Pelretec.Graphics.Interface.DatabaseServices.FlowDirection)WrappedMText.FlowDirection;
            }
            set
            {
                WrappedMText.FlowDirection = (Autodesk.AutoCAD.DatabaseServices.FlowDirection)value;
            }
        }

        public Pelretec.Graphics.Interface.DatabaseServices.LineSpacingStyle LineSpacingStyle
        {
            get
            {
                return (Pelretec.Graphics.Interface.DatabaseServices.LineSpacingStyle)WrappedMText.LineSpacingStyle;
            }
            set
            {
                WrappedMText.LineSpacingStyle = (Autodesk.AutoCAD.DatabaseServices.LineSpacingStyle)value;
            }
        }

        /// <summary>
        /// Writing Attachment leaves Location untouched here, so the anchor stays put and the
        /// computed corner points change with the new attachment.
        /// </summary>
        public Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint Attachment
        {
            get
            {
                return (Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint)WrappedMText.Attachment;
            }
            set
            {
                WrappedMText.Attachment = (Autodesk.AutoCAD.DatabaseServices.AttachmentPoint)value;
            }
        }
        /// <summary>
        /// Write-only; forwards to MText.SetAttachmentMovingLocation, which changes the attachment
        /// while moving Location so the text keeps its place, unlike the Attachment setter.
        /// </summary>
        public Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint AttachmentMovingLocation
        {
            set
            {
                WrappedMText.SetAttachmentMovingLocation((Autodesk.AutoCAD.DatabaseServices.AttachmentPoint)value);
            }
        }
        /// <summary>
        /// Hides a base member with new; the id converts implicitly to and from MText.TextStyleId.
        /// </summary>
        public new ArxObjectId TextStyle
        {
            get
            {
                return WrappedMText.TextStyleId;
            }
            set
            {
                WrappedMText.TextStyleId = value;
            }
        }
        IObjectId IMText.TextStyle
        {
            get
            {
                return TextStyle;
            }
            set
            {
                // A null value becomes ArxObjectId.Null; a value that is not an ArxObjectId throws on the cast.
                TextStyle = ArxObjectId.Convert(value);
            }
        }
        public IList<GePoint3d> BoundingPoints
        {
            get
            {
                // Each read asks AutoCAD for the current bounding points and converts the
                // collection through TranslatorForAcad.
                return TranslatorForAcad.ToPoint3dCollection(WrappedMText.GetBoundingPoints());
            }
        }
        #endregion

        #region Private
        /// <summary>
        /// Protected internal, so subclasses and this assembly can reach the raw MText; the as cast
        /// yields null when the wrapped object is not an MText, and every member above then throws
        /// NullReferenceException.
        /// </summary>
        protected internal MText WrappedMText
        {
            get
            { return WrappedRXObject as MText; }
        }
        #endregion
    }

}
