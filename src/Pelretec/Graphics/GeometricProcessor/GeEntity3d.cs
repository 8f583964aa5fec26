/*
 * Base of 3D entities whose mirror, rotate, scale and translate operations all reduce to one
 * abstract Transform call. Each in-place move starts from a default GeTransformation3d, configures
 * it with one Set call and hands it to Transform, which changes this entity. Each past-tense
 * variant takes Copy, applies the matching in-place move to the copy and returns it. Subclasses
 * therefore need a Copy that gives an independent entity for the original to stay as it was.
 */
namespace Pelretec.Graphics.GeometricProcessor
{
    public abstract class GeEntity3d
    {
        /// <summary>
        /// Must return a new entity of the same kind, because every past-tense method transforms
        /// what this returns.
        /// </summary>
        protected internal abstract GeEntity3d Copy();

        public abstract void Transform(GeTransformation3d T);

        public void Mirror(GePoint3d P)
        {
            GeTransformation3d geT3d = default;
            geT3d.SetMirror(P);
            Transform(geT3d);
        }

        public void Mirror(GeAxis3d A1)
        {
            GeTransformation3d geT3d = default;
            geT3d.SetMirror(A1);
            Transform(geT3d);
        }

        public void Mirror(GeCoordinateSystem3d A2)
        {
            GeTransformation3d geT3d = default;
            geT3d.SetMirror(A2);
            Transform(geT3d);
        }

        public void Rotate(GeAxis3d A1, double Ang)
        {
            GeTransformation3d geT3d = default;
            geT3d.SetRotation(A1, Ang);
            Transform(geT3d);
        }

        public void Scale(GePoint3d P, double S)
        {
            GeTransformation3d geT3d = default;
            geT3d.SetScale(P, S);
            Transform(geT3d);
        }

        public void Translate(GeVector3d V)
        {
            GeTransformation3d geT3d = default;
            geT3d.SetTranslation(V);
            Transform(geT3d);
        }

        public void Translate(GePoint3d P1, GePoint3d P2)
        {
            // The vector runs from P1 to P2, so (1,1,1) to (4,1,1) shifts the entity by (3,0,0).
            GeVector3d V = new GeVector3d(P1, P2);
            Translate(V);
        }

        /// <summary>
        /// The result is typed as the base class, so callers cast it back to the concrete entity.
        /// </summary>
        public GeEntity3d Mirrored(GePoint3d P)
        {
            GeEntity3d Other = Copy();
            Other.Mirror(P);
            return Other;
        }

        public GeEntity3d Mirrored(GeAxis3d A1)
        {
            GeEntity3d Other = Copy();
            Other.Mirror(A1);
            return Other;
        }

        public GeEntity3d Mirrored(GeCoordinateSystem3d A2)
        {
            GeEntity3d Other = Copy();
            Other.Mirror(A2);
            return Other;
        }

        public GeEntity3d Rotated(GeAxis3d A1, double Ang)
        {
            GeEntity3d Other = Copy();
            Other.Rotate(A1, Ang);
            return Other;
        }

        public GeEntity3d Scaled(GePoint3d P, double S)
        {
            GeEntity3d Other = Copy();
            Other.Scale(P, S);
            return Other;
        }

        public GeEntity3d Translated(GeVector3d V)
        {
            GeEntity3d Other = Copy();
            Other.Translate(V);
            return Other;
        }

        public GeEntity3d Translated(GePoint3d P1, GePoint3d P2)
        {
            GeEntity3d Other = Copy();
            Other.Translate(P1, P2);
            return Other;
        }

        public GeEntity3d Transformed(GeTransformation3d T)
        {
            GeEntity3d Other = Copy();
            Other.Transform(T);
            return Other;
        }
    }
}
