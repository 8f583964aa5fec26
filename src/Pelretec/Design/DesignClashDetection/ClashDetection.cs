/*
 * Declares the clash-detection namespace's content and type enumerations, and a tree-node check
 * state whose flag values make PartlyChecked equal NotChecked combined with Checked.
 */
using System;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.DesignClashDetection
{
	public enum ClashContent
	{
		None,
		Ignore,
		Include,
		AIgnore,
		WSpecIgnore,
	}
	public enum ClashType
	{
		None,
		HH,
		HS,
		HI,
		SH,
		SS,
		SI,
		IH,
		IS,
		II,
	}
	
}

namespace Pelretec.Forms
{
	[Flags]
	public enum TreeNodesCheckedStatus
	{
		Unknown = 0,
		NotChecked = 1,
		Checked = 2,
		PartlyChecked = 3,
	}
}
