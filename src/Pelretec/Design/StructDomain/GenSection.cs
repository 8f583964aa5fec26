/*
 * Builds the geometry for a general-section member by pairing each structural body from the base
 * entity set with the path loops and Y direction of the first Spine child. CreateEntity returns
 * null unless a catalogue reference, a base set and Spine paths are all present. The origin of the
 * P-line named by Jusline supplies the X/Y offset, and Bangle supplies the rotation angle.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using RalriNo;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.StructDomain
{
  /// <summary>
  /// GenSection 的摘要说明
  /// </summary>
  public class GenSection : StructSectionBase
  {
    /// <summary>
    /// Stored only through Lmirror; CreateEntity here does not read it.
    /// </summary>
    protected bool m_bLmirror;

    /// <summary>
    /// The getter always returns "GENSEC", and the setter discards whatever is assigned.
    /// </summary>
    public override string Type
    {
      get
      {
        return "GENSEC";
      }
      set
      {
      }
    }

    public virtual bool Lmirror
    {
      get
      {
        return m_bLmirror;
      }
      set
      {
        m_bLmirror = value;
      }
    }

    /// <summary>
    /// Scans SubObjects in order and returns the first Spine, or null when there is none.
    /// </summary>
    public virtual Spine GetSpine()
    {
      foreach (NodeObject n in SubObjects)
      {
        if (n is Spine)
        {
          return n as Spine;
        }
      }
      return null;
    }

    public override GmEntity CreateEntity()
    {
      if (Spref == null)
      {
        return null;
      }

      GmSet s = (GmSet)base.CreateEntity();
      if (s == null)
      {
        return null;
      }

      GeDirection3d d = GeDirection3d.DY;

      GmSet paths = null;


      // Only the first Spine is used; the break leaves any later Spine children ignored.
      foreach (NodeObject n in SubObjects)
      {
        if (n is Spine)
        {
          Spine spine = n as Spine;
          d = spine.YDirection;
          paths = spine.CreatePaths();
          break;
        }
      }

      if (paths == null)
      {
        return null;
      }

      GePoint3d ptbase = GePoint3d.Origin;
      // If no P-line matches Jusline, ptbase stays at the origin, so Plinex and Pliney both become
      // zero.
      GmPPoint pp = GetOrignPLine(Jusline);
      if (pp != null)
      {
        ptbase = pp.Axis.Location;
      }

      GmSet ss = new GmSet();

      // Portions that are not GmStructalBody are dropped, so the result can be an empty set rather
      // than null.
      foreach (GmEntity e in s.Portions)
      {
        if (e is GmStructalBody)
        {
          GmStructalBody structbody = e as GmStructalBody;

          //创建实体
          GmGensecStructBody body = new GmGensecStructBody();
          body.StructalBody = structbody;
          body.PathLoops = paths;
          body.YDirection = d;
          body.RotateAngle = Bangle;

          body.Plinex = ptbase.X;
          body.Pliney = ptbase.Y;

          ss.Add(body);
        }
      }

      return ss;
    }
  }
}
