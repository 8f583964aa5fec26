/*
 * Splits an ordered run of ProtoLeader tags into groups and then positions each group's leaders.
 * Grouping strategies read a ProtoLeaderList and append ProtoLeaderList sections to an
 * AbstractLeaderList. They either test each tag against the one before it or grow a section until
 * a test on the whole section fails. Arrangement strategies work on whatever list sits in their
 * shared TagSection field and set leader lengths or second vertices. TagLinearArrangement drives
 * both in a fixed order: link and size the tags, set aside the first and last tag, group the rest
 * by density, link the groups between those two ends, arrange each group with a strategy chosen
 * from its height and density, then fix attachments.
 */
namespace Pelretec.Draft.Transaction
{
    using System;
    using System.Collections.Generic;
    using Pelretec.Design.Pipe;
    using Pelretec.Graphics.GeometricModel;
    using Pelretec.Graphics.GeometricProcessor;

    #region Grouping Strategies

    #region Abst.Base

    /// <summary>
    /// Implementations append groups to output and leave input as it is; output is passed by ref,
    /// but the strategies here only add to it.
    /// </summary>
    public abstract class TagLinearGroupingStrategy
    {
        public abstract void Apply(ref AbstractLeaderList output, ProtoLeaderList input);
    }

    #endregion
    /// <summary>
    /// Passes the whole input on as one group, with no count check.
    /// </summary>
    public sealed class OneGroupOnly : TagLinearGroupingStrategy
    {
        public override void Apply(ref AbstractLeaderList output, ProtoLeaderList input)
        {
            output.Items.Add(input);
        }
    }
    
    #region Concrete Strategies

    /// <summary>
    /// Each tag is tested for density against the first tag of the open group, not against its
    /// immediate neighbour, because prevRawLeader only moves when a group is closed.
    /// </summary>
    public sealed class GroupTagsForHorizontalArrangement : TagLinearGroupingStrategy
    {
        public override void Apply(ref AbstractLeaderList output, ProtoLeaderList input)
        {
            #region 1. Check preconditions.

            // An empty input adds nothing, and a single tag becomes a group of its own.
            if (input.Count < 1)
            {
                return;
            }
            if (input.Count == 1)
            {
                output.Add(input);
                return;
            }

            #endregion

            ProtoLeaderList outputHorTagSection = null;
            int startGroup = 0;
            int lastIndex = 0;
            var iter = input.GetEnumerator();
            iter.MoveNext();
            ProtoLeader prevRawLeader = iter.Current;
            ProtoLeader curRawLeader = null;
            bool isLastRawLeaderInaGroup = false;
            // Example with four tags, where tag 1 is dense from tag 0, tag 2 is not, and tag 3 is
            // dense from tag 2: at index 2 the group [0, 1] is closed and tag 2 opens a new one,
            // and after the loop [2, 3] is added.
            while (iter.MoveNext())
            {
                lastIndex++;
                curRawLeader = iter.Current;
                var increment = curRawLeader.IncrementFrom(prevRawLeader).Y;
                if (!curRawLeader.IsAnnotationDenseFrom(prevRawLeader))
                {
                    outputHorTagSection = new ProtoLeaderList();
                    for (int i = startGroup; i < lastIndex; i++)
                    {
                        outputHorTagSection.Items.Add(input[i]);
                    }
                    output.Add(outputHorTagSection);
                    startGroup = lastIndex;
                    prevRawLeader = curRawLeader;
                    isLastRawLeaderInaGroup = true;
                }
                else
                {
                    isLastRawLeaderInaGroup = false;
                }
            }

            // When the final tag broke away, the loop closed the group before it but never emitted
            // the tag itself, so it is added here as a one-tag group.
            if (isLastRawLeaderInaGroup)
            {
                outputHorTagSection = new ProtoLeaderList();
                outputHorTagSection.Items.Add(curRawLeader);
                output.Add(outputHorTagSection);
            }
            else
            {
                // Otherwise the open group runs through the last index inclusive, unlike the
                // exclusive loop used for groups closed inside the loop.
                if (startGroup != lastIndex)
                {
                    outputHorTagSection = new ProtoLeaderList();
                    for (int i = startGroup; i <= lastIndex; i++)
                    {
                        outputHorTagSection.Items.Add(input[i]);
                    }
                    output.Add(outputHorTagSection);
                }
            }
        }
    }

    /// <summary>
    /// Grouping decided tag by tag: each tag either joins the section of the tag before it or opens
    /// a new one, based only on a test of that tag.
    /// </summary>
    public abstract class GroupTagsByTagFeature : TagLinearGroupingStrategy
    {
        #region Abst. Private Methods

