/*
 * Routes command messages to the steel-structure modelling tools. Each public method carries one
 * or more RegisterMessage attributes naming the command ids it answers. Non-empty handlers either
 * build a transaction or action object and call Start, or open a settings or creation form.
 * Several handlers pass the framework's current active node to the object they build, and two
 * check that node's type first, showing a message box instead when it does not match. The class
 * holds no fields, so no state is kept between calls.
 */
using Pelretec.CommandUI;
using Pelretec.Design.StructDomain;
using Pelretec.Design.StructureTransaction.BeamsColumns;
using Pelretec.Design.StructureTransaction.PanelsPlates;
using Pelretec.Design.StructureTransaction.StructCommon;
using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.Msg;
using Pelretec.StructureTransaction.AslModeller;
using Pelretec.StructureTransaction.WallsFloors;
using System.Windows.Forms;
using Message = Pelretec.Msg.Message;

namespace Pelretec.Design.StructureTransaction
{
	internal class StructMessageHandle
	{
		/// <summary>
		/// One handler serves four command ids; the kind of node to create comes from the message's
		/// second parameter, not from which id arrived.
		/// </summary>
		[RegisterMessage("NewSbfr")]
		[RegisterMessage("NewStru")]
		[RegisterMessage("NewSubs")]
		[RegisterMessage("NewFrmw")]
		public void CreateStruct(Message msg)
		{
			// The as casts yield null instead of throwing when a parameter has another type; both
			// values then go straight into ExtractNodeFather.
			NodeObject firstParentNode = msg.Params[0] as NodeObject;
			string typeName = msg.Params[1] as string;
			NodeObject nodeObject = StructNodeNames.ExtractNodeFather(firstParentNode, typeName);
			bool flag = nodeObject == null;
			// A null result means no node to create under was found from firstParentNode for
			// typeName, so the user sees ClassRelationManager's parent-node requirements for that
			// type and no dialog opens.
			if (flag)
			{
				MessageBox.Show(ClassRelationManager.Instance.GetParentNodeInfoForCreateNode(typeName));
			}
			else
			{
				NewStructTransaction newStructTransaction = new NewStructTransaction(nodeObject, typeName);
				// The window title is the Chinese word for create followed by the display name
				// ClassRelationManager returns for typeName.
				newStructTransaction.Text = "创建" + ClassRelationManager.Instance.GetNameByType(typeName);
                newStructTransaction.Show();
			}
		}

		[RegisterMessage("NewSpecial")]
		public void NewSpecial(Message msg)
		{
			RegularstructureForm regularstructureForm = new RegularstructureForm();
			regularstructureForm.Show();
		}

		[RegisterMessage("NewColumn")]
		public void CreateColumn(Message msg)
		{
			// The global:: qualified name is required because Application would otherwise be
			// ambiguous between Pelretec.FrameWork and System.Windows.Forms, which are both
			// imported here.
			CreateColumnAction createColumnAction = new CreateColumnAction(global::Pelretec.FrameWork.Application.Instance().ActiveObject);
			createColumnAction.Start();
		}

		[RegisterMessage("NewBeam")]
		public void CreateBeam(Message msg)
		{
			CreateBeamAction createBeamAction = new CreateBeamAction(global::Pelretec.FrameWork.Application.Instance().ActiveObject);
			createBeamAction.Start();
		}

		[RegisterMessage("NewBrace")]
		public void NewBrace(Message msg)
		{
			Form form = null;
			// CreateWindow hands the form back through its out parameter, and the handler only
			// goes on to show it when that form is not null.
			PelretecBaseForm.CreateWindow(typeof(BracingConfigurationsForm), out form);
			bool flag = form != null;
			if (flag)
			{
				BracingConfigurationsForm bracingConfigurationsForm = form as BracingConfigurationsForm;
                bracingConfigurationsForm.Visible = false;
				bracingConfigurationsForm.Show();
			}
		}

		[RegisterMessage("Pelretec.Steel.DefaultProfile")]
		public void DefaultProfile(Message msg)
		{
			BeamsColumnDefaultSetting beamsColumnDefaultSetting = new BeamsColumnDefaultSetting();
			beamsColumnDefaultSetting.Show();
		}

		[RegisterMessage("Pelretec.Steel.Trim")]
		public void Trim(Message msg)
		{
			TrimBeamsAction trimBeamsAction = new TrimBeamsAction(global::Pelretec.FrameWork.Application.Instance().ActiveObject);
			trimBeamsAction.Start();
		}

		[RegisterMessage("Pelretec.Steel.BConnect")]
		public void Connect(Message msg)
		{
			MutiConnectAction mutiConnectAction = new MutiConnectAction();
			mutiConnectAction.Start();
		}

		[RegisterMessage("Pelretec.Steel.ModifyJusl")]
		public void ModifyJusl(Message msg)
		{
			new JustificationEditor("JUSL").Start();
		}

