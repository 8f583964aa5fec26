using Pelretec.FrameWork;

namespace Pelretec.Propcon.PropconDomain
{
	/// <summary>
	/// Card对应Admodel中CardImage类型Node。CardImage对应ADMOSTAB中CARD标志。
	/// </summary>
	public class Card : NodeObject
	{
		/// <summary>
		/// 默认构造
		/// </summary>
		public Card() : base()
		{
			
		}

		//定义成员变量，是ADMOSTAB文件的CARD域中的查询表头
		//读取格式为{F}
		protected double m_dbCatype;
		//{<CE字符串>，格式为"a/a/a"}//必须为3段，每三段用""或"/"填补。
		protected string m_strCtxt;

		#region Property
		/// <summary>
		/// CATYPE查询表头的属性
		/// </summary>
		public virtual double Catype
		{
			// Catype is read with the {F} format and stored as a double even though it names a
			// type.
			get{ return m_dbCatype;}
			set{ m_dbCatype = value;}
		}
		/// <summary>
		/// CTXT查询表头的属性
		/// </summary>
		public virtual string Ctxt
		{
			// The "a/a/a" three-part format described for Ctxt is not enforced by this setter.
			get{ return m_strCtxt;}
			set{ m_strCtxt = value;}
		}
		#endregion //#region Property
	}
}
