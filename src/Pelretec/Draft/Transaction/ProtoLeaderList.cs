/*
 * Holds an ordered run of ProtoLeader tags and lets that run act as one AbstractLeader in a chain
 * of leaders. The space the run needs is the sum of its tags' annotation sizes plus one clearance
 * per gap and one at each end. Its extent is given by the first and last tags' vertices. Callers
 * link the tags to each other with BuildTwoWayLinksForAllItems, and Trim then splits off the two
 * end tags and places the run between them. AdjustAttachment picks one attachment point from the
 * layout direction and the summed first vectors, then pushes it to every tag.
 */
using AttachmentType = Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint;
namespace Pelretec.Draft.Transaction
{
    using System.Collections.Generic;
    using Pelretec.Design.Pipe;
    using Pelretec.Graphics.GeometricModel;
    using Pelretec.Graphics.GeometricProcessor;

    public class ProtoLeaderList : AbstractLeader
    {
        /// <summary>
        /// Order matters: index 0 and the last index are read as the two ends of the run by the
        /// vertex properties, Trim, FirstItem and LastItem.
        /// </summary>
        public IList<ProtoLeader> Items = new List<ProtoLeader>();
        public override void AdjustAttachment()
        {
            // The first vectors of all tags are added up, so the choice follows the net direction
            // the leaders point in; an empty list leaves the zero vector.
            GeVector3d layoutDirection = IncrementFromPrevAbstractLeaderToNext;
            GeVector3d contentIncrement = GeVector3d.OrignAxis;
            foreach (ProtoLeader item in Items)
            {
                contentIncrement += item.FirstVector;
            }

            if (ArrangementParameters.IsAbsoluteRightward(layoutDirection, contentIncrement))
            {
                if (ArrangementParameters.IsAbsoluteDownward(layoutDirection, contentIncrement))
                {
                    SetAttachmentMode(AttachmentType.BottomLeft);
                }
                else if (ArrangementParameters.IsAbsoluteUpward(layoutDirection, contentIncrement))
                {
                    SetAttachmentMode(AttachmentType.TopLeft);
                }
                else
                {
                    SetAttachmentMode(AttachmentType.BottomLeft);
                }
            }
            else if (ArrangementParameters.IsAbsoluteLeftward(layoutDirection, contentIncrement))
            {
                if (ArrangementParameters.IsAbsoluteDownward(layoutDirection, contentIncrement))
                {
                    SetAttachmentMode(AttachmentType.TopRight);
                }
                else if (ArrangementParameters.IsAbsoluteUpward(layoutDirection, contentIncrement))
                {
                    SetAttachmentMode(AttachmentType.BottomRight);
                }
                else
                {
                    SetAttachmentMode(AttachmentType.TopRight);
                }
            }
            else if (contentIncrement.X >= 0.0)
            {
                if (contentIncrement.Y >= 0.0)
                {
                    SetAttachmentMode(AttachmentType.TopLeft);
                }
                else
                {
                    SetAttachmentMode(AttachmentType.BottomLeft);
                }
            }
            else
            {
                if (contentIncrement.Y >= 0.0)
                {
                    SetAttachmentMode(AttachmentType.BottomRight);
                }
                else
                {
                    SetAttachmentMode(AttachmentType.TopRight);
                }
            }
        }

        /// <summary>
        /// Instead of storing a mode for the group, it passes the mode to each tag, so every leader
        /// in the run gets the same attachment point.
        /// </summary>
        public override void SetAttachmentMode(AttachmentType attMode)
        {
            foreach (ProtoLeader item in Items)
            {
                item.SetAttachmentMode(attMode);
            }
        }

        public override double MaxRequiredHeightOfAnnotation
        {
            get
            {
                // There is one clearance per gap between tags and one at each end: three tags of
                // heights 2, 3 and 4 with clearance c need 9 + 4c.
                return TotalHeightOfAnnotation
                    + ((Items.Count + 1) * ArrangementParameters.DefaultVerticalAnnotationClearance);
            }
        }

        public override double MaxRequiredWidthOfAnnotation
        {
            get
            {
                return TotalWidthOfAnnotation
                    + ((Items.Count + 1) * ArrangementParameters.DefaultHorizontalAnnotationClearance);
            }
        }
        public override GePoint3d StartFirstVertex
        {
            get
            {
                // Throws on an empty list, as EndFirstVertex does.
                return Items[0].FirstVertex;
            }
        }

        public override GePoint3d EndFirstVertex
        {
            get
            {
                return Items[Items.Count - 1].FirstVertex;
            }
        }
        /// <summary>
        /// Entities that are not GmLeader are skipped without notice, so Count can end up lower
        /// than the number of calls.
        /// </summary>
        public void Add(GmEntity leader, ITubeComponent designComponent)
        {
            GmLeader gmLeader = leader as GmLeader;
            if (gmLeader != null)
            {
                Items.Add(new ProtoLeader(gmLeader, designComponent));
            }
        }
        /// <summary>
        /// The first tag's PrevProtoLeader becomes null, while the last tag's NextProtoLeader is
        /// not assigned here and keeps whatever it held.
        /// </summary>
        public void BuildTwoWayLinksForAllItems()
        {
            ProtoLeader prevAbstractLeader = null;
            foreach (ProtoLeader item in Items)
            {
                item.PrevProtoLeader = prevAbstractLeader;
                if (prevAbstractLeader != null)
                {
                    prevAbstractLeader.NextProtoLeader = item;
                }
                prevAbstractLeader = item;
            }
        }
        /// <summary>
        /// This needs at least two tags. The last tag is removed before the first so that count - 1
        /// is still a valid index, because removing index 0 first would shift it out of range. With
        /// exactly two tags the list ends up empty.
        /// </summary>
        public void Trim(ref ProtoLeader startItem, ref ProtoLeader endItem)
        {
            int count = Items.Count;
            startItem = Items[0];
            endItem = Items[count - 1];
            Items.RemoveAt(count - 1);
            Items.RemoveAt(0);

            // Places this run between the two removed tags in the abstract-leader chain:
            // startItem, then this list, then endItem.
            this.PrevAbstractLeader = startItem;
            startItem.NextAbstractLeader = this;

            this.NextAbstractLeader = endItem;
            endItem.PrevAbstractLeader = this;
        }
        /// <summary>
        /// A plain sum with no clearances; MaxRequiredHeightOfAnnotation adds those.
        /// </summary>
        public double TotalHeightOfAnnotation
        {
            get
            {
                double result = 0.0;
                foreach (ProtoLeader item in Items)
                {
                    result += item.AnnotationHeight;
                }
                return result;
            }
        }
        public double TotalWidthOfAnnotation
        {
            get
            {
                double result = 0.0;
                foreach (ProtoLeader item in Items)
                {
                    result += item.AnnotationWidth;
                }
                return result;
            }
        }

        public IEnumerator<ProtoLeader> GetEnumerator()
        {
            return this.Items.GetEnumerator();
        }

        public int Count
        {
            get
            {
                return this.Items.Count;
            }
        }

        public void Add(ProtoLeader item)
        {
            this.Items.Add(item);
        }

        public void Clear()
        {
            this.Items.Clear();
        }

        public ProtoLeader this[int index]
        {
            get
            {
                return this.Items[index];
            }
        }

        /// <summary>
        /// FirstItem and LastItem throw on an empty list, and with one tag both return it.
        /// </summary>
        public ProtoLeader FirstItem
        {
            get
            {
                return this.Items[0];
            }
        }

        public ProtoLeader LastItem
        {
            get
            {
                return this.Items[this.Items.Count - 1];
            }
        }
    }
}
