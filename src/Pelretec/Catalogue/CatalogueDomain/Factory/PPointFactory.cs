/*
 * Turns catalogue port templates (GTPPoint subclasses) into geometric GmPPoint ports whose axis
 * comes from evaluated expressions. The constructor registers one creation function per concrete
 * template type in the inherited m_CreateDictionary, and Create dispatches on the input's exact
 * runtime type. Most creation functions first run SetCommonProperty, then evaluate coordinate and
 * direction expressions against the same context to build the port axis. Mixed and axial ports
 * whose Paxis names another port resolve that port through Create, so a chain of references is
 * evaluated depth-first.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using System.Text.RegularExpressions;
using Pelretec.Catalogue.CatalogueDomain.PT;
using RalriNo;

namespace Pelretec.Catalogue.CatalogueDomain.Factory
{
    internal class PPointFactory : TemplateFactory<GTPPoint, GmPPoint>
    {
        static private Regex m_ConnectParam = new Regex("PARAM");

        /// <summary>
        /// Lookup is by exact type, so a subclass of a registered template gets no function unless
        /// it is registered itself.
        /// </summary>
        public PPointFactory()
        {
            Add(typeof(GTAxialPPoint),  new PerformFun(CreateAxialPort));
            Add(typeof(GTCartesianPPoint), new PerformFun(CreateCartesianPort));
            Add(typeof(GTMixedTypePPoint), new PerformFun(CreateMixedPort));
            Add(typeof(GTPostionPPoint), new PerformFun(CreatePositionPort));
            Add(typeof(GTPLine), new PerformFun(CreatePLine));
        }

        public override GmPPoint Create(GTPPoint input, GTPortSet portSet, ContextHandleStrategy context)
        {
            PerformFun fun;
            // An unregistered type throws a plain Exception whose message names the type, rather
            // than returning null.
            if (!m_CreateDictionary.TryGetValue(input.GetType(), out fun))
                throw new Exception("实体类型" + input.GetType().ToString() + "的处理函数不存在！");
            return fun.Invoke(input, portSet,context);
        }

        /// <summary>
        /// Copies fields shared by the point port kinds; CreatePLine does not call it.
        /// </summary>
        private void SetCommonProperty(GmPPoint gmPoint, GTPPoint gtPoint, ContextHandleStrategy context)
        {
            gmPoint.Number = gtPoint.Number;
            // A null or empty Pconnect leaves ConnectionType at its default.
            if (gtPoint.Pconnect != null && gtPoint.Pconnect!="")
            {
                try
                {
                  object value = ParseExpress(gtPoint.Pconnect,context).Value; 
                  // Numeric results are truncated to int, so 3.7 becomes 3 for the encoded-string
                  // test; when the test fails the untruncated value's ToString is stored instead,
                  // so 3.7 stays "3.7".
                  if(value is int ||value is double )
                  {
                      int intValue = 0;
                      if (value is int)
                      {
                          intValue = (int)value;
                      }
                      else if (value is double)
                      {
                          intValue = (int)(double)value;
                      }
                      if (intValue.IsEncodedString())
                      {
                          string str = intValue.DecodeIntToString();
                          gmPoint.ConnectionType = str;
                      }
                      else
                      {
                          gmPoint.ConnectionType = value.ToString();
                      }
                  }
                  else
                      gmPoint.ConnectionType = value.ToString();
                }

                catch (Exception)
                {
                    // Any failure while evaluating or decoding falls back to the raw Pconnect
                    // text.
                    gmPoint.ConnectionType = gtPoint.Pconnect;
                } 
            }
            // These evaluations sit outside the try, so a failing expression or cast propagates to
            // the caller.
            gmPoint.Bore = (double)ParseExpress(gtPoint.Pbore, context);
            gmPoint.SKey = gtPoint.Pskey;
            gmPoint.Visibility = (GmPPoint.EVisibility)gtPoint.Pvifilter;
            gmPoint.Width = (double)ParseExpress(gtPoint.Pwidth,context);
            gmPoint.Height = (double)ParseExpress(gtPoint.Pheight, context);
        }

        private GmPPoint CreateCartesianPort(GTPPoint ppoint,GTPortSet portSet, ContextHandleStrategy context)
        {
            GmPPoint gmPoint = new GmPPoint();
            SetCommonProperty(gmPoint, ppoint, context);
            GTCartesianPPoint portCartesian = (GTCartesianPPoint)ppoint;
            GeDirection3d direction = CreateDirector(portCartesian.Ptcdirection,context);
            double xValue = (double)ParseExpress(portCartesian.Px, context);
            double yValue=(double)ParseExpress(portCartesian.Py, context);
            double zValue=(double)ParseExpress(portCartesian.Pz , context);
            // All three coordinates are absolute; Ptcdirection only supplies the axis direction.
            gmPoint.Axis = new GeAxis3d(new GePoint3d(xValue, yValue, zValue), direction);
            return gmPoint;
        }

        private GmPPoint CreateMixedPort(GTPPoint ppoint, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmPPoint gmPoint = new GmPPoint();
            SetCommonProperty(gmPoint, ppoint, context);
            GTMixedTypePPoint portMixed = (GTMixedTypePPoint)ppoint;
            double xValue, yValue, zValue;
            xValue = (double)ParseExpress(portMixed.Px, context);
            yValue = (double)ParseExpress(portMixed.Py, context);
            zValue = (double)ParseExpress(portMixed.Pz , context);
            // When Paxis names another port, x, y and z become an offset from that port's location
            // and its direction is reused; a referenced port at (100,0,0) with offsets (0,50,0)
            // gives (100,50,0).
            if (portMixed.Paxis != null && JudgeIsRefPoint(portMixed.Paxis))
            {
                // Called before the referenced port is built, because building it may recurse
                // through Create.
                HandleCircleRef(ppoint, portSet);
                GeAxis3d axis = CreateAxisByRefPoint(portMixed.Paxis, portSet, context);
                gmPoint.Axis = new GeAxis3d((axis.Location + new GeVector3d(xValue, yValue, zValue)), axis.Direction);
            }else
            {
                // Without a reference, the coordinates are absolute and Paxis is read as a
                // direction expression.
                GeDirection3d direction = CreateDirector(portMixed.Paxis,context);
                gmPoint.Axis = new GeAxis3d(new GePoint3d(xValue, yValue, zValue), direction);
            }
            return gmPoint;
        }

        private GmPPoint CreateAxialPort(GTPPoint ppoint, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmPPoint gmPoint = new GmPPoint();
            SetCommonProperty(gmPoint, ppoint, context);
            GTAxialPPoint port = (GTAxialPPoint)ppoint;
            double dDistance =(double)ParseExpress(port.Pdistance, context);
            // The port sits dDistance along the axis: a referenced axis at (10,0,0) pointing +Z
            // with distance 5 gives (10,0,5).
            if (port.Paxis != null && JudgeIsRefPoint(port.Paxis))
            {
                HandleCircleRef(ppoint, portSet);
                GeAxis3d axis = CreateAxisByRefPoint(port.Paxis, portSet, context);
                gmPoint.Axis = new GeAxis3d((axis.Location + (new GeVector3d(axis.Direction) * dDistance)),axis.Direction);
            }else
            {
                GeDirection3d direction = CreateDirector(port.Paxis, context);
                // Without a reference, the distance is measured from the origin along the parsed
                // direction; for +X and 20 that is (20,0,0).
                gmPoint.Axis = new GeAxis3d(GePoint3d.Origin + (new GeVector3d(direction) * dDistance), direction);
            }
            return gmPoint;
        }

        private GmPPoint CreatePositionPort(GTPPoint ppoint, GTPortSet portSet, ContextHandleStrategy context)
        {
            GmPPoint gmPoint = new GmPPoint();
            SetCommonProperty(gmPoint, ppoint, context);
            GTPostionPPoint port = (GTPostionPPoint)ppoint;
           GeDirection3d direction = CreateDirector(port.Ptcdirection , context);
           // The position expression must evaluate to a GePoint3d as a whole; an incompatible
           // result throws on the cast.
           GePoint3d point3d = (GePoint3d)ParseExpress(port.Ptcposition, context);
           gmPoint.Axis = new GeAxis3d(point3d, direction);
            return gmPoint;
        }

        /// <summary>
        /// Builds a planar port: z is fixed at 0, and Number, Bore, Visibility, Width and Height
        /// stay at their defaults because SetCommonProperty is skipped.
        /// </summary>
        private GmPPoint CreatePLine(GTPPoint ppoint, GTPortSet portSet, ContextHandleStrategy context)
        {
            GTPLine portline = ppoint as GTPLine;
            GmPPoint gmPoint = new GmPPoint();
            double xValue, yValue;
            xValue = (double)ParseExpress(portline.Px, context);
            yValue = (double)ParseExpress(portline.Py, context);
            GeDirection3d direction =  CreateDirector(portline.Plaxis, context);
            gmPoint.Axis = new GeAxis3d(new GePoint3d(xValue, yValue, 0), direction);
            gmPoint.SKey = portline.Pskey;
            gmPoint.Purpose = portline.Purpose;
            // Unlike point ports, the connection text is copied as written, without evaluation or
            // decoding.
            gmPoint.ConnectionType = portline.Pconnect;
            return gmPoint;
        }

        /// <summary>
        /// The text matched by the inherited m_Match in input is parsed as an int to index portSet;
        /// int.Parse throws if that text is not a whole number.
        /// </summary>
        private GeAxis3d CreateAxisByRefPoint(String input, GTPortSet portSet, ContextHandleStrategy context)
        {
            String strPointNo = m_Match.Match(input).ToString();
            int PointNo = int.Parse(strPointNo);
            GTPPoint gtpPoint = portSet[PointNo];
            // Building the referenced port through Create lets it use any registered kind,
            // including another referenced one.
            return Create(gtpPoint, portSet, context).Axis;
        }
    }
}
