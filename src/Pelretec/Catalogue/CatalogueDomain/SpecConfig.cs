/*
 * Maps spec types to lists of purpose strings and loads that mapping from an XML file under the
 * application's configuration folder. Instance builds a new object on every access. It reads the
 * file if it exists, or else writes and returns a default table. GetType and GetPurpose then
 * search the items in list order, and the first match wins.
 */
using System;
using System.Collections.Generic;

namespace Pelretec.Catalogue.CatalogueDomain
{
	[Serializable]
	public class SpecConfig
	{
		List<SpecItem> m_SpecItems = new List<SpecItem>();
		public List<SpecItem> SpecItems
		{
			get
			{
				return m_SpecItems;
			}
			set
			{
				m_SpecItems = value;
			}
		}

		public FrameWork.PelretecEnum GetType(string strPurpose)
		{
			foreach (SpecItem spec in SpecItems)
			{
				// Contains is exact and case-sensitive, which is why Spec upper-cases text before
				// calling; with the defaults, "PIPING" maps to SpecPipe.
				if (spec.Purposes.Contains(strPurpose))
				{
					return spec.SpecType;
				}
			}
			return FrameWork.PelretecEnum.Unknown;
		}

        public List<string> GetPurpose(FrameWork.PelretecEnum type)
        {
            List<string> purposes = new List<string>();
            foreach (SpecItem spec in SpecItems)
            {
                if (spec.SpecType == type)
                {
                    // Copies the first matching item's purposes into a new list; a type with no
                    // item gives an empty list, never null.
                    purposes.AddRange(spec.Purposes);
                    return purposes;
                }
            }
            return purposes;
        }

		public static SpecConfig Instance
		{
			get
			{
				string strCataloguePath = FrameWork.Application.Instance().PelretecPath + "//Config//Catalogue";
				// The folder is created when it is missing, so the default file can be saved on
				// first use.
				if (!System.IO.Directory.Exists(strCataloguePath))
				{
					System.IO.Directory.CreateDirectory(strCataloguePath);
				}
				string strFullFileName = strCataloguePath + "//SpecConfig.xml";
				if (System.IO.File.Exists(strFullFileName))
				{
					FrameWork.SerializerFactory<SpecConfig> ser = new FrameWork.SerializerFactory<SpecConfig>();
					return ser.Load(strFullFileName);
				}
				else
				{//读取默认配置
					SpecConfig defaultConfig = new SpecConfig();
					defaultConfig.Add(FrameWork.PelretecEnum.SpecPipe, "PIPE", "PIPING");
					defaultConfig.Add(FrameWork.PelretecEnum.SpecInsul, "INSUL");
					defaultConfig.Add(FrameWork.PelretecEnum.SpecTrace, "TRACE");
					defaultConfig.Add(FrameWork.PelretecEnum.SpecEqui, "EQUI");
					defaultConfig.Add(FrameWork.PelretecEnum.SpecSteel, "STL");
					defaultConfig.Add(FrameWork.PelretecEnum.SpecNozzle, "NOZZ");
					defaultConfig.Add(FrameWork.PelretecEnum.SpecHvac, "HVAC", "RECT");
					defaultConfig.Add(FrameWork.PelretecEnum.SpecInsulHvac, "INSUH");
					defaultConfig.Add(FrameWork.PelretecEnum.SpecConcreteSteel, "ASL");
					defaultConfig.Add(FrameWork.PelretecEnum.SpecCable, "TRAY", "ROAD", "DRAIN");
					defaultConfig.Add(FrameWork.PelretecEnum.SpecWall, "WALL");
					defaultConfig.Add(FrameWork.PelretecEnum.SpecWallFitting, "WFIT");
					defaultConfig.Add(FrameWork.PelretecEnum.SpecFloorFitting, "FFIT");

					FrameWork.SerializerFactory<SpecConfig> ser = new FrameWork.SerializerFactory<SpecConfig>();
					ser.Save(defaultConfig, strFullFileName);
					return defaultConfig;
				}

			}
		}

		public void Add(FrameWork.PelretecEnum type, params string[] strPuposes)
		{
			SpecItem item = new SpecItem();
			item.SpecType = type;
			// Purposes keep the order given, and duplicates are not removed.
			item.Purposes.AddRange(strPuposes);
			SpecItems.Add(item);
		}
	}

	public class SpecItem
	{
		FrameWork.PelretecEnum m_SpecType;
		public FrameWork.PelretecEnum SpecType
		{
			get
			{
				return m_SpecType;
			}
			set
			{
				m_SpecType = value;
			}
		}

        List<string> m_strPurposes = new List<string>();
        /// <summary>
        /// XmlElement makes XML serialization write each purpose as its own repeated Purpose
        /// element, with no wrapping list element.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Purpose")]
		public List<string> Purposes
		{
			get
			{
				return m_strPurposes;
			}
			set
			{
				m_strPurposes = value;
			}
		}
	}
}
