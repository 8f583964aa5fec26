/*
 * Holds catalogue data as plain property bags: a component record, four empty subclasses that only
 * mark the component kind, a parameter-reference row, a language-to-database-name pair, and an
 * end-type match pair. No class here calls another or keeps shared state, so data enters and
 * leaves only through the property getters and setters. Apart from Standard, every setter stores
 * its argument as given, so any checking or conversion has to happen before a value is assigned.
 */
using System;
using Pelretec.FrameWork;


namespace Pelretec.SpecTransaction.PdpDataManage
{
    /// <summary>
    /// Plain record for one catalogue component row. Sizes, end types, rating, schedule and
    /// thickness are kept as strings, while weight, price and the numbered parameters are doubles
    /// that default to zero when never set.
    /// </summary>
    class PdpBaseComponent
	{ 
        /// <summary>
        /// Every field starts out null or zero. No property checks its input, so any value, null
        /// included, is stored as given; the one exception is Standard.
        /// </summary>
        private string m_strName;
        /// <summary>
        /// Item is the only string field besides Name that PdpBaseComponent shares by name with
        /// PdpParaRef. The two classes have no common base type, so moving a value between them
        /// means copying each property by hand.
        /// </summary>
        private string m_strItem;
        /// <summary>
        /// Backs the property strType, not a property named Type, so code that looks members up by
        /// name must use strType.
        /// </summary>
        private string m_Type;
        /// <summary>
        /// The sizes are strings, so any ordering is textual: compared ordinally, "10" sorts before
        /// "2". Turn them into numbers first if numeric order is needed.
        /// </summary>
        private string m_Size1;
        private string m_Size2;
        private string m_Size3;
        private string m_Size4;
        /// <summary>
        /// The end types are free text. Nothing here checks them against the pairs held in
        /// PdpMatchEndType.
        /// </summary>
        private string m_EndType1;
        private string m_EndType2;
        private string m_EndType3;
        private string m_EndType4;
        private string m_FitType;
        private string m_Rating;
        private string m_Sch;
        private string m_Thick;
        private string m_Tag;
        private string m_Material;
        private string m_Stock_No;
        private string m_Field;
        /// <summary>
        /// Only the Standard property rewrites this field. Code inside the class that assigns
        /// m_Standard directly skips the space-to-slash rewrite.
        /// </summary>
        private string m_Standard;
        private string m_StdSerial;
        private string m_Manu_Code;
        /// <summary>
        /// The name stands as written, and the property that exposes it is Manu_Seria.
        /// </summary>
        private string m_Manu_Seria;
        /// <summary>
        /// Weight and Price cannot show "missing": a value that was never set reads back as 0.0,
        /// the same as a real zero.
        /// </summary>
        private double m_Weight;
        /// <summary>
        /// Any double is accepted, including a negative number or NaN. A NaN price never compares
        /// equal to itself, so equality tests on Price fail for it.
        /// </summary>
        private double m_Price;
        /// <summary>
        /// Sort_No and Version are plain ints that default to 0. Nothing here keeps them unique or
        /// in order.
        /// </summary>
        private int m_Sort_No;
        /// <summary>
        /// Version is an independent int, and setting it does not change or compare against any
        /// other field.
        /// </summary>
        private int m_Version;
        /// <summary>
        /// Notes is a free string and is never read by any other member here.
        /// </summary>
        private string m_Notes;
        /// <summary>
        /// P1 through P23 hold numeric values. They line up by number with the string columns P1
        /// through P23 in PdpParaRef, which carry the matching parameter entries.
        /// </summary>
        private double m_P1;
        private double m_P2;
        private double m_P3;
        private double m_P4;
        private double m_P5;
        private double m_P6;
        private double m_P7;
        private double m_P8;
        private double m_P9;
        private double m_P10;
        private double m_P11;
        private double m_P12;
        private double m_P13;
        private double m_P14;
        private double m_P15;
        private double m_P16;
        private double m_P17;
        private double m_P18;
        private double m_P19;
        private double m_P20;
        private double m_P21;
        private double m_P22;
        private double m_P23;
        /// <summary>
        /// Exposes m_strName. The getter returns null until the property is first set.
        /// </summary>
        public string Name
		{ 
			get 
			{	
                return m_strName; 
			}
			set 
			{ 
                m_strName = value; 
			} 
		} 

