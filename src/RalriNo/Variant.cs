/*
 * Wraps one value of a fixed set of kinds (integers, doubles, strings, booleans, dates, geometric
 * points, vectors, directions, coordinate systems, key points or any other object) together with a
 * tag saying which kind it holds, so formula evaluation can treat them alike. Values enter through
 * the constructors, the implicit conversions or Create, which picks the tag from the runtime type.
 * They leave through explicit conversions that check the tag and throw ParseException on a
 * mismatch. Arithmetic operators first ask GetTransType for a common tag and convert both operands
 * to it, while comparison and equality work on the stored value itself.
 */
using System;
using Pelretec.Graphics.GeometricProcessor;

namespace RalriNo
{
	/// <summary>所有数据的载体，这个东西是为了方便公式运算</summary>
public class Variant  
{
	/// <summary>构造函数</summary>
	public Variant():base()
	{
		// An empty Variant keeps a null value, so the equality operators never report two distinct
		// empty instances as equal, and the explicit conversions map it to 0, false, "" or a
		// default value.
		m_byType = DataType.eEmptyType;
		m_Value = null;
	}
	/// <summary>
	/// Tests the runtime type so that a value typed as object, such as a boxed int, gets its proper
	/// tag; calling a constructor directly with an object-typed argument would pick the object
	/// overload and tag it as a pointer.
	/// </summary>
	public static Variant Create(Object obj)
	{
		// A null argument and any unlisted type fall through to the object
		// constructor and are stored as pointer type.
		if(obj is int)			return new Variant((int)obj);
		else if(obj is bool)	return new Variant((bool)obj);
		else if(obj is double)  return new Variant((double)obj);
		else if(obj is string)	return new Variant((string)obj);
		
        else if (obj is GePoint3d) return new Variant((GePoint3d)obj);
		else if (obj is GeVector3d)	return new Variant((GeVector3d)obj);
		else if (obj is GeDirection3d) return new Variant((GeDirection3d)obj);
		else if (obj is GeCoordinateSystem3d) return new Variant((GeCoordinateSystem3d)obj);
        else if (obj is DateTime) return new Variant((DateTime)obj);
        else if (obj is GeKeyPoint) return new Variant((GeKeyPoint)obj);
        return new Variant(obj);
	}
	/// <summary>构造函数</summary>
	/// <param name="nVar">整形值</param>
	public Variant(int nVar)
	{
		m_byType = DataType.eIntegralType;
		m_Value = nVar;
	}

	/// <summary>构造函数</summary>
	/// <param name="dVar">double值</param>
	public Variant(double dVar)
	{
		m_byType = DataType.eDoubleType;
		m_Value = dVar;
	}

	/// <summary>构造函数</summary>
	/// <param name="strVal">string值</param>
	public Variant(string strVal)
	{
		// A null string gives an empty Variant, not an empty string, so string conversion later
		// returns "" and arithmetic treats it as absent.
		if(strVal == null)
		{
			m_byType = DataType.eEmptyType;
			return;
		}
		m_byType = DataType.eStringType;
		m_Value = strVal;
	}

