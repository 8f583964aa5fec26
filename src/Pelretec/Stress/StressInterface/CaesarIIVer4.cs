/*
 * Writes a piping model to the file named by the stress parameters as a fixed sequence of
 * sections, each starting with a "#$ " header line, with one record per qualifying unit.
 * CreateFile stores the cells and parameters in fields, opens the shared writer, and then calls
 * each section writer in file order. Every helper reads those fields, so none can run before
 * CreateFile sets them. Sections with no content here are written as the header line alone. The
 * counts written in CONTROL and the records later written in BEND, RIGID, ALLOWBLS, SIF&TEES and
 * REDUCERS all test the same assistant field on each unit for null, which keeps the counts and the
 * records in step.
 */
using System;

using System;
using Pelretec.Design.Pipe;
using Pelretec.Stress.StressInterface;

namespace Pelretec.Stress.StressInterface
{
    /// <summary>
    /// The three fields below are set by CreateFile and shared by every private section writer
    /// during that call.
    /// </summary>
    public class CaesarIIVer4 : IntermediateFileCreater
    {
        private PipeCellCollection m_cells = null;
        private StressParam m_param = null;

        private FileOutputer m_out = null;

        public override void CreateFile(PipeCellCollection cells, StressParam param)
        {
            try
            {
                m_cells = cells;
                m_param = param;
                // FileMode.Create truncates any existing file at this path, so a failure after
                // this point leaves a partly written file.
                m_out = new FileOutputer(m_param.GetFullPathName());

                // The order of these calls is the order of sections in the file; moving a call
                // moves its section.
                WriteVersion();
                WriteControl();
                WriteElement();
                // Sections this exporter has no data for are emitted as their header line only.
                m_out.WriteLine("#$ AUX_DATA");
                m_out.WriteLine("#$ NODENAME");
                WriteBend();
                WriteRegid();
                m_out.WriteLine("#$ EXPJT");
                WriteRestrant();
                m_out.WriteLine("#$ DISPLMNT");
                m_out.WriteLine("#$ FORCMNT");
                m_out.WriteLine("#$ UNIFORM");
                m_out.WriteLine("#$ WIND");
                m_out.WriteLine("#$ OFFSETS");
                WriteALLOWBLS();
                WriteSifAndTee();
                WriteReducers();
                WriteMiscel();
                WriteUnit();
                WriteCoords();
                m_out.Close();
                m_out = null;
            }
            catch (Exception ex)
            {
                // Close flushes any buffered numbers and releases the file before the exception is
                // rethrown to the caller.
                if (m_out != null)
                {
                    m_out.Close();
                    m_out = null;
                }
                throw ex;
            }
        }

        /// <summary>
        /// Writes one restraint record whatever the model holds: four 9-value blocks, with only the
        /// first three values of the first block set and the displacement, force and moment blocks
        /// left all zero.
        /// </summary>
        private void WriteRestrant()
        {
            double[] lRes = new double[9];
            double[] lDisp = new double[9];
            double[] lForc = new double[9];
            double[] lMoment = new double[9];

            m_out.WriteLine("#$ RESTRANT");
            lRes[0] = 501.0;
            lRes[1] = 1.0;
            lRes[2] = 1751.3E09;
            
            m_out.Write(lRes);
            m_out.Write(lDisp);
            m_out.Write(lForc);
            m_out.Write(lMoment);

        }

        /// <summary>
        /// Writes a side file named after the output path plus a fixed suffix. It lists each cell's
        /// node id, type, port and number, then each unit's from/to numbers and offset, and writes
        /// a blank line for each null entry.
        /// </summary>
        private void WriteDebug()
        {
            FileOutputer file = new FileOutputer(m_param.GetFullPathName() + "____");
            foreach (PipeCellElement cell in m_cells.CellList)
            {
                if (cell == null)
                {
                    file.WriteLine("\r\n");
                }
                else
                {
                    file.WriteLine(string.Format("{0}   {1} {2} {3}", 
                        cell.DesignNode.Id,
                        (cell.DesignNode as Pelretec.Design.DesignNodeObject).Type,
                        cell.PortNum,
                        cell.CompNumber));
                }
            }
            file.WriteLine("---------------------------------------------");
            foreach (UnitData unit in m_cells.UnitList)
            {
                if (unit == null)
                {
                    file.WriteLine("\r\n");
                }
                else
                {
                    file.WriteLine(string.Format("{0}   {1}     {2} {3} {4}", 
                        unit.numberFrom,  unit.numberTo,
                        unit.xyz.X, unit.xyz.Y, unit.xyz.Z));
                }
            }
            file.Close();
        }

        private void WriteVersion()
        {
            m_out.WriteLine("#$ VERSION");
            m_out.WriteLine("    4.00000      4.50000    ");
            // Sixty empty lines pad the section after the two version values.
            for (int i = 0; i < 60; i++)
            {
                m_out.WriteLine("");
            }
        }