        protected abstract bool CanBeOneGroupWithPrevTag(ProtoLeader currentLeader);

        #endregion
        public override void Apply(ref AbstractLeaderList output, ProtoLeaderList input)
        {
            // The first tag always opens the first section, so the input is taken to hold at least
            // one tag.
            var iter = input.GetEnumerator();
            iter.MoveNext();
            ProtoLeader currentRawLeader = iter.Current;
            ProtoLeaderList tagSection = new ProtoLeaderList();
            tagSection.Add(currentRawLeader);
            while (iter.MoveNext())
            {
                currentRawLeader = iter.Current;
                if (!CanBeOneGroupWithPrevTag(currentRawLeader))
                {
                    // A group that is closed by a break is added here. The section still open when
                    // the loop ends is added after the loop.
                    output.Add(tagSection);
                    tagSection = new ProtoLeaderList();
                }
                tagSection.Add(currentRawLeader);
            }
            output.Add(tagSection);
        }
    }

    #endregion

    #region Concrete Strategies

    /// <summary>
    /// The test reads only the tag's own IsDenseFromPrevProtoLeader value; the Apply override just
    /// calls the base.
    /// </summary>
    public sealed class GroupTagsByBeingDense : GroupTagsByTagFeature
    {
        public override void Apply(ref AbstractLeaderList output, ProtoLeaderList input)
        {
            base.Apply(ref output, input);
        }
        protected override bool CanBeOneGroupWithPrevTag(ProtoLeader currentLeader)
        {
            return currentLeader.IsDenseFromPrevProtoLeader;
        }
    }
    public sealed class GroupTagsByStretchingLeaders : GroupTagsByTagFeature
    {
        protected override bool CanBeOneGroupWithPrevTag(ProtoLeader currentLeader)
        {
            var prevLeaderIncrement = currentLeader.IncrementFromPrevProtoLeader;
            var curFirstVector = currentLeader.FirstVector;
            // When the first vector is parallel to the step or to the Y axis, a sine below would
            // be zero and would give a division by zero or a critical length of zero. So this case
            // uses the plain vertical test: the Y part of the step must exceed the required
            // height.
            if (curFirstVector.IsParallelTo(prevLeaderIncrement) || curFirstVector.IsParallelTo(GeVector3d.YAxis))
            {
                return (Math.Abs(prevLeaderIncrement.Y) > currentLeader.MaxRequiredHeightOfAnnotation);
            }

            var angleBetweenCurFirstVAndIncr = curFirstVector.AngleTo(prevLeaderIncrement);
            var angleBetweenCurFirstVAndY = curFirstVector.AngleTo(GeVector3d.YAxis);
            // Law of sines: critical length = H sin(angle to Y) / sin(angle to step). For example,
            // H = 4 with a first vector at 90° to Y and 30° to the step gives 4 * 1 / 0.5 = 8, so
            // a step of length 9 keeps the tag in the group.
            var criticalLength = currentLeader.MaxRequiredHeightOfAnnotation * Math.Sin(angleBetweenCurFirstVAndY)
                / Math.Sin(angleBetweenCurFirstVAndIncr);
            if (currentLeader.IncrementFromPrevProtoLeader.Magnitude > criticalLength)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The gap d between the section's vertical span and its required height picks a base
        /// length, and larger gaps give shorter bases: d &gt; 10 gives 4, d &gt; 6 gives 6, and
        /// anything else gives 10. When ShouldLeadersArrangeFromLongerToShorter holds, d is added
        /// to the base. For example, a span of 30 with required height 18 gives d = 12 and returns
        /// 16, or 4 otherwise.
        /// </summary>
        public static double FirstLeaderLength(ProtoLeaderList tagSection)
        {
            GeVector3d internalIncrement = tagSection.InternalIncrement;
            double differDirLen = Math.Abs(internalIncrement.Y) - tagSection.MaxRequiredHeightOfAnnotation;
            double differDirLenAbs = Math.Abs(differDirLen);
            double noDifferDirLen = 0.0;
            double hasDifferDirLen = 0.0;
            if (differDirLenAbs > 10.0)
            {
                noDifferDirLen = 4.0;
                hasDifferDirLen = noDifferDirLen + differDirLenAbs;
            }
            else if (differDirLenAbs > 6.0)
            {
                noDifferDirLen = 6.0;
                hasDifferDirLen = noDifferDirLen + differDirLenAbs;
            }
            else
            {
                noDifferDirLen = 10.0;
                hasDifferDirLen = noDifferDirLen + differDirLenAbs;
            }

            if (ShouldLeadersArrangeFromLongerToShorter(tagSection))
            {
                return hasDifferDirLen;
            }
            else
            {
                return noDifferDirLen;
            }
        }
        /// <summary>
        /// Returns true when IsAbsoluteDownward holds for the first tag's first vector and the
        /// section steps up (Y &gt;= 0), or, when it does not hold, when the section steps down (Y
        /// &lt;= 0). A zero Y step gives true in both branches.
        /// </summary>
        public static bool ShouldLeadersArrangeFromLongerToShorter(ProtoLeaderList tagSection)
        {
            GeVector3d internalIncrement = tagSection.InternalIncrement;
            if (ArrangementParameters.IsAbsoluteDownward(internalIncrement, tagSection.FirstItem.FirstVector))
            {
                return internalIncrement.Y >= 0.0;
            }
            else
            {
                return internalIncrement.Y <= 0.0;
            }
        }
    }

