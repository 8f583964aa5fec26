using System;
using System.Collections.Generic;
using System.Reflection;

namespace RalriNo
{
    /// <summary>
    /// The names of the formula language's functions and arrays, each bound to the
    /// ContextHandleStrategy method that computes it (virtual, so a derived context answers with
    /// its own data). A function is called with brackets, "MAX(a, b)"; an array takes one index,
    /// "PARAM 1" or "PARAM[1]", and its method gets (index, property name, reference object).
    /// </summary>
    public class ContextMap
    {
        /// <summary>
        /// How a name is written in a formula.
        /// </summary>
        public enum IdType
        {
            eFunc,
            eArray
        }

        private Dictionary<string, IdType> m_Types = new Dictionary<string, IdType>();
        private Dictionary<string, MethodInfo> m_Methods = new Dictionary<string, MethodInfo>();

        public static ContextMap kDefaultContextMap = new ContextMap();

        public ContextMap()
        {
            // 数学函数
            Add("SIN", IdType.eFunc, "Sin");
            Add("COS", IdType.eFunc, "Cos");
            Add("TAN", IdType.eFunc, "Tan");
            Add("ASIN", IdType.eFunc, "ASin");
            Add("ACOS", IdType.eFunc, "ACos");
            Add("ATAN", IdType.eFunc, "ATan");
            Add("ATANT", IdType.eFunc, "ATanT");
            Add("SINH", IdType.eFunc, "Sinh");
            Add("COSH", IdType.eFunc, "Cosh");
            Add("TANH", IdType.eFunc, "Tanh");
            Add("ASINH", IdType.eFunc, "ASinh");
            Add("SINF", IdType.eFunc, "SinF");
            Add("COSF", IdType.eFunc, "CosF");
            Add("TANF", IdType.eFunc, "TanF");
            Add("SUM", IdType.eFunc, "Sum");
            Add("DIFF", IdType.eFunc, "Diff");
            Add("MAX", IdType.eFunc, "Max");
            Add("MIN", IdType.eFunc, "Min");
            Add("POW", IdType.eFunc, "Pow");
            Add("POWER", IdType.eFunc, "Pow");
            Add("SQRT", IdType.eFunc, "Sqrt");
            Add("ABS", IdType.eFunc, "Abs");
            Add("INT", IdType.eFunc, "IntFun");
            Add("REAL", IdType.eFunc, "RealFun");
            Add("NUM", IdType.eFunc, "Num");
            Add("DISTCONVERT", IdType.eFunc, "DistConvert");

            // 字符串函数
            Add("STRING", IdType.eFunc, "Str");
            Add("SUBSTRING", IdType.eFunc, "SubString");
            Add("LENGTH", IdType.eFunc, "Length");
            Add("BEFORE", IdType.eFunc, "Before");
            Add("AFTER", IdType.eFunc, "After");
            Add("FIND", IdType.eFunc, "Find");
            Add("PART", IdType.eFunc, "Part");
            Add("REPLACE", IdType.eFunc, "Replace");
            Add("MATCH", IdType.eFunc, "Match");
            Add("EXPRESSION", IdType.eFunc, "Expression");
            Add("GETDATETIME", IdType.eFunc, "GetDateTime");

            // 离散分析
            Add("DISCRETE", IdType.eFunc, "Discrete");
            Add("DISCRETEPARAM", IdType.eFunc, "DiscreteParam");

            // 参数: "PARAM 1", "PARAM[1]", "DESIGN PARAM 1" (read as DESIGNPARAM)
            Add("PARAM", IdType.eArray, "Param");
            Add("PARA", IdType.eArray, "Param");
            Add("DESP", IdType.eArray, "DesParam");
            Add("DESIGNPARAM", IdType.eArray, "DesParam");
            Add("DESIGNPARA", IdType.eArray, "DesParam");
            Add("CPAR", IdType.eArray, "CParam");
            Add("CPARAM", IdType.eArray, "CParam");
            Add("IPAR", IdType.eArray, "IParam");
            Add("IPARAM", IdType.eArray, "IParam");
            Add("ODESP", IdType.eArray, "DesOwnParam");
            Add("ADESP", IdType.eArray, "DesAttParam");
            Add("OPAR", IdType.eArray, "StrOwnParam");
            Add("OPARAM", IdType.eArray, "StrOwnParam");
            Add("APAR", IdType.eArray, "StrAttParam");
            Add("APARAM", IdType.eArray, "StrAttParam");
            Add("HXYSIZE", IdType.eArray, "HXYsize");
            Add("TXYSIZE", IdType.eArray, "TXYsize");
            Add("SDTH", IdType.eArray, "SDTH");
            Add("PPOS", IdType.eArray, "PointPos");
            Add("TWICE", IdType.eArray, "Twice");
        }

        private void Add(string strKey, IdType type, string strMethod)
        {
            m_Types[strKey] = type;
            m_Methods[strKey] = typeof(ContextHandleStrategy).GetMethod(strMethod, new Type[] { typeof(List<Variant>) });
        }

        public bool IsKey(string strKey)
        {
            return m_Types.ContainsKey(strKey.ToUpper());
        }

        public IdType GetKeyType(string strKey)
        {
            return m_Types[strKey.ToUpper()];
        }

        /// <summary>
        /// Calls the method bound to strKey on context. A read of a design parameter is first
        /// reported through the context's DesiParamEvent. An error inside the method comes out
        /// as that error itself.
        /// </summary>
        public Variant Run(ContextHandleStrategy context, string strKey, List<Variant> vars)
        {
            MethodInfo method;
            if (!m_Methods.TryGetValue(strKey.ToUpper(), out method))
            {
                throw new ParseException("没有定义函数" + strKey);
            }

            if (method.Name == "DesParam" && context.DesiParamEvent != null)
            {
                context.DesiParamEvent(vars);
            }

            try
            {
                return (Variant)method.Invoke(context, new object[] { vars });
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }
    }
}
