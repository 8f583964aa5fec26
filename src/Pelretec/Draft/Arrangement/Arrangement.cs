/*
 * Decides where drawing elements may sit on a draft by asking each one for its occupied outline.
 * Arrange calls the subclass's GetBorder; a non-null outline is handed to the Arrangementor as
 * persistent and the call returns false, while a null outline means the subclass positions itself
 * through ArrangeLocation and the call returns true. ArrangementText builds that outline as a
 * rectangle turned to the text direction, sized from the measured string and centred from the
 * text's attachment point. The static Show helpers carry the DEBUG condition, so calls to them are
 * dropped from builds without that symbol.
 */
namespace Pelretec.Draft.Arrangement
{
    using System;
    using System.Diagnostics;
    using Pelretec.Graphics.GeometricModel;
    using Pelretec.Graphics.GeometricProcessor;
    using AttachmentType = Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint;
    using Pelretec.Draft.DraftCommon;
    using System.Collections.Generic;





/// <summary>
/// Abstract arrangement which presenting an abstract element.
/// </summary>
public abstract class Arrangement
{
    #region Constructors


    /// <summary>
    /// A null entity is rejected here, so every subclass constructor that passes its argument to
    /// this base gets the same ArgumentNullException; the entity itself is not kept by this class.
    /// </summary>
    public Arrangement(GmEntity entity)
    {
        if (entity == null)
        {
            throw new ArgumentNullException("entity");
        }

        return;
    }

    #endregion

    #region Methods public bool Arrange(Arrangementor arrangementor)

    /// <summary>
    /// Arrange the element with arrangementor.
    /// </summary>
    /// <param name="arrangementor"></param>
    /// <returns></returns>
    public bool Arrange(Arrangementor arrangementor)
    {
        if (arrangementor == null)
        {
            throw new ArgumentNullException("arrangementor");
        }

        // The result is true only on the ArrangeLocation path; a registered border gives false.
        bool bRes = false;

        // A null border is the subclass's signal that it has no fixed outline and must be placed
        // instead.
        GePoint3d[]border = GetBorder(arrangementor);

        if (border != null)
        {
            // The border is stored in the arrangementor as occupied space, and nothing is moved on
            // this path.
            arrangementor.AddPersistent(border);
        }
        else
        {
            ArrangeLocation(arrangementor);
            bRes = true;
        }

        return bRes;
    }

    #endregion

    /// <summary>
    /// Implementations return the corner points of the occupied area, or null to have Arrange call
    /// ArrangeLocation; DebugShowBorder passes a null arrangementor, so an override must cope with
    /// that.
    /// </summary>
    protected abstract GePoint3d[] GetBorder(Arrangementor arrangementor);

    /// <summary>
    /// Only reached when GetBorder returned null for the same arrangementor.
    /// </summary>
    protected abstract void ArrangeLocation(Arrangementor arrangementor);

    #region Methods public Conditional("DEBUG") void DebugShowBorder()

    /// <summary>
    /// Show the current border which occupary the draft space.
    /// </summary>
    [Conditional("DEBUG")]
    public void DebugShowBorder()
    {
        // Null is passed because no arrangementor exists here; ArrangementText.GetBorder never
        // reads its argument, so this call works for it.
        GePoint3d[] points = GetBorder(null);
    }
    #endregion

    #region Methods public Conditional("DEBUG") static void ShowPoint(GePoint3d point)

    /// <summary>
    /// Show a point.
    /// </summary>
    /// <param name="point"></param>
    [Conditional("DEBUG")]
    public static void ShowPoint(GePoint3d point)
    {
    }

    #endregion

    #region Methods  public Conditional("DEBUG") static void ShowPoints(GePoint3d[] points)

    /// <summary>
    /// Show  points.
    /// </summary>
    /// <param name="points"></param>
    [Conditional("DEBUG")]
    public static void ShowPoints(GePoint3d[] points)
    {
        if (points != null)
        {
            Gm3dPolyline polyline = new Gm3dPolyline();
            polyline.PointList.AddRange(points);
            polyline.IsClosed = true;
        }
    }

    #endregion

    #region Methods public Conditional("DEBUG") void ShowRect(GePoint3d ptCenter,double dWidth,double dHeight)

    /// <summary>
    /// Calls to this method compile only when DEBUG is defined, so the argument expressions are not
    /// evaluated in other builds.
    /// </summary>
    [Conditional("DEBUG")]
    public static void ShowRect(GePoint3d ptCenter, double dWidth, double dHeight)
    {
        // Corners run from the lower-left (-w/2, -h/2) through upper-left and upper-right to
        // lower-right, with Z set to 0; the same order is used for the text border below.
        GePoint3d[] rectPoints = new GePoint3d[4];
        rectPoints[0] = new GePoint3d(ptCenter.X - dWidth / 2, ptCenter.Y - dHeight / 2, 0);
        rectPoints[1] = new GePoint3d(ptCenter.X - dWidth / 2, ptCenter.Y + dHeight / 2, 0);
        rectPoints[2] = new GePoint3d(ptCenter.X + dWidth / 2, ptCenter.Y + dHeight / 2, 0);
        rectPoints[3] = new GePoint3d(ptCenter.X + dWidth / 2, ptCenter.Y - dHeight / 2, 0);
    }