    public Variant(GeKeyPoint point)
    {
        m_byType = DataType.eKeyPoint;
        m_Value = point;
    }
	/// <summary>构造函数</summary>
	/// <param name="point">position 值</param>
	public Variant(GePoint3d point)
	{
        m_byType = DataType.ePositionType;
        // The point is stored through the GePoint3d constructor that takes another point rather
        // than by assigning the argument; vectors and directions below are handled the same way,
        // while coordinate systems and key points are assigned directly.
        m_Value = new GePoint3d(point);
	}
	/// <summary>构造函数</summary>
	/// <param name="vt">Vector值</param>
	public Variant(GeVector3d vt)
	{
		m_byType = DataType.eVectorType;
		m_Value = new GeVector3d(vt);
	}
	/// <summary>构造函数</summary>
	/// <param name="vt">Direction值</param>
	public Variant(GeDirection3d vt)
	{
		m_byType = DataType.eDirectType;
		m_Value = new GeDirection3d(vt);
	}
	/// <summary>构造函数</summary>
	/// <param name="coord">坐标系值</param>
	public Variant(GeCoordinateSystem3d coord)
	{
		m_byType = DataType.eCoordinateType;
		m_Value = coord;
	}
	/// <summary>构造函数</summary>
	/// <param name="val">判断</param>
	public Variant(bool val)
	{
		m_byType = DataType.eBoolType;
		m_Value = val;
    }
    /// <summary>构造函数</summary>
    /// <param name="val">日期时间值</param>
    public Variant(DateTime val)
    {
        m_byType = DataType.eDateTime;
        m_Value = val;
    }
    /// <summary>构造函数</summary>
    /// <param name="obj">对象</param>
    public Variant(object obj)
    {
        // Tags any object as a pointer, including null; the object is held as given, and since
        // arithmetic rejects the pointer tag only Compare, equality and ToString make use of it.
        m_byType = DataType.ePointerType;
        m_Value = obj;
    }
	/// <summary>构造函数</summary>
	/// <param name="var">Variant值</param>
	public Variant(Variant var)
	{
		// Mirrors the storage rules of the typed constructors: points, vectors and directions go
		// through their own copy constructors, and every other kind, including pointers and the
		// empty case, is assigned as is; the tag is copied after the value.
		switch(var.m_byType)
		{
			case DataType.eIntegralType:
				m_Value = (int)var.m_Value;
				break;
			case DataType.eDoubleType:
				m_Value = (double)var.m_Value;
				break;
			case DataType.eStringType:
				string pStr= (string)var.m_Value;
				m_Value = pStr.Clone();
				break;
			case DataType.ePositionType:
				m_Value = new GePoint3d((GePoint3d)var.m_Value);
				break;
			case DataType.eVectorType:
				m_Value = new GeVector3d((GeVector3d)var.m_Value);
				break;
			case DataType.eDirectType:
				m_Value = new GeDirection3d((GeDirection3d)var.m_Value);
				break;
			case DataType.eCoordinateType:
				GeCoordinateSystem3d pCoord = (GeCoordinateSystem3d)var.m_Value;
				m_Value = pCoord;
				break;
            case DataType.ePointerType:
                m_Value = var.m_Value;
                break;
            case DataType.eBoolType:
                m_Value = var.m_Value;
                break;
            case DataType.eDateTime:
                m_Value = var.m_Value;
                break;
            case DataType.eKeyPoint:
                m_Value = var.m_Value;
                break;
            default:
				m_Value = var.m_Value;
				break;
		}
		m_byType = var.m_byType;
	}

	#region 构造函数
	/// <summary>int引用构造函数</summary>
	/// <param name="nVal">整形值</param>
	public static implicit operator Variant(int nVal)  
	{
		return new Variant(nVal);
	}

	/// <summary>double引用拷贝函数</summary>
	/// <param name="dVal">double值</param>
	public static implicit operator Variant(double dVal)  
	{
		return new Variant(dVal);
	}

	/// <summary>string引用拷贝函数</summary>
	/// <param name="strVal">string值</param>
	public static implicit operator Variant(string strVal)  
	{
		return new Variant(strVal);
	}

	/// <summary>引用拷贝函数</summary>
	/// <param name="value">GePoint3d值</param>
	public static implicit operator Variant(GePoint3d value)
	{
		return new Variant(value);
	}

	/// <summary>引用拷贝函数</summary>
	/// <param name="value">GeVector3d值</param>
	public static implicit operator Variant(GeVector3d value)
	{
		return new Variant(value);
	}

	/// <summary>引用拷贝函数</summary>
	/// <param name="value">GeDirection3d值</param>
	public static implicit operator Variant(GeDirection3d value)
	{
		return new Variant(value);
	}

