/*
 * Turns an input value into an output object by looking up a handler registered for the input's
 * exact runtime type, and gives those handlers shared helpers. Handlers are stored through Add
 * into m_CreateDictionary, which Create reads, so registration must happen before any Create call.
 * The helpers parse expressions against the context, detect loops in chains of point references of
 * the form P<n> held by axial or mixed-type points, and build a direction from either an axis
 * string such as Z45X30Y or a parsed expression.
 */
using System;
using System.Collections.Generic;
using Pelretec.Catalogue.CatalogueDomain.PT;
using RalriNo;
using Pelretec.Graphics.GeometricModel;
using System.Text.RegularExpressions;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Catalogue.CatalogueDomain.Factory
{
	/// <summary>
	/// 模型构件之间转换的工厂
	/// </summary>
	/// <typeparam name="Input"></typeparam>
	/// <typeparam name="output"></typeparam>
    internal class TemplateFactory<Input, output>
    {
        /// <summary>
        /// 建立这样的一个字典，用于使到时候将每一个模型构件进行添加进来。
        /// </summary>
        protected Dictionary<Type, PerformFun> m_CreateDictionary = new Dictionary<Type, PerformFun>();
        /// <summary>
        /// Matches a whole string that is only a point reference: optional spaces, an optional
        /// minus, P or p, one or more digits, optional spaces; " -P12 " matches, while "P1+2" does
        /// not.
        /// </summary>
        protected static Regex m_Judge = new Regex(@"^ *-?(P|p)(\d)+ *$");  //这是用于判断点所引用的正则表达式
        protected static Regex m_Match = new Regex(@"\d+");  //这是用于获取正则表达式的中的数字

        /// <summary>
        /// 该函数的作用是进行从模型构件的属性值到模型构件对象之间的转化和创建
        /// </summary>
        /// <param name="input">输入的参数，包含了一个模型构件。可能是字符串，也可能是一个对象</param>
        /// <param name="portSet">该模型构件所属的点集。主要用于查找该模型构件中所存在的点。</param>
        /// <param name="context">用于保存  变量与参数 之间的关系</param>
        /// <returns></returns>
        public virtual output Create(Input input, GTPortSet portSet, ContextHandleStrategy context)
        {
            PerformFun pcreate = default(PerformFun);
            // The lookup uses the exact runtime type, so an input whose type only derives from a
            // registered type finds no handler and reaches the throw below.
            if (m_CreateDictionary.TryGetValue(input.GetType(), out pcreate))
            {
                try
                {
                    return pcreate(input, portSet, context);
                }
                catch (Exception exp)//之所以捕获到这样的异常，是因为：在获取构件的时候首先是获取那些不需要引用的点，所以，能够获取到多少的构件是视点的多少而定
                {
                    // Exceptions with this message prefix are dropped without a report; any other
                    // failure is reported through ErrorManager, and in both cases execution falls
                    // through to return default(output).
                    if (!exp.Message.StartsWith("点集中不存在索引的点"))
                    {
                        ErrorManager.Error(exp);
                    }
                }
            }
            else
            {
                // Unlike a failure inside a handler, a missing handler is not caught here and
                // reaches the caller.
                throw new Exception("实体类型" + input.GetType().ToString() + "的处理函数不存在！");
            }
            return default(output);
        }
        protected delegate output PerformFun(Input input, GTPortSet portSet, ContextHandleStrategy context);

		#region 添添加处理
        /// <summary>
        /// 添加类型所对应的处理
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="pfun">类型的处理函数</param>
        protected void Add(Type type, PerformFun pfun)
        {
            // Dictionary.Add throws if the type already has a handler, so each type can be
            // registered only once.
            m_CreateDictionary.Add(type, pfun);
        }		
		#endregion


        protected Variant ParseExpress(string strExp, ContextHandleStrategy context)
        {
            return ExpParser.ParseExp(strExp, context);
        }

        /// <summary>
        /// 构件点，判断点，是否存在引用其它点的清况，那么到时候在构件的过程中。原来的构件就会变得复杂。
        /// </summary>
        /// <param name="ppoint"></param>
        protected void HandleCircleRef(GTPPoint ppoint, GTPortSet portSet)
        {
            // A null set is rejected first because IsCircleRef indexes into the set while
            // following references.
            if (portSet == null)
            {
                throw new Exception("点集不存在，无法从点集中找到引用的点");
            }
            if (IsCircleRef(ppoint, portSet))
            {
                throw new Exception("点集之间存在循环引用");
            }
        }

        /// <summary>
        /// 都是判断是否存在引用点的循环值
        /// </summary>
        /// <param name="point"></param>
        /// <param name="set"></param>
        /// <returns></returns>
        protected bool IsCircleRef(GTPPoint point, GTPortSet set)
        {
            // Keys are the point numbers already followed; for example, a point referring to P2,
            // where set[2] refers to P3 and set[3] refers to P2 again, returns true when 2 is met
            // the second time.
            Dictionary<int, bool> pointRef = new Dictionary<int, bool>(); //用于引用点
            string pointref;
            while (HasRefPoint(point, out pointref))
            {
                // Only the first run of digits is taken, so "-P12" yields 12 and the minus sign is
                // ignored.
                string strNumber = m_Match.Match(pointref).ToString();
                int nrefnumber = int.Parse(strNumber);
                if (pointRef.ContainsKey(nrefnumber))
                {
                    return true;
                }
                pointRef.Add(nrefnumber, true);
                // The walk continues from the referenced point and ends with false once a point
                // holds no reference.
                point = set[nrefnumber];
            }
            return false;
        }

        /// <summary>
        /// 判断该点是是否存在引用需要处理
        /// </summary>
        /// <param name="point"></param>
        /// <param name="strRefPoint"></param>
        /// <returns></returns>
        protected bool HasRefPoint(GTPPoint point, out string strRefPoint)
        {
            strRefPoint = null;
            //判断点的类型
            if (point.GetType() == typeof(GTAxialPPoint))
            {
                GTAxialPPoint axialPPoint = (GTAxialPPoint)point;
                if (axialPPoint.Paxis != null && JudgeIsRefPoint(axialPPoint.Paxis))
                {
                    strRefPoint = axialPPoint.Paxis;
                    return true;
                }
                return false;
            }
            else if (point.GetType() == typeof(GTMixedTypePPoint))
            {
                GTMixedTypePPoint mixedTypePPoint = (GTMixedTypePPoint)point;
                if (mixedTypePPoint.Paxis != null && JudgeIsRefPoint(mixedTypePPoint.Paxis))
                {
                    strRefPoint = mixedTypePPoint.Paxis;
                    return true;
                }
                return false;
            }
            //由于其它的坐标系这种情况待定，所以，这种情况下，先应该这样处理，以后再加调整
            return false;
        }

        /// <summary>
        /// 真正的判断一个对象本身的属性是不是需要计算接口函数。比如：P1形式的。用正则表达式来判断
        /// </summary>
        /// <param name="strInput"></param>
        /// <returns></returns>
        protected bool JudgeIsRefPoint(string strInput)
        {
            return m_Judge.IsMatch(strInput);
        }

		//初始化一个规则的表达式
        protected static Regex m_CheckVec = new Regex(@"^( *-?(X|Y|Z) *-?(\d+(\.\d+)?)){0,2} *-?(X|Y|Z) *$");
        /// <summary>
        /// 采用下面这个正则表达式
        /// -?((X|Y|Z)|(\d+(\.\d+)?)) 
        /// </summary>
        protected static Regex m_PickupVec = new Regex(@"-?((X|Y|Z)|(\d+(\.\d+)?))");
        protected GeDirection3d CreateDirector(string strInput, ContextHandleStrategy context)
        {
            // A null input gives GeDirection3d.DO, and any string not in the axis form is parsed
            // as an expression whose result is cast to a direction.
            if (strInput == null)//方便
            {
                //需要赋一个缺省方向
                return GeDirection3d.DO;
            }
            if (!m_CheckVec.IsMatch(strInput))
            {
                return (GeDirection3d)this.ParseExpress(strInput, context);
            }
            //方向有几种情况。第一主方向，用X,Y,Z表达。第二主方向用两个X,Y,Z表达，第三方向暂时还是所说，有以下格式：Z45X30Y
            MatchCollection mc = m_PickupVec.Matches(strInput);
            GeDirection3d gdirMain = CreateDirByAxis(mc[0].Value);
            if (mc.Count >= 3)
            {
                GeDirection3d gdirVice1 = CreateDirByAxis(mc[2].Value);
                double aRotation = double.Parse(mc[1].Value);
                // The main direction is rotated about its cross product with the first secondary
                // axis; for "Z45X" that axis is Z×X = Y and the angle is 45/180·π ≈ 0.785 radians.
                gdirMain.Rotate(new GeAxis3d(GePoint3d.Origin, gdirMain.Crossed(gdirVice1)), aRotation / 180.0 * Math.PI);
            }
            if (mc.Count >= 5)
            {
                GeDirection3d gdirVice2 = CreateDirByAxis(mc[4].Value);
                double aRotation = double.Parse(mc[3].Value);
                // The second rotation builds its axis from the main direction as already turned by
                // the first rotation, not from the original axis.
                gdirMain.Rotate(new GeAxis3d(GePoint3d.Origin, gdirMain.Crossed(gdirVice2)), aRotation / 180.0 * Math.PI);
            }
            return gdirMain;
        }

        private GeDirection3d CreateDirByAxis(string strInput)
        {
            switch (strInput)
            {
                case "X":
                case "x":
                    return GeDirection3d.DX;
                case "-X":
                case "-x":
                    return -GeDirection3d.DX;
                case "Y":
                case "y":
                    return GeDirection3d.DY;
                case "-Y":
                case "-y":
                    return -GeDirection3d.DY;
                case "Z":
                case "z":
                    return GeDirection3d.DZ;
                case "-Z":
                case "-z":
                    return -GeDirection3d.DZ;
                default:
                    break;
            }
            // Any token not listed above yields GeDirection3d.DO.
            return GeDirection3d.DO;
        }
    }
}