    #endregion

    #region Methods public Conditional("DEBUG") static void Show(GmEntity entity)

    [Conditional("DEBUG")]
    public static void Show(GmEntity entity)
    {
    }

    #endregion
}
#region public class ArrangementText : Arrangement

/// <summary>
/// Text element whose GetBorder always returns four points, so Arrange on it always registers a
/// border, returns false and never reaches ArrangeLocation.
/// </summary>
public class ArrangementText : Arrangement
{
    private GmText m_gmText;
    #region public ArrangementText(GmText text)

    /// <summary>
    /// The base constructor rejects a null text, so m_gmText is non-null for every method below.
    /// </summary>
    public ArrangementText(GmText text)
        : base(text)
    {
        m_gmText = text;
    }

    #endregion

    #region protected override GePoint3d[] GetBorder(Arrangementor arrangementor)

    protected override GePoint3d[] GetBorder(Arrangementor arrangementor)
    {
        GePoint3d[] border = new GePoint3d[4];

        double width;
        double height;
        GetSize(out width, out height);

        // Half sizes, because the rectangle is built outward from its centre in both directions.
        double w = width / 2;
        double h = height / 2;

        GePoint3d center = m_gmText.Location;
        GeDirection3d textX = m_gmText.Direction;
        // The text's up axis is its writing direction turned a quarter turn about Z, so the box
        // follows rotated text.
        GeDirection3d textY = textX.Rotated(GeAxis3d.OZ, Math.PI / 2);

        // Moves the anchor point to the box centre; for BottomLeft with width 10 and height 4 the
        // centre is 5 along X and 2 along Y from the anchor. Any other attachment type is treated
        // as already centred.
        switch (m_gmText.AttachmentType)
        {
            case AttachmentType.BottomCenter:
                {
                    center = center + textY * h;
                    break;
                }
            case AttachmentType.BottomLeft:
                {
                    center = center + textX * w + textY * h;
                    break;
                }
            case AttachmentType.BottomRight:
                {
                    center = center - textX * w + textY * h;
                    break;
                }
            case AttachmentType.MiddleLeft:
                {
                    center = center + textX * w;

                    break;
                }
            case AttachmentType.MiddleRight:
                {
                    center = center - textX * w;

                    break;
                }
            case AttachmentType.TopCenter:
                {
                    center = center - textY * h;

                    break;
                }
            case AttachmentType.TopLeft:
                {
                    center = center + textX * w - textY * h;
                    break;
                }
            case AttachmentType.TopRight:
                {
                    center = center - textX * w - textY * h;
                    break;
                }
        }		// switch

        // Corners in text axes are (-w,-h), (-w,+h), (+w,+h), (+w,-h); for a centre at the origin,
        // direction along X, width 10 and height 4 they are (-5,-2), (-5,2), (5,2), (5,-2).
        border[0] = center - textX * w - textY * h;
        border[1] = center - textX * w + textY * h;
        border[2] = center + textX * w + textY * h;
        border[3] = center + textX * w - textY * h;

        return border;
    }

    #endregion

    #region protected override void ArrangeLocation(Arrangementor arrangementor)

    /// <summary>
    /// Not reached through Arrange, because GetBorder here never returns null.
    /// </summary>
    protected override void ArrangeLocation(Arrangementor arrangementor)
    {
        throw new Exception("This method will never called.");
    }

    #endregion
    #region private void GetSize(out double dWidth,out double dHeight)

    private void GetSize(out double dWidth, out double dHeight)
    {
        // The measured string is the text with the characters of its enclosure added, so the box
        // covers the enclosure glyphs as well.
        string strText = m_gmText.Context;

        switch (m_gmText.EnclosureShape)
        {
            case EnclosureShape.DiamondEndedBox:
                {
                    strText = "<" + strText + ">";
                    break;
                }
            case EnclosureShape.RoundEndedBox:
                {
                    strText = "(" + strText + ")";
                    break;
                }
            case EnclosureShape.SquareBrackets:
                {
                    strText = "[" + strText + "]";
                    break;
                }
        }		// switch

        // Sizes come back through the out parameters of TextWidthManager, and are adjusted only in
        // the None case below.
        TextWidthManager.GetTextSize(strText, out dWidth, out dHeight);
        // Only text with no enclosure gets 2 added to each side length; a measured 20 by 5 becomes
        // 22 by 7, while enclosure shapes outside the switch keep the bare size.
        if (m_gmText.EnclosureShape == EnclosureShape.None)
        {
            dHeight = dHeight + 2;
            dWidth = dWidth + 2;
        }
    }

    #endregion
}

#endregion
}