	/// <summary>引用拷贝函数</summary>
	/// <param name="value">坐标系值</param>
	public static implicit operator Variant(GeCoordinateSystem3d value)
	{
		return new Variant(value);
	}

	/// <summary>引用拷贝函数</summary>
	/// <param name="value">bool值</param>
	public static implicit operator Variant(bool value)
	{
		return new Variant(value);
    }

    /// <summary>引用拷贝函数</summary>
    /// <param name="value">DateTime值</param>
    public static implicit operator Variant(DateTime value)
    {
        return new Variant(value);
    }
    
    /// <summary>引用拷贝函数</summary>
    public static implicit operator Variant(GeKeyPoint value)
    {
        return new Variant(value);
    }
	#endregion

	#region 类型转换
	/// <summary>int类型转换函数</summary>
	/// <param name="value">原来类型</param>
	public static explicit operator int(Variant value)  
	{
		// A double is truncated toward zero, so 3.9 gives 3 and -3.9 gives -3; an empty Variant
		// gives 0 and any other tag throws.
		if(value.m_byType == DataType.eIntegralType)return(int)value.m_Value;
		else if(value.m_byType == DataType.eDoubleType)
			return (int)(double)value.m_Value; //这儿也需要用强制转换类型
		else if(value.m_byType == DataType.eEmptyType)
			return 0;
		throw new ParseException("the Type isn't int! ");
	}
	
	/// <summary>double类型转换函数</summary>
	/// <param name="value">原来类型</param>
	public static explicit operator double(Variant value)  
	{
		// An integer widens to double, so 7 becomes 7.0; this is what lets mixed int and double
		// arithmetic convert both operands here.
		if(value.m_byType == DataType.eDoubleType)
			return(double)value.m_Value;
		else if(value.m_byType == DataType.eIntegralType)
			return (int)value.m_Value;
		else if(value.m_byType == DataType.eEmptyType)
			return 0.0;
		throw new ParseException("the Type isn't double! ");
	}
	
	/// <summary>string类型转换函数</summary>
	/// <param name="value">原来类型</param>
	public static explicit operator string(Variant value)  
	{
		// Only the string and empty tags convert; a number is not formatted into text but throws
		// instead.
		if(value.m_byType == DataType.eStringType)
			return (string)((string)value.m_Value).Clone();
		else if(value.m_byType == DataType.eEmptyType)
		{
			return "";
		}
		throw new ParseException("the Type isn't String! ");
	}

    /// <summary>输入输出函数</summary>
    /// <param name="value">原来类型</param>
    public static explicit operator GeKeyPoint(Variant value)
    {
        // An empty Variant yields GeKeyPoint.kDefault, while a stored key point is returned
        // through a new GeKeyPoint built from it.
        if (value.m_byType == DataType.eEmptyType)
            return GeKeyPoint.kDefault;
        else if (value.m_byType == DataType.eKeyPoint)
            return new GeKeyPoint((GeKeyPoint)value.m_Value);
        throw new ParseException("the Type isn't GeKeyPoint! ");
    }
	/// <summary>输入输出函数</summary>
	/// <param name="value">原来类型</param>
	public static explicit operator GePoint3d(Variant value)  
	{
		if(value.m_byType == DataType.eEmptyType)
			return new GePoint3d();
		else if(value.m_byType == DataType.ePositionType)
			return new GePoint3d((GePoint3d)value.m_Value);
		throw new ParseException("the Type isn't GePoint3d! ");
	}
	
	/// <summary>输入输出函数</summary>
	/// <param name="value">原来类型</param>
	public static explicit operator GeVector3d(Variant value)  
	{
		if(value.m_byType == DataType.eEmptyType)
			return new GeVector3d();
		else  if(value.m_byType == DataType.eVectorType)
			return new GeVector3d((GeVector3d)value.m_Value);
		throw new ParseException("the Type isn't GeVector3d! ");
	}

