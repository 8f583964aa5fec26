/*
 * Builds geometry from catalogue primitives and from port-point expressions. The CreateEntity
 * overloads hand off to shared factories for CAD or geometric entities, and CreatePoint turns a
 * GTPPoint into a GmPPoint. CreatePPoint and CreatePointList read strings such as "-P2" or
 * "P1T2P3" with two regexes: one collects P/p/T/t letters and the other collects digit runs. The
 * counts must be equal so that each letter pairs with the number at the same position. Ports are
 * found through the GTPortSet indexer, which throws for an unknown number other than 0.
 */
using System;
using System.Collections.Generic;

using Pelretec.Graphics.CadFacade;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using System.Text.RegularExpressions;
using RalriNo;
using Pelretec.Catalogue.CatalogueDomain.GM;

namespace Pelretec.Catalogue.CatalogueDomain.Factory
{
    public static class GeometryFactory
    {
        /// <summary>
        /// One instance of each factory serves every call made through this static class.
        /// </summary>
        private static PPointFactory m_PPointFactory = new PPointFactory();


        private static GmEntityFactory m_EntityFactory = new GmEntityFactory();
        private static CfEntityFactory m_CfEntityFactory = new CfEntityFactory();

        /// <summary>
        /// P和p和T和t
        /// </summary>
        private static Regex m_PickupPT = new Regex("(P|p|T|t)");
        /// <summary>
        /// Each run of digits is one match, so "P12" gives 12. A minus sign is not captured here
        /// and is detected separately.
        /// </summary>
        private static Regex m_PickupNum = new Regex("\\d+");

        /// <summary>
        /// 创建Cad件
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="portSet"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static CfEntity CreateEntity(GTPrimitive entity, GTPortSet portSet, ContextHandleStrategy context, RepresentationFilter filter)
        {
            return m_CfEntityFactory.Create(entity, portSet, context, filter);
        }
        /// <summary>
        /// 创建几何件
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="portSet"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static GmEntity CreateEntity(GTPrimitive entity, GTPortSet portSet, ContextHandleStrategy context)
        {
            return m_EntityFactory.Create(entity, portSet, context);
        }

        public static GmPPoint CreatePoint(Pelretec.Catalogue.CatalogueDomain.PT.GTPPoint point, GTPortSet portSet, ContextHandleStrategy context)
        {
            return m_PPointFactory.Create(point, portSet, context);
        }
        /// <summary>
        /// 根据字符串表达式　形如“P1”或“-P1”的格式，
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="portSet"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static GmPPoint CreatePPoint(string expression, GTPortSet portSet, ContextHandleStrategy context)
        {
         
            MatchCollection ptMatch   = m_PickupPT.Matches(expression);
            MatchCollection numMatch = m_PickupNum.Matches(expression);

            // A letter without a number, or the reverse, gives null here, whereas CreatePointList
            // throws instead.
            if (ptMatch.Count != numMatch.Count)
            {
                return null;
            }
            else
            {
                // Only a single letter-number pair yields a point; zero pairs or several pairs
                // give null.
                if (numMatch.Count == 1)
                {
                    // The digits go straight to int.Parse, so a value beyond the int range throws.
                    GmPPoint newPPoint = CreatePoint(portSet[int.Parse(numMatch[0].Value)], portSet, context);

                    // A '-' anywhere in the text reverses the axis, so "-P1" gives port 1 pointing
                    // the other way.
                    int iHaveMinus = expression.LastIndexOf('-');
                    if (iHaveMinus > -1)
                    {
                        newPPoint.Axis = newPPoint.Axis.Reversed();
                    }
                    return newPPoint;
                }
                return null;
            }
        }

        /// <summary>
        /// Only the location of the port point's axis is kept; its direction is dropped.
        /// </summary>
        private static GePoint3d GetPoint3dBy(int nNum, GTPortSet portSet, ContextHandleStrategy context)
        {
            return CreatePoint(portSet[nNum], portSet, context).Axis.Location;
        }

