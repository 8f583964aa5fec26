/*
 * Contract for a cloneable pipe component. It shows, erases, highlights and updates itself in a
 * graphic space, and reports its arrive and leave points with the bore at each. It also carries an
 * owner node, a persistence accessor, object ids, a type string and several boolean flags.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.Pipe
{
    public interface ITubeComponent: ICloneable
    {
        void Show(IGraphicSpace space);
        void Erase(IGraphicSpace space);
        void Highlight(IGraphicSpace space, Color color);
        void Update(IGraphicSpace space);
        GmPPoint GetArrivePoint();
        GmPPoint GetLeavePoint();
        double GetArrivePointBore();
        double GetLeavePointBore();
        GmPPoint GetPoint(int nIndex); //be used by tube, 
        BaseContextHandleStrategy GetContext();
        string GetDescName();

        NodeObject Owner
        {
            get;
            set;
        }

        PersistAccessor Accessor
        {
            get;
            set;
        }

        ObjectId Id
        {
            get;
            set;
        }

        /// <summary>
        /// Lstube holds only an object id and can be reassigned, while the Tube property below is
        /// read-only.
        /// </summary>
        ObjectId Lstube
        {
            get;
            set;
        }

        Tube Tube
        {
            get;
        }

        String Type
        {
            get;
            set;
        }

        int Arrive
        {
            get;
            set;
        }

        int Leave
        {
            get;
            set;
        }

        bool Shop
        {
            get;
            set;
        }

        bool TubeShop
        {
            get;
            set;
        }

        /// <summary>
        /// These two flags are independent settable booleans; nothing in the contract ties one to
        /// the other.
        /// </summary>
        bool CanStaticalComp
        {
            get;
            set;
        }
        bool CanStaticalTube
        {
            get;
            set;
        }

        /// <summary>
        /// Read-only here, unlike most other members, so implementations decide where the value
        /// comes from.
        /// </summary>
        Spco ISpref
        {
            get;
        }

        double GetInsulationThickness();

        GePoint3d GetPos();
        void SetPos(GePoint3d pos);
        /// <summary>
        /// Returns the catalogue-side accessor, which is a separate member from the settable
        /// Accessor property above.
        /// </summary>
        PersistAccessor GetCataAccessor();

        Spco GetSpco();

        /// <summary>
        /// Read-only state flag; the contract gives no way to change it.
        /// </summary>
        Boolean IsAttach
        {
            get;
        }

    }
}