		public string Item
		{ 
			get 
			{	
				return m_strItem; 
			}
			set 
			{ 
				m_strItem=value; 
			} 
		} 
		/// <summary>
		/// Shares its name with PdpParaRef.strType, but the two properties belong to unrelated
		/// types.
		/// </summary>
		public string strType
		{ 
			get 
			{	
				return m_Type; 
			}
			set 
			{ 
				m_Type=value; 
			} 
		} 
		public string Size1
		{ 
			get 
			{	
				return m_Size1; 
			}
			set 
			{ 
				m_Size1=value; 
			} 
		} 
		public string Size2
		{ 
			get 
			{	
				return m_Size2; 
			}
			set 
			{ 
				m_Size2=value; 
			} 
		} 
		public string Size3
		{ 
			get 
			{	
				return m_Size3; 
			}
			set 
			{ 
				m_Size3=value; 
			} 
		} 
		public string Size4
		{ 
			get 
			{	
				return m_Size4; 
			}
			set 
			{ 
				m_Size4=value; 
			} 
		} 
		public string EndType1
		{ 
			get 
			{	
				return m_EndType1; 
			}
			set 
			{ 
				m_EndType1=value; 
			} 
		} 
		public string EndType2
		{ 
			get 
			{	
				return m_EndType2; 
			}
			set 
			{ 
				m_EndType2=value; 
			} 
		} 
		public string EndType3
		{ 
			get 
			{	
				return m_EndType3; 
			}
			set 
			{ 
				m_EndType3=value; 
			} 
		} 
		public string EndType4
		{ 
			get 
			{	
				return m_EndType4; 
			}
			set 
			{ 
				m_EndType4=value; 
			} 
		} 
		public string FitType
		{ 
			get 
			{	
				return m_FitType; 
			}
			set 
			{ 
				m_FitType=value; 
			} 
		} 
		public string Rating
		{ 
			get 
			{	
				return m_Rating; 
			}
			set 
			{ 
				m_Rating=value; 
			} 
		} 
		public string Sch
		{ 
			get 
			{	
				return m_Sch; 
			}
			set 
			{ 
				m_Sch=value; 
			} 
		} 
		public string Thick
		{ 
			get 
			{	
				return m_Thick; 
			}
			set 
			{ 
				m_Thick=value; 
			} 
		} 
		public string Tag
		{ 
			get 
			{	
				return m_Tag; 
			}
			set 
			{ 
				m_Tag=value; 
			} 
		} 
		public string Material
		{ 
			get 
			{	
				return m_Material; 
			}
			set 
			{ 
				m_Material=value; 
			} 
		} 
		public string Stock_No
		{ 
			get 
			{	
				return m_Stock_No; 
			}
			set 
			{ 
				m_Stock_No=value; 
			} 
		} 
		public string Field
		{ 
			get 
			{	
				return m_Field; 
			}
			set 
			{ 
				m_Field=value; 
			} 
		} 
		/// <summary>
		/// The setter rewrites the value, so what is read back can differ from what was written.
		/// </summary>
		public string Standard
		{ 
			// Returns the stored, rewritten form. Reading Standard and writing it back leaves it
			// unchanged, because no spaces remain after the first write.
			get 
			{	
				return m_Standard; 
			}
			set 
			{
			    // Every space becomes a slash, so "GB 12459" is stored as "GB/12459". Two spaces
			    // in a row become two slashes. Null stays null, so the Replace call is never made
			    // on null.
			    if (value != null)
			    {
			        // Only the space character is replaced, so a tab or other whitespace stays as
			        // it is. Leading and trailing spaces also become slashes, for example " GB"
			        // becomes "/GB". An empty string takes this branch and stays empty.
			        m_Standard = value.Replace(" ", "/");
			    }
			    else
			    {
			        m_Standard = null;
			    }
			} 
		} 
		public string StdSerial
		{ 
			get 
			{	
				return m_StdSerial; 
			}
			set 
			{ 
				m_StdSerial=value; 
			} 
		} 
		public string Manu_Code
		{ 
			get 
			{	
				return m_Manu_Code; 
			}
			set 
			{ 
				m_Manu_Code=value; 
			} 
		} 
		public string Manu_Seria
		{ 
			get 
			{	
				return m_Manu_Seria; 
			}
			set 
			{ 
				m_Manu_Seria=value; 
			} 
		} 
		/// <summary>
		/// Weight accepts any double, including negative values or NaN, with no range check.
		/// </summary>
		public double Weight
		{ 
			get 
			{	
				return m_Weight; 
			}
			set 
			{ 
				m_Weight=value; 
			} 
		} 
		public double Price
		{ 
			get 
			{	
				return m_Price; 
			}
			set 
			{ 
				m_Price=value; 
			} 
		} 
		/// <summary>
		/// An unset sort number and an explicit 0 read back the same. Sorting by this value places
		/// every unset record together with any record set to 0.
		/// </summary>
		public int Sort_No
		{ 
			get 
			{	
				return m_Sort_No; 
			}
			set 
			{ 
				m_Sort_No=value; 
			} 
		} 
		public int Version
		{ 
			get 
			{	
				return m_Version; 
			}
			set 
			{ 
				m_Version=value; 
			} 
		} 
		public string Notes
		{ 
			get 
			{	
				return m_Notes; 
			}
			set 
			{ 
				m_Notes=value; 
			} 
		} 
		/// <summary>
		/// This P1 is a double, so an unset value reads as 0.0. The P1 of the same number in
		/// PdpParaRef is a string that reads as null when unset.
		/// </summary>
		public double P1
		{ 
			get 
			{	
				return m_P1; 
			}
			set 
			{ 
				m_P1=value; 
			} 
		} 
		public double P2
		{ 
			get 
			{	
				return m_P2; 
			}
			set 
			{ 
				m_P2=value; 
			} 
		} 
		public double P3
		{ 
			get 
			{	
				return m_P3; 
			}
			set 
			{ 
				m_P3=value; 
			} 
		} 
		public double P4
		{ 
			get 
			{	
				return m_P4; 
			}
			set 
			{ 
				m_P4=value; 
			} 
		} 
		public double P5
		{ 
			get 
			{	
				return m_P5; 
			}
			set 
			{ 
				m_P5=value; 
			} 
		} 
		public double P6
		{ 
			get 
			{	
				return m_P6; 
			}
			set 
			{ 
				m_P6=value; 
			} 
		} 
		public double P7
		{ 
			get 
			{	
				return m_P7; 
			}
			set 
			{ 
				m_P7=value; 
			} 
		} 
		public double P8
		{ 
			get 
			{	
				return m_P8; 
			}
			set 
			{ 
				m_P8=value; 
			} 
		} 
		public double P9
		{ 
			get 
			{	
				return m_P9; 
			}
			set 
			{ 
				m_P9=value; 
			} 
		} 
		public double P10
		{ 
			get 
			{	
				return m_P10; 
			}
			set 
			{ 
				m_P10=value; 
			} 
		} 
		public double P11
		{ 
			get 
			{	
				return m_P11; 
			}
			set 
			{ 
				m_P11=value; 
			} 
		} 
		public double P12
		{ 
			get 
			{	
				return m_P12; 
			}
			set 
			{ 
				m_P12=value; 
			} 
		} 
		public double P13
		{ 
			get 
			{	
				return m_P13; 
			}
			set 
			{ 
				m_P13=value; 
			} 
		} 
		public double P14
		{ 
			get 
			{	
				return m_P14; 
			}
			set 
			{ 
				m_P14=value; 
			} 
		} 
		public double P15
		{ 
			get 
			{	
				return m_P15; 
			}
			set 
			{ 
				m_P15=value; 
			} 
		} 
		public double P16
		{ 
			get 
			{	
				return m_P16; 
			}
			set 
			{ 
				m_P16=value; 
			} 
		} 
		public double P17
		{ 
			get 
			{	
				return m_P17; 
			}
			set 
			{ 
				m_P17=value; 
			} 
		} 
		public double P18
		{ 
			get 
			{	
				return m_P18; 
			}
			set 
			{ 
				m_P18=value; 
			} 
		} 
		public double P19
		{ 
			get 
			{	
				return m_P19; 
			}
			set 
			{ 
				m_P19=value; 
			} 
		} 
		public double P20
		{ 
			get 
			{	
				return m_P20; 
			}
			set 
			{ 
				m_P20=value; 
			} 
		} 
		public double P21
		{ 
			get 
			{	
				return m_P21; 
			}
			set 
			{ 
				m_P21=value; 
			} 
		} 
		public double P22
		{ 
			get 
			{	
				return m_P22; 
			}
			set 
			{ 
				m_P22=value; 
			} 
		} 
		public double P23
		{ 
			get 
			{	
				return m_P23; 
			}
			set 
			{ 
				m_P23=value; 
			} 
		} 

	} 
  
  
     #region 管道网管道总表PDP

