/*
 * Lets the user move pipes and branches from a design-module tree into a list and pick an
 * isometric-drawing rule file, then hands both to a modal caller or sends them as a "Draft.Iso.Do"
 * message. Adding a zone or site adds its pipes instead, and AddNode never lets the list hold a
 * node together with one of its ancestors. Models and Spec are rebuilt each time they are read.
 * When shown modeless, closing only hides the form, so the list survives between showings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.Draft.Specification;
using Pelretec.Draft.Transaction;
using Pelretec.Draft.Domain;
using Pelretec.Msg;
using System.Xml;
using Pelretec.FrameWork;
using Message = Pelretec.Msg.Message;

namespace Pelretec.Draft.UI
{
    public partial class IsoSelectForm : Form
    {
        /// <summary>
        /// Returns null for an empty list. Otherwise it returns one DraftModel per listed item,
        /// holding just that Branch or Pipe; items of any other type are skipped.
        /// </summary>
        public IList<DraftModel> Models
        {
            get
            {
                if ( ListBox_Model.Items.Count == 0 )
                    return null;

                IList<DraftModel> result = new List<DraftModel>( );
                DraftModel dmodel;
                DraftModel dmodel2;
                foreach ( Object obj in ListBox_Model.Items )
                {
                    if ( obj is Branch )
                    {
                        dmodel = new DraftModel( );
                        dmodel.Branchs.Add( obj as Branch );
                        result.Add( dmodel );
                    }
                    else if ( obj is Pipe )
                    {
                        dmodel2 = new DraftModel( );
                        dmodel2.Pipes.Add( obj as Pipe );
                        result.Add( dmodel2 );
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Reads and parses the selected rule file on every get; returns null when no file is
        /// selected, when parsing fails, or when the root node is not a DraftSpec.
        /// </summary>
        public DraftSpec Spec
        {
            get
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, external DTDs and entities are not fetched while loading.
                    doc.XmlResolver = null;
                    string file = Form_IsoSpec.SelectedFile;
                    if ( file == null || file == "" )
                        return null;

                    // The directory and file name are joined as they stand, so CurrentDirectory
                    // must already end with a path separator.
                    doc.Load( Form_IsoSpec.CurrentDirectory + Form_IsoSpec.SelectedFile );
                    DraftSpec spec = SpecFactory.CreateNode( doc.DocumentElement ) as DraftSpec;

                    return spec;
                }
                catch ( Exception ex )
                {
                    // Load and parse errors are reported here rather than thrown, so callers only
                    // see null.
                    ErrorManager.Error( ex.Message );
                    return null;
                }
            }
        }

        #region 构造与析构

        public IsoSelectForm()
		{
			InitializeComponent();

            // Must follow InitializeComponent, which creates the navigation control.
            this.InitModels( );
        }


		#endregion

        #region Private Method

        private void InitModels()
        {
            // If the root cannot be set, the user is told and the tree is left without design
            // data.
            if ( !( SimpleNavigation_Models.SetRootTo( Module.DesignModule ) ) )
            {
                MessageBox.Show( this, "当前工程不存在设计模块数据！", "轴测图", MessageBoxButtons.OK, MessageBoxIcon.Information );
            }
        }

        #endregion

        #region Events

        private void Button_OK_Click( object sender, EventArgs e )
        {
            if ( ListBox_Model.Items.Count == 0 )
            {
                MessageBox.Show( "请选择出轴测图的模型" );
                return;
            }

            // In modal use the caller reads Models and Spec after ShowDialog returns OK; nothing
            // is sent from here.
            if ( this.Modal )
            {
                this.DialogResult = DialogResult.OK;
                this.Close( );
                return;
            }

            // The button stays disabled while the message is invoked, blocking a second send from
            // this button until Invoke returns.
            Button_OK.Enabled = false;

            Message messageIso = new Message( "Draft.Iso.Do" );
            // Spec goes in before Models, and either may be null; Models cannot be null here
            // because the list was checked above.
            messageIso.AddParam( this.Spec );
            messageIso.AddParam( this.Models );
            messageIso.Invoke( );

            Button_OK.Enabled = true;
        }

        private void Button_Cancel_Click( object sender, EventArgs e )
        {
            this.Close( );
        }

        private void Button_AddModel_Click( object sender, EventArgs e )
        {
            NodeObject node = SimpleNavigation_Models.CurrentNode;
            if ( node == null )
                return;

            // Branches and pipes are added as they are; a zone adds its direct Pipe children and a
            // site adds those of each direct Zone child. Other node types are ignored.
            if ( node is Branch || node is Pipe )
            {
                this.AddNode( node );
            }
            else if ( node is Zone )
            {
                this.AddZone( node as Zone );
            }
            else if ( node is Site )
            {
                this.AddSite( node as Site );
            }
        }

        private void AddSite( Site site )
        {
            foreach ( NodeObject zone in site.SubObjects )
            {
                if ( zone is Zone )
                    AddZone( zone as Zone );
            }
        }

        private void AddZone( Zone zone )
        {
            foreach ( NodeObject pipe in zone.SubObjects )
            {
                if ( pipe is Pipe )
                    AddNode( pipe );
            }
        }

        /// <summary>
        /// Walks up from obj through Owner; if obj or any ancestor is already listed, obj is
        /// refused with a message.
        /// </summary>
        private void AddNode( NodeObject obj )
        {
            // 是否有父节点已经引用过，如果有，则不能添加进来
            NodeObject parent = obj;
            while ( parent != null )
            {
                if ( ListBox_Model.Items.IndexOf( parent ) >= 0 )
                {
                    if ( parent == obj )
                    {
                        MessageBox.Show( this, "该节点 [" + parent.GetNavigationName( ) + "] 已包含在列表中！", "Pelretec·出图", MessageBoxButtons.OK, MessageBoxIcon.Information );
                    }
                    else
                    {
                        MessageBox.Show( this, "该节点的父级节点 [" + parent.GetNavigationName( ) + "] 已包含在列表中！", "Pelretec·出图", MessageBoxButtons.OK, MessageBoxIcon.Information );
                    }
                    return;
                }
                parent = parent.Owner;
            }

            // Collects listed items that have obj somewhere in their Owner chain, so adding obj
            // does not also leave its descendants in the list.
            List<Object> subObjs = new List<Object>();
            string subObjectsText = "";
            foreach ( Object item in ListBox_Model.Items )
            {
                NodeObject ancestor = ( item as NodeObject ).Owner;
                while ( ancestor != null )
                {
                    if ( ancestor == obj )
                    {
                        subObjs.Add( item );
                        subObjectsText += item.ToString();
                        subObjectsText += "\n";
                    }
                    ancestor = ancestor.Owner;
                }
            }

            // 是否要移除子节点
            if ( subObjs.Count > 0 )
            {
                // The user can decline; otherwise the descendants are removed before obj is added.
                // For example, with items A and B both owned by obj, A and B are removed and obj
                // alone remains.
                DialogResult r = MessageBox.Show( this, 
                    "如果加入该节点，该节点的下述子节点将从列表中移除：\n\n"+ subObjectsText + "\n确定加入节点 ["+ obj + "] 吗？", 
                    "Pelretec·出图",
                    MessageBoxButtons.YesNo, 
                    MessageBoxIcon.Question );
                if ( r == DialogResult.No )
                    return;

                foreach ( Object subObj in subObjs )
                {
                    ListBox_Model.Items.Remove( subObj );
                }

            }
            ListBox_Model.Items.Add( obj );
        }

        private void Button_RemoveModel_Click( object sender, EventArgs e )
        {
            // SelectedItems is copied first because removing items while enumerating it would
            // change the collection mid-loop.
            List<Object> subObjs = new List<Object>();
            foreach ( Object obj in ListBox_Model.SelectedItems )
            {
                subObjs.Add( obj );
            }            

            foreach ( Object obj in subObjs )
            {
                ListBox_Model.Items.Remove( obj );
            }
        }

        private void Button_RemoveAll_Click( object sender, EventArgs e )
        {
            ListBox_Model.Items.Clear( );
        }

        private void TextBox_GotoNode_KeyUp( object sender, KeyEventArgs e )
        {
            // Matches only a plain Enter, since KeyData includes modifier keys; empty text does
            // not browse.
            if ( e.KeyData == Keys.Enter )
            {
                e.Handled = true;
                if ( this.TextBox_GotoNode.Text.Length > 0 )
                    this.SimpleNavigation_Models.BrowseTo( this.TextBox_GotoNode.Text );
            }
        }

        private void IsoSelectForm_FormClosing( object sender, FormClosingEventArgs e )
        {
            // For a modeless form, a close with reason UserClosing is cancelled and the form is
            // hidden, keeping the instance and its list. In modal use the close goes ahead.
            if ( this.Modal == false )
            {
                if ( e.CloseReason == CloseReason.UserClosing )
                {
                    this.Hide( );
                    e.Cancel = true;
                }
            }
        }

        #endregion
    }
}
