/*
 * Holds numeric precision settings for points, directions, pipe components and bolt length. The
 * point and direction setters also write the value into static fields on GePoint3dConverter and
 * GeDirection3dConverter. Those converters therefore pick up the change everywhere, not only in
 * this instance. The other settings are only stored here.
 */
namespace Pelretec.FrameWork.Config
{
    using Pelretec.Converters;
    using System;

    [Serializable]
    public class PrecisionCfg
    {
        /// <summary>
        /// These starting values live only in this instance; the converters' static fields change
        /// only when the setters run.
        /// </summary>
        private int decimalDigitsCountPos = 1;
        private int significanceDigitDirection = 4;
        private double pipecompDistance = 1.0;
        private double pipecompDirection = 1.0;
        /// <summary>
        /// No initializer, so the bolt round length starts at 0.
        /// </summary>
        private double m_dBoltRoundLength;

        public int DecimalDigitsCountPos
        {
            get
            {
                return this.decimalDigitsCountPos;
            }
            set
            {
                // The chained assignment sets the converter's static field first, then copies the
                // same value into the instance field.
                this.decimalDigitsCountPos = GePoint3dConverter.DecimalDigitsCountPos = value;
            }
        }

        public int SignificanceDigitDirection
        {
            get
            {
                return this.significanceDigitDirection;
            }
            set
            {
                // This setter keeps the direction converter's static setting in step with this
                // instance.
                this.significanceDigitDirection = GeDirection3dConverter.SignificanceDigitDirection = value;
            }
        }

        public double PipecompDistance
        {
            get
            {
                return this.pipecompDistance;
            }
            set
            {
                this.pipecompDistance = value;
            }
        }

        public double PipecompDirection
        {
            get
            {
                return this.pipecompDirection;
            }
            set
            {
                this.pipecompDirection = value;
            }
        }
           
        public double BoltRoundLength
        {
            get
            {
                return this.m_dBoltRoundLength;
            }
            set
            {
                this.m_dBoltRoundLength = value;
            }
        }
    }
}
