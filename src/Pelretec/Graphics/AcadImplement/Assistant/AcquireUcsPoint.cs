/*
 * Turns dimension values typed during a planar move (X, Y, polar radius, polar angle), together
 * with the current cursor offset, into one planar offset vector whose Z is 0. Callers pass each
 * typed value to the matching OnUserInput method and each cursor move to OnAcquireOffset, then
 * read ResultOffset. Both strategies give every typed value a sequence number one above the
 * highest so far, which marks the most recent input. They then fill the untyped or older values
 * from the newer ones or from the cursor offset. The second strategy also records how each value
 * was obtained in a status field.
 */
using System;
using Pelretec.Graphics.AcadImplement.GraphicsInterface;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
    /// <summary>
    /// Both strategies follow this contract. Each OnUserInput method receives the typed value and
    /// the current cursor offset, which an implementation may use for direction or to fill untyped
    /// values.
    /// </summary>
    public abstract class DimensionInputStrategyForPlanarMovement
    {
        /// <summary>
        /// Planar result of all inputs so far; both implementations here return Z = 0.
        /// </summary>
        public abstract GeVector3d ResultOffset { get; }

        /// <summary>
        /// Both implementations in this file treat value as a length and give it the sign of
        /// offset.X.
        /// </summary>
        public abstract void OnUserInputX(double value, GeVector3d offset);

        public abstract void OnUserInputY(double value, GeVector3d offset);

        public abstract void OnUserInputPolarRadius(double value, GeVector3d offset);

        public abstract void OnUserInputPolarAngle(double value, GeVector3d offset);

        /// <summary>
        /// Called as the cursor moves; implementations refresh the values that typing has not
        /// fixed.
        /// </summary>
        public abstract void OnAcquireOffset(GeVector3d offset);
    }

    /// <summary>
    /// Keeps X, Y, radius and angle consistent after every event by recomputing one coordinate pair
    /// from the other. A Cartesian input refreshes the polar pair and a polar input refreshes the
    /// Cartesian pair. On a cursor move, only the partner of the latest typed value follows the
    /// offset, and only when that partner was not typed after both values of the other system.
    /// </summary>
    public class DefaultDimensionInputStrategyForPlanarMovement : DimensionInputStrategyForPlanarMovement
    {
        /// <summary>
        /// Number is the input sequence number; 0 means the value was never typed, since struct
        /// fields start zeroed.
        /// </summary>
        private struct Item
        {
            public double Value;
            public int Number;
        }

        private Item m_X;
        private Item m_Y;
        private Item m_PolarRadius;
        private Item m_PolarAngle;

        public override void OnUserInputX(double value, GeVector3d offset)
        {
            // The typed value is a distance and its direction comes from the cursor; for example,
            // typing 5 while offset.X is -3 stores X = -5.
            if (offset.X < 0)
            {
                value = -value;
            }
            m_X.Value = value;
            // Numbering one above the current maximum makes this the latest input, so the numbers
            // of typed values are distinct and increasing.
            m_X.Number = LastInputSN + 1;
            UpdatePolarCoordinates();
        }

        public override void OnUserInputY(double value, GeVector3d offset)
        {
            if (offset.Y < 0)
            {
                value = -value;
            }
            m_Y.Value = value;
            m_Y.Number = LastInputSN + 1;
            UpdatePolarCoordinates();
        }

        public override void OnUserInputPolarRadius(double value, GeVector3d offset)
        {
            // The radius is stored as a length; its direction comes from the stored angle when
            // UpdateCartesianCoordinates runs.
            m_PolarRadius.Value = Math.Abs(value);
            m_PolarRadius.Number = LastInputSN + 1;
            UpdateCartesianCoordinates();
        }

        public override void OnUserInputPolarAngle(double value, GeVector3d offset)
        {
            m_PolarAngle.Value = GeUtil.NormalizeInTwoPI(value);
            m_PolarAngle.Number = LastInputSN + 1;
            UpdateCartesianCoordinates();
        }

        public override void OnAcquireOffset(GeVector3d offset)
        {
            // LastInputSN is 0 only before any value has been typed, so the whole offset is copied
            // and the polar pair follows from it.
            switch (LastInputSN)
            {
                case 0:
                    {
                        m_X.Value = offset.X;
                        m_Y.Value = offset.Y;
                        UpdatePolarCoordinates();
                        break;
                    }
                default:
                    {
                        // The latest typed value stays fixed and its partner in the same system
                        // follows the cursor. If that partner was typed after both values of the
                        // other system, both typed values stand and nothing changes.
                        if (LastInputSN == m_X.Number)
                        {
                            // Example: X typed as number 2 and Y as number 1 with no polar input
                            // gives 1 > 0 on both sides, so Y is kept. Had the radius been typed
                            // as number 1 instead, Y would follow offset.Y.
                            if ((m_Y.Number > m_PolarRadius.Number) &&
                                (m_Y.Number > m_PolarAngle.Number))
                            {
                                return;
                            }
                            m_Y.Value = offset.Y;
                            UpdatePolarCoordinates();
                        }
                        else if (LastInputSN == m_Y.Number)
                        {
                            if ((m_X.Number > m_PolarRadius.Number) &&
                                (m_X.Number > m_PolarAngle.Number))
                            {
                                return;
                            }
                            m_X.Value = offset.X;
                            UpdatePolarCoordinates();
                        }
                        else if (LastInputSN == m_PolarRadius.Number)
                        {
                            if ((m_PolarAngle.Number > m_X.Number) &&
                                (m_PolarAngle.Number > m_Y.Number))
                            {
                                return;
                            }
                            // The angle follows the cursor direction while the typed radius keeps
                            // the length. For example, radius 10 with the cursor at (0, 3) gives
                            // angle π/2 and X, Y ≈ (0, 10).
                            m_PolarAngle.Value = AngleOnXOYPlane(offset.X, offset.Y);
                            UpdateCartesianCoordinates();
                        }
                        else
                        {
                            // Reached when the angle was typed last; the radius then follows the
                            // cursor distance unless it was typed after both X and Y.
                            if ((m_PolarRadius.Number > m_X.Number) &&
                                (m_PolarRadius.Number > m_Y.Number))
                            {
                                return;
                            }
                            // Only the planar components count toward the radius.
                            m_PolarRadius.Value = Math.Sqrt(offset.X * offset.X + offset.Y * offset.Y);
                            UpdateCartesianCoordinates();
                        }
                        break;
                    }
            }
        }

        public override GeVector3d ResultOffset
        {
            get { return new GeVector3d(X, Y, 0.0); }
        }

        /// <summary>
        /// Highest sequence number so far; 0 before any input.
        /// </summary>
        private int LastInputSN
        {
            get
            {
                return Math.Max(Math.Max(m_X.Number, m_Y.Number),
                    Math.Max(m_PolarRadius.Number, m_PolarAngle.Number));
            }
        }

        private double X
        {
            get { return m_X.Value; }
            set { m_X.Value = value; }
        }

        private double Y
        {
            get { return m_Y.Value; }
            set { m_Y.Value = value; }
        }

        private double PolarRadius
        {
            get { return m_PolarRadius.Value; }
            set { m_PolarRadius.Value = value; }
        }

        private double PolarAngle
        {
            get { return m_PolarAngle.Value; }
            set { m_PolarAngle.Value = value; }
        }

        /// <summary>
        /// Returns the direction of (x, y) in [0, 2π). For example, (-1, 1) gives atan(-1) + π =
        /// 3π/4, and (1, -1) gives -π/4 + 2π = 7π/4.
        /// </summary>
        private static double AngleOnXOYPlane(double x, double y)
        {
            double value;
            // An x at or below this threshold is taken as vertical, which avoids the division
            // below; y = 0 here, including the origin, yields π/2.
            if (Math.Abs(x) <= 2.2250738585072014e-308)
            {
                if (y < 0)
                {
                    value = 1.5 * Math.PI;
                }
                else
                {
                    value = 0.5 * Math.PI;
                }
            }
            else
            {
                // Atan yields (-π/2, π/2). Adding π moves left-half-plane results to (π/2, 3π/2),
                // and adding 2π moves the lower right quadrant to (3π/2, 2π).
                value = Math.Atan(y / x);
                if (x < 0)
                {
                    value = Math.PI + value;
                }
                else if (y < 0)
                {
                    value = value + 2.0 * Math.PI;
                }
            }
            return value;
        }

        /// <summary>
        /// Recomputes radius and angle from the current X and Y; called after any Cartesian change
        /// so the polar pair matches.
        /// </summary>
        private void UpdatePolarCoordinates()
        {
            PolarRadius = Math.Sqrt(X * X + Y * Y);
            PolarAngle = AngleOnXOYPlane(X, Y);
        }

        /// <summary>
        /// Inverse of UpdatePolarCoordinates; for example, radius 2 and angle π/3 give X = 1, Y ≈
        /// 1.732.
        /// </summary>
        private void UpdateCartesianCoordinates()
        {
            X = PolarRadius * Math.Cos(PolarAngle);
            Y = PolarRadius * Math.Sin(PolarAngle);
        }
    }

    /// <summary>
    /// Derives the result from the typed values ranked by recency. The most recent typed value and
    /// the most recent of the other three decide which values are computed, and a slot still
    /// untyped is filled from the cursor offset. Every event, typed or cursor move, reruns the same
    /// derivation in UpdateOnLastUserInput.
    /// </summary>
    public class LastDimensionInputStrategyForPlanarMovement : DimensionInputStrategyForPlanarMovement
    {
        /// <summary>
        /// Records where an Item's current value came from: the cursor offset, the user, other
        /// typed values, or typed values combined with the cursor.
        /// </summary>
        public enum ItemStatus
        {
            DeducedFromAcquirePoint,
            BeUserInput,
            DeducedFromUserInput,
            DeducedFromUserInputAndAcquirePoint
        }

        /// <summary>
        /// Item is a class, so the constructor must create each slot before use; InputSN 0 means
        /// never typed.
        /// </summary>
        public class Item
        {
            public ItemStatus Status;
            public double Value;
            public int InputSN;

            /// <summary>
            /// Only this method assigns InputSN, so deduced values keep the sequence number of
            /// their last typed value, or 0.
            /// </summary>
            public void UserInput(double val, int lastNumber)
            {
                Status = ItemStatus.BeUserInput;
                Value = val;
                InputSN = lastNumber + 1;
            }

            public void DeduceFromAcquirePoint(double val)
            {
                Status = ItemStatus.DeducedFromAcquirePoint;
                Value = val;
            }

            public void DeduceFromUserInput(double val)
            {
                Status = ItemStatus.DeducedFromUserInput;
                Value = val;
            }

            public void DeduceFromUserInputAndAcquirePoint(double val)
            {
                Status = ItemStatus.DeducedFromUserInputAndAcquirePoint;
                Value = val;
            }
        }

        private Item m_X;
        private Item m_Y;
        private Item m_PolarRadius;
        private Item m_PolarAngle;

        /// <summary>
        /// All slots start with InputSN 0, so a cursor move before any typing takes the X-largest
        /// branch (ties favour X) and copies the whole offset.
        /// </summary>
        public LastDimensionInputStrategyForPlanarMovement()
        {
            m_X = new Item();
            m_Y = new Item();
            m_PolarRadius = new Item();
            m_PolarAngle = new Item();
        }

        public override void OnUserInputX(double value, GeVector3d acquiredOffsetInUcs)
        {
            // Same sign rule as the default strategy: the typed distance takes the direction of
            // the cursor's X.
            if (acquiredOffsetInUcs.X < 0)
            {
                value = -value;
            }
            m_X.UserInput(value, LastInputSN);
            UpdateOnLastUserInput(acquiredOffsetInUcs);
        }

        public override void OnUserInputY(double value, GeVector3d acquiredOffsetInUcs)
        {
            if (acquiredOffsetInUcs.Y < 0)
            {
                value = -value;
            }
            m_Y.UserInput(value, LastInputSN);
            UpdateOnLastUserInput(acquiredOffsetInUcs);
        }

        public override void OnUserInputPolarRadius(double value, GeVector3d acquiredOffsetInUcs)
        {
            // The radius is kept non-negative; the angle or the cursor supplies its direction.
            m_PolarRadius.UserInput(Math.Abs(value), LastInputSN);
            UpdateOnLastUserInput(acquiredOffsetInUcs);
        }

        public override void OnUserInputPolarAngle(double value, GeVector3d acquiredOffsetInUcs)
        {
            m_PolarAngle.UserInput(GeUtil.NormalizeInTwoPI(value), LastInputSN);
            UpdateOnLastUserInput(acquiredOffsetInUcs);
        }

        /// <summary>
        /// A cursor move only reruns the derivation; no sequence number changes.
        /// </summary>
        public override void OnAcquireOffset(GeVector3d offset)
        {
            UpdateOnLastUserInput(offset);
        }

        public override GeVector3d ResultOffset
        {
            get { return new GeVector3d(m_X.Value, m_Y.Value, 0.0); }
        }

        /// <summary>
        /// Uses &gt;=, so with all numbers at 0 every Is...Largest test is true;
        /// UpdateOnLastUserInput tests X first, which makes X win such ties.
        /// </summary>
        private bool IsXNumberLargest()
        {
            return ((m_X.InputSN >= m_Y.InputSN)
                    &&
                    (m_X.InputSN >= m_PolarRadius.InputSN)
                    &&
                    (m_X.InputSN >= m_PolarAngle.InputSN));
        }

        private bool IsYNumberLargest()
        {
            return ((m_Y.InputSN >= m_X.InputSN)
                    &&
                    (m_Y.InputSN >= m_PolarRadius.InputSN)
                    &&
                    (m_Y.InputSN >= m_PolarAngle.InputSN));
        }

        private bool IsPolarRadiusNumberLargest()
        {
            return ((m_PolarRadius.InputSN >= m_Y.InputSN) &&
                    (m_PolarRadius.InputSN >= m_X.InputSN) &&
                    (m_PolarRadius.InputSN >= m_PolarAngle.InputSN));
        }

        private bool IsPolarAngleNumberLargest()
        {
            return ((m_PolarAngle.InputSN >= m_Y.InputSN) &&
                    (m_PolarAngle.InputSN >= m_PolarRadius.InputSN) &&
                    (m_PolarAngle.InputSN >= m_X.InputSN));
        }

        /// <summary>
        /// True when X.InputSN is at least two of the other three numbers. It is called only after
        /// another slot was found largest, and nonzero numbers are distinct, so it means X outranks
        /// the two non-largest slots. Ties at 0 also count, so the order in which callers test
        /// these methods decides which untyped slot is used.
        /// </summary>
        private bool IsXNumberSecondLargest()
        {
            return (
                      (
                        (
                            (m_X.InputSN >= m_Y.InputSN) &&
                            (m_X.InputSN >= m_PolarRadius.InputSN)
                        )
                        ||
                        (
                            (m_X.InputSN >= m_Y.InputSN) &&
                            (m_X.InputSN >= m_PolarAngle.InputSN)
                        )
                      )
                      ||
                      (
                          (m_X.InputSN >= m_PolarRadius.InputSN) &&
                          (m_X.InputSN >= m_PolarAngle.InputSN)
                      )
                   );
        }

        private bool IsYNumberSecondLargest()
        {
            return (
                      (
                        (
                            (m_Y.InputSN >= m_X.InputSN) &&
                            (m_Y.InputSN >= m_PolarRadius.InputSN)
                        )
                        ||
                        (
                            (m_Y.InputSN >= m_X.InputSN) &&
                            (m_Y.InputSN >= m_PolarAngle.InputSN)
                        )
                      )
                      ||
                      (
                          (m_Y.InputSN >= m_PolarRadius.InputSN) &&
                          (m_Y.InputSN >= m_PolarAngle.InputSN)
                      )
                   );
        }

        private bool IsPolarRadiusNumberSecondLargest()
        {
            return (
                      (
                        (
                            (m_PolarRadius.InputSN >= m_Y.InputSN) && 
                            (m_PolarRadius.InputSN >= m_X.InputSN)
                        )
                        ||
                        (
                            (m_PolarRadius.InputSN >= m_Y.InputSN) &&
                            (m_PolarRadius.InputSN >= m_PolarAngle.InputSN)
                        )
                      )
                      ||
                      (
                          (m_PolarRadius.InputSN >= m_X.InputSN) &&
                          (m_PolarRadius.InputSN >= m_PolarAngle.InputSN)
                      )
                   );
        }

        private bool IsPolarAngleNumberSecondLargest()
        {
            return (
                      (
                        (
                            (m_PolarAngle.InputSN >= m_Y.InputSN) &&
                            (m_PolarAngle.InputSN >= m_PolarRadius.InputSN)
                        )
                        ||
                        (
                            (m_PolarAngle.InputSN >= m_Y.InputSN) &&
                            (m_PolarAngle.InputSN >= m_X.InputSN)
                        )
                      )
                      ||
                      (
                          (m_PolarAngle.InputSN >= m_PolarRadius.InputSN) &&
                          (m_PolarAngle.InputSN >= m_X.InputSN)
                      )
                   );
        }

        /// <summary>
        /// Highest sequence number assigned so far; UserInput numbers the next input one above it.
        /// </summary>
        private int LastInputSN
        {
            get
            {
                return Math.Max(Math.Max(m_X.InputSN, m_Y.InputSN),
                    Math.Max(m_PolarRadius.InputSN, m_PolarAngle.InputSN));
            }
        }

        /// <summary>
        /// Direction of v in [0, 2π) via the arcsine, with 0 for a vector equal to
        /// GeVector3d.OrignAxis. Example: (-1, -1) gives asin(-0.707) = -π/4, then π + π/4 = 5π/4.
        /// </summary>
        private static double AngleOnXOYPlane(GeVector3d v)
        {
            if (v.IsEqualTo(GeVector3d.OrignAxis))
            {
                return 0.0;
            }

            // Asin gives [-π/2, π/2]. Reflecting about π/2 handles the left half-plane, and adding
            // 2π lifts the lower right quadrant.
            double value = Math.Asin(v.Y / v.Magnitude);
            if (v.X < 0)
            {
                value = Math.PI - value;
            }
            else if (v.Y < 0)
            {
                value = value + 2.0 * Math.PI;
            }
            return value;
        }

        /// <summary>
        /// Sets all four slots straight from the cursor offset without touching their statuses or
        /// numbers.
        /// </summary>
        private void UpdateOnAcquireOffset(GeVector3d offset)
        {
            m_X.Value = offset.X;
            m_Y.Value = offset.Y;
            m_PolarRadius.Value = offset.Magnitude;
            m_PolarAngle.Value = AngleOnXOYPlane(offset);
        }

        /// <summary>
        /// Finds the most recently typed slot, then the most recent of the remaining three. It
        /// normally keeps both and computes the other two from them; when that second slot was
        /// never typed, its value is first taken from the cursor offset. A radius too short for a
        /// typed coordinate is the exception. Branches are tested in the order X, Y, radius, angle,
        /// which matters only for ties at 0.
        /// </summary>
        private void UpdateOnLastUserInput(GeVector3d acquiredOffsetInUcs)
        {
            GeVector3d newAcquiredOffsetInUcs = acquiredOffsetInUcs;
            // The vector also serves as scratch below: its X and Y are overwritten with slot
            // values so that Magnitude and AngleOnXOYPlane can be reused, and with Z at 0 they
            // measure only the planar part.
            newAcquiredOffsetInUcs.Z = 0.0;

            if (IsXNumberLargest())
            {
                // X.InputSN 0 while X is largest means nothing has been typed yet, so every slot
                // follows the cursor.
                if (m_X.InputSN == 0)
                {
                    UpdateOnAcquireOffset(newAcquiredOffsetInUcs);
                    return;
                }
                // Y is either typed or taken from the cursor, and the polar pair is derived from
                // the Cartesian pair.
                if (IsYNumberSecondLargest())
                {
                    if (m_Y.InputSN == 0)
                    {
                        // Example: X typed as 3 with the cursor at (7, -4) gives Y = -4, radius 5
                        // and angle asin(-0.8) + 2π ≈ 5.36.
                        m_Y.DeduceFromAcquirePoint(newAcquiredOffsetInUcs.Y);
                        newAcquiredOffsetInUcs.X = m_X.Value;
                        newAcquiredOffsetInUcs.Y = m_Y.Value;
                        m_PolarRadius.DeduceFromUserInputAndAcquirePoint(newAcquiredOffsetInUcs.Magnitude);
                        m_PolarAngle.DeduceFromUserInputAndAcquirePoint(AngleOnXOYPlane(newAcquiredOffsetInUcs));
                    }
                    else
                    {
                        newAcquiredOffsetInUcs.X = m_X.Value;
                        newAcquiredOffsetInUcs.Y = m_Y.Value;
                        m_PolarRadius.DeduceFromUserInput(newAcquiredOffsetInUcs.Magnitude);
                        m_PolarAngle.DeduceFromUserInput(AngleOnXOYPlane(newAcquiredOffsetInUcs));
                    }
                }
                else
                {
                    // The radius is the second most recent input, so Y is derived from X and the
                    // radius, and the angle from the resulting pair.
                    if (IsPolarRadiusNumberSecondLargest())
                    {
                        // A radius shorter than |X| cannot reach that X. In that case the radius is
                        // recomputed from X and Y instead of deriving Y.
                        if (m_PolarRadius.Value < Math.Abs(m_X.Value))
                        {
                            m_PolarRadius.DeduceFromUserInput(Math.Sqrt(m_X.Value * m_X.Value + m_Y.Value * m_Y.Value));
                        }
                        else
                        {
                            // Y comes out non-negative here; for example, X = 3 and radius 5 give
                            // Y = 4 and angle asin(0.8) ≈ 0.927.
                            m_Y.DeduceFromUserInput(Math.Sqrt(m_PolarRadius.Value * m_PolarRadius.Value -
                                                              m_X.Value * m_X.Value));
                        }
                        newAcquiredOffsetInUcs.X = m_X.Value;
                        newAcquiredOffsetInUcs.Y = m_Y.Value;
                        m_PolarAngle.DeduceFromUserInput(AngleOnXOYPlane(newAcquiredOffsetInUcs));
                    }
                    else
                    {
                        // The angle is the second most recent input, so the radius is solved from
                        // X = r·cos(angle) and Y from the radius.
                        double cos = Math.Cos(m_PolarAngle.Value);
                        if (cos == 0.0)
                        {
                            // With cos exactly 0 the ratio is undefined, so the current Y is used
                            // as the radius.
                            m_PolarRadius.DeduceFromUserInput(m_Y.Value);
                        }
                        else
                        {
                            m_PolarRadius.DeduceFromUserInput(m_X.Value/cos);
                        }

                        // Example: X = 3 and angle π/3 give radius 6 and Y = √27 ≈ 5.196; an angle
                        // above π makes Y negative.
                        double deduced_y = Math.Sqrt(m_PolarRadius.Value * m_PolarRadius.Value - m_X.Value * m_X.Value);
                        if (m_PolarAngle.Value > Math.PI)
                        {
                            deduced_y = -deduced_y;
                        }
                        m_Y.DeduceFromUserInput(deduced_y);
                    }
                }
                return;
            }

            // Mirror of the X-largest branch, with the roles of X and Y swapped and sine in place
            // of cosine.
            if (IsYNumberLargest())
            {
                if (m_Y.InputSN == 0)
                {
                    return;
                }
                if (IsXNumberSecondLargest())
                {
                    if (m_X.InputSN == 0)
                    {
                        m_X.DeduceFromAcquirePoint(newAcquiredOffsetInUcs.X);
                        newAcquiredOffsetInUcs.X = m_X.Value;
                        newAcquiredOffsetInUcs.Y = m_Y.Value;
                        m_PolarRadius.DeduceFromUserInputAndAcquirePoint(newAcquiredOffsetInUcs.Magnitude);
                        m_PolarAngle.DeduceFromUserInputAndAcquirePoint(AngleOnXOYPlane(newAcquiredOffsetInUcs));
                    }
                    else
                    {
                        newAcquiredOffsetInUcs.X = m_X.Value;
                        newAcquiredOffsetInUcs.Y = m_Y.Value;
                        m_PolarRadius.DeduceFromUserInput(newAcquiredOffsetInUcs.Magnitude);
                        m_PolarAngle.DeduceFromUserInput(AngleOnXOYPlane(newAcquiredOffsetInUcs));
                    }
                }
                else
                {
                    if (IsPolarRadiusNumberSecondLargest())
                    {
                        if (m_PolarRadius.Value < Math.Abs(m_Y.Value))
                        {
                            m_PolarRadius.DeduceFromUserInput(Math.Sqrt(m_X.Value * m_X.Value + m_Y.Value * m_Y.Value));
                        }
                        else
                        {
                            // The derived X is non-negative; for example, Y = 4 and radius 5 give
                            // X = 3.
                            m_X.DeduceFromUserInput(Math.Sqrt(m_PolarRadius.Value * m_PolarRadius.Value -
                                                              m_Y.Value * m_Y.Value));
                        }
                        newAcquiredOffsetInUcs.X = m_X.Value;
                        newAcquiredOffsetInUcs.Y = m_Y.Value;
                        m_PolarAngle.DeduceFromUserInput(AngleOnXOYPlane(newAcquiredOffsetInUcs));
                    }
                    else
                    {
                        double sin = Math.Sin(m_PolarAngle.Value);
                        if (sin == 0.0)
                        {
                            m_PolarRadius.DeduceFromUserInput(m_X.Value);
                        }
                        else
                        {
                            m_PolarRadius.DeduceFromUserInput(m_Y.Value/sin);
                        }

                        double deduced_x = Math.Sqrt(m_PolarRadius.Value * m_PolarRadius.Value - m_Y.Value * m_Y.Value);
                        // |angle - π| < π/2 holds for angles in (π/2, 3π/2), the left half-plane,
                        // where X is negative. Example: Y = 4 and angle 5π/6 give radius 8 and X =
                        // -√48 ≈ -6.93.
                        if (Math.Abs(m_PolarAngle.Value - Math.PI) < 0.5*Math.PI)
                        {
                            deduced_x = -deduced_x;
                        }
                        m_X.DeduceFromUserInput(deduced_x);
                    }
                }
                return;
            }

            // The radius was typed last, so the angle, typed or taken from the cursor, turns it
            // into X and Y. If X or Y was typed more recently than the angle, that coordinate is
            // kept where the radius can reach it.
            if (IsPolarRadiusNumberLargest())
            {
                if (m_PolarRadius.InputSN == 0)
                {
                    return;
                }

                if (IsPolarAngleNumberSecondLargest())
                {
                    if (m_PolarAngle.InputSN == 0)
                    {
                        // An untyped angle follows the cursor direction; for example, radius 10
                        // with the cursor at (0, 2) gives angle π/2, X ≈ 0 and Y = 10.
                        m_PolarAngle.DeduceFromAcquirePoint(AngleOnXOYPlane(newAcquiredOffsetInUcs));

                        m_X.DeduceFromUserInputAndAcquirePoint(m_PolarRadius.Value * Math.Cos(m_PolarAngle.Value));
                        m_Y.DeduceFromUserInputAndAcquirePoint(m_PolarRadius.Value * Math.Sin(m_PolarAngle.Value));
                    }
                    else
                    {
                        m_X.DeduceFromUserInput(m_PolarRadius.Value * Math.Cos(m_PolarAngle.Value));
                        m_Y.DeduceFromUserInput(m_PolarRadius.Value * Math.Sin(m_PolarAngle.Value));
                    }
                }
                else
                {
                    if (IsXNumberSecondLargest())
                    {
                        // When the radius is below |X|, X and Y are both recomputed from the
                        // radius and the stored angle, overwriting the typed X.
                        if (m_PolarRadius.Value < Math.Abs(m_X.Value))
                        {
                            m_X.DeduceFromUserInput(m_PolarRadius.Value * Math.Cos(m_PolarAngle.Value));
                            m_Y.DeduceFromUserInput(m_PolarRadius.Value * Math.Sin(m_PolarAngle.Value));
                        }
                        else
                        {
                            // Y takes its sign from the cursor; for example, radius 5, X = 3 and
                            // the cursor below the X axis give Y = -4 and angle ≈ 5.36.
                            double deduced_y = Math.Sqrt(m_PolarRadius.Value * m_PolarRadius.Value -
                                                         m_X.Value * m_X.Value);
                            if (newAcquiredOffsetInUcs.Y < 0)
                            {
                                deduced_y = -deduced_y;
                            }
                            m_Y.DeduceFromUserInput(deduced_y);
                            m_PolarAngle.DeduceFromUserInput(AngleOnXOYPlane(new GeVector3d(m_X.Value, m_Y.Value, 0.0)));
                        }
                    }
                    else
                    {
                        // Same as the X case, with Y kept and X derived, taking its sign from the
                        // cursor's X.
                        if (m_PolarRadius.Value < Math.Abs(m_Y.Value))
                        {
                            m_X.DeduceFromUserInput(m_PolarRadius.Value * Math.Cos(m_PolarAngle.Value));
                            m_Y.DeduceFromUserInput(m_PolarRadius.Value * Math.Sin(m_PolarAngle.Value));
                        }
                        else
                        {
                            double deduced_x = Math.Sqrt(m_PolarRadius.Value * m_PolarRadius.Value -
                                                         m_Y.Value * m_Y.Value);
                            if (newAcquiredOffsetInUcs.X < 0)
                            {
                                deduced_x = -deduced_x;
                            }
                            m_X.DeduceFromUserInput(deduced_x);
                            m_PolarAngle.DeduceFromUserInput(AngleOnXOYPlane(new GeVector3d(m_X.Value, m_Y.Value, 0.0)));
                        }
                    }
                }
                return;
            }

            // The angle was typed last. The radius comes from the second most recent slot or from
            // the cursor, and X and Y are then recomputed from radius and angle.
            if (IsPolarAngleNumberLargest())
            {
                if (m_PolarAngle.InputSN == 0)
                {
                    return;
                }

                if (IsPolarRadiusNumberSecondLargest())
                {
                    if (m_PolarRadius.InputSN == 0)
                    {
                        // An untyped radius takes the cursor distance; for example, angle π/4 with
                        // the cursor at (3, 4) gives radius 5 and X = Y ≈ 3.54.
                        m_PolarRadius.DeduceFromAcquirePoint(newAcquiredOffsetInUcs.Magnitude);
                        m_X.DeduceFromUserInputAndAcquirePoint(m_PolarRadius.Value * Math.Cos(m_PolarAngle.Value));
                        m_Y.DeduceFromUserInputAndAcquirePoint(m_PolarRadius.Value * Math.Sin(m_PolarAngle.Value));
                    }
                    else
                    {
                        m_X.DeduceFromUserInput(m_PolarRadius.Value * Math.Cos(m_PolarAngle.Value));
                        m_Y.DeduceFromUserInput(m_PolarRadius.Value * Math.Sin(m_PolarAngle.Value));
                    }
                }
                else
                {
                    if (IsXNumberSecondLargest())
                    {
                        double cos = Math.Cos(m_PolarAngle.Value);
                        // A cos of exactly 0 says nothing about the radius through X, so the
                        // cursor distance is used instead.
                        if (cos == 0.0)
                        {
                            m_PolarRadius.DeduceFromUserInput(newAcquiredOffsetInUcs.Magnitude);
                        }
                        else
                        {
                            // The absolute value keeps the radius non-negative, and X is then
                            // recomputed through the angle. For example, angle π/4 and X = 2 give
                            // radius 2.83, X = 2 and Y = 2. With angle 3π/4 and X = 2 the radius
                            // is still 2.83, but X becomes -2.
                            m_PolarRadius.DeduceFromUserInput(Math.Abs(m_X.Value/cos));
                        }

                        m_X.DeduceFromUserInput(m_PolarRadius.Value * Math.Cos(m_PolarAngle.Value));
                        m_Y.DeduceFromUserInput(m_PolarRadius.Value * Math.Sin(m_PolarAngle.Value));
                    }
                    else
                    {
                        // Sine counterpart of the X case above, with Y supplying the radius.
                        double sin = Math.Sin(m_PolarAngle.Value);
                        if (sin == 0.0)
                        {
                            m_PolarRadius.DeduceFromUserInput(newAcquiredOffsetInUcs.Magnitude);
                        }
                        else
                        {
                            m_PolarRadius.DeduceFromUserInput(Math.Abs(m_Y.Value/sin));
                        }

                        m_X.DeduceFromUserInput(m_PolarRadius.Value * Math.Cos(m_PolarAngle.Value));
                        m_Y.DeduceFromUserInput(m_PolarRadius.Value * Math.Sin(m_PolarAngle.Value));
                    }
                }
            }
        }
    }
}
