/*
 * Defines reading and writing by a location string, plus a file-dialog filter that defaults to all
 * files; DumbPersistenceExchanger implements both operations as no-ops.
 */
namespace Pelretec.Forms
{
    using System.Windows.Forms;
    using Pelretec.FrameWork;

    public abstract class PersistenceExchanger
    {
        public virtual string Filter
        {
            get
            {
            	return "All files (*.*)|*.*";
            }
        }
        public abstract void Read(string uri);
        public abstract void Write(string uri);
    }

    public class DumbPersistenceExchanger : PersistenceExchanger
    {
        #region Overrides of PersistenceExchanger

        public override void Read(string uri)
        {
        }

        public override void Write(string uri)
        {
        }

        #endregion


    }
}