    /// <summary>
    /// Grouping decided on whole sections: tags are added greedily, and a tag whose addition makes
    /// CanBeOneGroup fail is taken back out and opens the next section.
    /// </summary>
    public abstract class GroupTagsBySectionFeature : TagLinearGroupingStrategy
    {
        #region Abst. Private Methods

        protected abstract bool CanBeOneGroup(ProtoLeaderList group);

        #endregion

        public sealed override void Apply(ref AbstractLeaderList output, ProtoLeaderList input)
        {
            #region 1. Check preconditions.

            if (input.Count < 1)
            {
                return;
            }
            if (input.Count == 1)
            {
                output.Add(input);
                return;
            }

            #endregion
            // The section is added to output before it is filled, and later adds go into the same
            // object, so output sees them.
            ProtoLeaderList verTagSection = new ProtoLeaderList();
            output.Add(verTagSection);

            var iter = input.GetEnumerator();
            iter.MoveNext();
            verTagSection.Add(iter.Current);
            while (iter.MoveNext())
            {
                verTagSection.Add(iter.Current);
                // The test always sees at least two tags, since a fresh section holds one tag when
                // the next is added. A section is left with one tag when its pair with the next
                // tag already fails.
                if (!CanBeOneGroup(verTagSection))
                {
                    verTagSection.Items.RemoveAt(verTagSection.Count - 1);
                    verTagSection = new ProtoLeaderList();
                    output.Add(verTagSection);
                    verTagSection.Add(iter.Current);
                }
            }
        }
    }

    /// <summary>
    /// Keeps tags together while the distances between neighbours stay even.
    /// </summary>
    public sealed class GroupTagsByUniformity : GroupTagsBySectionFeature
    {
        #region Abst. Private Methods

        protected override bool CanBeOneGroup(ProtoLeaderList group)
        {
            return IsProportionalSpacing(group, 0.5);
        }
        /// <summary>
        /// Spacing counts as proportional when the spread of neighbour distances is at most
        /// uniformityFactor times the average distance. For example, distances 5, 6 and 5 with an
        /// average of 5 and a factor of 0.5 give a spread of 1 against a limit of 2.5, so the
        /// section holds. A two-tag section has one distance and a spread of zero, so it passes.
        /// </summary>
        private static bool IsProportionalSpacing(ProtoLeaderList tagSection, double uniformityFactor)
        {
            if (tagSection.Count < 2)
            {
                return false;
            }
            var leaderClearList = GetLeaderClearanceList(tagSection);
            if (leaderClearList == null)
            {
                return false;
            }
            double minValue = 0.0;
            double maxValue = 0.0;
            GetMinMaxValues(leaderClearList, ref minValue, ref maxValue);
            var averLeaderClear = GetAverageLeaderClearance(tagSection) * uniformityFactor;
            return (maxValue - minValue) <= averLeaderClear;
        }
        /// <summary>
        /// Collects the distance from each tag to its PrevProtoLeader, skipping the first tag, so n
        /// tags give n - 1 values.
        /// </summary>
        private static IList<double> GetLeaderClearanceList(ProtoLeaderList tagSection)
        {
            if (tagSection.Count < 2)
            {
                return null;
            }

            IList<double> leaderClearances = new List<double>();
            var iter = tagSection.GetEnumerator();
            iter.MoveNext();
            while (iter.MoveNext())
            {
                leaderClearances.Add(iter.Current.IncrementFromPrevProtoLeader.Magnitude);
            }
            return leaderClearances;
        }
        /// <summary>
        /// A single pass is enough because the minimum never exceeds the maximum, so no value can
        /// be both below one and above the other, which is why else-if suffices.
        /// </summary>
        public static void GetMinMaxValues(IList<double> realList, ref double minValue, ref double maxValue)
        {
            if (realList.Count == 1)
            {
                minValue = realList[0];
                maxValue = minValue;
                return;
            }

            var iter = realList.GetEnumerator();
            iter.MoveNext();
            minValue = iter.Current;
            maxValue = minValue;
            while (iter.MoveNext())
            {
                if (iter.Current < minValue)
                {
                    minValue = iter.Current;
                }
                else if (iter.Current > maxValue)
                {
                    maxValue = iter.Current;
                }
            }
        }
        /// <summary>
        /// The average gap is the section's InternalIncrement length divided by the number of gaps,
        /// and the callers here pass at least two tags.
        /// </summary>
        public static double GetAverageLeaderClearance(ProtoLeaderList tagSection)
        {
            var internalIncrement = tagSection.InternalIncrement;
            return (internalIncrement.Magnitude) / (tagSection.Count - 1);
        }

