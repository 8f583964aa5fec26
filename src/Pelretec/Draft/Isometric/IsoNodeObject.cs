/*
 * Models an isometric pipe drawing as a tree of nodes, each holding an ordered child list and a
 * back reference to its owner. A branch treats its children as a sequence of components, navigated
 * by list position. A component keeps numbered key points and a parallel set of virtual points,
 * and its Arrive and Leave numbers pick which of them are its inlet and outlet. Each component
 * with a tube owns an IsoTube that stores no points of its own: its start is the owner's leave
 * point, and its end is the next component's arrive point or, for a branch tail, the owner's
 * arrive point.
 */
namespace Pelretec.Draft.Isometric
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using Pelretec.FrameWork;
    using Pelretec.Draft.Arrangement;
    using Pelretec.Draft.DraftCommon;
    using Pelretec.Graphics.GeometricModel;
    using Pelretec.Graphics.GeometricProcessor;
    using RalriNo;
    using Pelretec.Design.Pipe;
    using Pelretec.Catalogue.CatalogueDomain;
    using System.Windows.Forms;



///
/// IsoNodeObject can contains subnodes, we manage the iso tree by it.
///
public class IsoNodeObject
{
    /// <summary>
    /// Children in insertion order; IsoBranch relies on this order for head, tail, next and
    /// previous.
    /// </summary>
    private List<IsoNodeObject> m_list = new List<IsoNodeObject>();
    #region public IList<IsoNodeObject> SubObjects

    public IList<IsoNodeObject> SubObjects
    {
        get { return m_list; }
    }

    #endregion
    #region public void Add(IsoNodeObject node)

    /// <summary>
    /// Add a iso node in current branch.
    /// </summary>
    /// <param name="node"></param>
    /// <remarks></remarks>
    public void Add(IsoNodeObject node)
    {
        // Owner is set before the node is added; the node is not removed from any earlier owner's
        // list, and the same node can be added twice.
        node.Owner = this;
        SubObjects.Add(node);
    }

    #endregion
    #region public string NavigationName

    private string m_strNavigationName;
    public virtual string NavigationName
    {
        get { return m_strNavigationName; }
        set { m_strNavigationName = value; }
    }

    #endregion
    #region public string IdName

    private string m_strIdName;
    public virtual string IdName
    {
        get { return m_strIdName; }
        set { m_strIdName = value; }
    }

    #endregion

    #region public string Type

    private string m_strType;
    public virtual string Type
    {
        get { return m_strType; }
        set { m_strType = value; }
    }

    #endregion
    #region public IsoNodeObject Owner

    private IsoNodeObject m_Owner;
    public IsoNodeObject Owner
    {
        get { return m_Owner; }
        set { m_Owner = value; }
    }

    #endregion
    #region public IsoNodeObject this[string strIdName]

    public IsoNodeObject this[string strIdName]
    {
        get
        {
            // Linear scan that returns the first child with an equal IdName, or null; two null
            // names compare equal.
            foreach (IsoNodeObject obj in SubObjects)
            {
                if (obj.IdName == strIdName)
                    return obj;
            }

            return null;
        }
    }

    #endregion
}
#region public class IsoPipe:IsoNodeObject

public class IsoPipe:IsoNodeObject
{


}

#endregion
#region public class IsoBranch : IsoNodeObject

public class IsoBranch:IsoNodeObject
{
    #region public IsoPipeComponentWithTube GetBranchHead()

    public IsoPipeComponentWithTube GetBranchHead()
    {
        // Throws ArgumentOutOfRangeException on an empty branch, and gives null when the first
        // child is not an IsoPipeComponentWithTube.
        return SubObjects[0] as IsoPipeComponentWithTube;
    }

    #endregion

    #region public IsoPipeComponentWithTube GetBranchTail()

    public IsoPipeComponentWithTube GetBranchTail()
    {
        // Same rules as the head: an empty list throws, and a child of another type gives null.
        return SubObjects[SubObjects.Count-1] as IsoPipeComponentWithTube;
    }

    #endregion
    #region public IsoPipeComponentWithTube Next(IsoPipeComponentWithTube comp)

    public IsoPipeComponentWithTube Next(IsoPipeComponentWithTube comp)
    {
        // IndexOf gives -1 when comp is not a child, which makes the next line return the head;
        // for the last child the index runs past the end and throws.
        int nIndex = SubObjects.IndexOf(comp);
        return SubObjects[nIndex+1] as IsoPipeComponentWithTube;
    }

