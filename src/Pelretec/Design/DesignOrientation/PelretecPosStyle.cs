/*
 * Represents a relative position as a signed integer code in which opposite positions are
 * negations of each other: Infront/Behind are -1/1, Under/Onto -2/2, To/From -3/3, Only is 0 and 4
 * means none. Instances are built from a code or a name, and ToValue and ToString map between the
 * two. Equality compares names. Unary minus builds the opposite position as a new object by
 * reversing the operand, reading its name, then reversing it back.
 */
using System;

namespace Pelretec.Design.DesignOrientation
{
    /// <summary>
    /// 相对位置
    /// </summary>
    public class PelretecPosStyle
    {
        /// <summary>
        /// 构造时设置匹配方案的方法名称
        /// </summary>
        /// <param name="strName">方法名称</param>
        public PelretecPosStyle(string strName)
        {
            // An unrecognised name, including "None" or null, falls to the default case and gives
            // 4.
            m_value = ToValue(strName);
        }

        /// <summary>
        /// 构造时设置匹配方案的编号
        /// </summary>
        /// <param name="iValue">编号</param>
        public PelretecPosStyle(int iValue)
        {
            // Only -3 through 4 are kept; for example 7 or -4 both become 4, the none code.
            if (Math.Abs(iValue) > 4 || iValue == -4)
            {
                m_value = 4;
            }
            else
            {
                m_value = iValue;
            }
        }

        /// <summary>
        /// 将字符串转换为编号
        /// </summary>
        /// <param name="strVal">方法名称(或描述)</param>
        /// <returns>方法编号</returns>
        private int ToValue(string strVal)
        {
            // These codes must stay the exact inverse of ToString's mapping, since unary minus
            // round-trips through a name.
            switch (strVal)
            {
                case "Infront":
                    {
                        return -1;
                    }
                case "Behind":
                    {
                        return 1;
                    }
                case "Onto":
                    {
                        return 2;
                    }
                case "Under":
                    {
                        return -2;
                    }
                case "From":
                    {
                        return 3;
                    }
                case "To":
                    {
                        return -3;
                    }
                case "Only":
                    {
                        return 0;
                    }
                default:
                    {
                        return 4;
                    }
            }
        }

        /// <summary>
        /// 重写ToString方法
        /// </summary>
        /// <returns>方法名称</returns>
        public override string ToString()
        {
            switch (m_value)
            {
                case -1:
                    {
                        return "Infront";
                    }
                case 1:
                    {
                        return "Behind";
                    }
                case 2:
                    {
                        return "Onto";
                    }
                case -2:
                    {
                        return "Under";
                    }
                case 3:
                    {
                        return "From";
                    }
                case -3:
                    {
                        return "To";
                    }
                case 0:
                    {
                        return "Only";
                    }
                // Any code without a name, such as 4 or the -4 that Reverse gives it, prints as
                // "None".
                default:
                    {
                        return "None";
                    }
            }
        }

        /// <summary>
        /// 获取方法编号的符号
        /// </summary>
        /// <returns>取值范围[-1,1]</returns>
        public int Value()
        {
            // Zero is handled separately because dividing by its absolute value would divide by
            // zero.
            if (m_value == 0)
            {
                return m_value;
            }
            else
            {
                // Dividing by the magnitude keeps only the sign; for example Under (-2) gives -2 /
                // 2 = -1.
                return m_value / Math.Abs(m_value);
            }
        }

        /// <summary>
        /// 匹配方法的名称
        /// </summary>
        public string Name
        {
            get
            {
                return this.ToString();
            }
        }

        /// <summary>
        /// 反向设置方法
        /// </summary>
        public PelretecPosStyle Reverse()
        {
            // Changes this instance itself, so calling it on one of the static fields below
            // changes that shared object for every user.
            m_value = -m_value;
            return this;
        }

        /// <summary>
        /// Each paired field holds the negated code of its partner, so reversing one gives the
        /// other's name.
        /// </summary>
        public static readonly PelretecPosStyle Infront = new PelretecPosStyle(-1);

        public static readonly PelretecPosStyle Behind = new PelretecPosStyle(1);

        public static readonly PelretecPosStyle Onto = new PelretecPosStyle(2);

        public static readonly PelretecPosStyle Under = new PelretecPosStyle(-2);

        public static readonly PelretecPosStyle From = new PelretecPosStyle(3);

        public static readonly PelretecPosStyle To = new PelretecPosStyle(-3);

        public static readonly PelretecPosStyle Only = new PelretecPosStyle(0);

        /// <summary>
        /// 无方法
        /// </summary>
        public static readonly PelretecPosStyle None = new PelretecPosStyle(4);

        /// <summary>
        /// Holds the position code described above; the int constructor limits it to -3 through 4.
        /// </summary>
        private int m_value;

        public override bool Equals(object obj)
        {
            // A null or non-PelretecPosStyle argument becomes null here, so the result is false.
            return this == obj as PelretecPosStyle;
        }

        public override int GetHashCode()
        {
            // Hashes the raw code, not the name that equality compares.
            return m_value.GetHashCode();
        }

        /// <summary>
        /// 判断是否相同
        /// </summary>
        public static bool operator ==(PelretecPosStyle Frs, PelretecPosStyle Scn)
        {
            // The casts to object stop these null checks from calling this operator again.
            if ((object)Frs == null && (object)Scn == null)
            {
                return true;
            }
            else if ((object)Frs != null && (object)Scn != null)
            {
                // Comparing names means any two codes that print the same name are equal.
                return Frs.Name == Scn.Name;
            }
            return false;
        }

        /// <summary>
        /// 判断是否不同
        /// </summary>
        public static bool operator !=(PelretecPosStyle Frs, PelretecPosStyle Scn)
        {
            return !(Frs == Scn);
        }

        /// <summary>
        /// 置反
        /// </summary>
        public static PelretecPosStyle operator -(PelretecPosStyle Frs)
        {
            // Uses the overloaded == above, which handles a null operand.
            if (Frs == null)
            {
                return PelretecPosStyle.None;
            }

            // For Onto (2) this yields -2, so the new instance is Under; the second Reverse
            // restores the operand to 2, leaving it unchanged.
            Frs.Reverse();
            PelretecPosStyle Pst = new PelretecPosStyle(Frs.Name);
            Frs.Reverse();

            return Pst;
        }
    }
}
