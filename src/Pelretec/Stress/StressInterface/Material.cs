/*
 * Holds one material's physical properties and temperature tables, and reads the elastic modulus
 * or allowable stress at a temperature by linear interpolation. GetEt and GetAllowStress turn
 * their table into (temperature, value) pairs, and GetValue brackets the temperature and
 * interpolates between them.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Design.Pipe;
using System.Collections.Generic;
using System.Collections;

namespace Pelretec.Stress.StressInterface
{
    [Serializable()]
    public class Material
	{
        private int m_id;
        private string m_strName;
        private int m_ClassProperty;
        private string m_Status;
        private string m_strType;
        private double m_Density;
        private double m_Poissons;
        private double m_MinTemperature;
        private double m_MaxTemperature;
        private double m_MinRecommend;
        private double m_MaxRecommend;
        private double m_dHF;
        /// <summary>
        /// The tables are flat lists of boxed doubles; the unboxing casts in the readers throw if
        /// an entry holds another type.
        /// </summary>
        private StdArrayList m_strSIGMAsb;
        private StdArrayList m_strSIGMAt;
        private StdArrayList m_strEt;
        private StdArrayList m_strEtHoop;
        private StdArrayList m_strGt;
        private StdArrayList m_strALPHAt;
        private string m_StandardID;
        private string m_CountryID;
        public virtual int Id
		{
			get { return m_id; }
			set{ m_id = value;}
		}

		public virtual string	Name	
		{
			get { return m_strName;}
			set {m_strName=value;}
		}

		public virtual int  ClassProperty
		{
			get { return m_ClassProperty;}
			set {m_ClassProperty=value;}
		}

		public virtual string  Status
		{
			get { return m_Status;}
			set {m_Status=value;}
		}

        public virtual string Type
		{
			get { return m_strType;}
			set {m_strType=value;}
		}

        public virtual double Density
		{
			get { return m_Density;}
			set {m_Density=value;}
		}

        public virtual double Poissons
		{
			get { return m_Poissons;}
			set {m_Poissons=value;}
		}

        public virtual double MinTemperature
		{
			get { return m_MinTemperature;}
			set {m_MinTemperature=value;}
		}

        public virtual double MaxTemperature
		{
			get { return m_MaxTemperature;}
			set {m_MaxTemperature=value;}
		}

        public virtual double MinRecommend
		{
			get { return m_MinRecommend;}
			set {m_MinRecommend=value;}
		}

        public virtual double MaxRecommend
		{
			get { return m_MaxRecommend;}
			set {m_MaxRecommend=value;}
		}

        public virtual double HF
		{
			get { return m_dHF;}
			set {m_dHF=value;}
		}

        public virtual  StdArrayList SIGMAsb
		{
			get { return m_strSIGMAsb;}
			set {m_strSIGMAsb=value;}
		}

        public virtual StdArrayList SIGMAt
		{
			get { return m_strSIGMAt;}
			set {m_strSIGMAt=value;}
		}
		
		public virtual StdArrayList Et
		{
			get { return m_strEt;}
			set {m_strEt=value;}
		}

        public virtual StdArrayList EtHoop
		{
			get { return m_strEtHoop;}
			set {m_strEtHoop=value;}
		}

		public virtual StdArrayList Gt
		{
			get { return m_strGt;}
			set {m_strGt=value;}
		}

		public virtual StdArrayList ALPHAt
		{
			get { return m_strALPHAt;}
			set {m_strALPHAt=value;}
		}

		public virtual string StandardID
		{
			get { return m_StandardID;}
			set {m_StandardID=value;}
		}

        public virtual string CountryID
		{
			get { return m_CountryID;}
			set {m_CountryID=value;}
		}

        /// <summary>
        /// Reads Et as consecutive (temperature, value) pairs; a null table gives 0 without any
        /// report.
        /// </summary>
        public virtual double GetEt(double t)
        {
            if(Et == null)
                return 0;
            IList<double> list = new List<double>();

            for(int i=0; i<Et.Count; i+=2)
            {
                list.Add((double)((ArrayList)Et)[i]);
                list.Add((double)((ArrayList)Et)[i+1]);
            }
            return this.GetValue(list, t);
        }

        /// <summary>
        /// Each SIGMAt record spans four entries; only the first two of each, the temperature and
        /// its value, are read.
        /// </summary>
        public virtual double GetAllowStress(double t)
        {
            if(SIGMAt == null)
                return 0;            
            IList<double> list = new List<double>();

            for(int i=0; i<SIGMAt.Count; i+=4)
            {
                list.Add((double)((ArrayList)SIGMAt)[i]);
                list.Add((double)((ArrayList)SIGMAt)[i+1]);
            }
            return this.GetValue(list, t);
        }

        /// <summary>
        /// The no-temperature sentinel gives 0 at once. An odd-length list is reported and emptied,
        /// which then falls into the out-of-range path.
        /// </summary>
        private double GetValue(IList<double> list, double t)
        {
            if(Math.Abs(StressConstant.STRESS_NO_TEMPERATURE  - t) < StressConstant.STRESS_PRECISION)
            {
                // not consider this temperature
                return 0.0;
            }

            if(list.Count %2 > 0)
            {
                ErrorManager.Error(new Exception("数据错误"));
                list.Clear();
            }
                
            // Search bounds: the lower bracket is the largest table temperature at or below t, and
            // the upper bracket is the smallest at or above it.
            double minMinValue = -273;
            double maxMinValue = 100000000;
            double minValue = 0.0;
            double maxValue = 0.0;
            for(int i=0; i<list.Count; i+=2)
            {
                if(list[i] >= t && maxMinValue > list[i])
                {
                    maxMinValue = list[i];
                    maxValue = list[i+1];
                }
                if(list[i] <= t && list[i] > minMinValue)
                {
                    minMinValue = list[i];
                    minValue = list[i+1];
                }
            }

            // A zero product means a bracket was not found or its value is zero, so t is treated
            // as outside the table and reported only once.
            if(minValue * maxValue == 0.0)
            {
                ErrorManager.Error(string.Format("环境温度{0}超出材料信息{1}范围", t, Name), ErrorManager.eOnlyOnce);
                return 0.0;
            }

            // t sits on a table point, so both brackets are the same entry; returning here also
            // avoids dividing by zero.
            if(maxMinValue - minMinValue < StressConstant.STRESS_PRECISION)
            {//温度点附近插值非常接近，温度范围过小
                return minValue;
            }   
            
            // Example: pairs (20, 200) and (100, 180) with t = 60 give 200 + (180 − 200) × 40 / 80
            // = 190.
            return minValue + (maxValue - minValue) * (t - minMinValue)/(maxMinValue - minMinValue);
        }
	}
}
