/*
 * Base for builders that work through a shared PelretecReader. SetPosition moves the reader to the
 * line holding a section marker. Subclasses then override Build to parse that section and Save to
 * attach the result under a parent node.
 */
using System;

namespace Pelretec.PelretecImportTmpl.Elements
{
    public class PelretecBuilder
    {
        protected PelretecReader m_Reader;

        public PelretecBuilder( PelretecReader reader )
        {
            m_Reader = reader;
        }

        //装配节点之前，要进行文件到指定节点的定位与检查
        public virtual Boolean SetPosition( String strFlag )
        {
            if( m_Reader.Open() == false )
                return false;
            else
            {
                // If the line last read already contains the marker, the reader is treated as
                // positioned there and no further line is consumed.
                if( m_Reader.LastString != null && m_Reader.LastString.IndexOf( strFlag) >= 0 )
                    return true;

                while (m_Reader.IsEnd == false)
                {
                    String str = m_Reader.ReadLine();
                    str = str.Trim();
                    // This is a substring match, so a line such as "x[PARAM]y" also counts. If the
                    // end is reached without a match, the method returns false and the reader
                    // stays at the end.
                    if (str.IndexOf( strFlag) >= 0)
                        return true;
                }
                return false;
            }
        }

        public virtual Boolean Build()
        {
            return true;
        }

        public virtual void Save( FrameWork.NodeObject parent, FrameWork.NodeObject spec )
        {
        }
    }
}