        /// <summary>
        /// Writes the element count and, for each assistant kind, the number of units that carry
        /// it. For 10 units of which 2 have bend data, l1[0] is 10, lNums[0] is 2, and WriteBend
        /// later writes exactly 2 records.
        /// </summary>
        private void WriteControl()
        {
            int[] l1 = new int[5];
            int[] lNums = new int[12];

            m_out.WriteLine("#$ CONTROL");
            // The element count equals UnitList.Count, matching the one ELEMENTS record written
            // per unit.
            l1[0] = m_cells.UnitList.Count;
            l1[1] = 0;
            l1[2] = 0;
            l1[3] = 0;
            
            int nBendCnt = 0;
            int nCutBendCnt = 0;
            int nSSCnt = 0;
            int nRigidCnt = 0;
            int nReduceCnt = 0;
            foreach (UnitData unit in m_cells.UnitList)
            {
                if (unit.assistantBend != null)
                {
                    nBendCnt ++;
                }
                if (unit.assistantAllowStress != null)
                {
                    nCutBendCnt ++;
                }
                if (unit.assistantSifAndTee != null)
                {
                    nSSCnt ++;
                }
                if (unit.assistantRegid != null)
                {
                    nRigidCnt ++;
                }
                if (unit.assistantReduce != null)
                {
                    nReduceCnt++;
                }
            }
            // The reducer count goes in the last slot of the first block, not in lNums.
            l1[4] = nReduceCnt;

            lNums[0] = nBendCnt;
            lNums[1] = nRigidCnt;
            lNums[2] = 0;
            // This slot is fixed at 1 whatever the model holds; WriteRestrant likewise always
            // writes exactly one record.
            lNums[3] = 1;
            lNums[4] = 0;
            lNums[5] = 0;
            lNums[6] = 0;
            lNums[7] = 0;
            lNums[8] = 0;
            // nCutBendCnt counts units with allowable-stress data, the same units that get an
            // ALLOWBLS record.
            lNums[9] = nCutBendCnt;
            lNums[10] = nSSCnt;
            lNums[11] = 0;

            m_out.Write(l1);
            m_out.Write(lNums);
        }

        /// <summary>
        /// Writes one record per unit: 36 doubles followed by 13 ints, with every slot not assigned
        /// below left at zero.
        /// </summary>
        private void WriteElement()
        {
            m_out.WriteLine("#$ ELEMENTS");
            int nParamCount = 36;
            int nAssistCount = 13;
            foreach (UnitData unit in m_cells.UnitList)
            {
                // Fresh arrays are made for each unit so that no value carries over from the
                // previous unit.
                double[] lParams = new double[nParamCount];
                int [] lAssists = new int[nAssistCount];

                lParams[0] = unit.numberFrom;
                lParams[1] = unit.numberTo;
                lParams[2] = unit.xyz.X;
                lParams[3] = unit.xyz.Y;
                lParams[4] = unit.xyz.Z;
                lParams[5] = unit.outDiam;
                lParams[6] = unit.thickness;
                // A unit with no material, or whose material has no Et data, gets 0; otherwise the
                // Et value at the environment temperature is divided by the fixed constant.
                lParams[27] = unit.material == null || unit.material.Et == null ? 0 : unit.material.GetEt(StressConstant.STRESS_ENV_TEMPERATURE) / 1.0000197900000002E-06;
                // Density is scaled down by 1E+06, and a unit without a material gets 0.
                lParams[29] = unit.material == null ? 0 : unit.material.Density / 1E+06;
                
                if (unit.assistantBend != null)
                {
                    // Each assistant's NPos is copied into its own slot; a unit without that
                    // assistant leaves the slot at 0.
                    lAssists[0] = unit.assistantBend.NPos;
                }
                if (unit.assistantRegid != null)
                {
                    lAssists[1] = unit.assistantRegid.NPos;
                }
                // Only the first unit in the list gets 1 in slot 3.
                if (unit == m_cells.UnitList[0])
                {
                    lAssists[3] = 1;
                }
                if (unit.assistantAllowStress != null)
                {
                    lAssists[9] = unit.assistantAllowStress.NPos;
                }
                if (unit.assistantSifAndTee != null)
                {
                    lAssists[10] = unit.assistantSifAndTee.NPos;
                }
                m_out.Write(lParams);
                m_out.Write(lAssists);
            }
        }