        #endregion
    }

    /// <summary>
    /// A section stays together only while its density is above BoundDensity, so sparse stretches
    /// split it.
    /// </summary>
    public abstract class GroupTagsByDensity : GroupTagsBySectionFeature
    {
        #region Public Methods

        public abstract double GetAverageDensity(ProtoLeaderList tagSection);

        #endregion

        #region Queries
        protected sealed override bool CanBeOneGroup(ProtoLeaderList group)
        {
            double averDensity = GetAverageDensity(group);
            return (averDensity > BoundDensity);
        }

        public virtual double BoundDensity
        {
            get
            {
                return 1.0;
            }
        }
        #endregion
    }

    public sealed class GroupTagsByDensity1 : GroupTagsByDensity
    {
        #region Public Methods
        /// <summary>
        /// Total annotation height over the section's vertical span: heights 4, 4 and 4 over a span
        /// of 8 give 1.5, which is above 1.2. A zero span makes the double division give infinity,
        /// or NaN when the heights are also zero, which then passes or fails the &gt; test
        /// accordingly.
        /// </summary>
        public override double GetAverageDensity(ProtoLeaderList tagSection)
        {
            return (tagSection.TotalHeightOfAnnotation) / (Math.Abs(tagSection.InternalIncrement.Y));
        }
        #endregion
        #region Queries
        public override double BoundDensity
        {
            get
            {
                return 1.2;
            }
        }
        #endregion
    }

    public sealed class GroupTagsByDensity2 : GroupTagsByDensity
    {
        #region Public Methods

        public override double GetAverageDensity(ProtoLeaderList tagSection)
        {
            // Only half of the first and last heights are counted. Heights 4, 4 and 4 over a span
            // of 8 give (12 - 4) / 8 = 1.0, below 1.2, so a section that passes
            // GroupTagsByDensity1 fails here.
            return (tagSection.TotalHeightOfAnnotation - ((tagSection.FirstItem.AnnotationHeight + tagSection.LastItem.AnnotationHeight) / 2.0)) / (Math.Abs(tagSection.InternalIncrement.Y));
        }

        #endregion

        #region Queries

        public override double BoundDensity
        {
            get
            {
                return 1.2;
            }
        }

        #endregion
    }

    public sealed class GroupTagsByDensity3 : GroupTagsByDensity
    {
        #region Public Methods

        public override double GetAverageDensity(ProtoLeaderList tagSection)
        {
            // Measures against AvailableSpace rather than the span between the tags, and uses a
            // lower bound of 0.8.
            return (tagSection.TotalHeightOfAnnotation) / (Math.Abs(tagSection.AvailableSpace.Y));
        }

        #endregion

        #region Queries

        public override double BoundDensity
        {
            get
            {
                return 0.8;
            }
        }

        #endregion
    }

    #endregion

    #endregion
    #region Arrangement Strategies

    #region Arrangement Strategies

    /// <summary>
    /// TagSection is a public field that callers set and swap. It stays null until assigned, except
    /// in TagLinearArrangement, whose constructor creates it. Add and Clear act on it directly.
    /// </summary>
    public abstract class TagLinearArrangementStrategy
    {
        #region Attributes
        public ProtoLeaderList TagSection;
        #endregion
        #region Abst. Methods

        public abstract void Apply();

        #endregion
        #region Queries

        /// <summary>
        /// Entities that are not leaders are dropped by ProtoLeaderList.Add.
        /// </summary>
        public void Add(GmEntity leader, ITubeComponent designComponent)
        {
            TagSection.Add(leader, designComponent);
        }
        public virtual void Clear()
        {
            TagSection.Clear();
        }
        #endregion
    }

