/*
 * Attribute that tags a method with a FeatureEnum value and a description. The constructor reads
 * the description from FeatureDescArr at the enum's integer value, so every FeatureEnum value
 * needs an index inside that array, or else building the attribute throws
 * IndexOutOfRangeException.
 */
using System;

namespace Pelretec.Licence
{
	#region 模块功能描述
	/// <summary>
	/// Setting AllowMultiple to false limits each method to one feature.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
	public class RegisterFeature : Attribute
	{
		#region variable
		private FeatureEnum m_strName;
		private string m_strDescription;
		#endregion

		/// <summary>
		/// eStart is 0, the modules are 1 to 10 and the functions are 11 to 20, each matching its
		/// FeatureDescArr index. The aliases reuse those numbers, so PipingDesign equals
		/// eModulePipeDesign and both read index 2.
		/// </summary>
		public enum FeatureEnum
		{
			#region 首位
			eStart = 0,
			#endregion
			#region 模块
			eModuleParagon,	// 元件等级模块
			eModulePipeDesign,  // 管道建模
			eModuleEquip,       // 设备建模
            eModuleStruct,      // 结构建模
			eModuleHvac,		// 暖通建模
			eModuleCable,		// 电缆桥架建模
            eModuleHang,		// 支吊架建模
			eModuleISO,		    // 轴测图
            eModulePlane,       // 平断面图
			eModuleReport,		// 材料报表
            #endregion
            #region 功能
			eFunClash,          // 碰撞检查
            eFunDataConsistencyCheck,// 数据一致性检查
            eFunLoginPdms,      // PDMS登录
            eFunCad2Pelretec,      // Cad模型->Pelretec
            eFunCad2Pdms,       // Cad模型->PDMS
			eFunPelretecDesi2Pdms,// 模型->PDMS
			eFunPelretecCata2Pdms,// 元件等级->PDMS
			eFunStressInterface,// 导出应力分析文件
			eFunPCF,            // 导出PCF文件
			eFunStaad,             //  导入Staad文件
			#endregion
			#region 其它名字
			// The names the handlers use: most are second names of the features above; the
			// others take the next free slots, whose descriptions are empty.
			Check2to3d,
			eAlviRen,
			Basic = eFunCad2Pelretec,
			CalcFileConverter = eFunStaad,
			A3DModeling = eModulePipeDesign,
			PipingDesign = eModulePipeDesign,
			DesignQuery = eFunDataConsistencyCheck,
			CAESARInterface = eFunStressInterface,
			DrawIso = eModuleISO,
			DrawPlan = eModulePlane,
			DoReport = eModuleReport,
			DraftReport = eModuleReport,
			FEATURE_EQUIP = eModuleEquip,
			#endregion
		}

        /// <summary>
        /// 模块与方法的本地化
        /// </summary>
        public static readonly string[] FeatureDescArr =new string[]{    
			"",			
			"元件等级模块",
			"管道建模",
			"设备建模",
			"结构建模",
			"暖通建模",
			"电缆桥架建模",
			"支吊架建模",
			"轴测图",
			"平断面图",
			"材料报表",
            "碰撞检查",
            "数据一致性检查",
            "PDMS登录",
            "Cad模型->Pelretec",
            "Cad模型->PDMS",
			"模型->PDMS",
			"元件等级->PDMS",
			"导出应力分析文件",
			"导出PCF文件",
			"导入Staad文件",   
			"",			
			"",			
			"",			
			"",			
			"",			
			"",			
			"",			
			"",			
			"",			
			"",			
			"",			
			"",			
			"",			
			"",			
			"",
			"","","","","","","","","",
			"","","","","","","","","","",
			"","","","","","",""
        };

		#region initialize constructor
		public RegisterFeature(FeatureEnum strName)
		{
			// Example: RegisterFeature(DrawIso) has value 8, the same as eModuleISO, and so reads
			// index 8.
			m_strName = strName;
			// 获取对应的信息
			m_strDescription = FeatureDescArr[(int)strName];
		}
		#endregion

		#region property
		public FeatureEnum Name
		{
			get
			{
				return m_strName;
			}
		}

		public string Description
		{
			get
			{
				if (m_strDescription == null)
				{
					// This fallback text comes from Enum.ToString, which for a value with several
					// names may return any of them.
					return Name.ToString();
				}

				return m_strDescription;
			}
		}
		#endregion
	}
	#endregion
}
