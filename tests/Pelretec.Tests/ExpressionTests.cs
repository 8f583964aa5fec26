/*
 * Tests of the catalogue formula evaluator: each test parses text with ExpParser.ParseExp and
 * checks the value it gives back. Tests that need no parameters use kDefaultContext; the rest use
 * CataContext, which answers the parser's callbacks from in-memory tables. Design parameters and
 * RPRO data are stored as formula text and parsed again in the same context, so they can
 * themselves refer to PARAM. Referenced objects are other CataContext instances held in Refs, so
 * an OF chain moves from one table set to the next.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;
using RalriNo;
using Xunit;

namespace Pelretec.Tests
{
    /// <summary>
    /// Catalogue formulas parsed and evaluated through ExpParser and the RalriNo nodes, as the
    /// catalogue and design code calls them: ExpParser.ParseExp(text, context) with a context that
    /// answers PARAM / DESIGN PARAM / RPRO / names the way ContextHandleStrategyForCata does.
    /// </summary>
    public class ExpressionTests
    {
        /// <summary>
        /// A catalogue component's context: PARAM n from a parameter list, DESIGN PARAM n from
        /// DESP data whose own formulas are evaluated in this context (as ContextHandleStrategyForCata
        /// does), RPRO id from named data, names from a table, and referenced objects by kind.
        /// </summary>
        class CataContext : ContextHandleStrategy
        {
            /// <summary>
            /// Three parameters by default, so PARAM 1 to PARAM 3 give 10, 20 and 30; a test can
            /// replace the array with a shorter one.
            /// </summary>
            public double[] Params = new double[] { 10, 20, 30 };
            public Dictionary<int, string> Desp = new Dictionary<int, string>();
            public Dictionary<string, string> Data = new Dictionary<string, string>();
            public Dictionary<string, double> Names = new Dictionary<string, double>();
            public Dictionary<string, CataContext> Refs = new Dictionary<string, CataContext>();

            public override Variant Param(List<Variant> pVars)
            {
                int n = GetParam_n(pVars, 1);
                // PARAM numbering starts at 1: PARAM 3 reads Params[2], which is 30.
                return Params[n - 1];
            }

            public override Variant DesParam(List<Variant> pVars)
            {
                // The stored text is parsed in this context: with Desp[1] = "PARAM 1 * 2", DESIGN
                // PARAM 1 gives 10 * 2 = 20.
                return ExpParser.ParseExp(Desp[GetParam_n(pVars, 1)], this);
            }

            public override Variant RunRproId(string strRpro, string strId)
            {
                // Only the id selects the data; strRpro is not read. RPRO BORE with "( PARAM 3 - 5
                // )" gives 30 - 5 = 25.
                return ExpParser.ParseExp(Data[strId], this);
            }

            public override Variant RunId(string strId)
            {
                return Names[strId];
            }

            public override Variant RunId(string strId, object refObj)
            {
                // Reads the name from the referenced context, not from this one, so ATTRIB LEN OF
                // PREV gives PREV's 100.
                return ((CataContext)refObj).Names[strId];
            }

            public override object QueryObjectBy(string strType)
            {
                // With no explicit owner, the lookup starts from this context.
                return QueryObjectBy(strType, this);
            }

            public override object QueryObjectBy(string strType, object refObj)
            {
                CataContext obj = (CataContext)refObj;
                if (obj.Refs.ContainsKey(strType))
                    return obj.Refs[strType];
                // An unknown kind gives back an Exception object rather than a context.
                return new Exception("no " + strType);
            }

            public override ContextHandleStrategy GetContextBy(object refObj)
            {
                // A null reference means this context itself; any other value must be a
                // ContextHandleStrategy, or the cast throws.
                return refObj == null ? this : (ContextHandleStrategy)refObj;
            }
        }

        static double Eval(string strExp, ContextHandleStrategy context)
        {
            // Unboxing to double throws InvalidCastException when the formula gives a string, a
            // bool or a point.
            return (double)ExpParser.ParseExp(strExp, context);
        }

        [Fact]
        public void ArithmeticKeepsPrecedenceAndLeftToRightOrder()
        {
            ContextHandleStrategy c = ContextHandleStrategy.kDefaultContext;
            Assert.Equal(7.0, Eval("1 + 2 * 3", c));
            Assert.Equal(9.0, Eval("(1 + 2) * 3", c));
            Assert.Equal(3.0, Eval("10 - 4 - 3", c));
            Assert.Equal(2.0, Eval("8 / 2 / 2", c));
            Assert.Equal(-6.0, Eval("-2 * 3", c));
            // TIMES binds tighter than minus, as * does: 7 - (2 * 3) = 1.
            Assert.Equal(1.0, Eval("7 - 2 TIMES 3", c));
            Assert.Equal(3.5, Eval("7 / 2", c));
            Assert.Equal(150.0, Eval("1.5E2", c));
        }

        [Fact]
        public void CatalogueParametersAreReadFromTheContext()
        {
            CataContext c = new CataContext();
            c.Desp[1] = "PARAM 1 * 2";
            c.Data["BORE"] = "( PARAM 3 - 5 )";

            Assert.Equal(15.0, Eval("( PARAM 1 + PARAM 2 ) / 2", c));
            // PARAM[2] is 20, then 20 + 1 = 21.
            Assert.Equal(21.0, Eval("PARAM[2] + 1", c));
            // ATTRIB PARA[3 ] reads parameter 3, which is 30; the space before the bracket is
            // allowed.
            Assert.Equal(30.0, Eval("( ATTRIB PARA[3 ] )", c));
            // TWICE doubles the next operand: 2 * 20 = 40.
            Assert.Equal(40.0, Eval("TWICE PARAM 2", c));
            Assert.Equal(-10.0, Eval("- PARAM 1", c));
            Assert.Equal(21.0, Eval("DESIGN PARAM 1 + 1", c));
            Assert.Equal(25.0, Eval("RPRO BORE", c));
        }

        [Fact]
        public void DesignParameterReadsAreReported()
        {
            CataContext c = new CataContext();
            c.Desp[2] = "5";
            List<int> read = new List<int>();
            // The handler receives the parameter number as the first Variant, so reading DESIGN
            // PARAM 2 records 2.
            c.DesiParamEvent += delegate (List<Variant> vars) { read.Add((int)vars[0]); };

            Assert.Equal(10.0, Eval("DESIGN PARAM 2 * 2", c));
            // Exactly one read is reported, although the stored formula "5" is parsed separately.
            Assert.Equal(new int[] { 2 }, read.ToArray());
        }

        [Fact]
        public void AttributesAndParametersOfAReferencedObject()
        {
            CataContext c = new CataContext();
            c.Names["LEN"] = 1;
            CataContext prev = new CataContext();
            prev.Params = new double[] { 7 };
            prev.Names["LEN"] = 100;
            c.Refs["PREV"] = prev;
            prev.Refs["SPREF"] = new CataContext();
            prev.Refs["SPREF"].Names["LEN"] = 5;

            Assert.Equal(2.0, Eval("LEN * 2", c));
            // 100 from PREV plus this context's own LEN of 1 gives 101.
            Assert.Equal(101.0, Eval("ATTRIB LEN OF PREV + LEN", c));
            // PARAM 1 of PREV is 7 and this context's PARAM 1 is 10, giving 17.
            Assert.Equal(17.0, Eval("PARAM 1 OF PREV + PARAM 1", c));
            // the last reference is looked up first: SPREF of (PREV of this)
            Assert.Equal(5.0, Eval("ATTRIB LEN OF SPREF OF PREV", c));
            // NEXT is not in Refs, and the parse is expected to throw.
            Assert.Throws<Exception>(() => ExpParser.ParseExp("ATTRIB LEN OF NEXT", c));
        }

        [Fact]
        public void FunctionsTakeTheirArgumentsInOrder()
        {
            CataContext c = new CataContext();
            // SIN takes degrees: SIN(30) = 0.5 to nine places.
            Assert.Equal(0.5, Eval("SIN(30)", c), 9);
            Assert.Equal(10.0, Eval("MAX(PARAM 1, 5)", c));
            Assert.Equal(8.0, Eval("POW(2, 3)", c));
            Assert.Equal(6.0, Eval("SQRT(16) + ABS(-2)", c));
            // SUBSTRING counts from 1: starting at 2 in 'abcd' gives "bcd".
            Assert.Equal("bcd", (string)ExpParser.ParseExp("SUBSTRING('abcd', 2)", c));
            Assert.Equal("A10", ExpParser.ParseString("'A' + STRING(PARAM 1)", c));
            // Unquoted words that are not a formula come back as the same text.
            Assert.Equal("FLANGE WN", ExpParser.ParseString("FLANGE WN", c));
        }

        [Fact]
        public void ConditionsAndChoices()
        {
            CataContext c = new CataContext();
            // 10 GT 5 is true and NOT FALSE is true, so the AND is true.
            Assert.True((bool)ExpParser.ParseExp("PARAM 1 GT 5 AND NOT FALSE", c));
            Assert.False((bool)ExpParser.ParseExp("1 LT 2 AND 3 GT 4", c));
            Assert.True((bool)ExpParser.ParseExp("FALSE OR 2 >= 2", c));
            // 20 GT 10 holds, so the choice gives 'y'.
            Assert.Equal("y", (string)ExpParser.ParseExp("PARAM 2 GT PARAM 1 ? 'y' : 'n'", c));
        }

        [Fact]
        public void PositionsAndDirectionsFromAxes()
        {
            ContextHandleStrategy c = ContextHandleStrategy.kDefaultContext;
            GePoint3d pos = (GePoint3d)ExpParser.ParseExp("E 100 N 200 D 50", c);
            // D counts downward: D 50 gives z = -50.
            Assert.Equal(new double[] { 100, 200, -50 }, new double[] { pos.X, pos.Y, pos.Z });

            // E 45 N turns 45 degrees from east toward north, so both components are sqrt(0.5).
            GeDirection3d dir = (GeDirection3d)ExpParser.ParseExp("E 45 N", c);
            Assert.Equal(Math.Sqrt(0.5), dir.X, 9);
            Assert.Equal(Math.Sqrt(0.5), dir.Y, 9);
        }

        [Theory]
        [InlineData("1 +")]
        [InlineData("(1 + 2")]
        [InlineData("PARAM 1 )")]
        [InlineData("'abc")]
        [InlineData("2 # 3")]
        [InlineData("")]
        public void AFormulaThatCannotBeReadThrowsParseException(string strExp)
        {
            // Each malformed input, including the empty string, must give ParseException and not
            // some other exception type.
            Assert.Throws<ParseException>(() => ExpParser.ParseExp(strExp, new CataContext()));
        }
    }
}