        /// <summary>
        /// Writes one 12-value record per unit that has bend data, in list order, setting only
        /// slots 0, 2 and 3.
        /// </summary>
        private void WriteBend()
        {
            m_out.WriteLine("#$ BEND");
            foreach (UnitData unit in m_cells.UnitList)
            {
                if (unit.assistantBend != null)
                {
                    double[] lBend = new double[12];

                    lBend[0] = unit.assistantBend.dRadial;
                    lBend[2] = unit.assistantBend.dAngle;
                    lBend[3] = unit.assistantBend.Start;

                    m_out.Write(lBend);
                }
            }
        }
        /// <summary>
        /// Writes one 2-value record per unit that has rigid data, holding only its weight.
        /// </summary>
        private void WriteRegid()
        {
            m_out.WriteLine("#$ RIGID");
            foreach (UnitData unit in m_cells.UnitList)
            {
                if (unit.assistantRegid != null)
                {
                    double[] lBend = new double[2];

                    lBend[0] = unit.assistantRegid.Weight;

                    m_out.Write(lBend);
                }
            }
        }

        /// <summary>
        /// Writes one 108-value record per unit with allowable-stress data. Slot 0 holds the
        /// allowable at the environment temperature, slots 1-3 and 12-17 the allowables at the nine
        /// tempList temperatures, and slots 4-6 and 18-23 the factors for the nine cycleList
        /// counts. Both lists need at least nine entries, or the indexing throws.
        /// </summary>
        private void WriteALLOWBLS()
        {
            m_out.WriteLine("#$ ALLOWBLS");

            foreach (UnitData unit in m_cells.UnitList)
            {
                if (unit.assistantAllowStress != null)
                {
                    Material mat = unit.material;
                    double[] lAllowStress = new double[108];
                    // Without a material the record is still written as all zeros, so the record
                    // count stays equal to the count written in CONTROL.
                    if (mat != null)
                    {
                        lAllowStress[0] = mat.GetAllowStress(StressConstant.STRESS_ENV_TEMPERATURE);
                        lAllowStress[1] = mat.GetAllowStress(m_param.tempList[0]);
                        lAllowStress[2] = mat.GetAllowStress(m_param.tempList[1]);
                        lAllowStress[3] = mat.GetAllowStress(m_param.tempList[2]);
                        lAllowStress[12] = mat.GetAllowStress(m_param.tempList[3]);
                        lAllowStress[13] = mat.GetAllowStress(m_param.tempList[4]);
                        lAllowStress[14] = mat.GetAllowStress(m_param.tempList[5]);
                        lAllowStress[15] = mat.GetAllowStress(m_param.tempList[6]);
                        lAllowStress[16] = mat.GetAllowStress(m_param.tempList[7]);
                        lAllowStress[17] = mat.GetAllowStress(m_param.tempList[8]);
                        // Each cycle count above 2500 yields 4.78176 (2500 to the power 0.2) times
                        // that count to the power -0.2, a factor below 1 that falls as the count
                        // grows; otherwise the factor is 1.
                        lAllowStress[4] = (m_param.cycleList[0] > 2500) ? 4.78176 * Math.Pow(m_param.cycleList[0], -0.2) : 1;
                        // Worked example: 7000 cycles gives 7000^-0.2 ≈ 0.1702, and 4.78176 ×
                        // 0.1702 ≈ 0.814; exactly 2500 cycles takes the else branch and gives 1.
                        lAllowStress[5] = (m_param.cycleList[1] > 2500) ? 4.78176 * Math.Pow(m_param.cycleList[1], -0.2) : 1;
                        lAllowStress[6] = (m_param.cycleList[2] > 2500) ? 4.78176 * Math.Pow(m_param.cycleList[2], -0.2) : 1;
                        lAllowStress[18] = (m_param.cycleList[3] > 2500) ? 4.78176 * Math.Pow(m_param.cycleList[3], -0.2) : 1;
                        lAllowStress[19] = (m_param.cycleList[4] > 2500) ? 4.78176 * Math.Pow(m_param.cycleList[4], -0.2) : 1;
                        lAllowStress[20] = (m_param.cycleList[5] > 2500) ? 4.78176 * Math.Pow(m_param.cycleList[5], -0.2) : 1;
                        lAllowStress[21] = (m_param.cycleList[6] > 2500) ? 4.78176 * Math.Pow(m_param.cycleList[6], -0.2) : 1;
                        lAllowStress[22] = (m_param.cycleList[7] > 2500) ? 4.78176 * Math.Pow(m_param.cycleList[7], -0.2) : 1;
                        lAllowStress[23] = (m_param.cycleList[8] > 2500) ? 4.78176 * Math.Pow(m_param.cycleList[8], -0.2) : 1;
                        // Slots 7 and 24 are fixed at 1.
                        lAllowStress[7] = 1;
                        lAllowStress[24] = 1;
                    }
                    m_out.Write(lAllowStress);
                }
            }
        }