    #endregion
    #region public IsoPipeComponentWithTube Prev(IsoPipeComponentWithTube comp)

    public IsoPipeComponentWithTube Prev(IsoPipeComponentWithTube comp)
    {
        int nIndex = SubObjects.IndexOf(comp);
        // Asking for the element before the head, or for a component not in the branch (index -2),
        // throws ArgumentOutOfRangeException.
        return SubObjects[nIndex - 1] as IsoPipeComponentWithTube;
    }

    #endregion
}
#endregion





#region public class IsoPipeComponent : IsoNodeObject

public class IsoPipeComponent : IsoNodeObject
{
    #region public ContextHandleStrategy Context

    private ContextHandleStrategy m_Context;
    public ContextHandleStrategy Context
    {
        get { return m_Context; }
        set { m_Context = value; }
    }

    #endregion
    #region public Spco Spco

    private Spco m_spco;
    /// <summary>
    /// Get or set the specification of the arrangement.
    /// </summary>
    public Spco Spco
    {
        get { return m_spco; }
        set { m_spco = value; }
    }

    #endregion
    #region public bool Shop

    /// <summary>
    /// Both flags start true for every new component.
    /// </summary>
    private bool m_bShop = true;
    public bool Shop
    {
        get { return m_bShop; }
        set { m_bShop = value; }
    }

    #endregion
    #region public bool CanStatic

    private bool m_bCanStatic = true;
    public bool CanStatic
    {
        get { return m_bCanStatic; }
        set { m_bCanStatic = value; }
    }

    #endregion






    #region public IList<GmPPoint> KeyPoints

    private IList<GmPPoint> m_Points = new List<GmPPoint>();
    public IList<GmPPoint> KeyPoints
    {
        get { return m_Points; }
    }

    #endregion
    #region public IList<GmPPoint> VirtualKeyPoints

    private IList<GmPPoint> m_VirtualPoints = new List<GmPPoint>();
    public IList<GmPPoint> VirtualKeyPoints
    {
        get { return m_VirtualPoints; }
    }

    #endregion

    #region public IsoPipeComponent Connect

    private IsoPipeComponent m_Connect;
    public IsoPipeComponent Connect
    {
        get { return m_Connect; }
        set { m_Connect = value; }
    }

    #endregion

    #region public int Arrive

    /// <summary>
    /// Arrive defaults to port 1 and Leave to port 2, so a new component has port 3 left for
    /// ConnectPort.
    /// </summary>
    private int m_nArrive=1;
    public int Arrive
    {
        get { return m_nArrive; }
        set { m_nArrive = value; }
    }

    #endregion
    #region public int Leave

    private int m_nLeave=2;
    public int Leave
    {
        get { return m_nLeave; }
        set { m_nLeave = value; }
    }

    #endregion


    #region public int ConnectPort

    public int ConnectPort
    {
        get 
        {
            // Starts from ports 1, 2 and 3 and removes Arrive and Leave; at most two entries can
            // go, so the list is never empty.
            List<int> list = new List<int>();
            list.Add(1);
            list.Add(2);
            list.Add(3);

            list.Remove(Arrive);
            list.Remove(Leave);

            // Lowest remaining port: Arrive 3 and Leave 1 give 2, equal Arrive and Leave of 1 give
            // 2, and numbers outside 1 to 3 remove nothing, giving 1.
            return list[0];
        }
    }

    #endregion

    




    #region public GmPPoint GetPoint(int nNumber)

    public GmPPoint GetPoint(int nNumber)
    {
        // The requested number must exist in KeyPoints; otherwise the lookup returns null and the
        // Clone call throws NullReferenceException.
        return GetPoint(nNumber, KeyPoints).Clone();
    }

    #endregion
    #region public GmPPoint GetVirtualPoint(int nNumber)

    public GmPPoint GetVirtualPoint(int nNumber)
    {
        return GetPoint(nNumber, VirtualKeyPoints).Clone();
    }

    #endregion
    #region protected GmPPoint GetPoint(int nNumber,IList<GmPPoint> list)

    protected GmPPoint GetPoint(int nNumber,IList<GmPPoint> list)
    {
        // Returns the first point with that Number, which is the object held in the list itself,
        // and null when none matches.
        foreach (GmPPoint point in list)
        {
            if (point.Number == nNumber)
                return point;
        }

        return null;
    }

    #endregion


    #region public virtual void SetVitualPoint(GmPPoint point)

