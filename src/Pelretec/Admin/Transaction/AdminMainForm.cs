/*
 * Admin window for the current project, with three tabs: databases, users, and database groups
 * that each pick a subset of the databases. Load opens the project through AdminManager and fills
 * all three views, and FormClosing closes it again. Every edit changes objects held by the
 * project's AdminAccessor and then calls AdminManager.Update. The matching Refush method then
 * rebuilds the affected view from the accessor's lists. Row and item positions in the views line
 * up with the cached lists, so a selected index is used directly as a list index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace Pelretec.Admin.Transaction
{
  public partial class AdminMainForm : Form
  {
    /// <summary>
    /// Caches of the accessor's lists, reloaded by the Refush methods. Combo, list view and grid
    /// rows are built in list order, so index i on screen is element i here.
    /// </summary>
    private IList<MDB> m_listMdb;
    private IList<DB> m_listDB;
    private IList<User> m_listUser;

    public AdminMainForm()
    {
      InitializeComponent();
    }


    /// <summary>
    /// The databases are loaded before the groups because choosing a group builds its grid from
    /// m_listDB. The users are loaded last, and the window is left on the first tab. Any failure is
    /// logged and shown, and the window closes.
    /// </summary>
    private void AdminMainForm_Load(object sender, EventArgs e)
    {
      try
      {
        Pelretec.Admin.Transaction.AdminManager.Instance.OpenCurrentProject();
        comboBox_user_type.SelectedIndex = 0;

        tabControl1.SelectedIndex = 2;
        tabControl_Refush_DB();

        tabControl1.SelectedIndex = 1;
        tabControl_Refush_MDB();

        tabControl1.SelectedIndex = 0;
        tabControl_Refush_USER();

        // The check column is typed as bool so that the (bool) casts in the toggle and save
        // handlers read a real bool.
        dataGridView_mdb_db.Columns[0].ValueType = typeof(bool);
        Icon = Pelretec.FrameWork.Application.Icon;
        Text = string.Format("管理模块 当前工程{0}", AdminManager.Instance.CurrentPrj.Name);
      }
      catch (Exception ee)
      {
        Pelretec.ErrorManager.Error(ee);
        MessageBox.Show(ee.Message);
        Close();
      }
    }

    /// <summary>
    /// Pairs with OpenCurrentProject in Load. It also runs when a failed Load calls Close.
    /// </summary>
    private void AdminMainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      Pelretec.Admin.Transaction.AdminManager.Instance.CloseCurrentProject();
    }

    /// <summary>
    /// One handler serves the delete buttons on all three tabs. The selected tab decides what is
    /// removed, and it only goes ahead after the user answers Yes.
    /// </summary>
    private void button_delete_Click(object sender, EventArgs e)
    {
      try
      {
        DialogResult res = MessageBox.Show(this, string.Format("确定要删除吗?"), "", MessageBoxButtons.YesNo);
        if (res != DialogResult.Yes)
        {
          return;
        }

        if (tabControl1.SelectedIndex == 0)
        {
          // The selected DB objects are gathered before any deletion, so removals that change the
          // list m_listDB refers to cannot shift the indices still being read.
          List<DB> dbs = new List<DB> ();
          foreach (int indexdb in listView_db.SelectedIndices)
          {
            AdminObject aobj = m_listDB[indexdb];
            dbs.Add(aobj as DB);
          }

          foreach (var db in dbs)
          {
            Pelretec.Admin.Transaction.AdminManager.Instance.DeleteDb(db);    
          }
          
          // Groups are refreshed too, because their grid lists every database.
          tabControl_Refush_DB();
          tabControl_Refush_MDB();
        }
        else if(tabControl1.SelectedIndex == 1)
        {
          if (listView_user.SelectedIndices.Count == 0)
          {
            return;
          }

          User curUser = m_listUser[listView_user.SelectedIndices[0]];
          //检查是否是管理员账户
          int adminCount = curUser.IsAdmin ? -1 : 0;
          foreach (User user in m_listUser)
          {
            if (user.IsAdmin)
            {
              adminCount++;
            }
          }

          if (adminCount > 0)
          {
            Pelretec.Admin.Transaction.AdminManager.Instance.CurrentPrj.AdminAccessor.UserList.Remove(curUser);
            Pelretec.Admin.Transaction.AdminManager.Instance.Update();

            tabControl_Refush_USER();
          }
          else
          {
            MessageBox.Show("至少需要保留一个管理员用户");
          }
        }
        else if(tabControl1.SelectedIndex == 2)
        {
          // The group shown in the combo box is removed. The refresh keeps the same index if it is
          // still in range, or else falls back to the first group.
          AdminObject aobj = m_listMdb[comboBox_curMdb.SelectedIndex];
          Pelretec.Admin.Transaction.AdminManager.Instance.CurrentPrj.AdminAccessor.MdbList.Remove(aobj as MDB);
          Pelretec.Admin.Transaction.AdminManager.Instance.Update();
          tabControl_Refush_MDB();
        }
      }
      catch
      {
        MessageBox.Show("删除失败");
      }
    }

    /// <summary>
    /// Validates a proposed name against a list of AdminObject items. It rejects an empty name, a
    /// name containing a space, or a name equal to another item's name ignoring case. For example,
    /// "db1" is rejected when "DB1" exists, unless that entry is curObj itself, which is compared
    /// by reference. It shows the reason and returns false on the first failure.
    /// </summary>
    internal bool CheckName<T>(string strName, IList<T> objList, AdminObject curObj)
    {
      if ((strName == null) || (strName == ""))
      {
        MessageBox.Show(this, "名字不能为空");
        return false;
      }

      if (strName.IndexOf(" ") >= 0)
      {
        MessageBox.Show(this, "名字不允许包含空格");
        return false;
      }

      for (int i = 0; i < objList.Count; i++)
      {
        AdminObject aobj = objList[i] as AdminObject;
        if ((strName.ToUpper() == aobj.Name.ToUpper()) && (curObj != aobj))
        {
          MessageBox.Show(this, "名字不允许重复(不区分大小写)");
          return false;
        }
      }

      return true;
    }

    private void button_createMdb_Click(object sender, EventArgs e)
    {
      try
      {
        MDB newMdb = new MDB();
        {
          // Finds the lowest free numbered default name. Whenever a match is found, the scan
          // restarts from the start (i = -1, then i++ gives 0), because names may be in any order.
          // With "…2" before "…1" in the list, index ends at 3.
          int index = 1;
          newMdb.Name = "新数据库组";
          for (int i = 0; i < m_listMdb.Count; i++)
          {
            if (m_listMdb[i].Name == newMdb.Name + index.ToString())
            {
              index++;
              i = -1;
              continue;
            }
          }

          newMdb.Name += index.ToString();
          newMdb.Description = "";
        }

        Pelretec.Admin.Transaction.AdminManager.Instance.CurrentPrj.AdminAccessor.MdbList.Add(newMdb);
        Pelretec.Admin.Transaction.AdminManager.Instance.Update();

        tabControl_Refush_MDB();
        // Selects the last combo entry, where the new group lands when Add appends it. Selecting
        // it loads the group into the grid and text boxes.
        comboBox_curMdb.SelectedIndex = comboBox_curMdb.Items.Count - 1;
      }
      catch (Exception ee)
      {
        Pelretec.ErrorManager.Error(ee);
        MessageBox.Show("创建数据库组失败");
      }
    }

    private void button_ApplyMdb_Click(object sender, EventArgs e)
    {
      try
      {
        MDB curMdb = m_listMdb[comboBox_curMdb.SelectedIndex];
        // The name is checked against all groups, excluding the group being edited, before
        // anything is changed.
        if (!CheckName(textBox_mdbName.Text, m_listMdb, curMdb))
        {
          return;
        }
        //修改为当前数据库组
        curMdb.Name = textBox_mdbName.Text;
        curMdb.Description = textBox_mdbDesc.Text;
        Pelretec.Admin.Transaction.AdminManager.Instance.Update();
        tabControl_Refush_MDB();
      }
      catch (Exception ee)
      {
        Pelretec.ErrorManager.Error(ee);
        MessageBox.Show("修改操作失败");
      }
    }

    /// <summary>
    /// Rebuilds the grid for the chosen group: one row per database in m_listDB, checked when the
    /// group's Db list contains it. Clearing happens before the index check, so no selection leaves
    /// an empty grid.
    /// </summary>
    private void comboBox_curMdb_SelectedIndexChanged(object sender, EventArgs e)
    {
      dataGridView_mdb_db.Rows.Clear();

      try
      {
        if (comboBox_curMdb.SelectedIndex < 0)
        {
          return;
        }

        MDB curMdb = m_listMdb[comboBox_curMdb.SelectedIndex];

        foreach (var db in m_listDB)
        {
          DataGridViewRow gridViewRow = new DataGridViewRow();

          gridViewRow.Cells.Add(new DataGridViewCheckBoxCell());
          gridViewRow.Cells[0].Value = curMdb.Db.IndexOf(db) >= 0;

          gridViewRow.Cells.Add(new DataGridViewTextBoxCell());
          gridViewRow.Cells[1].Value = db.Name;

          gridViewRow.Cells.Add(new DataGridViewTextBoxCell());
          // The number is stored as text, and CellValueChanged parses it back with int.Parse to
          // find the database again.
          gridViewRow.Cells[2].Value = db.Number.ToString();

          gridViewRow.Cells.Add(new DataGridViewTextBoxCell());
          gridViewRow.Cells[3].Value = Pelretec.FrameWork.Module.GetChineseName(db.DbType);

          gridViewRow.Cells.Add(new DataGridViewTextBoxCell());
          gridViewRow.Cells[4].Value = db.Description;

          dataGridView_mdb_db.Rows.Add(gridViewRow);
        }

        textBox_mdbName.Text = curMdb.Name;
        textBox_mdbDesc.Text = curMdb.Description;
      }
      catch (Exception ee)
      {
        Pelretec.ErrorManager.Error(ee, Pelretec.ErrorManager.eAssert);
      }
    }

    private void tabControl_Refush_MDB()
    {
      m_listMdb = Pelretec.Admin.Transaction.AdminManager.Instance.CurrentPrj.AdminAccessor.MdbList;
      int oldSelectIndex = comboBox_curMdb.SelectedIndex;

      comboBox_curMdb.Items.Clear();
      foreach (var mdb in m_listMdb)
      {
        comboBox_curMdb.Items.Add(mdb.Name);
      }

      // Items.Clear resets the selection to -1, so assigning the index below always raises
      // SelectedIndexChanged and rebuilds the grid. The old index is kept if still in range, else
      // the first group is chosen (none while there is no group).
      if (oldSelectIndex < 0 || oldSelectIndex >= comboBox_curMdb.Items.Count)
      {
        oldSelectIndex = comboBox_curMdb.Items.Count > 0 ? 0 : -1;
      }

      comboBox_curMdb.SelectedIndex = oldSelectIndex;
    }

    /// <summary>
    /// Toggles the check box of the double-clicked row, which raises CellValueChanged and saves the
    /// group. A mouse Y within the 20-pixel header band counts as a header double-click and is
    /// ignored.
    /// </summary>
    private void dataGridView_mdb_db_DoubleClick(object sender, EventArgs e)
    {
      MouseEventArgs args = e as MouseEventArgs;
      if ((args != null) && (args.Y <= dataGridView_mdb_db.ColumnHeadersHeight))
      {
        return;
      }

      if (dataGridView_mdb_db.SelectedRows.Count != 1)
      {
        return;
      }

      DataGridViewCheckBoxCell ckCell = dataGridView_mdb_db.SelectedRows[0].Cells[0] as DataGridViewCheckBoxCell;
      ckCell.Value = !((bool)ckCell.Value);
    }

    /// <summary>
    /// Rewrites the current group's Db list from scratch from every checked row, not only the
    /// changed cell. Each row is matched back to a DB by both name and number, then saved through
    /// Update. The null check skips events raised before the groups are first loaded.
    /// </summary>
    private void dataGridView_mdb_db_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      if (m_listMdb == null)
      {
        return;
      }

      try
      {
        MDB curMdb = m_listMdb[comboBox_curMdb.SelectedIndex];
        curMdb.Db.Clear();
        for (int i = 0; i < dataGridView_mdb_db.Rows.Count; i++)
        {
          DataGridViewCell ckCell = dataGridView_mdb_db.Rows[i].Cells[0];
          if ((bool)ckCell.Value == true)
          {
            string name = dataGridView_mdb_db.Rows[i].Cells[1].Value as string;
            int num = int.Parse(dataGridView_mdb_db.Rows[i].Cells[2].Value as string);

            foreach (DB db in m_listDB)
            {
              if ((db.Name == name) && (db.Number == num))
              {
                curMdb.Db.Add(db);
              }
            }
          }
        }

        Pelretec.Admin.Transaction.AdminManager.Instance.Update();
      }
      catch (Exception ee)
      {
        Pelretec.ErrorManager.Error(ee);
        MessageBox.Show("程序出现错误, 修改无效");
      }
    }

    /// <summary>
    /// Commits a check box click straight away. Without this, the grid holds the new value as an
    /// uncommitted edit, and CellValueChanged would not fire until the cell loses focus.
    /// </summary>
    private void dataGridView_mdb_db_CurrentCellDirtyStateChanged(object sender, EventArgs e)
    {
      dataGridView_mdb_db.CommitEdit(DataGridViewDataErrorContexts.Commit);
    }

    /// <summary>
    /// The menu items set every box, invert every box, or clear every box. Each assignment raises
    /// CellValueChanged, so the group is rebuilt and saved once per row.
    /// </summary>
    private void ToolStripMenuItemAll_Click(object sender, EventArgs e)
    {
      dataGridView_mdb_db.BeginEdit(true);
      for (int i = 0; i < dataGridView_mdb_db.Rows.Count; i++)
      {
        DataGridViewCell ckCell = dataGridView_mdb_db.Rows[i].Cells[0];
        ckCell.Value = true;
      }
      dataGridView_mdb_db.EndEdit();
    }

    private void ToolStripMenuItemReverse_Click(object sender, EventArgs e)
    {
      dataGridView_mdb_db.BeginEdit(true);

      for (int i = 0; i < dataGridView_mdb_db.Rows.Count; i++)
      {
        DataGridViewCell ckCell = dataGridView_mdb_db.Rows[i].Cells[0];
        ckCell.Value = !((bool)ckCell.Value);
      }
      dataGridView_mdb_db.EndEdit();
    }

    private void ToolStripMenuItemClear_Click(object sender, EventArgs e)
    {
      dataGridView_mdb_db.BeginEdit(true);

      for (int i = 0; i < dataGridView_mdb_db.Rows.Count; i++)
      {
        DataGridViewCell ckCell = dataGridView_mdb_db.Rows[i].Cells[0];
        ckCell.Value = false;
      }
      dataGridView_mdb_db.EndEdit();
    }

    /// <summary>
    /// Both the database list and the group grid are refreshed after the dialog closes, however it
    /// was closed.
    /// </summary>
    private void button_CreateDB_Click(object sender, EventArgs e)
    {
      DbForm df = new DbForm(m_listDB);
      df.ShowDialog(this);

      tabControl_Refush_DB();
      tabControl_Refush_MDB();
    }

    /// <summary>
    /// Also wired to a double-click on the database list. It needs exactly one selected row.
    /// </summary>
    private void button_modifyDB_Click(object sender, EventArgs e)
    {
      if (listView_db.SelectedIndices.Count != 1)
      {
        MessageBox.Show("请选择一个需要修改的数据库.");
        return;
      }

      DB curDb = m_listDB[listView_db.SelectedIndices[0]];
      // IncludeProjInfo "0" marks a database of the current project, as the list shows. Any other
      // value marks a referenced database, which cannot be edited here.
      if (curDb.IncludeProjInfo != "0")
      {
        MessageBox.Show("不能修改引用的数据库");
        return;
      }

      DbForm df = new DbForm(curDb, m_listDB);
      df.ShowDialog(this);

      tabControl_Refush_DB();
      tabControl_Refush_MDB();
    }

    private void button_db_ref_Click(object sender, EventArgs e)
    {
      RefOtherDb refDb = new RefOtherDb();
      refDb.ShowDialog(this);

      tabControl_Refush_DB();
      tabControl_Refush_MDB();
    }

    /// <summary>
    /// Columns are filled in header order: project, name, type, number, description.
    /// Begin/EndUpdate hold repainting until all items are added.
    /// </summary>
    private void tabControl_Refush_DB()
    {
      m_listDB = Pelretec.Admin.Transaction.AdminManager.Instance.CurrentPrj.AdminAccessor.DbList;

      listView_db.BeginUpdate();
      listView_db.Items.Clear();
      foreach (var db in m_listDB)
      {
        ListViewItem lvi = new ListViewItem(db.IncludeProjInfo == "0" ? "当前工程" : db.IncludeProjInfo);
        lvi.SubItems.Add(db.Name);
        lvi.SubItems.Add(Pelretec.FrameWork.Module.GetChineseName(db.DbType));
        lvi.SubItems.Add(db.Number.ToString());
        lvi.SubItems.Add(db.Description);
        listView_db.Items.Add(lvi);
      }
      listView_db.EndUpdate();
    }

    /// <summary>
    /// Accepts numbers 1 to 8191 inclusive, so 0 and 8192 are rejected. It also rejects a number
    /// equal to that of any entry in m_listDB.
    /// </summary>
    internal bool CheckDbNumber(DB curDb)
    {
      if ((curDb.Number <= 0) || (curDb.Number > 8191))
      {
        MessageBox.Show(this, "数据库编号不合法. 必须在(1~8191)之间");
        return false;
      }

      foreach (var db in m_listDB)
      {
        if (db.Number == curDb.Number)
        {
          MessageBox.Show(this, "数据库编号不允许重复");
          return false;
        }
      }

      return true;
    }

    private void button_createUser_Click(object sender, EventArgs e)
    {
      try
      {
        User newUser = new User();
        {
          int index = 1;
          newUser.Name = "新用户";
          // Same restarting scan as for groups. New users start as administrators when an
          // administrator makes them.
          for (int i = 0; i < m_listUser.Count; i++)
          {
            if (m_listUser[i].Name == newUser.Name + index.ToString())
            {
              index++;
              i = -1;
              continue;
            }
          }

          newUser.Name += index.ToString();
          newUser.SetPassword("XXXXXX");
          newUser.IsAdmin = Pelretec.Admin.Transaction.AdminManager.Instance.CurrentUser.IsAdmin;
        }

        Pelretec.Admin.Transaction.AdminManager.Instance.CurrentPrj.AdminAccessor.UserList.Add(newUser);
        Pelretec.Admin.Transaction.AdminManager.Instance.Update();

        // After the refresh, the last item, where the new user is appended, is selected. This
        // fills the edit boxes through the selection handler.
        tabControl_Refush_USER();

        listView_user.SelectedIndices.Clear();
        listView_user.SelectedIndices.Add(listView_user.Items.Count - 1);
      }
      catch (Exception ee)
      {
        Pelretec.ErrorManager.Error(ee);
        MessageBox.Show("创建用户失败");
      }
    }

    private void button_applyUser_Click(object sender, EventArgs e)
    {
      try
      {
        // Throws when no user is selected. The catch below then reports the failure.
        User curUser = m_listUser[listView_user.SelectedIndices[0]];
        if (!CheckName(textBox_userName.Text, m_listUser, curUser))
        {
          return;
        }

        // A user who is not an administrator may edit their own record but not its type.
        if (!Pelretec.Admin.Transaction.AdminManager.Instance.CurrentUser.IsAdmin
          && (comboBox_user_type.SelectedIndex == 0) != curUser.IsAdmin)
        {
          MessageBox.Show("只有管理员可以修改用户类型");
          return;
        }

        //检查是否是管理员账户
        int adminCount = curUser.IsAdmin ? -1 : 0;
        foreach (User user in m_listUser)
        {
          if (user.IsAdmin)
          {
            adminCount++;
          }
        }

        if ((adminCount == 0) && (comboBox_user_type.SelectedIndex != 0))
        {
          MessageBox.Show("至少需要保留一个管理员用户");
          return;
        }

        curUser.Name = textBox_userName.Text;
        curUser.Description = textBox_userDesc.Text;
        curUser.IsAdmin = comboBox_user_type.SelectedIndex == 0;
        
        Pelretec.Admin.Transaction.AdminManager.Instance.Update();
        tabControl_Refush_USER();
      }
      catch (Exception ee)
      {
        Pelretec.ErrorManager.Error(ee);
        MessageBox.Show("修改用户信息失败");
      }
    }

    /// <summary>
    /// Copies the selected user into the edit boxes. The apply button is enabled only for an
    /// administrator, or when the selected user is the logged-in one. A change to no selection
    /// leaves the boxes unchanged.
    /// </summary>
    private void listview_User_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (listView_user.SelectedIndices.Count > 0)
      {
        User user = m_listUser[listView_user.SelectedIndices[0]];

        textBox_userName.Text = user.Name;

        if ((Pelretec.Admin.Transaction.AdminManager.Instance.CurrentUser.IsAdmin)
          || (Pelretec.Admin.Transaction.AdminManager.Instance.CurrentUser == user))
        {
          button_applyUser.Enabled = true;
        }
        else
        {
          button_applyUser.Enabled = false;
        }

        textBox_userDesc.Text = user.Description;
        comboBox_user_type.SelectedIndex = user.IsAdmin ? 0 : 1;
      }
    }

    /// <summary>
    /// Rebuilds the user list and reselects the previous index if it still exists, or else index 0.
    /// The selection is cleared before the items so the selection handler never reads an item index
    /// that is being removed.
    /// </summary>
    private void tabControl_Refush_USER()
    {
      m_listUser = Pelretec.Admin.Transaction.AdminManager.Instance.CurrentPrj.AdminAccessor.UserList;
      int oldSelectIndex = listView_user.SelectedIndices.Count > 0 ? listView_user.SelectedIndices[0] : -1;

      listView_user.SelectedIndices.Clear();
      listView_user.Items.Clear();
      foreach (var User in m_listUser)
      {
        ListViewItem item = new ListViewItem(User.Name);
        item.SubItems.Add(User.IsAdmin ? "管理员" : "普通用户");
        item.SubItems.Add(User.Description);
        listView_user.Items.Add(item);
      }

      if (oldSelectIndex < 0 || oldSelectIndex >= listView_user.Items.Count)
      {
        oldSelectIndex = 0;
      }

      listView_user.SelectedIndices.Add(oldSelectIndex);
    }

    private void button_modifyPassword_Click(object sender, EventArgs e)
    {
      try
      {
        if (listView_user.SelectedIndices[0] < 0)
        {
          return;//当前无用户录入
        }

        // The dialog gets the logged-in user's admin flag. It fills ChangePassword only when a new
        // password is accepted, and null means nothing is saved.
        User user = m_listUser[listView_user.SelectedIndices[0]];
        //如果当前用户是管理员, 那么不用输入旧密码
        ModifyPassword modifyDlg = new ModifyPassword(Pelretec.Admin.Transaction.AdminManager.Instance.CurrentUser.IsAdmin);
        modifyDlg.User = user;
        modifyDlg.ShowDialog(this);

        if (modifyDlg.ChangePassword != null)
        {
          user.SetPassword(modifyDlg.ChangePassword);
          Pelretec.Admin.Transaction.AdminManager.Instance.Update();
          MessageBox.Show("密码修改成功");
        }
      }
      catch (Exception ee)
      {
        Pelretec.ErrorManager.Error(ee);
        MessageBox.Show("密码修改失败", ee.Message);
      }
    }
    
  }
}