    #endregion

    #region Concrete Strategies
    public sealed class ArrangeTagsByStretchingLeaders : TagLinearArrangementStrategy
    {
        #region Public Methods
        /// <summary>
        /// Lengths are set first and attachments afterwards, since AdjustAttachment reads the tags'
        /// first vectors.
        /// </summary>
        public override void Apply()
        {
            ArrangePrivate();
            TagSection.AdjustAttachment();
        }
        #endregion
        #region Private Methods
        void ArrangePrivate()
        {
            var iter = TagSection.GetEnumerator();
            iter.MoveNext();
            ProtoLeader curRawLeader = iter.Current;
            double curLeaderLen = GroupTagsByStretchingLeaders.FirstLeaderLength(TagSection);
            double factor = 0.0;
            curRawLeader.FirstVectorLength = curLeaderLen;
            while (iter.MoveNext())
            {
                curRawLeader = iter.Current;
                var incrementFromPrev = curRawLeader.IncrementFromPrevProtoLeader;
                // Each later leader differs from the one before by the vertical surplus of its
                // step over its required height. That surplus is divided by the Y part of the
                // leader's unit direction to turn it into a length along the leader. Example: a
                // step Y of 10, height 4 and direction Y of 0.5 give 12, so a first length of 16
                // becomes 28 when ShouldLeadersArrangeFromLongerToShorter is true, or 4 when it is
                // false.
                factor = Math.Abs(incrementFromPrev.Y) - curRawLeader.MaxRequiredHeightOfAnnotation;
                factor /= Math.Abs(curRawLeader.FirstVector.Direction.Y);
                if (GroupTagsByStretchingLeaders.ShouldLeadersArrangeFromLongerToShorter(TagSection))
                {
                    curLeaderLen += factor;
                }
                else
                {
                    curLeaderLen -= factor;
                }
                curRawLeader.FirstVectorLength = curLeaderLen;
            }
        }
        #endregion
    }

    /// <summary>
    /// Lines the second vertices up along X, starting from the first tag's first vertex, with each
    /// step equal to the previous tag's required width. For example, with the first vertex at x =
    /// 0, minimum line length 2 and widths 5 and 7 for the first two of three tags, factor +1 puts
    /// the second vertices at x = 2, 7 and 14.
    /// </summary>
    public sealed class ArrangeTagsHorizontally : TagLinearArrangementStrategy
    {
        #region Public Methods
        public override void Apply()
        {
            ArrangePrivate(TagSection.AvailableSpace);
        }
        #endregion
        #region Private Methods
        void ArrangePrivate(GeVector3d increment)
        {
            ProtoLeader curRawLeader;
            // A single tag just gets a line of minimum length toward the side its leader points,
            // judged against the available space.
            if (TagSection.Count == 1)
            {
                curRawLeader = TagSection[0];
                if (ArrangementParameters.IsAbsoluteRightward(increment.Direction, curRawLeader.FirstVector.Direction))
                {
                    curRawLeader.SecondVertex = curRawLeader.FirstVertex + GeVector3d.XAxis * ArrangementParameters.MinLeaderLineLength;
                }
                else
                {
                    curRawLeader.SecondVertex = curRawLeader.FirstVertex - GeVector3d.XAxis * ArrangementParameters.MinLeaderLineLength;
                }
                return;
            }

            var iter = TagSection.GetEnumerator();
            iter.MoveNext();
            var firstVector = iter.Current.FirstVector;
            double factor = 0.0;
            // The side is chosen once from the first tag and used for every tag in the section.
            if (ArrangementParameters.IsAbsoluteRightward(increment.Direction, firstVector.Direction))
            {
                factor = 1.0;
            }
            else
            {
                factor = -1.0;
            }
            GePoint3d curSecondVertex = iter.Current.FirstVertex + factor * GeVector3d.XAxis * ArrangementParameters.MinLeaderLineLength;
            iter.Current.SecondVertex = curSecondVertex;

            ProtoLeader prevRawLeader = iter.Current;
            while (iter.MoveNext())
            {
                curSecondVertex += factor * GeVector3d.XAxis * prevRawLeader.MaxRequiredWidthOfAnnotation;
                iter.Current.SecondVertex = curSecondVertex;
                prevRawLeader = iter.Current;
            }
        }
        #endregion
    }