    /// <summary>
    /// The pipe, valve, gasket and nozzle classes add no members of their own. They differ from the
    /// base only by type, so a caller can tell component kinds apart by their class.
    /// </summary>
    class PdpPipeComponent : PdpBaseComponent
    {

    }

    #endregion

    /// <summary>
    /// A plain PdpBaseComponent can also be created, and it matches none of the four subclasses. A
    /// test for a particular kind should check the subclass, because every one of them also passes
    /// an "is PdpBaseComponent" check.
    /// </summary>
    class PdpValveComponent : PdpBaseComponent
    {

    }

    class PdpGaskComponent : PdpBaseComponent
    {

    }

    /// <summary>
    /// Like the valve, pipe and gasket classes, this one inherits every field and can be assigned
    /// wherever a PdpBaseComponent is expected.
    /// </summary>
    class PdpNozzleComponent : PdpBaseComponent
    {

    }
    /// <summary>
    /// 三维数值库参数引用表 Para_Ref
    /// </summary>
    class PdpParaRef
    {
        //私有成员
        //项目
        private string m_strItem;
        //类型
        private string m_strType;
        //变量1
        private string m_P1;
        //变量2
        private string m_P2;
        //变量3
        private string m_P3;
        //变量4
        private string m_P4;
        //变量5
        private string m_P5;
        //变量6
        private string m_P6;
        //变量7
        private string m_P7;
        //变量8
        private string m_P8;
        //变量9
        private string m_P9;
        //变量10
        private string m_P10;
        //变量11
        private string m_P11;
        //变量12
        private string m_P12;
        //变量13
        private string m_P13;
        //变量14
        private string m_P14;
        //变量15
        private string m_P15;
        //变量16
        private string m_P16;
        //变量17
        private string m_P17;
        //变量18
        private string m_P18;
        //变量19
        private string m_P19;
        //变量20
        private string m_P20;
        //变量21
        private string m_P21;
        //变量22
        private string m_P22;
        //变量23
        private string m_P23;