	/// <summary>输入输出函数</summary>
	/// <param name="value">原来类型</param>
	public static explicit operator GeDirection3d(Variant value)  
	{
		if(value.m_byType == DataType.eEmptyType)
			return new GeDirection3d();
		else if(value.m_byType == DataType.eDirectType)
			return new GeDirection3d((GeDirection3d)value.m_Value);
		throw new ParseException("the Type isn't GeVector3d! ");
	}

	/// <summary>输入输出函数</summary>
	/// <param name="value">原来类型</param>
	public static explicit operator GeCoordinateSystem3d(Variant value)  
	{
		// Empty converts to the YOZ coordinate system; a stored coordinate system is returned as
		// held, not rebuilt.
		if(value.m_byType == DataType.eEmptyType)
			return GeCoordinateSystem3d.YOZ;
		else if(value.m_byType == DataType.eCoordinateType)
			return (GeCoordinateSystem3d)value.m_Value;
		throw new ParseException("the Type isn't Coordinate! ");
	}

    /// <summary>输入输出函数</summary>
    /// <param name="value">原来类型</param>
    public static explicit operator DateTime(Variant value)
    {
        // An empty Variant converts to the current time, so converting the same empty value twice
        // can give different results.
        if (value.m_byType == DataType.eEmptyType)
            return DateTime.Now;
        else if (value.m_byType == DataType.eDateTime)
            return (DateTime)value.m_Value;
        throw new ParseException("the Type isn't datetime! ");
    }

	/// <summary>输入输出函数</summary>
	/// <param name="value">原来类型</param>
	public static explicit operator bool(Variant value)  
	{
		if(value.m_byType == DataType.eEmptyType)
			return false;
		else if(value.m_byType == DataType.eBoolType)
			return (bool)value.m_Value;
		throw new ParseException("the Type isn't bool! ");
	}

	#endregion
	