    public virtual void SetVitualPoint(GmPPoint point)
    {
        // point must be non-null; its Number selects the virtual point to update.
        GmPPoint virtualPoint = GetPoint(point.Number, VirtualKeyPoints);

        // A number with no existing virtual point is ignored, so this call can only change virtual
        // points, never add one.
        if (virtualPoint != null)
        {
            virtualPoint.CopyFrom(point);
        }
    }

    #endregion







    #region public virtual GmPPoint GetArrivePoint()

    public virtual GmPPoint GetArrivePoint()
    {
        // Uses the Arrive port number as the point number, and throws if no key point carries it.
        return GetPoint(Arrive, m_Points).Clone();
    }

    #endregion
    #region public virtual GmPPoint GetLeavePoint()

    public virtual GmPPoint GetLeavePoint()
    {
        return GetPoint(Leave, m_Points).Clone();
    }

    #endregion
    #region public virtual GmPPoint GetVirtualArrivePoint()

    public virtual GmPPoint GetVirtualArrivePoint()
    {
        return GetPoint(Arrive, VirtualKeyPoints).Clone();
    }

    #endregion
    #region public virtual GmPPoint GetVirtualLeavePoint()

    public virtual GmPPoint GetVirtualLeavePoint()
    {
        return GetPoint(Leave, VirtualKeyPoints).Clone();
    }

    #endregion
    #region public bool HasPoint(int nIndex)

    /// <summary>
    /// Check if the component contained point whose number is nIndex.
    /// </summary>
    /// <param name="nIndex"></param>
    /// <returns></returns>
    public bool HasPoint(int nIndex)
    {
        // Checks KeyPoints only; virtual points are not consulted.
        return GetPoint(nIndex, m_Points) != null;
    }

    #endregion
}
#endregion
#region public class IsoTube : IsoPipeComponent

public class IsoTube : IsoPipeComponent
{
    #region public IsoTube()

    public IsoTube()
    {
        // Every tube starts with the TUBE type constant, which its owner's checks compare against
        // BRANCHTAIL.
        Type = PdmsTypeManager.TUBE;
    }

    #endregion


    #region public override string IdName

    public override string IdName
    {
        get
        {
            return base.IdName;
        }
        set
        {
            base.IdName = value;
        }
    }

    #endregion

    #region public IsoPipeComponentWithTube ComponetOwner

    public IsoPipeComponentWithTube ComponetOwner
    {
        get
        {
            // Null when the owner is not an IsoPipeComponentWithTube; the point and length members
            // below dereference it without a check.
            return Owner as IsoPipeComponentWithTube;
        }
    }

    #endregion
    #region public bool IsValide()

    public bool IsValide()
    {
        // the last component's tube  is not valide.
        if(ComponetOwner.Type == PdmsTypeManager.BRANCHTAIL)
        {
            return false;
        }

        GmPPoint arrivePoint= GetArrivePoint();
        GmPPoint leavePoint = GetLeavePoint();

        // GetLeavePoint returns null when the owner is not inside an IsoBranch, which ends the
        // check here.
        if (arrivePoint == null || leavePoint == null)
            return false;

        // the length of the tube must not be less than 1
        double dLength = (leavePoint.Axis.Location - arrivePoint.Axis.Location).Magnitude;

        // Points 0.5 apart fail; points exactly 1 apart pass this test.
        if (dLength < 1)
            return false;

        // The two ends must also pass PortMatcher before the tube counts as valid.
        if (!PortMatcher.IsMatch(arrivePoint, leavePoint))
            return false;
        return true;
    }

    #endregion

    #region public double Length

    public double Length
    {
        get
        {
            // A tail tube reports length 0 without looking up any points.
            if (ComponetOwner.Type == PdmsTypeManager.BRANCHTAIL)
            {
                return 0;
            }

            GmPPoint arrivePoint = GetArrivePoint();
            GmPPoint leavePoint = GetLeavePoint();

            // Unlike IsValide there is no null check, so the owner must sit inside an IsoBranch
            // and have a following component.
            return (leavePoint.Axis.Location - arrivePoint.Axis.Location).Magnitude;
        }
    }

    #endregion
    #region public double VirtualLength

    public double VirtualLength
    {
        get
        {
            if (ComponetOwner.Type == PdmsTypeManager.BRANCHTAIL)
            {
                return 0;
            }

            GmPPoint arrivePoint = GetVirtualArrivePoint();
            GmPPoint leavePoint = GetVirtualLeavePoint();

            return (leavePoint.Axis.Location - arrivePoint.Axis.Location).Magnitude;
        }
    }

    #endregion






    #region public override GmPPoint GetArrivePoint()

