using System;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.Runtime;
using Pelretec.Graphics.Interface.GraphicsSystem;
using System.IO;

namespace Pelretec.Graphics.CADExtensions.DatabaseServices
{
    public class GrBlockReference : GrEntity
    {
        #region Constructors
        /// <summary>
        /// The block name is the file name without folder or extension, so files of the same name
        /// in different folders map to one block.
        /// </summary>
        public GrBlockReference(GmBlockRef geo) : base(geo)
        {
            string blockname = Path.GetFileNameWithoutExtension(geo.DwgFilePath);
            CfDatabase currdb = CfDatabase.CurrentDatabase;
            CfBlockTable currblktbl = currdb.BlockTable;
            try
            {
                // An existing block of that name is reused and the file is not read again.
                if (currblktbl.Has(blockname))
                {
                    // we found the block in the host
                    // Wrap a new CadFacade BlockReference object
                    WrappedBlockReference = new CfBlockReference(geo.Pt3dCenterpos, currblktbl[blockname]);
                }
                else
                {
                    // we did not find the block in the host database so add it
                    // Create a new database object
                    CfDatabase blockdb = new CfDatabase(false, true);

                    // Read in the Cad file
                    blockdb.ReadDwgFile(geo.DwgFilePath, FileShare.Read, true, null);

                    // The file's contents are inserted as a block definition under the derived
                    // name, giving the id the reference points to.
                    IObjectId btrid = currdb.Insert(blockname, blockdb, true);
                    // close the block database
                    blockdb.Dispose();

                    // Wrap a new CadFacade BlockReference object
                    WrappedBlockReference = new CfBlockReference(geo.Pt3dCenterpos, btrid);
                }
            }
            catch (Exception ex)
            {
                // Any failure is reported rather than thrown, so the object is still built but may
                // have no wrapped reference.
                ErrorManager.Error(ex);
            }
        }
        #endregion
      
        /// <summary>
        /// The getter yields null when no reference was wrapped.
        /// </summary>
        private CfBlockReference WrappedBlockReference
        {
            get { return WrappedEntity as CfBlockReference; }
            set { WrappedEntity = value; }
        }
    }
}