        /// <summary>
        /// Builds two or three points from two or three letter-number pairs. A letter equal to "P"
        /// adds that port's location. Any other letter, including lowercase "p", adds a midpoint or
        /// a point derived with GeVector3d.OrignAxis. Any other pair count returns an empty list.
        /// </summary>
        public static IList<GePoint3d> CreatePointList(string expression, GTPortSet portSet, ContextHandleStrategy context)
        {
            List<GePoint3d> result = new List<GePoint3d>();
            MatchCollection ptMatch = m_PickupPT.Matches(expression);
            MatchCollection numMatch = m_PickupNum.Matches(expression);
            if (ptMatch.Count != numMatch.Count)
            {
                throw new Exception("Line的点集参数" + expression + "不正确");
            }
            else
            {
                // Two pairs: "P1P2" gives both locations; "P1T2" adds a third point; "T1T2" gives
                // three derived points.
                if (ptMatch.Count == 2)
                {
                    if (ptMatch[0].Value == "P")
                    {
                        if (ptMatch[1].Value == "P")
                        {
                            result.Add(GetPoint3dBy(int.Parse(numMatch[0].Value), portSet, context));
                            result.Add(GetPoint3dBy(int.Parse(numMatch[1].Value), portSet, context));
                        }
                        else
                        {
                            result.Add(GetPoint3dBy(int.Parse(numMatch[0].Value), portSet, context));
                            GePoint3d ptSecond = GetPoint3dBy(int.Parse(numMatch[1].Value), portSet, context);
                            result.Add(ptSecond);
                            // The third point is the second location plus GeVector3d.OrignAxis,
                            // halved.
                            result.Add((ptSecond + GeVector3d.OrignAxis) / 2);
                        }
                    }
                    else
                        if (ptMatch[1].Value != "P")
                        {

                            // Reached only when neither letter is "P". The case of a non-"P"
                            // letter followed by "P" adds nothing, so "T1P2" returns an empty
                            // list.
                            GePoint3d ptFirst = GetPoint3dBy(int.Parse(numMatch[0].Value), portSet, context);
                            GePoint3d ptSecond = GetPoint3dBy(int.Parse(numMatch[1].Value), portSet, context);
                            // The midpoint of the first and second port locations.
                            result.Add((ptFirst + ptSecond.ToVector()) / 2);
                            result.Add(ptSecond);
                            result.Add((ptSecond + GeVector3d.OrignAxis) / 2);
                        }
                }
                else if (ptMatch.Count == 3)
                {
                    // Three pairs: each branch below is chosen by which of the three letters are
                    // "P".
                    if (ptMatch[0].Value == "P")
                    {
                        if (ptMatch[1].Value == "P")
                        {
                            // When the first two letters are "P", the third pair is never read.
                            result.Add(GetPoint3dBy(int.Parse(numMatch[0].Value), portSet, context));
                            result.Add(GetPoint3dBy(int.Parse(numMatch[1].Value), portSet, context));
                        }
                        else
                            if (ptMatch[2].Value == "P")
                            {
                                // "P1T2P3" returns all three port locations unchanged.
                                result.Add(GetPoint3dBy(int.Parse(numMatch[0].Value), portSet, context));
                                result.Add(GetPoint3dBy(int.Parse(numMatch[1].Value), portSet, context));
                                result.Add(GetPoint3dBy(int.Parse(numMatch[2].Value), portSet, context));
                            }
                            else
                            {
                                // "P1T2T3" keeps the first two locations and adds the midpoint of
                                // the second and third.
                                result.Add(GetPoint3dBy(int.Parse(numMatch[0].Value), portSet, context));

                                GePoint3d ptSecond = GetPoint3dBy(int.Parse(numMatch[1].Value), portSet, context);
                                GePoint3d ptThird = GetPoint3dBy(int.Parse(numMatch[2].Value), portSet, context);

                                result.Add(ptSecond);
                                result.Add((ptSecond + ptThird.ToVector()) / 2);

                            }
                    }
                    else if (ptMatch[1].Value == "P")
                    {
                        if (ptMatch[2].Value == "P")
                        {

                            // A leading non-"P" letter followed by two "P" letters drops the first
                            // pair's point entirely.
                            result.Add(GetPoint3dBy(int.Parse(numMatch[1].Value), portSet, context));
                            result.Add(GetPoint3dBy(int.Parse(numMatch[2].Value), portSet, context));
                        }
                        else
                        {
                            // For "T1P2T3", the last point is the third location plus
                            // GeVector3d.OrignAxis, halved.
                            result.Add(GetPoint3dBy(int.Parse(numMatch[1].Value), portSet, context));
                            GePoint3d ptThird = GetPoint3dBy(int.Parse(numMatch[2].Value), portSet, context);
                            result.Add(ptThird);

                            result.Add((ptThird + GeVector3d.OrignAxis) / 2);
                        }
                    }
                    else if (ptMatch[2].Value != "P")
                    {

                        // All three letters are non-"P". The pattern "T1T2P3" matches no branch
                        // and returns an empty list.
                        GePoint3d ptFirst = GetPoint3dBy(int.Parse(numMatch[0].Value), portSet, context);
                        GePoint3d ptSecond = GetPoint3dBy(int.Parse(numMatch[1].Value), portSet, context);
                        GePoint3d ptThird = GetPoint3dBy(int.Parse(numMatch[2].Value), portSet, context);

                        result.Add((ptFirst + ptSecond.ToVector()) / 2);
                        result.Add(ptSecond);

                  

                        // The midpoint of the second and third locations.
                        result.Add((ptSecond + ptThird.ToVector()) / 2);
                    }
                }

                return result;
            }
        }
    }
}