    public override GmPPoint GetArrivePoint()
    {
        // The tube begins where its owning component leaves.
        GmPPoint point = ComponetOwner.GetLeavePoint();

        return point;
    }

    #endregion

    #region public override GmPPoint GetLeavePoint()

    public override GmPPoint GetLeavePoint()
    {
        // For the tail, the end is the owner's arrive point; Length and VirtualLength return 0 for
        // this case before using it.
        if (ComponetOwner.Type == PdmsTypeManager.BRANCHTAIL)
        {
            return ComponetOwner.GetArrivePoint();
        }

        IsoBranch branch = ComponetOwner.Owner as IsoBranch;

        if (branch == null)
        {
            return null;
        }

        // A component that is last in the branch but not typed BRANCHTAIL makes Next throw here.
        IsoPipeComponent nextComponent = branch.Next(ComponetOwner);

        // The tube ends at the inlet of the following component, so moving that component moves
        // this end.
        GmPPoint point = nextComponent.GetArrivePoint();

        return point;
    }

    #endregion

    #region public override GmPPoint GetVirtualArrivePoint()

    public override GmPPoint GetVirtualArrivePoint()
    {
        GmPPoint point = ComponetOwner.GetVirtualLeavePoint();

        return point;
    }

    #endregion

    #region public override GmPPoint GetVirtualLeavePoint()

    public override GmPPoint GetVirtualLeavePoint()
    {
        // Mirrors GetLeavePoint but reads the virtual point set at every step.
        if (ComponetOwner.Type == PdmsTypeManager.BRANCHTAIL)
        {
            return ComponetOwner.GetVirtualArrivePoint();
        }

        IsoBranch branch = ComponetOwner.Owner as IsoBranch;

        if (branch == null)
        {
            return null;
        }

        IsoPipeComponent nextComponent = branch.Next(ComponetOwner);

        GmPPoint point = nextComponent.GetVirtualArrivePoint();

        return point;
    }

    #endregion
}

#endregion

#region public class IsoSpco : IsoNodeObject

public class IsoSpco : IsoNodeObject
{
    #region public string Name

    private string m_strName;
    public string Name
    {
        get { return m_strName; }
        set { m_strName = value; }
    }

    #endregion
}
#endregion

#region public class IsoPipeComponentWithTube : IsoPipeComponent

public class IsoPipeComponentWithTube : IsoPipeComponent
{
    /// <summary>
    /// The tube's Owner is set in the constructor; a tube assigned later through the Tube setter
    /// keeps whatever Owner it already had.
    /// </summary>
    protected IsoTube m_Tube=new IsoTube();



    #region public string AttachType

    private string m_strAttachType;
    public string AttachType
    {
        get { return m_strAttachType; }
        set { m_strAttachType = value; }
    }

    #endregion


    #region public string SymbolKey

    private string m_strSymbolKey;
    public string SymbolKey
    {
        get { return m_strSymbolKey; }
        set { m_strSymbolKey = value; }
    }

    #endregion




    #region public IsoPipeComponentWithTube()

    public IsoPipeComponentWithTube()
    {
        m_Tube.Owner = this;
    }

    #endregion

    #region public IsoTube Tube

    public IsoTube Tube
    {
        get { return m_Tube; }
        set { m_Tube = value; }
    }

    #endregion




    /// <summary>
    /// Shifts every virtual key point by the offset and keeps its direction; (10,0,0) moved by
    /// (0,5,0) becomes (10,5,0). KeyPoints are left as they are.
    /// </summary>
    public void TransformBy(GeVector3d vOffset)
    {
        foreach (GmPPoint ptOld in VirtualKeyPoints)
        {
            // The axis is replaced as a whole rather than edited in place, so the point's
            // direction is carried over unchanged.
            ptOld.Axis = new GeAxis3d(ptOld.Axis.Location + vOffset, ptOld.Axis.Direction);
        }
    }
}

#endregion

#region public class IsoConnect : IsoPipeComponent

public class IsoConnect : IsoPipeComponent
{
    #region public List<string> LinkInfo

    /// <summary>
    /// Starts empty, but the setter accepts any list, including null.
    /// </summary>
    private List<string> m_strLinkInfo = new List<string>();
    public List<string> LinkInfo
    {
        get { return m_strLinkInfo; }
        set { m_strLinkInfo = value; }
    }

    #endregion

}
#endregion

#region public class IsoVirtualPipeComponent : IsoPipeComponent

public class IsoVirtualPipeComponent : IsoPipeComponent
{


}
#endregion


}