    /// <summary>
    /// Keeps the middle tag's second vertex and spreads the others along the direction of
    /// AvailableSpace. Each step is scaled by height / direction.Y, so its Y part equals that
    /// height exactly.
    /// </summary>
    public sealed class ArrangeTagsAlongSection : TagLinearArrangementStrategy
    {
        public override void Apply()
        {
            ArrangePrivate();
        }
        void ArrangePrivate()
        {
            var tempIncrement = TagSection.AvailableSpace;
            int tagSectionCount = TagSection.Count;
            if (tagSectionCount < 1)
            {
                return;
            }
            // The middle index rounds down: four tags give 1 and five give 2, while one tag gives
            // 0 and nothing moves.
            int middleIndex = (tagSectionCount - 1) / 2;
            int curIndex = 0;
            var curSecondVertex = TagSection[middleIndex].SecondVertex;
            var direction = tempIncrement.Direction;
            // In both branches the vertical gap between two neighbouring tags equals the required
            // height of the higher of the two. With Y > 0, later tags sit higher: a tag before the
            // middle moves down by the height of the tag after it, and a tag after the middle
            // moves up by its own height.
            if (tempIncrement.Y > 0.0)
            {
                curIndex = middleIndex - 1;
                while (curIndex >= 0)
                {
                    var foregroundTag = TagSection[curIndex];
                    var backgroundTag = TagSection[curIndex + 1];
                    double backgroundTagHeight = backgroundTag.MaxRequiredHeightOfAnnotation;
                    curSecondVertex -= (backgroundTagHeight / direction.Y) * direction;
                    foregroundTag.SecondVertex = curSecondVertex;
                    --curIndex;
                }
                curSecondVertex = TagSection[middleIndex].SecondVertex;
                curIndex = middleIndex + 1;
                while (curIndex < tagSectionCount)
                {
                    var backgroundTag = TagSection[curIndex];
                    double foregroundTagHeight = backgroundTag.MaxRequiredHeightOfAnnotation;
                    curSecondVertex += (foregroundTagHeight / direction.Y) * direction;
                    backgroundTag.SecondVertex = curSecondVertex;
                    ++curIndex;
                }
            }
            else
            {
                // With Y <= 0, later tags sit lower, so the roles flip: a tag before the middle
                // moves up by its own height, and a tag after it moves down by the height of the
                // tag before it.
                curIndex = middleIndex - 1;
                while (curIndex >= 0)
                {
                    var foregroundTag = TagSection[curIndex];
                    double foregroundTagHeight = foregroundTag.MaxRequiredHeightOfAnnotation;
                    curSecondVertex += (foregroundTagHeight / direction.Y) * direction;
                    foregroundTag.SecondVertex = curSecondVertex;
                    --curIndex;
                }

                curSecondVertex = TagSection[middleIndex].SecondVertex;
                curIndex = middleIndex + 1;
                while (curIndex < tagSectionCount)
                {
                    var backgroundTag = TagSection[curIndex];
                    var foregroundTag = TagSection[curIndex - 1];
                    double foregroundTagHeight = foregroundTag.MaxRequiredHeightOfAnnotation;
                    curSecondVertex -= (foregroundTagHeight / direction.Y) * direction;
                    backgroundTag.SecondVertex = curSecondVertex;
                    ++curIndex;
                }
            }
        }
    }
    #endregion
    #region Base of complex strategies.
    public abstract class ComplexTagLinearArrangementStrategy : TagLinearArrangementStrategy
    {
        #region Protected Abstract Methods
        protected abstract bool Preprocess();
        protected abstract void Group(ProtoLeaderList input);
        protected abstract void Arrange();
        protected abstract void AdjustAttachment();
        protected abstract void Postprocess();
        #endregion
        /// <summary>
        /// If Preprocess returns false, the run stops before grouping. Any exception is passed to
        /// ErrorManager.Error and not rethrown, so whatever the earlier steps already changed stays
        /// in place.
        /// </summary>
        public override void Apply()
        {
            try
            {
                if (!Preprocess())
                {
                    return;
                }
                Group(TagSection);
                Arrange();
                AdjustAttachment();
                Postprocess();
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }
    }
    #endregion

    #region Complex strategies.
    public class TagLinearArrangement : ComplexTagLinearArrangementStrategy
    {
        #region Protected Fields
        /// <summary>
        /// The first and last tags of the run, split off by Trim in Preprocess; they are set by
        /// AdjustAttachmentForStartAndEndLeaders rather than by a group strategy.
        /// </summary>
        protected ProtoLeader StartLeader;
        protected ProtoLeader EndLeader;
        /// <summary>
        /// Apply only adds groups here, so Clear must run before the next Apply or the old groups
        /// remain.
        /// </summary>
        protected AbstractLeaderList LeaderGroups = new AbstractLeaderList();
        #endregion
        #region Constructors