	#region 操作符
	/// <summary>
	/// Chooses the tag both operands of an arithmetic operator are converted to, with checks in a
	/// fixed order: an empty operand defers to the other one (empty with empty stays empty), a
	/// pointer on either side wins, string, point and vector must be matched by the same kind, a
	/// coordinate system throws, and bool on either side gives bool; after that double beats int,
	/// so 2 and 0.5 yield eDoubleType.
	/// </summary>
	private static DataType GetTransType(Variant var1, Variant var2)
	{
		if(var1.m_byType == DataType.eEmptyType)
			return var2.m_byType;
		else if(var2.m_byType == DataType.eEmptyType)
			return var1.m_byType;
		
		if(var1.m_byType == DataType.ePointerType
			|| var2.m_byType == DataType.ePointerType)
			return DataType.ePointerType;
		if(var1.m_byType == DataType.eStringType
			|| var2.m_byType == DataType.eStringType)
		{
			if(var1.m_byType == DataType.eStringType
				&& var2.m_byType == DataType.eStringType)
				return DataType.eStringType;
			throw new ParseException("the string type can't operator with the other type ! ");
		}
		if(var1.m_byType == DataType.ePositionType
			|| var2.m_byType == DataType.ePositionType)
		{
			if(var1.m_byType == DataType.ePositionType
				&& var2.m_byType == DataType.ePositionType)
				return DataType.ePositionType;
			throw new ParseException("the string type can't operator with the other type ! ");
		}
		if(var1.m_byType == DataType.eVectorType
			|| var2.m_byType == DataType.eVectorType)
		{
			if(var1.m_byType == DataType.eVectorType
				&& var2.m_byType == DataType.eVectorType)
				return DataType.eVectorType;
			throw new ParseException("the eDir type can't operator with the other type ! ");
		}
		if(var1.m_byType == DataType.eCoordinateType
			|| var2.m_byType == DataType.eCoordinateType)
		{
			throw new ParseException("the GeCoordinateSystem3d type can't operator with the other type !");
		}
		if(var1.m_byType == DataType.eBoolType
			|| var2.m_byType == DataType.eBoolType)
		{
			return DataType.eBoolType;
		}
		if(var1.m_byType == DataType.eDoubleType
			|| var2.m_byType == DataType.eDoubleType)
			return DataType.eDoubleType;
		return DataType.eIntegralType;
	}
	/// <summary>+操作符</summary>
	public static Variant operator + (Variant var1, Variant var2)  
	{
		Variant ret = null;
		// Pointer and bool tags have no case here, so they reach the default branch and throw; an
		// empty result arises only when both operands are empty.
		switch(GetTransType(var1, var2))
		{
			case DataType.eEmptyType:
				ret = new Variant();
				break;
			case DataType.eIntegralType:
				// Example: empty + 3 gets eIntegralType, the empty side converts to 0 and the sum
				// is 3; 2 + 0.5 gets eDoubleType, both sides convert to double and the result is
				// 2.5, wrapped back through the implicit double conversion.
				ret = (int)var1 + (int)var2;
				break;
			case DataType.eDoubleType:
				ret = (double)var1 + (double)var2;
				break;
			case DataType.eStringType:
				ret = (string)var1 + (string)var2;
				break;
			case DataType.ePositionType:
				// The right point is turned into a vector with ToVector and added to the left
				// point, so the result is again a point.
				ret = (GePoint3d)var1 + ((GePoint3d)var2).ToVector();
				break;
			case DataType.eVectorType:
				ret = (GeVector3d)var1 + (GeVector3d)var2;
				break;
			default:
				throw new ParseException("the operator (UnknowType + UnknowType ) is illegal! ");
		}
		return ret;
	}
	/// <summary>-操作符</summary>
	public static Variant operator - (Variant var1, Variant var2)  
	{
		Variant ret = null;
		// An empty left operand before a number counts as zero, so empty - 5 gives -5. Otherwise an
		// empty left operand yields a copy of the right one, and an empty right operand returns the left.
		if(var1.m_byType == DataType.eEmptyType
			&& var2.m_byType != DataType.eIntegralType && var2.m_byType != DataType.eDoubleType)
			return new Variant(var2);
		else if(var2.m_byType == DataType.eEmptyType)
			return var1;
		switch(GetTransType(var1, var2))
		{
			case DataType.eEmptyType:
				ret = new Variant();
				break;
			case DataType.eIntegralType:
				ret = (int)var1 - (int)var2;
				break;
			case DataType.eDoubleType:
				ret = (double)var1 - (double)var2;
				break;
			case DataType.eStringType:
				throw new ParseException("the operator (string - string ) is illegal! ");
			case DataType.ePositionType:
				// Subtraction of points mirrors addition: the right point is converted with
				// ToVector and that vector is taken away from the left point.
				ret = (GePoint3d)var1 - ((GePoint3d)var2).ToVector();
				break;
			case DataType.eVectorType:
				ret = (GeVector3d)var1 - (GeVector3d)var2;
				break;
			default:
				throw new ParseException("the operator (UnknowType + UnknowType ) is illegal! ");
		}
		return ret;
	}
	/// <summary>*操作符</summary>
	public static Variant operator * (Variant var1, Variant var2)  
	{
		Variant ret = null;
		switch(GetTransType(var1, var2))
		{
			case DataType.eEmptyType:
				ret = new Variant();
				break;
			case DataType.eIntegralType:
				// Only numeric pairs multiply: int times int stays int, so 3 * 4 gives 12, while
				// any double operand promotes both, so 3 * 0.5 gives 1.5.
				ret = (int)var1 * (int)var2;
				break;
			case DataType.eDoubleType:
				ret = (double)var1 * (double)var2;
				break;
			case DataType.eStringType:
				throw new ParseException("the operator (string * string ) is illegal! ");
			case DataType.ePositionType:
				throw new ParseException("the operator (GePoint3d * GePoint3d ) is illegal! ");
			case DataType.eVectorType:
				throw new ParseException("the operator (GeVector3d * GeVector3d ) is illegal! ");
			default:
				throw new ParseException("the operator (UnknowType + UnknowType ) is illegal! ");
		}
		return ret;
	}
	/// <summary>/操作符</summary>
	public static Variant operator /(Variant var1, Variant var2)  
	{
		Variant ret = null;
		switch(GetTransType(var1, var2))
		{
			case DataType.eEmptyType:
				ret = new Variant();
				break;
			case DataType.eIntegralType:
				// Integer division truncates toward zero, so 7 / 2 gives 3 and an int divisor of 0
				// throws DivideByZeroException; with a double on either side 7 / 2.0 gives 3.5 and
				// a zero divisor yields infinity or NaN.
				ret = (int)var1 / (int)var2;
				break;
			case DataType.eDoubleType:
				ret = (double)var1 / (double)var2;
				break;
			case DataType.eStringType:
				throw new ParseException("the operator (string / string ) is illegal! ");
			case DataType.ePositionType:
				throw new ParseException("the operator (GePoint3d / GePoint3d ) is illegal! ");
			case DataType.eVectorType:
				throw new ParseException("the operator (GeVector3d / GeVector3d ) is illegal! ");
			default:
				throw new ParseException("the operator (UnknowType + UnknowType ) is illegal! ");
		}
		return ret;
	}

