/*
 * Reads a STAAD-style text model into design nodes, and writes design nodes back out as such a
 * text. The static Parse joins continuation lines and splits statements, then the instance Parse
 * walks the statements in order: the UNIT ratio, then joint generation, member generation, section
 * properties and member offsets, each filling shared lists on one parser. BeamToSCTN then turns
 * each member into a positioned section using those lists. NodeToStd runs the other way: it
 * flattens a node tree into joint and member lists and prints them. The joint and member counts
 * recorded per input line let a later REPEAT statement copy exactly what the previous line
 * produced.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Design;
using Pelretec.Design.StructDomain;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Plugin.STAADReader
{
	public partial class StdParser
	{
		#region Fields

		/// <summary>
		/// Upper-cased, trimmed statements from the file, one per semicolon-separated piece, in
		/// file order.
		/// </summary>
		private List<string> m_lineList = new List<string>();
		private List<int> m_layer = new List<int>();
		/// <summary>
		/// Result design node handed back by the static Parse.
		/// </summary>
		private NodeObject m_framework = NodeObject.CreateInstance(PdmsTypeManager.FRMW);
		private NodeObject m_category = NodeObject.CreateInstance(PdmsTypeManager.CATE);

		/// <summary>
		/// Length unit applied to coordinates and offsets as they are parsed, so a UNIT statement
		/// only affects data that follows it.
		/// </summary>
		private Unit m_stdUnit = new Unit("METER");
		/// <summary>
		/// Members indexed by list position, so the member numbered n sits at n-1; GetBeam pads
		/// gaps to keep this.
		/// </summary>
		private List<Beam> m_sctns = new List<Beam>();
		private List<Joint> m_joints = new List<Joint>();
		/// <summary>
		/// Two slots per member: 2*(n-1) holds the START offset of member n and 2*(n-1)+1 its END
		/// offset; missing slots are padded with zero vectors.
		/// </summary>
		private List<GeVector3d> m_offset = new List<GeVector3d>();
		private Dictionary<double, int> m_frameDict = new Dictionary<double, int>();
		/// <summary>
		/// How many joints each joint line produced, read by Repeat to find the joints it copies.
		/// </summary>
		private List<int> jointsCountofLine=new List<int>();
		/// <summary>
		/// How many members each member line produced, read by BeamRepeat in the same way.
		/// </summary>
		private List<int> beamCountofLine=new List<int>();
		#endregion

		#region Methonds

		public static void Parse(FileInfo file, out NodeObject designNode,out NodeObject cataNode, string strLayer)
		{
			StdParser parser = new StdParser();
			
			using (StreamReader sr = new StreamReader(file.FullName))
			{
				while (!sr.EndOfStream)
				{
					string strLine = sr.ReadLine();
					// A trailing hyphen continues the statement on the next physical line; the
					// hyphen is dropped and the lines are joined before splitting on semicolons.
					while (strLine.EndsWith("-"))
					{
						strLine = strLine.Substring(0, strLine.Length - 1) + sr.ReadLine();
					}
					strLine = strLine.ToUpper().Trim();
					string[] strTemps = strLine.Split(new char[] { ';'}, StringSplitOptions.RemoveEmptyEntries);
					foreach (string strTemp in strTemps)
					{
						if (strTemp.Length > 0)
						{
							parser.m_lineList.Add(strTemp.Trim());
						}
					}
				}
			}
			// All statements are buffered first, because the instance Parse needs to look ahead
			// and step back across them.
			parser.Parse();
			designNode = parser.m_framework;
			cataNode = parser.m_category;
		}

		/// <summary>
		/// 将节点JOINT输出为STD
		/// </summary>
		/// <param name="designNode"></param>
		/// <param name="file"></param>
		public static void NodeToStd(DesignNodeObject designNode,FileInfo file)
		{
			Unit stdUnit=new Unit("METER");
			StdParser parser = new StdParser();
            // Collects joints and members from the whole tree before anything is written, so
            // member lines can refer to joint numbers.
            parser.SCTNToJoint(designNode);
            using (StreamWriter sw = new StreamWriter(file.FullName, false, Encoding.Default))
            {
                sw.WriteLine("UNIT METER KN");
                sw.WriteLine("JOINT COORDINATES");
                for (int i = 0; i < parser.m_joints.Count; i++)
                {
                    Joint j = parser.m_joints[i];
                    // Joint numbers come from list position, which matches the indices SCTNToJoint
                    // assigned; coordinates are divided by the METER ratio (2500 becomes 2.5), and
                    // Z and Y are written in swapped order to undo the swap done on reading.
                    sw.WriteLine(string.Format("{0} {1} {2} {3}", i + 1, j.Pos.X / stdUnit.Ratio, j.Pos.Z / stdUnit.Ratio, j.Pos.Y / stdUnit.Ratio));
                }

                sw.WriteLine("MEMBER INCIDENCES");
                for (int i = 0; i < parser.m_sctns.Count; i++)
                {
                    Beam b = parser.m_sctns[i];
                    sw.WriteLine(string.Format("{0} {1} {2}", i + 1, b.StartIndex, b.EndIndex));
                }

                sw.WriteLine("MEMBER PROPERTY CHINESE");
                for (int i = 0; i < parser.m_sctns.Count; i++)
                {
                    Beam b = parser.m_sctns[i];
                    // Members without a section name get no property line.
                    if (!string.IsNullOrEmpty(b.SprefName))
                    {
                        sw.WriteLine(string.Format("{0} TABLE ST {1}", i + 1, b.SprefName));
                    }
                }
                sw.WriteLine("FINISH");
                sw.Flush();
            }
        }

		private void Parse()
		{
			for (int i = 0; i < m_lineList.Count; i++)
			{
				if (m_lineList[i].StartsWith("UNIT"))
				{
					string[] strTemps = m_lineList[i].Split(new char[] { ' ' },StringSplitOptions.RemoveEmptyEntries);
					for (int k = 1; k < strTemps.Length; k++)
					{
						string u = strTemps[k];
						// Only length units are taken; any other token, such as a force unit, is
						// ignored, and the last length unit on the line wins.
						if (u == "METER" || u == "MM" || u == "CM" || u == "DME" || u == "INCHES")
						{
							m_stdUnit = new Unit(u);
						}
					}
				}
				else if (m_lineList[i].StartsWith("JOINT COORDINATES"))
				{
					List<string> list = new List<string>();
					i++;
					for (; i < m_lineList.Count; i++)
					{
						// A block continues while lines start with a digit or with REPEAT; the
						// first other line ends it, and i is stepped back so the outer loop's
						// increment lands on that line and dispatches it as a keyword.
						if (m_lineList[i].StartsWith("REPEAT") || m_lineList[i][0]>='0'&&m_lineList[i][0] <= '9')
						{
							list.Add(m_lineList[i]);
						}
						else
						{
							i--;
							break;
						}
					}
					if (list.Count > 0)
					{
						ParseJoints(list);
					}
				}
				else if (m_lineList[i].StartsWith("MEMBER INCIDENCES"))
				{
					List<string> list = new List<string>();
					i++;
					for (; i < m_lineList.Count; i++)
					{
						if (m_lineList[i].StartsWith("REPEAT") || m_lineList[i][0] >= '0' && m_lineList[i][0] <= '9')
						{
							list.Add(m_lineList[i]);
						}
						else
						{
							i--;
							break;
						}
					}
					if (list.Count > 0)
					{
						ParseSCTN(list);
					}
				}
				else if (m_lineList[i].StartsWith("MEMBER PROPERTY"))
				{
					i++;
					for (; i < m_lineList.Count; i++)
					{
						if (m_lineList[i][0] >= '0' && m_lineList[i][0] <= '9')
						{
							SectionPlane sp = SectionPlane.CreateInstance(m_lineList[i]);
							foreach (int index in sp.IndexList)
							{
								// Member numbers are 1-based; each listed member receives the
								// section name looked up from the table.
								m_sctns[index-1].SprefName = sp.SectionSpco;
							}
						}
						else
						{
							i--;
							break;
						}
					}
					
				}
				else if (m_lineList[i].StartsWith("MEMBER OFFSET"))
				{
					i++;
					for (; i < m_lineList.Count; i++)
					{
						if (m_lineList[i][0] >= '0' && m_lineList[i][0] <= '9')
						{
							ParseOffset(m_lineList[i]);
						}
						else
						{
							i--;
							break;
						}
					}
					
				}
			}
			// Runs only after every block has been read, since offsets and section names can
			// appear after the incidences they modify.
			BeamToSCTN();
		}

		private void BeamToSCTN()
		{
			foreach (Beam b in m_sctns)
			{
				// Flagged members are placeholders that GetBeam inserted to fill numbering gaps;
				// they produce no section.
				if (b.Flag)
				{
					continue;
				}
				StructSection_temp structSection = new StructSection_temp();
				Joint startJoint = m_joints[b.StartIndex - 1];
				Joint endJoint = m_joints[b.EndIndex - 1];
				// Pads the offset list so members with no MEMBER OFFSET line read zero vectors
				// instead of going out of range.
				while (m_offset.Count <= b.Index * 2)
				{
					m_offset.Add(new GeVector3d());
					m_offset.Add(new GeVector3d());
				}
				structSection.StartPosition = startJoint.Pos + m_offset[(b.Index - 1) * 2];
				structSection.EndPosition = endJoint.Pos + m_offset[(b.Index - 1) * 2 + 1];

				structSection.SprefName = b.SprefName;
				structSection.Description = b.Index.ToString();
				// The two end directions point at each other, each along the member toward its
				// opposite end.
				structSection.StartDrn = (structSection.EndPosition - structSection.StartPosition).Direction;
				structSection.EndDrn = (structSection.StartPosition - structSection.EndPosition).Direction;
				AddToFramework(structSection);
			}
		}

		private void ParseJoints(List<string> list)
		{
			for (int i = 0; i < list.Count; i++)
			{
				string str = list[i];
				string[] strTemps = str.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				// The shape of a line is told by its token count: 4 gives one joint, 8 gives two
				// joints with the gap between them filled, 5 is REPEAT and 6 is REPEAT ALL; any
				// other count throws.
				if (strTemps.Length == 4)
				{
					GetJoint(strTemps);
					jointsCountofLine.Add(1);
				}
				else if (strTemps.Length == 8)
				{
					int count = GetJoints(strTemps);
					jointsCountofLine.Add(count);
				}
				else if (strTemps.Length == 5)
				{
					int count=Repeat(strTemps);
					jointsCountofLine.Add(count);
				}
				else if (strTemps.Length == 6)
				{
					int count=RepeatAll(strTemps);
					jointsCountofLine.Add(count);
				}
				else
				{
					throw new Exception("不识别表达式" + list[i]);
				}
			}
		}

		private void GetJoint(string[] sp)
		{
			Joint newJoint = new Joint();
			int index = int.Parse(sp[0]);
			double px = double.Parse(sp[1]);
			// The file's second coordinate is stored as Z and its third as Y, so for example "1 2
			// 3 4" in METER becomes the point (2000, 4000, 3000).
			double pz = double.Parse(sp[2]);
			double py = double.Parse(sp[3]);
			px *= m_stdUnit.Ratio;
			pz *= m_stdUnit.Ratio;
			py *= m_stdUnit.Ratio;
			newJoint.Index = index;
			newJoint.Pos = new GePoint3d(px, py, pz);
			m_joints.Add(newJoint);

			// A joint number ahead of the list count means numbers were skipped; the gap is filled
			// by interpolation from the previous joint.
			if (newJoint.Index != m_joints.Count)
			{
				InsertJoints();
			}
		}

		/// <summary>
		/// Fills the numbers between the last two joints with evenly spaced points, inserting each
		/// one before the end joint so the end joint stays last. For example, joints 1 at X 0 and 5
		/// at X 10 give counter 5, and joints 2, 3 and 4 are placed at X 2.5, 5 and 7.5. The base
		/// point is read at list position startIndex-1, which holds the start joint while numbers
		/// match positions.
		/// </summary>
		private int InsertJoints()
		{
			int startIndex = m_joints[m_joints.Count - 2].Index;
			int endIndex = m_joints[m_joints.Count - 1].Index;
			int counter = endIndex - startIndex + 1;
			if (counter > 2)
			{
				GeVector3d v1 = m_joints[m_joints.Count - 1].Pos - m_joints[m_joints.Count - 2].Pos;
				for (int i = 0; i < counter - 2; i++)
				{
					Joint newJoints = new Joint();
					newJoints.Index = startIndex + i + 1;
					newJoints.Pos = m_joints[startIndex - 1].Pos + v1 * (i + 1) / (counter - 1);
					m_joints.Insert(m_joints.Count - 1, newJoints);
				}
			}
			return counter;
		}

		private int GetJoints(string[] sp)
		{
			string[] sp2 = new string[] { sp[4], sp[5], sp[6], sp[7] };
			GetJoint(sp);
			GetJoint(sp2);
			// When the second GetJoint has already filled the gap, the last two joints are
			// consecutive, counter is 2, and this call inserts nothing.
			InsertJoints();
			return int.Parse(sp2[0]) - int.Parse(sp[0]) + 1;
		}

		/// <summary>
		/// REPEAT n dx dy dz copies the joints made by the previous line n times, copy i shifted by
		/// (i+1) times the increment. For example, 3 joints and "REPEAT 2 0 3 0" add 6 joints
		/// shifted by 3 and 6 along the file's second axis, which is stored as Z. The returned
		/// count becomes this line's count, so a following REPEAT copies all 6.
		/// </summary>
		private int Repeat(string[] sp)
		{
			int counter = int.Parse(sp[1]);
			int lastlineCount = jointsCountofLine[jointsCountofLine.Count - 1];
			int lastlineStartIndex = m_joints.Count - lastlineCount;
			double ix = double.Parse(sp[2]);
			double iz = double.Parse(sp[3]);
			double iy = double.Parse(sp[4]);

			for (int i = 0; i < counter; i++)
			{
				for (int j = 0; j < lastlineCount; j++)
				{
					Joint newJoint = new Joint();
					newJoint.Index = m_joints.Count + 1;
					GeVector3d v1 = new GeVector3d(ix*(i+1), iy*(i+1), iz*(i+1));
					newJoint.Pos = m_joints[lastlineStartIndex+j].Pos + v1;
					m_joints.Add(newJoint);
				}
			}
			return counter * lastlineCount;
		}

		/// <summary>
		/// REPEAT ALL n dx dy dz copies every joint that exists so far; jointCounter is taken
		/// before the loop, so copies made here are not copied again.
		/// </summary>
		private int RepeatAll(string[] sp)
		{
			int counter = int.Parse(sp[2]);
			int jointCounter = m_joints.Count;

			double ix = double.Parse(sp[3]);
			double iz = double.Parse(sp[4]);
			double iy = double.Parse(sp[5]);
			
			for (int i = 0; i < counter; i++)
			{
				for (int j = 0; j < jointCounter; j++)
				{
					Joint newJoint = new Joint();
					newJoint.Index = m_joints.Count + 1;
					GeVector3d v1 = new GeVector3d(ix * (i+1), iy * (i+1), iz * (i + 1));
					newJoint.Pos = m_joints[j].Pos + v1;
					m_joints.Add(newJoint);
				}
			}

			return counter * jointCounter;
		}

		private void ParseSCTN(List<string> list)
		{
			for (int i = 0; i < list.Count; i++)
			{
				string str = list[i];
				string[] strTemps = str.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				// Member lines are told apart by REPEAT, by ALL in the second token, or by token
				// count: 3 gives one member, and 4 or 6 give a generated run.
				if (strTemps[0] == "REPEAT" && strTemps[1] != "ALL")
				{
					int count = BeamRepeat(strTemps);
					beamCountofLine.Add(count);
				}
				else if (strTemps[1] == "ALL")
				{
					int count=BeamRepeatAll(strTemps);
					beamCountofLine.Add(count);
				}
				else if (strTemps.Length == 3)
				{
					GetBeam(strTemps);
					beamCountofLine.Add(1);
				}
				else if (strTemps.Length == 4||strTemps.Length==6)
				{
					int count = GetBeams(strTemps);
					beamCountofLine.Add(count);
				}
				else
				{
					throw new Exception("不识别表达式" + list[i]);
				}
			}
		}

		private void GetBeam(string[] sp)
		{
			int index = int.Parse(sp[0]);
			int start = int.Parse(sp[1]);
			int end = int.Parse(sp[2]);
			Beam newBeam = new Beam(start, end);
			newBeam.Index = index;
			// Fills skipped member numbers with flagged placeholders that step both joints of the
			// previous member by one. For example, member 1 (1,2) followed by member 4 gives
			// placeholders 2 (2,3) and 3 (3,4), which keep member numbers equal to list position
			// plus one.
			while (newBeam.Index > m_sctns.Count + 1)
			{
				Beam c = m_sctns.Count > 0 ? m_sctns[m_sctns.Count - 1] : new Beam(0, 0);
				Beam flagBeam = new Beam(c.StartIndex + 1, c.EndIndex + 1);
				flagBeam.Flag = true;
				flagBeam.Index = c.Index + 1;
				m_sctns.Add(flagBeam);
			}
			m_sctns.Add(newBeam);
		}

		/// <summary>
		/// "m s e last [di dj]" adds members m+1 through last, each shifting the start and end
		/// joints by di and dj, which default to 1. For example, "1 1 2 4" gives members 1 (1,2), 2
		/// (2,3), 3 (3,4) and 4 (4,5), and returns 4.
		/// </summary>
		private int GetBeams(string[] sp)
		{
			GetBeam(sp);
			int endIndex = int.Parse(sp[3]);
			int increaseStart = 1;
			int increaseEnd = 1;
			if (sp.Length == 6)
			{
				increaseStart=int.Parse(sp[4]);
				increaseEnd = int.Parse(sp[5]);
			}
			Beam start = m_sctns[m_sctns.Count - 1];
			for(int i = 0; i < endIndex - start.Index; i++)
			{
				Beam member = new Beam(start.StartIndex + (i + 1) * increaseStart, start.EndIndex + (i + 1) * increaseEnd);
				member.Index = start.Index + i + 1;
				m_sctns.Add(member);
			}
			return endIndex - start.Index + 1;
		}

		/// <summary>
		/// REPEAT n a b copies the previous line's members n times, adding (i+1)*a to the start
		/// joint and (i+1)*b to the end joint; new members are numbered after the current last one.
		/// </summary>
		private int BeamRepeat(string[] sp)
		{
			int counter = int.Parse(sp[1]);
			int lastlineCount = beamCountofLine[beamCountofLine.Count - 1];
			int lastlineStartIndex = m_sctns.Count - lastlineCount;
			int ix1 = int.Parse(sp[2]);
			int ix2 = int.Parse(sp[3]);

			for (int i = 0; i < counter; i++)
			{
				for (int j = 0; j < lastlineCount; j++)
				{
					int start = m_sctns[lastlineStartIndex + j].StartIndex + (i + 1) * ix1;
					int end = m_sctns[lastlineStartIndex + j].EndIndex + (i + 1) * ix2;
					Beam newBeam = new Beam(start, end);
					newBeam.Index = m_sctns.Count + 1;
					m_sctns.Add(newBeam);
				}
			}
			return counter * lastlineCount;
		}

		private int BeamRepeatAll(string[] sp)
		{
			int counter = int.Parse(sp[2]);
			// Taken before the loop, so only the members present at the start are copied.
			int beamCounter = m_sctns.Count;

			int ix1 = int.Parse(sp[3]);
			int ix2 = int.Parse(sp[4]);

			for (int i = 0; i < counter; i++)
			{
				for (int j = 0; j < beamCounter; j++)
				{
					int start = m_sctns[j].StartIndex + (i + 1) * ix1;
					int end = m_sctns[j].EndIndex + (i + 1) * ix2;
					Beam newBeam = new Beam(start, end);
					newBeam.Index = m_sctns.Count + 1;
					m_sctns.Add(newBeam);
				}
			}

			return counter * beamCounter;
		}

		/// <summary>
		/// Expands a member list such as "1 3 TO 5 7" into 1, 3, 4, 5, 7, and stops at the first
		/// token that is not an integer; the j &lt; Length-2 test makes sure the upper bound after
		/// TO exists.
		/// </summary>
		private List<int> GetIndexs(string strIndex)
		{
			string[] strTemps = strIndex.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			List<int> list = new List<int>();

			for (int j = 0; j < strTemps.Length; j++)
			{
				int temp;
				if (!int.TryParse(strTemps[j], out temp))
				{
					break;
				}

				if (j < strTemps.Length - 2 && strTemps[j + 1] == "TO")
				{
					for (int index = int.Parse(strTemps[j]); index <= int.Parse(strTemps[j + 2]); index++)
					{
						list.Add(index);
					}
					j += 2;
				}
				else
				{
					list.Add(int.Parse(strTemps[j]));
				}
			}
			return list;
		}

		private void ParseOffset(string strOffset)
		{
			// The text before END or START is the member list, and the rest holds the keyword and
			// up to three values. END is searched first, and START is used only when END is
			// absent.
			int start = strOffset.IndexOf("END");
			if (start < 0)
			{
				start = strOffset.IndexOf("START");
			}

			string strIndex = strOffset.Substring(0, start);
			string strContent = strOffset.Substring(start);
			string[] strTemps = strContent.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			List<int> indexs = GetIndexs(strIndex);
			foreach (int index in indexs)
			{
				int i;
				if (strTemps[0].StartsWith("START"))
				{
					i = (index - 1) * 2;
				}
				else
				{
					i = (index - 1) * 2 + 1;
				}
				while (m_offset.Count <= i)
				{
					m_offset.Add(new GeVector3d());
					m_offset.Add(new GeVector3d());
				}
				double x = double.Parse(strTemps[1]);
				double y = strTemps.Length>2?double.Parse(strTemps[2]):0;
				double z = strTemps.Length>3?double.Parse(strTemps[3]):0;
				// Missing Y and Z values are 0, and values are scaled and stored as (x, z, y). For
				// example, in METER, "2 END 0.1" sets slot 3 to (100, 0, 0).
				m_offset[i] = new GeVector3d(x * m_stdUnit.Ratio, z * m_stdUnit.Ratio, y * m_stdUnit.Ratio);
			}
		}

		/// <summary>
		/// 将SCTN输出为JOINT，只用于内部方法，将梁型输出为STD格式
		/// </summary>
		/// <param name="designNode"></param>
		private void SCTNToJoint(DesignNodeObject designNode)
		{
			// Each section adds two new joints of its own, so sections that share an end point
			// still write separate joints. Child nodes are visited whether or not this node is a
			// section.
			StructSection beam = designNode as StructSection;
			if (beam != null)
			{
				Joint j1 = new Joint();
				j1.Pos = beam.StartPosition;
				j1.Index = this.m_joints.Count + 1;
				Joint j2 = new Joint();
				j2.Pos = beam.EndPosition;
				j2.Index = this.m_joints.Count + 2;
				this.m_joints.Add(j1);
				this.m_joints.Add(j2);
				Beam Beam = new Beam(j1.Index, j2.Index);
				Spco spco=beam.GetSpco();
				if (spco!=null)
				{
					Beam.SprefName = beam.GetSpco().Name;
				}
				this.m_sctns.Add(Beam);
			}
            foreach (DesignNodeObject subNode in designNode.SubObjects)
            {
                SCTNToJoint(subNode);
            }
		}

		#endregion
	}

	/// <summary>
	/// Section created for each member during import; an empty or null section name reads as
	/// "Nulref".
	/// </summary>
	internal class StructSection_temp : StructSection
	{
		private string m_sprefName;

		public string SprefName
		{
			get
			{
				if (m_sprefName == null || m_sprefName == "")
				{
					return "Nulref";
				}
				return m_sprefName;
			}
			set { m_sprefName = value; }
		}
	}

	#region SectinoPlane
	public abstract class SectionPlane
	{
		#region Fields
		private List<int> m_indexList = new List<int>();
		protected string m_sectionSpco;
		private Category m_cate;
		#endregion

		#region Properties

		public string SectionSpco
		{
			get { return m_sectionSpco; }
			set { m_sectionSpco = value; }
		}

		public Category Cate
		{
			get { return m_cate; }
			set { m_cate = value; }
		}

		public List<int> IndexList
		{
			get { return m_indexList; }
			set { m_indexList = value; }
		}
		#endregion

		#region Methonds

		protected abstract void ParseSpco(string strData);

		protected virtual void ParseIndex(string[] sp)
		{
			for (int i = 0; i < sp.Length; i++)
			{
				int temp;
				if (!int.TryParse(sp[i], out temp))
				{
					break;
				}

				if (i < sp.Length - 2 && sp[i + 1] == "TO")
				{
					for (int index = int.Parse(sp[i]); index <= int.Parse(sp[i + 2]); index++)
					{
						m_indexList.Add(index);
					}
					i += 2;
				}
				else
				{
					m_indexList.Add(int.Parse(sp[i]));
				}
			}
		}

		/// <summary>
		/// Picks a subtype from the statement text, reads the leading member numbers, then scans
		/// back for the last token containing TABLE and passes the token two after it as the
		/// section key. For example, "1 TO 3 TABLE ST X1" gives members 1, 2 and 3 and the key X1.
		/// </summary>
		public static SectionPlane CreateInstance(string strData)
		{
			SectionPlane p = null;
			string[] strTemps = strData.ToUpper().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (strData.IndexOf("TABLE") >= 0)
			{
				p = new SectionPlane_TABLE();
			}
			else if (strData == "单一截面")
			{
				p = new SectionPlane_PRISMATIC();
			}
			else if (strData == "变截面")
			{
				p = new SectionPlane_TAPERED();
			}
			else
			{
				throw new Exception("不识别的截面类型" + strData);
			}
			p.ParseIndex(strTemps);
			for (int i = strTemps.Length - 1; i > 0; i--)
			{
				string strTemp = strTemps[i];
				if (strTemp.IndexOf("TABLE") != -1)
				{
					p.ParseSpco(strTemps[i + 2]);
					break;
				}
			}
			return p;
		}

		#endregion
	}

	internal class SectionPlane_TAPERED : SectionPlane
	{
		protected override void ParseSpco(string strData)
		{
			throw new Exception("The method or operation is not implemented.");
		}
	}

	internal class SectionPlane_PRISMATIC : SectionPlane
	{
		protected override void ParseSpco(string strData)
		{
			throw new Exception("The method or operation is not implemented.");
		}
	}
	#endregion

	#region RenderData

	internal class Beam
	{
		#region Fields

		private ObjectId m_spref;
		private string m_sprefName;
		private int m_startIndex;
		private int m_endIndex;
		private int m_index;
		private bool m_flag;

		#endregion

		#region Methods

		public Beam(int start, int end)
		{
			m_startIndex = start;
			m_endIndex = end;
		}

		#endregion

		#region Properties

		public ObjectId Spref
		{
			get { return m_spref; }
			set { m_spref = value; }
		}

		public string SprefName
		{
			get { return m_sprefName; }
			set { m_sprefName = value; }
		}

		public int StartIndex
		{
			get { return m_startIndex; }
		}

		public int EndIndex
		{
			get { return m_endIndex; }
		}

		public int Index
		{
			get { return m_index; }
			set { m_index = value; }
		}

		public bool Flag
		{
			get { return m_flag; }
			set { m_flag = value; }
		}
		#endregion
	}
	#endregion

	#region SectinoPlane
	public class SectionPlane_TABLE : SectionPlane
	{
		private static Dictionary<string, string> m_table;

		/// <summary>
		/// Builds the static key-to-name map read by ParseSpco, so it has to run before any TABLE
		/// statement is parsed. A bare file name is resolved next to the plugin assembly by
		/// replacing the DLL name in the assembly's upper-cased path.
		/// </summary>
		public static void CreateTable(string strFile)
		{
			Dictionary<string, string> dict = new Dictionary<string, string>();
			if (strFile.IndexOf("\\") < 0)
			{
				strFile = typeof(SectionPlane_TABLE).Assembly.Location.ToUpper().Replace("STAADREADER.DLL", strFile);
			}
			if (!File.Exists(strFile))
			{
				throw new Exception("文件" + strFile + "不存在");
			}
			StreamReader sr = new StreamReader(strFile, Encoding.Default);
			while (!sr.EndOfStream)
			{
				string str = sr.ReadLine().Trim().ToUpper();
				if (str.StartsWith("NEW SPCO"))
				{
					// The key is the last piece after splitting on spaces and slashes, and the
					// value is the last space-separated token. For example, "NEW SPCO /LIB/ABC"
					// maps ABC to "/LIB/ABC"; a repeated key keeps its last entry.
					string[] strTemps = str.Split(new char[] { ' ', '/' }, StringSplitOptions.RemoveEmptyEntries);
					string strSpco = strTemps[strTemps.Length - 1];
					strTemps = str.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					string strName = strTemps[strTemps.Length - 1];
					dict[strSpco] = strName;
				}
			}
			m_table = dict;
		}

		protected override void ParseSpco(string strData)
		{
			string tempstr;
			if (m_table.TryGetValue(strData, out tempstr))
			{
				m_sectionSpco = tempstr;
			}
			else
			{
				// An unknown key leaves the name null, which reaches the imported section as
				// "Nulref".
				m_sectionSpco = null;
			}
		}
	}
	#endregion

	/// <summary>
	/// Multiplier from a file unit to the internal length unit; for example, METER gives 1000, so
	/// 2.5 becomes 2500, and MM gives 1. Any unlisted unit throws.
	/// </summary>
	internal class Unit
	{
		private double m_ratio;

		public Unit(string strUnit)
		{
			strUnit = strUnit.ToUpper();
			if (strUnit == "DME")
			{
				m_ratio = 100;			//分米
			}
			else if (strUnit == "MNS")
			{
				m_ratio = 102040.8163265306;		//兆牛
			}
			else if (strUnit == "DNS")
			{
				m_ratio = 1.0204081632653061;		//十牛
			}
			else if (strUnit == "MTON")
			{
				m_ratio = 1000;			//吨力
			}
			else if (strUnit == "METER")
			{
				m_ratio = 1000;			//米
			}
			else if (strUnit == "KN")
			{
				m_ratio = 102.0408163265306;			//千牛
			}
			else if (strUnit == "KG")
			{
				m_ratio = 1;			//千克
			}
			else if (strUnit == "MM")
			{
				m_ratio = 1;			//毫米
			}
			else if (strUnit == "INCHES")
			{
				m_ratio = 25.4;			//英寸
			}
			else if (strUnit == "CM")
			{
				m_ratio = 10;			//厘米
			}
			else
			{
				throw new Exception("不识别的单位" + strUnit);
			}
		}

		public double Ratio
		{
			get { return m_ratio; }
		}
	}

	/// <summary>
	/// A joint number together with its position, already scaled to internal units.
	/// </summary>
	internal class Joint
	{
		#region Properties

		private GePoint3d m_pos;
		private int m_index;

		public GePoint3d Pos
		{
			get { return m_pos; }
			set { m_pos = value; }
		}

		public int Index
		{
			get { return m_index; }
			set { m_index = value; }
		}
		#endregion
	}
}
