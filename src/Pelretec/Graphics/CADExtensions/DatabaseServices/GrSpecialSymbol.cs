/*
 * Builds annotation symbols for piping drawings. Each constructor creates a new block in the
 * current database and draws text and polylines around the block origin. It then places the block
 * with a block reference at a point computed from the flag. The slope symbol adds the reference to
 * model space directly, and sometimes a leader as well. The spec-difference symbol wraps its
 * reference as this entity's underlying object.
 */
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.CadFacade;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
	public class GrSlopedTubeSymbol : GrEntitySet
	{
		public GrSlopedTubeSymbol(GmPipeSlopFlag flag)
		{
			GeDirection3d slopDir = new GeDirection3d(flag.EndPoint - flag.StartPoint);
			GeDirection3d textDir = slopDir;

			// The two sign checks keep text from reading upside down. (-0.6,-0.8) flips to
			// (0.6,0.8). (0.6,-0.8) flips to (-0.6,0.8), and the second check flips it back to
			// (0.6,-0.8).
			if (textDir.Y <= -0.01)
				textDir = -textDir;

			if (textDir.X <= -0.01)
				textDir = -textDir;

			CfBlockTableRecord blk = new CfBlockTableRecord();
			CfDatabase.CurrentDatabase.BlockTable.Add(blk);
	
			GrMText mText = new GrMText(blk.Id);
			mText.Contents = flag.DimText;
			mText.Location = GePoint3d.Origin;
			mText.Normal = flag.Normal;
			mText.XDirection = textDir;
			mText.AttachmentMode = AttachmentPoint.BottomCenter;

			GePoint3d triGlobalOrigin = GePoint3d.Origin;
			// triOrg and p1 lie 0.6 text widths either side of the origin along the slope, so the
			// triangle base spans 1.2 widths. extEnd lies LeaderLength beyond p1.
			GePoint3d triOrg = triGlobalOrigin - slopDir* (mText.ActualWidth * 0.6);
			GePoint3d p1 = triGlobalOrigin + slopDir* (mText.ActualWidth * 0.6);
			GePoint3d extEnd = p1 + slopDir * flag.LeaderLength;

			CfLightweightPolyline2d pline = new CfLightweightPolyline2d();
			pline.AddVertexAt(0, triOrg, 0, 0, 0);
			// The width given on the second vertex makes the segment toward extEnd a widening
			// wedge rather than a thin line.
			pline.AddVertexAt(1, p1, 0, flag.LeaderLength / 3, 0);
			pline.AddVertexAt(2, extEnd, 0, 0, 0);

			blk.AddEntity(pline);

			// The symbol sits at the pipe segment's midpoint, raised by OffsetDist along the
			// text's Y direction.
			GePoint3d mTextInsertPos = flag.StartPoint + (flag.EndPoint - flag.StartPoint) / 2 + flag.OffsetDist * mText.YDirection;
			// When the segment is shorter than the symbol (1.2 text widths plus LeaderLength), the
			// text moves further out by its height plus the offset. A leader then connects it back
			// to the pipe.
			if (flag.StartPoint.DistanceTo(flag.EndPoint) < triOrg.DistanceTo(extEnd))
			{
				mTextInsertPos += mText.YDirection * (mText.ActualHeight + flag.OffsetDist);
			}
			IBlockReference mTextRef = new CfBlockReference(mTextInsertPos,blk.Id);
			mTextRef.AddToModelSpace();
			this.Items.Add(mTextRef as IGrEntity);

			if (flag.StartPoint.DistanceTo(flag.EndPoint) < triOrg.DistanceTo(extEnd))
			{
				ILeader mLeader = new CfLeader();

				// This point is the segment midpoint: half the start-to-end distance along the
				// unit start-to-end direction.
				mLeader.AppendVertex(flag.StartPoint + slopDir*(flag.StartPoint.DistanceTo(flag.EndPoint) / 2));
				mLeader.AppendVertex(mTextInsertPos);

				mLeader.AddToModelSpace();

				// The annotation is linked only after both the text reference and the leader are
				// in model space.
				mLeader.Annotation = mTextRef.Id;
				mLeader.HasArrowHead = true;

				this.Items.Add(mLeader as IGrEntity);
			}
		}
	}

	public class GrSpecJumpingSymbol : GrEntity
	{
		public GrSpecJumpingSymbol(GmSpecDifferenceFlag flag)
			: base(flag, null)
		{
			GePoint3d triGlobalOrigin = GePoint3d.Origin;

			IBlockTableRecord blk = new CfBlockTableRecord();
			CfDatabase.CurrentDatabase.BlockTable.Add(blk);

			GeDirection3d slopDir = flag.TextDirection;
			GeDirection3d textDir = slopDir;

			if (textDir.Y <= -0.01)
				textDir = -textDir;

			if (textDir.X <= -0.01)
				textDir = -textDir;

			GrMText mLeftText = new GrMText(blk.Id);
			mLeftText.Contents = flag.LeftSpec;
			mLeftText.Normal = flag.Normal;
			mLeftText.XDirection = textDir;
			mLeftText.AttachmentMode = AttachmentPoint.BottomRight;
			// Each text sits 0.5 from the origin along textDir. The right-anchored and
			// left-anchored attachments make the left spec end, and the right spec begin, at the
			// gap.
			mLeftText.Location = GePoint3d.Origin - textDir *0.5;
			mLeftText.Color = flag.Color;


			GrMText mRightText = new GrMText(blk.Id);
			mRightText.Contents = flag.RightSpec;
			mRightText.Normal = flag.Normal;
			mRightText.XDirection = textDir;
			mRightText.AttachmentMode = AttachmentPoint.BottomLeft;
			mRightText.Location = GePoint3d.Origin + textDir * 0.5;
			mRightText.Color = flag.Color;

			GePoint3d triOrg = triGlobalOrigin;
			GePoint3d leftExtEnd = triOrg - slopDir*flag.LeaderLength;
			GePoint3d leftLeaderP1 = triOrg - slopDir*mLeftText.ActualWidth;
			GePoint3d rightExtEnd = triOrg + slopDir*flag.LeaderLength;
			GePoint3d rightLeaderP1 = triOrg + slopDir*mRightText.ActualWidth;

			if (flag.HasLeader)
			{
				IDBLightweightPolyline2d pline = new CfLightweightPolyline2d();
				var savedLeaderLength = flag.LeaderLength;
				// Only the wedge width uses this temporary value, giving 1/3. The points above
				// were already computed with the original length. The value is restored afterward,
				// so the caller's flag is unchanged.
				flag.LeaderLength = 1;
				pline.AddVertexAt(0, leftLeaderP1, 0, 0, 0);
				pline.AddVertexAt(1, leftExtEnd, 0, flag.LeaderLength / 3, 0);
				pline.AddVertexAt(2, triOrg, 0, 0, 0);

				blk.AddEntity(pline);
				pline.Color = flag.Color;

				pline = new CfLightweightPolyline2d();
				pline.AddVertexAt(0, rightLeaderP1, 0, 0, 0);
				pline.AddVertexAt(1, rightExtEnd, 0, flag.LeaderLength / 3, 0);
				pline.AddVertexAt(2, triOrg, 0, 0, 0);

				blk.AddEntity(pline);
				pline.Color = flag.Color;
				flag.LeaderLength = savedLeaderLength;
			}


			// DZ crossed with slopDir is perpendicular to the slope in the XY plane. The stroke
			// rises by the offset plus the left text height.
			GeDirection3d textSpace = GeDirection3d.DZ.Crossed(slopDir);
			GePoint3d mtStart = triOrg + textSpace * (flag.OffsetDist + mLeftText.ActualHeight);
			IDBLightweightPolyline2d mLine = new CfLightweightPolyline2d();
			mLine.AddVertexAt(0, triOrg, 0, 0, 0);
			mLine.AddVertexAt(1, mtStart, 0, 0, 0);
			blk.AddEntity(mLine);
			mLine.Color = flag.Color;

			// The reference has only an insertion point, so block coordinates are shifted by
			// Location minus mtStart, which puts mtStart on flag.Location.
			WrappedBlockReference = new CfBlockReference(flag.Location-mtStart.ToVector(), blk.Id);

		}


		private CfBlockReference WrappedBlockReference
		{
			get
			{
				return this.WrappedEntity as CfBlockReference;
			}
			set
			{
				this.WrappedEntity = value;
			}
		}

	}
}
