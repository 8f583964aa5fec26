/*
 * Writes a second intermediate format to the file named by the parameters. CreateFile opens the
 * writer, writes four fixed title lines and a fixed end line, then closes it. The structure,
 * assistant, property and element writers have empty bodies, so the output is the same whatever
 * model is passed in.
 */
using System;
using Pelretec.Design.Pipe;

namespace Pelretec.Stress.StressInterface
{
    public class GlifV31 : IntermediateFileCreater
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
                m_out = new FileOutputer(m_param.GetFullPathName());

                WriteTitle();							//写标题行
                WriteStruct();							//写结构行
                WriteAssist();							//写附加行

                WriteProp();							//属性
                WriteElement();							//写单元
                WriteEnd();

                m_out.Close();
                m_out = null;
            }
            catch (System.Exception ex)
            {
                // Closing here releases the file before the exception reaches
                // StressTrans.WriteFile, which logs it and shows its message.
                if (m_out != null)
                {
                    m_out.Close();
                    m_out = null;
                }
                throw ex;
            }
        }
        private void WriteTitle()
        {
            //2000算例的数据
            m_out.WriteLine("0,0,3");		//版本行
            m_out.WriteLine("3,4,0.35");		//轴承=3 导向=4 刚性支架=0.35
            m_out.WriteLine("2,5,6");		//弹簧=2 阻尼=5 止档=6
            m_out.WriteLine("1,1.15,1.15");		//缩小因子
        }
        private void WriteStruct()
        {
        }
        private void WriteAssist()
        {
        }
        private void WriteProp()
        {
        }
        private void WriteElement()
        {
        }
        private void WriteEnd()
        {
            // The end line is fixed and does not depend on the model.
            m_out.WriteLine("10,1,1,1");
        }
    }
}