    /// <summary>
    /// Returns the sign used by the relational operators. A null Variant or a null value counts as
    /// equal to anything, so empty &lt; 5 is false and empty &lt;= 5 is true. An int or double on
    /// the left converts both sides to double, so 2 against 2.5 compares 2.0 with 2.5 and gives a
    /// negative result; a right side that is neither a number nor empty then throws ParseException.
    /// Other comparable values use their own CompareTo, and a left value that is not IComparable
    /// throws.
    /// </summary>
    public static int Compare(Variant var1, Variant var2)
    {
        if (var1 == null || var2 == null || var1.m_Value == null || var2.m_Value == null)
            return 0;
        if (var1.m_Value is IComparable)
        {
            if (var1.m_Value is int || var1.m_Value is double)
                return ((double)var1).CompareTo((double)var2);
            else
            {
                IComparable cp = (IComparable)var1.m_Value;
                return cp.CompareTo(var2.m_Value);
            }
            
        }          
        else
            throw new Exception(string.Format("{0} and {1} can't Compare!", var1.m_Value.GetType(),var2.m_Value.GetType()));
    }
	/// <summary>"<"操作符</summary>
    public static Variant operator <(Variant var1, Variant var2)
    {
        // The bool result is wrapped back into a Variant through the implicit bool conversion, so
        // a comparison can feed later formula steps.
        return Compare(var1, var2) < 0;
    }
    /// <summary>"<="操作符</summary>
    public static Variant operator <=(Variant var1, Variant var2)
    {
        return Compare(var1, var2) <= 0;
    }
    /// <summary>">"操作符</summary>
    public static Variant operator >(Variant var1, Variant var2)
    {
        return Compare(var1, var2) > 0;
    }
    /// <summary>">="操作符</summary>
    public static Variant operator >=(Variant var1, Variant var2)
    {
        return Compare(var1, var2) >= 0;
    }
	/// <summary>拷贝函数</summary>
	public Variant Clone()
	{
		// Delegates to the copy constructor, so the clone follows the same per-kind storage rules.
		return new Variant(this);
	}