        /// <summary>
        /// Writes the same output for every model: a 22-value numeric block, then a unit-system
        /// line, an "ON" line and a run of unit label lines.
        /// </summary>
        private void WriteUnit()
        {
            m_out.WriteLine("#$ UNITS");
            // An object array goes through Write(object[]), which formats each entry by its boxed
            // type; every entry here is a double.
            object[] l = new object[22];
            l[0] = 25.4000;
            l[1] = 4.4482;
            l[2] = 0.4536;
            l[3] = 0.1130;
            l[4] = 0.1130;
            l[5] = 6.8948;
            l[6] = 0.55560000;
            l[7] = -17.777800000;
            l[8] = 6.8948;
            l[9] = 6.8948;
            l[10] = 0.0277;
            l[11] = 0.0277;
            l[12] = 0.0277;
            l[13] = 1.7513;
            l[14] = 0.113;
            l[15] = 1.7513;
            l[16] = 1.0;
            l[17] = 6.8948;
            l[18] = 0.0254;
            l[19] = 25.4;
            l[20] = 25.4;
            l[21] = 25.4;
            m_out.Write(l);
            m_out.WriteLine("  SI (mm)");
            m_out.WriteLine("  ON");
            m_out.WriteLine("  mm.");
            m_out.WriteLine("  N.");
            m_out.WriteLine("  Kg.");
            m_out.WriteLine("  N.m.");
            m_out.WriteLine("  N.m.");
            m_out.WriteLine("  kPa");
            m_out.WriteLine("  C");
            // The leading line break puts an extra empty line before this label.
            m_out.WriteLine("\r\n  Kpa");
            m_out.WriteLine("  kPa");
            m_out.WriteLine("  kg/cu.cm");
            m_out.WriteLine("  kg/cu.cm");
            m_out.WriteLine("  kg/cu.cm");
            m_out.WriteLine("  N/cm");
            m_out.WriteLine("  N.m/deg");
            m_out.WriteLine("  N/cm");
            m_out.WriteLine("  g's");
            m_out.WriteLine("  kPa");
            m_out.WriteLine("  m.");
            m_out.WriteLine("  mm.");
            m_out.WriteLine("  mm.");
            m_out.WriteLine("  mm.");
            m_out.WriteLine("");
        }

        /// <summary>
        /// Only the COORDS header is written; no coordinate records follow it.
        /// </summary>
        private void WriteCoords()
        {
            m_out.WriteLine("#$ COORDS");
        }
        /// <summary>
        /// Writes each unit's material Id in unit order, or 1 when a unit has no material, then an
        /// 18-value block of fixed settings.
        /// </summary>
        private void WriteMiscel()
        {
            m_out.WriteLine("#$ MISCEL_1");
            double[] l1 = new double[m_cells.UnitList.Count];
            for (int i = 0; i < m_cells.UnitList.Count; i++)
            {
                Material mat = m_cells.UnitList[i].material;
                if (mat != null)
                {
                    l1[i] = mat.Id;
                }
                else
                {
                    l1[i] = 1;
                }
            }
            m_out.Write(l1);
        
            object[] l2 = new object[18];
            for (int i = 0; i < l2.Length; i++)
            {
                // These boxed zeros are ints, so Write(object[]) prints them, and the other int
                // literals below, as whole numbers, while the double entries get six decimals.
                l2[i] = 0;
            }
            l2[0] = 1;              //special execute code
            l2[5] = 1;              //SET CODE
            l2[8] = 21.1111;        //Ambient Temperature       C
            l2[9] = 21.6;           //Bellow Efective Area      mm2 15sq
            l2[16] = 0.2500;        //WAVELENGTH
            l2[17] = 3;
            m_out.Write(l2);
        }

        /// <summary>
        /// Writes one 60-value record per unit with SIF/tee data, holding its Number and a fixed 2.
        /// </summary>
        private void WriteSifAndTee()
        {
            m_out.WriteLine("#$ SIF&TEES");
            
            foreach (UnitData unit in m_cells.UnitList)
            {
                if (unit.assistantSifAndTee != null)
                {
                    double[] lTmp = new double[60];
                    lTmp[0] = unit.assistantSifAndTee.Number;
                    lTmp[1] = 2;

                    m_out.Write(lTmp);
                }
            }
        }
        /// <summary>
        /// Writes one 5-value record per unit with reducer data, holding only BoreLeave; the record
        /// count equals l1[4] in CONTROL.
        /// </summary>
        private void WriteReducers()
        {
            m_out.WriteLine("#$ REDUCERS");

            foreach (UnitData unit in m_cells.UnitList)
            {
                if (unit.assistantReduce != null)
                {
                    double[] lTmp5 = new double[5];
                    lTmp5[0] = unit.assistantReduce.BoreLeave;

                    m_out.Write(lTmp5);
                }
            }
        }

    }//CaesarIIVer4
}//Pelretec.Stress
