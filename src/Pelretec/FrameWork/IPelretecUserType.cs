/*
 * Extends NHibernate's IUserType so that each implementer also exposes the string it binds as a
 * command parameter's value.
 */
using NHibernate.UserTypes;
using Pelretec.Converters;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.FrameWork
{
    public interface IPelretecUserType : IUserType
    {
        /// <summary>
        /// 获取由GetNullSafeString函数返回的字符串，该字符串复制给IDataParameter.Value
        /// </summary>
        string GetNullSafeSetString();

    }
}
