using Pelretec.SpecTransaction.UI;

namespace Pelretec.Draft.DraftModifySpec
{
	/// <summary>
	/// 输入文件名: asks for a file name (without extension) for a new or renamed spec file, in the
	/// name dialog. FileName holds the name typed (trimmed).
	/// </summary>
	public class NewNameForm : NameForm
	{
		public NewNameForm()
		{
			this.Text = "新建文件";
		}

		/// <summary>
		/// 文件名
		/// </summary>
		public string FileName
		{
			get { return this.NodeObjectName; }
			set { this.NodeObjectName = value; }
		}
	}
}