    /// <summary>
    /// Runs the same checks as the == operator with one addition: when bNullNotEqual is true and
    /// the first value is an empty string, the result is false even if the second is also an empty
    /// string. Passing the same reference twice still returns true, because the reference test
    /// comes first.
    /// </summary>
    public static bool IsEuqals(Variant vFrs, Variant vScn, bool bNullNotEqual)
    {
        if (object.ReferenceEquals(vFrs, vScn)) return true;
        else if ((object)vFrs == null || (object)vScn == null) return false;
        else if (vFrs.m_byType != vScn.m_byType) return false;

        else if (vFrs.m_Value == null || vScn.m_Value == null) return false;
        else if (vFrs.m_Value is string && string.IsNullOrEmpty(vFrs.m_Value as string))
        {
            if (bNullNotEqual == true)
                return false;
        }

        if (vFrs.m_Value.Equals(vScn.m_Value)) return true;
        return false;
    }

    /// <summary>
    /// Delegates to ==, so an argument that is not a Variant becomes null through the as cast and
    /// compares unequal.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj == null)
            return false;

        Variant val = obj as Variant;
        return this == val;
    }
    /// <summary>
    /// Uses the stored value's hash so Variants with equal values hash alike; an empty Variant
    /// falls back to the reference hash, matching == treating distinct empty instances as unequal.
    /// </summary>
    public override int GetHashCode()
    {
        if (m_Value == null)
            return base.GetHashCode();
        return m_Value.GetHashCode();
    }
    /// <summary>
    /// "="操作符
    /// </summary>
	public static bool operator == (Variant vFrs, Variant vScn)
	{
        // Equality needs matching tags as well as equal values, so an int 2 and a double 2.0 are
        // not equal; the values themselves are compared through Equals on the stored object.
        if (object.ReferenceEquals(vFrs, vScn)) return true;
        else if ((object)vFrs == null || (object)vScn == null) return false;
        else if (vFrs.m_byType != vScn.m_byType) return false;
		
		else if(vFrs.m_Value == null || vScn.m_Value == null)  return false;
		else if(vFrs.m_Value.Equals(vScn.m_Value)) return true;
		return false;
	}
    /// <summary>
    /// "!="操作符
    /// </summary>
	public static bool operator != (Variant vFrs,Variant vScn)
	{
		return !(vFrs == vScn);
	}
	#endregion
	/// <summary>按string输出</summary>
	public override string ToString()
	{
		// An empty Variant prints as an empty string.
		if(m_Value != null)
		{
			return m_Value.ToString();
		}
		else return "";
	}

	/// <summary>按指定string输出</summary>
	public string ToString(string strFormat)
	{
		if(m_Value != null)
		{
			// Wraps the caller's format in a composite placeholder, so "F2" becomes "{0:F2}" and a
			// stored 3.14159 prints as 3.14.
			strFormat = "{0:" + strFormat + "}";
			return string.Format(strFormat,m_Value);
		}
		else return "";
	}
	/// <summary>数据类型</summary>
	enum DataType:byte 
	{
		/// <summary>空类型</summary>
		eEmptyType = 0,
		/// <summary>整形</summary>
		eIntegralType = 1, 
		/// <summary>double类型</summary>
		eDoubleType = 2,
		/// <summary>string类型</summary>
		eStringType = 3, 
		/// <summary>指针类型</summary>
		ePointerType = 4, 
		/// <summary>Position</summary>
		ePositionType = 5, 
		/// <summary>eVector3d类型</summary>
		eVectorType = 6,
		/// <summary>eDir3d类型</summary>
		eDirectType = 7,
		/// <summary>Coordinate3d类型</summary>
		eCoordinateType = 8,
		/// <summary>bool类型</summary>
		eBoolType = 9,
        /// <summary>datetime类型</summary>
        eDateTime = 10,
        /// <summary>GeKeyPoint</summary>
        eKeyPoint = 11,
	};
	
	/// <summary>成员变量</summary>
	private DataType m_byType;  // 数据类型
    /// <summary>
    /// Holds the stored value, or null for an empty Variant; Compare, ==, GetHashCode and both
    /// ToString methods test for that null.
    /// </summary>
    private object m_Value;  // 数据值
    /// <summary>成员变量获取接口变量</summary>
    public object Value { get { return m_Value; } }
};
}