        //paraname="Item">项目</param>
        public string Item
        {
            get
            {
                return m_strItem;
            }
            set
            {
                // Item here is a separate field from PdpBaseComponent.Item, and changing one never
                // changes the other.
                m_strItem = value;
            }
        }
        //paraname="strType">类型</param>
        public string strType
        {
            get
            {
                return m_strType;
            }
            set
            {
                m_strType = value;
            }
        }
        //paraname="P1">变量1</param>
        public string P1
        {
            // Unlike PdpBaseComponent.P1, which is a double that defaults to 0, this P1 is a
            // string that defaults to null. A caller reading an unset entry has to handle null
            // rather than zero.
            get
            {
                return m_P1;
            }
            set
            {
                m_P1 = value;
            }
        }
        //paraname="P2">变量2</param>
        public string P2
        {
            get
            {
                return m_P2;
            }
            set
            {
                m_P2 = value;
            }
        }
        //paraname="P3">变量3</param>
        public string P3
        {
            get
            {
                return m_P3;
            }
            set
            {
                m_P3 = value;
            }
        }
        //paraname="P4">变量4</param>
        public string P4
        {
            get
            {
                return m_P4;
            }
            set
            {
                m_P4 = value;
            }
        }
        //paraname="P5">变量5</param>
        public string P5
        {
            get
            {
                return m_P5;
            }
            set
            {
                m_P5 = value;
            }
        }
        //paraname="P6">变量6</param>
        public string P6
        {
            get
            {
                return m_P6;
            }
            set
            {
                m_P6 = value;
            }
        }
        //paraname="P7">变量7</param>
        public string P7
        {
            get
            {
                return m_P7;
            }
            set
            {
                m_P7 = value;
            }
        }
        //paraname="P8">变量8</param>
        public string P8
        {
            get
            {
                return m_P8;
            }
            set
            {
                m_P8 = value;
            }
        }
        //paraname="P9">变量9</param>
        public string P9
        {
            get
            {
                return m_P9;
            }
            set
            {
                m_P9 = value;
            }
        }
        //paraname="P10">变量10</param>
        public string P10
        {
            get
            {
                return m_P10;
            }
            set
            {
                m_P10 = value;
            }
        }
        //paraname="P11">变量11</param>
        public string P11
        {
            get
            {
                return m_P11;
            }
            set
            {
                m_P11 = value;
            }
        }
        //paraname="P12">变量12</param>
        public string P12
        {
            get
            {
                return m_P12;
            }
            set
            {
                m_P12 = value;
            }
        }
        //paraname="P13">变量13</param>
        public string P13
        {
            get
            {
                return m_P13;
            }
            set
            {
                m_P13 = value;
            }
        }
        //paraname="P14">变量14</param>
        public string P14
        {
            get
            {
                return m_P14;
            }
            set
            {
                m_P14 = value;
            }
        }
        //paraname="P15">变量15</param>
        public string P15
        {
            get
            {
                return m_P15;
            }
            set
            {
                m_P15 = value;
            }
        }
        //paraname="P16">变量16</param>
        public string P16
        {
            get
            {
                return m_P16;
            }
            set
            {
                m_P16 = value;
            }
        }
        //paraname="P17">变量17</param>
        public string P17
        {
            get
            {
                return m_P17;
            }
            set
            {
                m_P17 = value;
            }
        }
        //paraname="P18">变量18</param>
        public string P18
        {
            get
            {
                return m_P18;
            }
            set
            {
                m_P18 = value;
            }
        }
        //paraname="P19">变量19</param>
        public string P19
        {
            get
            {
                return m_P19;
            }
            set
            {
                m_P19 = value;
            }
        }
        //paraname="P20">变量20</param>
        public string P20
        {
            get
            {
                return m_P20;
            }
            set
            {
                m_P20 = value;
            }
        }
        //paraname="P21">变量21</param>
        public string P21
        {
            get
            {
                return m_P21;
            }
            set
            {
                m_P21 = value;
            }
        }
        //paraname="P22">变量22</param>
        public string P22
        {
            get
            {
                return m_P22;
            }
            set
            {
                m_P22 = value;
            }
        }
        //paraname="P23">变量23</param>
        public string P23
        {
            get
            {
                // P23 is the last column in both this class and PdpBaseComponent. Neither class
                // has a slot for a 24th parameter.
                return m_P23;
            }
            set
            {
                m_P23 = value;
            }
        }



    }