		[RegisterMessage("Pelretec.Steel.SteelStretch")]
		public void SteelStretch(Message msg)
		{
			SteelStretchAction steelStretchAction = new SteelStretchAction();
			steelStretchAction.Start();
		}

		[RegisterMessage("Pelretec.Steel.ModifySteelSpec")]
		public void ModifySteelSpec(Message msg)
		{
			SelectStructSectionAction selectStructSectionAction = new SelectStructSectionAction();
			selectStructSectionAction.Start();
		}

		[RegisterMessage("picksteel")]
		public void Picksteel(Message msg)
		{
		}

		[RegisterMessage("NewPane")]
		public void CreatePane(Message msg)
		{
			PanelCreateTrans panelCreateTrans = new PanelCreateTrans(global::Pelretec.FrameWork.Application.Instance().ActiveObject);
			panelCreateTrans.Start();
		}

		/// <summary>
		/// Both NewPlat and NewPla reach this handler; it takes no Message, so nothing from the
		/// message can affect the platform created.
		/// </summary>
		[RegisterMessage("NewPlat")]
		[RegisterMessage("NewPla")]
		public void NewPlatform()
		{
			PlatformCreateTrans platformCreateTrans = new PlatformCreateTrans(global::Pelretec.FrameWork.Application.Instance().ActiveObject);
			platformCreateTrans.Start();
		}

		[RegisterMessage("ModifyPlat")]
		public void ModifyPlatform()
		{
			PlatModifyTransaction platModifyTransaction = new PlatModifyTransaction();
			platModifyTransaction.Start();
		}

		[RegisterMessage("NewLadder")]
		public void NewLadderTrans(Message msg)
		{
			// Fully qualified so the type is taken from
			// Pelretec.Design.StructureTransaction.AslModeller rather than from the
			// Pelretec.StructureTransaction.AslModeller namespace imported above.
			global::Pelretec.Design.StructureTransaction.AslModeller.LadderCreate ladderCreate = new global::Pelretec.Design.StructureTransaction.AslModeller.LadderCreate();
			ladderCreate.Start();
		}

		[RegisterMessage("Pelretec.Steel.DefaultASL")]
		public void DefaultAsl(Message msg)
		{
			Form form = null;
			PelretecBaseForm.CreateWindow(typeof(ASLDefaults), out form);
			((PelretecBaseForm)form).Show();
		}

		[RegisterMessage("NewStair")]
		[RegisterMessage("NewStairHL")]
		[RegisterMessage("NewStairFFL")]
		public void NewStair()
		{
			// Stairs always start in CREATEMODE.eHA; this handler offers no other mode. NewStairHL and
			// NewStairFFL come here too: the Stair dialog sets eHL on every confirmed request, and
			// StairCreat builds FFL the HL way, so the three give the same stair.
			StairCreat stairCreat = new StairCreat(CREATEMODE.eHA);
			stairCreat.Start();
		}

		[RegisterMessage("MdfPane")]
		public void ModifyPane(Message msg)
		{
			ModifyPaneTrans modifyPaneTrans = new ModifyPaneTrans();
			modifyPaneTrans.Start();
		}

		[RegisterMessage("Pelretec.Steel.DefaultPane")]
		public void DefaultPaneParam(Message msg)
		{
			PanelsSetting panelsSetting = new PanelsSetting();
			panelsSetting.Show();
		}

		[RegisterMessage("NewSTWall")]
		public void NewWall()
		{
			CreateWallTrans createWallTrans = new CreateWallTrans(global::Pelretec.FrameWork.Application.Instance().ActiveObject);
			createWallTrans.Start();
		}

		[RegisterMessage("NewWFIT")]
		public void NewWfit()
		{
			NodeObject activeObject = global::Pelretec.FrameWork.Application.Instance().ActiveObject;
			// The wall-fitting form opens only when the active node is a StructSection; otherwise
			// a message box asks the user to select a wall-type node and nothing else happens.
			bool flag = activeObject is StructSection;
			if (flag)
			{
				Form form = null;
				PelretecBaseForm.CreateWindow(typeof(WallFittingForm), out form);
				((PelretecBaseForm)form).Show();
			}
			else
			{
				MessageBox.Show("请选择墙类型节点！");
			}
		}

		[RegisterMessage("NewFFIT")]
		public void NewFfit()
		{
			NodeObject activeObject = global::Pelretec.FrameWork.Application.Instance().ActiveObject;
			// Opens the same WallFittingForm as NewWfit, but the precondition is that the active
			// node is a Pane; otherwise the message asks for a panel-type node.
			bool flag = activeObject is Pane;
			if (flag)
			{
				Form form = null;
				PelretecBaseForm.CreateWindow(typeof(WallFittingForm), out form);
				((PelretecBaseForm)form).Show();
			}
			else
			{
				MessageBox.Show("请选择板类型节点！");
			}
		}
	}
}
