/*
 * Holds display options as plain properties, each reading and writing its backing field with no
 * validation or change notification, so the defaults below are what a new instance starts with.
 */
namespace Pelretec.Graphics.GeometricModel
{
    public class RepresentationFilter
    {
        public bool Tube { get { return _Tube; } set { _Tube = value; } }
        public bool CentreLine { get { return _CentreLine; } set { _CentreLine = value; } }
        public bool HolesDrawn { get { return _HolesDrawn; } set { _HolesDrawn = value; } }
        public double Insulation { get { return _Insulation; } set { _Insulation = value; } }
        public double Obstruction { get { return _Obstruction; } set { _Obstruction = value; } }
        public int Level { get { return _Level; } set { _Level = value; } }
        public bool NoObstruction { get { return _NoObstruction; } set { _NoObstruction = value; } }
        public bool SoftObstruction { get { return _SoftObstruction; } set { _SoftObstruction = value; } }
        public bool HardObstruction { get { return _HardObstruction; } set { _HardObstruction = value; } }
        public bool Positive { get { return _Positive; } set { _Positive = value; } }
        public bool Negative { get { return _Negative; } set { _Negative = value; } }

        /// <summary>
        /// A new instance shows tubes and holes, leaves centre lines off and insulation at 0, and
        /// uses an obstruction value of 1.0 and level 6.
        /// </summary>
        private bool _Tube = true;
        private bool _CentreLine;
        private bool _HolesDrawn = true;
        private double _Insulation;
        private double _Obstruction = 1.0;
        private int _Level = 6;
        /// <summary>
        /// These flags parallel the constructor arguments of ObstructionFilter and
        /// PositiveNegativeFilter, and by default soft obstruction is the only category left out.
        /// </summary>
        private bool _NoObstruction = true;
        private bool _SoftObstruction;
        private bool _HardObstruction = true;
        private bool _Positive = true;
        private bool _Negative = true;
    }
}