    /// <summary>
    /// Pairs a language with a database name. Neither value is checked or normalised.
    /// </summary>
    class PdpParaIndex
    {
        /// <summary>
        /// Both fields start as null, and an object whose properties were never set holds two
        /// nulls.
        /// </summary>
        private string m_strLanguage;
        private string m_DbName;

        public string Language
        {
            get
            {
                return m_strLanguage;
            }
            set
            {
                m_strLanguage = value;
            }
        }
        public string DbName
        {
            get
            {
                return m_DbName;
            }
            set
            {
                m_DbName = value;
            }
        }
    }

    /// <summary>
    /// Pairs a source end type (ResType) with a matching end type (MatchType). Both are free
    /// strings, and a duplicate or empty pair is stored as it is.
    /// </summary>
    class PdpMatchEndType
    {
        /// <summary>
        /// The ResType field and its property are declared before MatchType's. The field order has
        /// no effect on behavior.
        /// </summary>
        private string m_strResType;

        public string ResType
        {
            get
            {
                return m_strResType;
            }
            set
            {
                // The value is not trimmed or case-folded, so "A" and "A " count as different end
                // types in any comparison made on these strings.
                m_strResType = value;
            }
        }
        /// <summary>
        /// Each object holds a single pair in one direction. Nothing here creates the reverse pair,
        /// so finding a match from MatchType back to ResType needs its own entry or its own search.
        /// </summary>
        private string m_strMatchType;

        public string MatchType
        {
            get
            {
                return m_strMatchType;
            }
            set
            {
                m_strMatchType = value;
            }
        }

    }
}