        public TagLinearArrangement()
            : base()
        {
            TagSection = new ProtoLeaderList();
        }

        #endregion

        #region Queries

        /// <summary>
        /// Re-seeds the section with the old end tag, so a following run starts from the tag that
        /// ended this one. StartLeader is reset, while EndLeader keeps its value until the next
        /// Trim.
        /// </summary>
        public override void Clear()
        {
            LeaderGroups.Clear();
            TagSection.Clear();
            TagSection.Add(EndLeader);
            StartLeader = null;
        }
        protected override bool Preprocess()
        {
            if (TagSection.Count < 2)
            {
                return false;
            }
            // Space is shared out while the end tags are still in the list, so they get their
            // share before Trim removes them.
            TagSection.BuildTwoWayLinksForAllItems();
            AllocAbundantSpaceForAllProtoLeaders(TagSection);
            TagSection.Trim(ref StartLeader, ref EndLeader);
            // With only two tags nothing is left between them. Returning false skips grouping,
            // whose linking step indexes LeaderGroups[0] and would fail on an empty group list.
            if (TagSection.Count < 1)
            {
                AdjustAttachmentForStartAndEndLeaders();
                return false;
            }
            return true;
        }
        /// <summary>
        /// The group-level space split overwrites the start tag's NextAbundantSpace and the end
        /// tag's PrevAbundantSpace that were set in Preprocess.
        /// </summary>
        protected override void Group(ProtoLeaderList input)
        {
            GroupToAbstractLeaders(input);
            BuildTwoWayLinksForAllAbstractLeaders();
            AllocAbundantSpaceForAllAbstractLeaders();
        }
        protected override void Arrange()
        {
            // Only ProtoLeaderList groups are arranged; other AbstractLeader kinds are left as
            // they are.
            foreach (var item in LeaderGroups.Items)
            {
                if (item is ProtoLeaderList)
                {
                    ArrangeProtoLeaderList(item as ProtoLeaderList);
                }
            }
        }
        /// <summary>
        /// Runs after Arrange, so for sections handled by ArrangeTagsByStretchingLeaders the
        /// attachment set inside that strategy is computed again here.
        /// </summary>
        protected override void AdjustAttachment()
        {
            foreach (var item in LeaderGroups.Items)
            {
                item.AdjustAttachment();
            }
        }
        protected override void Postprocess()
        {
            AdjustAttachmentForStartAndEndLeaders();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// The groups are linked among themselves and then spliced between StartLeader and
        /// EndLeader, replacing the links that Trim gave those two.
        /// </summary>
        private void BuildTwoWayLinksForAllAbstractLeaders()
        {
            LeaderGroups.BuildTwoWayLinksForAllItems();
            LeaderGroups[0].PrevAbstractLeader = StartLeader;
            StartLeader.NextAbstractLeader = LeaderGroups[0];

            LeaderGroups[LeaderGroups.Count - 1].NextAbstractLeader = EndLeader;
            EndLeader.PrevAbstractLeader = LeaderGroups[LeaderGroups.Count - 1];
        }
        /// <summary>
        /// Only the GroupTagsByDensity3 pass is used, and derived classes can override this method
        /// to group differently.
        /// </summary>
        protected virtual void GroupToAbstractLeaders(ProtoLeaderList input)
        {
            TagLinearGroupingStrategy strategy = null;

            #region 2. Density is not so dense.

            strategy = new GroupTagsByDensity3();
            strategy.Apply(ref LeaderGroups, input);
            #endregion
        }
        /// <summary>
        /// Each step between neighbours is split in proportion to their required heights: heights 6
        /// and 2 across a step of (0, 8) give the first (0, 6) ahead of it and the second (0, 2)
        /// behind it. The block after the loop pairs the last group with EndLeader, which is not in
        /// LeaderGroups.
        /// </summary>
        protected virtual void AllocAbundantSpaceForAllAbstractLeaders()
        {
            var iter = LeaderGroups.Items.GetEnumerator();
            AbstractLeader curLeader = StartLeader;
            AbstractLeader nextLeader = null;
            GeVector3d increment = GeVector3d.OrignAxis;
            double curPrctg = 0.0;
            while (iter.MoveNext())
            {
                nextLeader = iter.Current;
                increment = nextLeader.IncrementFromPrevAbstractLeader;
                var curHeight = curLeader.MaxRequiredHeightOfAnnotation;
                var nextHeight = nextLeader.MaxRequiredHeightOfAnnotation;
                curPrctg = curHeight / (curHeight + nextHeight);

                curLeader.NextAbundantSpace = increment * curPrctg;
                nextLeader.PrevAbundantSpace = increment * (1.0 - curPrctg);

                curLeader = nextLeader;
            }

            {
                nextLeader = EndLeader;
                increment = EndLeader.IncrementFromPrevAbstractLeader;
                var curHeight = curLeader.MaxRequiredHeightOfAnnotation;
                var nextHeight = nextLeader.MaxRequiredHeightOfAnnotation;
                curPrctg = curHeight / (curHeight + nextHeight);

                curLeader.NextAbundantSpace = increment * curPrctg;
                nextLeader.PrevAbundantSpace = increment * (1.0 - curPrctg);
            }
        }

        /// <summary>
        /// Uses the same split as at group level, but between adjacent tags of one list. The first
        /// tag gets no PrevAbundantSpace from here and the last tag gets no NextAbundantSpace.
        /// </summary>
        protected void AllocAbundantSpaceForAllProtoLeaders(ProtoLeaderList input)
        {
            var iter = input.GetEnumerator();
            iter.MoveNext();
            ProtoLeader curLeader = iter.Current;
            ProtoLeader nextLeader = null;
            GeVector3d increment = GeVector3d.OrignAxis;
            double curPrctg = 0.0;
            while (iter.MoveNext())
            {
                nextLeader = iter.Current;
                increment = nextLeader.IncrementFromPrevProtoLeader;
                var curHeight = curLeader.MaxRequiredHeightOfAnnotation;
                var nextHeight = nextLeader.MaxRequiredHeightOfAnnotation;
                curPrctg = curHeight / (curHeight + nextHeight);

                curLeader.NextAbundantSpace = increment * curPrctg;
                nextLeader.PrevAbundantSpace = increment * (1.0 - curPrctg);

                curLeader = nextLeader;
            }
        }
        /// <summary>
        /// Runs on two paths: directly when no tags sit between the ends, or as Postprocess after
        /// the groups are arranged. Both ends get the general leader length.
        /// </summary>
        private void AdjustAttachmentForStartAndEndLeaders()
        {
            StartLeader.AdjustAttachment();
            EndLeader.AdjustAttachment();
            StartLeader.FirstVectorLength =
                ArrangementParameters.GeneralLeaderLineLength;
            EndLeader.FirstVectorLength =
                ArrangementParameters.GeneralLeaderLineLength;
        }
        private void ArrangeProtoLeaderList(ProtoLeaderList leaderList)
        {
            TagLinearArrangementStrategy strategy = null;

            #region 1. Check preconditions.

            // A one-tag group is left as it is.
            if (leaderList.Count < 2)
            {
                return;
            }

            #endregion

            #region 2. Select a proper arrangement strategy.

            // Compares required height with the vertical available space; below 1 the tags fit
            // when stacked along the section.
            double widthHeightRatio = leaderList.MaxRequiredHeightOfAnnotation
                                        / Math.Abs(leaderList.AvailableSpace.Y);
            if (widthHeightRatio < 1.0)
            {
                strategy = new ArrangeTagsAlongSection();
            }
            else
            {
                // Otherwise density decides: above 3 the leaders are stretched, above 2 the tags
                // are set side by side, and otherwise they are stacked anyway. For example,
                // heights totalling 18 over an internal Y span of 5 give 3.6, so the leaders are
                // stretched.
                var averDensity = new GroupTagsByDensity1().GetAverageDensity(leaderList);
                if (averDensity > 3.0)
                {
                    strategy = new ArrangeTagsByStretchingLeaders();
                }
                else if (averDensity > 2.0)
                {
                    strategy = new ArrangeTagsHorizontally();
                    
                    // The side-by-side case first splits the group by density measured from the
                    // first tag of each subgroup. It reuses one strategy object for every subgroup
                    // by swapping its TagSection, and returns early because each subgroup has
                    // already been arranged.
                    var groupStrategy = new GroupTagsForHorizontalArrangement();
                    var hGroups = new AbstractLeaderList();
                    groupStrategy.Apply(ref hGroups, leaderList);
                    if (hGroups != null)
                    {
                        foreach (var hGroup in hGroups)
                        {
                            var curHGroup = hGroup as ProtoLeaderList;
                            if (curHGroup != null)
                            {
                                strategy.TagSection = curHGroup;
                                strategy.Apply();
                            }
                        }
                    }
                    return;
                }
                else
                {
                    strategy = new ArrangeTagsAlongSection();
                }
            }

            #endregion

            #region 3. Perform the arrangement.

            strategy.TagSection = leaderList;
            strategy.Apply();

            #endregion
        }
        #endregion
    }
    #endregion
    #endregion
}
