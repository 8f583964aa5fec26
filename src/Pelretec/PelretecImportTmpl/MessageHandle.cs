/*
 * Handles an import command in four steps. The user picks a file, a PelretecReader reads it, and a
 * PelretecCataBuilder builds catalogue content using the file's folder. The result is saved under
 * the application's active object before the reader is closed.
 */
namespace Pelretec.PelretecImportTmpl
{
    using System;

    using Pelretec.Msg;
    using Pelretec.FrameWork;
    using Pelretec.Catalogue.Transaction;
    using Pelretec.PelretecImportTmpl.Elements;
    using System.Windows.Forms;
    using System.IO;


    class MessageHandle
    {
        [RegisterMessage("CATA.ImportEquipCataFromPdsoft")]
        public void Convert()
        {
            OpenFileDialog fd = new OpenFileDialog();

            if (fd.ShowDialog() != DialogResult.OK)
                return;

            string path = fd.FileName;

            string dir = Path.GetDirectoryName(path);

            NodeObject root = Pelretec.FrameWork.Application.Instance().ActiveObject;

            PelretecReader reader = new PelretecReader(path);
            PelretecCataBuilder builder = new PelretecCataBuilder(dir, reader);
            builder.Build();

            try
            {

                // The active object is passed as both arguments.
                builder.Save(root, root);
            }
            catch (Exception ex)
            {
                // Only failures while saving are caught here and reported through ErrorManager;
                // the reader is closed afterwards either way.
                ErrorManager.Error(ex, ErrorManager.eAssert);
            }

            reader.Close();
        }
    }
}
