/*
 * Shows three text reports in the tabs of one tool window: a dump written by the message center, a
 * command report returned by invoking a named message, and a C#-like outline of the active node's
 * type built through reflection. On Load, each tab's Tag is given a Report that is bound to that
 * tab's text box. CurrentReport reads the selected tab's Tag, so refresh, search and save all act
 * on whichever tab is showing. TypeAbstract renders the outline through static state:
 * CreateAbstract sets the target type and clears the namespace list, and its ToString helpers and
 * AddNamespace read that state while the text is built. When the user closes a modeless window, it
 * is hidden rather than disposed.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Text;

namespace Pelretec.CommandUI
{
    public partial class FormPelretecTool : Form
    {
        /// <summary>
        /// Only the controls exist after this call. The Report objects are attached to the tabs in
        /// the Load handler, so CurrentReport cannot be used before Load has run.
        /// </summary>
        public FormPelretecTool()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 当前选中的报告
        /// </summary>
        private Report CurrentReport
        {
            // Casts the Tag of the selected tab, which the Load handler sets for each of the three
            // pages. Before Load the Tag is null, so any member call on the result throws.
            get { return (Report)m_tabControl.SelectedTab.Tag; }
        }

        /// <summary>
        /// 刷新当前报告
        /// </summary>
        private void RefreshReport()
        {
            // An exception thrown by a report's refresh is written into that report's text box
            // instead of reaching the caller. Button clicks and the checkbox handler therefore
            // never fail visibly.
            try
            {
                // Only the node report uses the parameter. It unboxes it to bool as the
                // include-inherited flag, so it must receive a boxed bool; the other reports
                // ignore the parameter and get null.
                if (CurrentReport is NodeInfoReport)
                {
                    CurrentReport.RefreshReport(m_cBoxIncludeBaseMember.Checked);
                }
                else
                {
                    CurrentReport.RefreshReport(null);
                }
            }
            catch (Exception ex)
            {
                CurrentReport.TextBox.Text = ex.ToString();
            }
        }

        /// <summary>
        /// 刷新所有报告
        /// </summary>
        private void RefreshAllReport()
        {
            // Selects each tab in turn because RefreshReport acts only on the selected tab. With
            // three pages the index finishes at 2, so the node-information tab is left showing
            // after Load.
            for (int nIndex = 0; nIndex < m_tabControl.TabPages.Count; nIndex++)
            {
                m_tabControl.SelectedIndex = nIndex;
                RefreshReport();
            }
        }

        /// <summary>
        /// 在当前报告中搜索
        /// </summary>
        /// <param name="text">要搜索的字符串</param>
        private void Search(string text)
        {
            // Null or empty search text returns at once, without showing the not-found message.
            if (text == null || text == "")
            {
                return;
            }
            // Each Report owns its own TextFinder, so search state is kept per tab. Any result
            // other than eOK shows the not-found box with the searched text.
            if (CurrentReport.SearchText(text, m_cBoxNoCase.Checked) != TextFinder.SearchResult.eOK)
            {
                MessageBox.Show(this, "找不到字符串" + text + "！", "查找", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// When the window is modeless and the user closes it, the close is cancelled and the
        /// window is hidden, so this instance and its reports can be shown again. Modal closes and
        /// other close reasons proceed normally.
        /// </summary>
        private void MessageReportsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!Modal && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        /// <summary>
        /// KeyData includes the modifier keys, so Shift+F3 or Ctrl+Enter do not match and do not
        /// start a search.
        /// </summary>
        private void m_tBoxSearch_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter || e.KeyData == Keys.F3)
            {
                e.Handled = true;
                Search(m_tBoxSearch.Text);
            }
        }

        /// <summary>
        /// All three report boxes share this handler. F3 typed inside a report repeats the search
        /// using the text in the search box.
        /// </summary>
        private void m_tBoxReport_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F3)
            {
                e.Handled = true;
                Search(m_tBoxSearch.Text);
            }
        }

        /// <summary>
        /// Close raises FormClosing, so a modeless window is only hidden here, not disposed.
        /// </summary>
        private void m_btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The suggested file name comes from the current report. The text box contents are then
        /// written with append set to false, which overwrites an existing file, using
        /// StreamWriter's default UTF-8 encoding.
        /// </summary>
        private void m_btnSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "文本文件(*.txt)|*.txt|所有文件(*.*)|*.*||";
            dlg.FileName = CurrentReport.ReportName();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    using (StreamWriter writer = new StreamWriter(dlg.FileName, false))
                    {
                        writer.Write(CurrentReport.TextBox.Text);
                    }
                }
                catch (Exception ex)
                {
                    // A failure to open or write the file shows only its message. The report text
                    // is left unchanged.
                    MessageBox.Show(this, ex.Message, "保存到文件失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private void m_btnRefresh_Click(object sender, EventArgs e)
        {
            RefreshReport();
        }

        /// <summary>
        /// Reports are bound to the tab pages by position, so the designer's page order (messages,
        /// commands, node information) must match these indices. Reordering the pages would pair a
        /// report with the wrong tab's text box.
        /// </summary>
        private void MessageReportsForm_Load(object sender, EventArgs e)
        {
            m_tabControl.TabPages[0].Tag = new MessageReport(m_tBoxMain);
            m_tabControl.TabPages[1].Tag = new CommandReport(m_tBoxCommand);
            m_tabControl.TabPages[2].Tag = new NodeInfoReport(m_textBoxNodeInfo);
            RefreshAllReport();
        }

        /// <summary>
        /// Refreshes only the selected report. The checkbox sits on the node-information page, so
        /// that is normally the node report, which rebuilds with or without inherited members.
        /// </summary>
        private void m_cBoxIncludeBaseMember_CheckedChanged(object sender, EventArgs e)
        {
            RefreshReport();
        }

        /// <summary>
        /// 文本报告类
        /// </summary>
        private abstract class Report
        {
            /// <summary>
            /// Base type for a tab's content. It pairs a text box with a TextFinder over the same
            /// box; subclasses fill m_textBox in RefreshReport and supply a file name in
            /// ReportName.
            /// </summary>
            protected TextBox m_textBox;
            protected TextFinder m_textFinder;
            public TextBox TextBox
            {
                get { return m_textBox; }
            }
            public Report(TextBox textBox)
            {
                m_textBox = textBox;
                m_textFinder = new TextFinder(textBox);
            }
            /// <summary>
            /// 刷新报告
            /// </summary>
            /// <param name="param">自定义参数</param>
            public abstract void RefreshReport(object param);
            /// <summary>
            /// 返回当前报告名称，用于保存文件
            /// </summary>
            public abstract string ReportName();
            /// <summary>
            /// 搜索指定串
            /// </summary>
            public TextFinder.SearchResult SearchText(string strText, bool bIgnoreCase)
            {
                // Returns the finder's SearchResult unchanged, and Search compares it with eOK.
                return m_textFinder.SearchNext(strText, bIgnoreCase);
            }
        }


        /// <summary>
        /// 消息报告
        /// </summary>
        private class MessageReport : Report
        {
            public MessageReport(TextBox textBox)
                : base(textBox)
            {
            }
            /// <summary>
            /// The message center singleton writes its report into the string passed by ref. The
            /// empty starting value is what the box shows if the call leaves the string untouched.
            /// </summary>
            public override void RefreshReport(object param)
            {
                string message = "";
                Msg.MessageCenter.Instance.DebugMakeReport(ref message);
                m_textBox.Text = message;
            }
            public override string ReportName()
            {
                // The Chinese text and the space are not format specifiers, so they pass through
                // as literal text. The seconds-level timestamp gives saves made at different
                // seconds different default names.
                return DateTime.Now.ToString("消息报告 yyyyMMdd_HHmmss");
            }
        }

        /// <summary>
        /// 命令报告
        /// </summary>
        private class CommandReport : Report
        {
            public CommandReport(TextBox textBox)
                : base(textBox)
            {
            }
            public override void RefreshReport(object param)
            {
                // Sends a message by name and reads the first return value. A non-string or null
                // value shows the failure text. An exception from Invoke or from indexing Returns
                // is caught by the form's RefreshReport and shown in the box.
                Msg.Message msg = new Msg.Message("MCReport.CommandReport");
                msg = msg.Invoke();
                string str = msg.Returns[0] as string;

                m_textBox.Text = (str != null) ? str : "刷新CAD命令报告失败！";
            }
            public override string ReportName()
            {
                return DateTime.Now.ToString("CAD命令报告 yyyyMMdd_HHmmss");
            }
        }

        /// <summary>
        /// 节点信息报告
        /// </summary>
        private class NodeInfoReport : Report
        {
            public NodeInfoReport(TextBox tBox)
                : base(tBox)
            {
            }
            /// <summary>
            /// Describes the type of the framework's active object, not its field values. A missing
            /// object gives a fixed message. Other failures, including a param that is not a bool,
            /// are written here, so the form's own catch is not reached.
            /// </summary>
            public override void RefreshReport(object param)
            {
                try
                {
                    FrameWork.NodeObject node = FrameWork.Application.Instance().ActiveObject;
                    if (node == null)
                    {
                        TextBox.Text = "Pelretec 当前节点为空！";
                        return;
                    }
                    bool showBaseMember = (bool)param;
                    TextBox.Text = TypeAbstract.CreateAbstract(node.GetType(), showBaseMember).ToString();
                }
                catch (System.Exception ex)
                {
                    TextBox.Text = ex.ToString();
                }
            }
            public override string ReportName()
            {
                // Reads the active object again when the file is saved. If it changed after the
                // last refresh, the file name can name a type other than the one shown.
                FrameWork.NodeObject node = FrameWork.Application.Instance().ActiveObject;
                if (node == null)
                {
                    return "无类型信息";
                }
                return "类型信息—" + node.GetType().Name;
            }
        }


        /// <summary>
        /// 类型摘要信息
        /// </summary>
        private static class TypeAbstract
        {
            private static bool m_bShowPublic = true;
            /// <summary>
            /// 显示公有成员
            /// </summary>
            public static bool ShowPublic
            {
                get { return TypeAbstract.m_bShowPublic; }
                set { TypeAbstract.m_bShowPublic = value; }
            }
            private static bool m_bShowProtected = true;
            /// <summary>
            /// 显示受保护成员
            /// </summary>
            public static bool ShowProtected
            {
                get { return TypeAbstract.m_bShowProtected; }
                set { TypeAbstract.m_bShowProtected = value; }
            }
            private static bool m_bShowPrivate = true;
            /// <summary>
            /// 显示私有成员
            /// </summary>
            public static bool ShowPrivate
            {
                get { return TypeAbstract.m_bShowPrivate; }
                set { TypeAbstract.m_bShowPrivate = value; }
            }
            private static bool m_bShowInternal = true;
            /// <summary>
            /// 显示内部成员
            /// </summary>
            public static bool ShowInternal
            {
                get { return TypeAbstract.m_bShowInternal; }
                set { TypeAbstract.m_bShowInternal = value; }
            }
            private static bool m_bShowConstructor = true;
            /// <summary>
            /// 显示构造函数
            /// </summary>
            public static bool ShowConstructor
            {
                get { return TypeAbstract.m_bShowConstructor; }
                set { TypeAbstract.m_bShowConstructor = value; }
            }

            private static bool m_bShowMethod = true;
            /// <summary>
            /// 显示方法
            /// </summary>
            public static bool ShowMethod
            {
                get { return TypeAbstract.m_bShowMethod; }
                set { TypeAbstract.m_bShowMethod = value; }
            }
            private static bool m_bShowProperty = true;
            /// <summary>
            /// 显示属性
            /// </summary>
            public static bool ShowProperty
            {
                get { return TypeAbstract.m_bShowProperty; }
                set { TypeAbstract.m_bShowProperty = value; }
            }
            private static bool m_bShowField = true;
            /// <summary>
            /// 显示字段
            /// </summary>
            public static bool ShowField
            {
                get { return TypeAbstract.m_bShowField; }
                set { TypeAbstract.m_bShowField = value; }
            }
            private static bool m_bShowEvent = true;
            /// <summary>
            /// 显示事件
            /// </summary>
            public static bool ShowEvent
            {
                get { return TypeAbstract.m_bShowEvent; }
                set { TypeAbstract.m_bShowEvent = value; }
            }
            private static bool m_bShowAttribute = true;
            /// <summary>
            /// 显示特征
            /// </summary>
            public static bool ShowAttribute
            {
                get { return TypeAbstract.m_bShowAttribute; }
                set { TypeAbstract.m_bShowAttribute = value; }
            }

            /// <summary>
            /// Collects namespaces that need a using line while members are rendered.
            /// CreateAbstract clears it before and after each build, and AddNamespace keeps out
            /// duplicates and the target type's own namespace.
            /// </summary>
            private static List<string> m_namespaceList = new List<string>();
            /// <summary>
            /// 创建一个类型摘要
            /// </summary>
            public static StringBuilder CreateAbstract(Type dimType, bool bShowBaseMember)
            {
                // m_dimType must be set before any rendering, because AddNamespace and the
                // override checks for properties and methods read it or its BaseType. This state
                // is static, so overlapping calls would share it.
                m_dimType = dimType;
                m_namespaceList.Clear();

                StringBuilder strInfo = new StringBuilder(1024);
                strInfo.AppendLine("// Type: " + dimType.Name);
                strInfo.AppendLine("// Assembly: " + dimType.Assembly.FullName);
                strInfo.AppendLine("// Time: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                strInfo.AppendLine();
                strInfo.Append("namespace ");
                strInfo.AppendLine(dimType.Namespace);
                strInfo.AppendLine("{");
                // Type-level attributes, including inherited ones (the true argument), are
                // rendered on lines indented four spaces above the declaration.
                object[] attArray = dimType.GetCustomAttributes(true);
                strInfo.Append(ToString(attArray, 4));
                strInfo.Append(' ', 4);
                // Each modifier comes from its own Type flag, and all that apply are appended in
                // turn. A public abstract class, for example, produces "public abstract class Name
                // : BaseName".
                strInfo.Append((dimType.IsPublic) ? "public " : "internal ");
                strInfo.Append((dimType.IsAbstract) ? "abstract " : string.Empty);
                strInfo.Append((dimType.IsSealed) ? "sealed " : string.Empty);
                strInfo.Append((dimType.IsClass) ? "class " : string.Empty);
                strInfo.Append((dimType.IsInterface) ? "interface " : string.Empty);
                strInfo.Append((dimType.IsEnum) ? "enum " : string.Empty);
                strInfo.Append((dimType.IsValueType) ? "struct " : string.Empty);
                strInfo.Append(dimType.Name);
                strInfo.Append(" : ");
                strInfo.Append(dimType.BaseType.Name);
                // GetInterfaces also returns interfaces inherited through the base type. Each is
                // appended after a comma with its short name.
                Type[] intfTypes = dimType.GetInterfaces();
                if (intfTypes != null && intfTypes.Length > 0)
                {
                    foreach (Type type in intfTypes)
                    {
                        strInfo.Append(',');
                        strInfo.Append(type.Name);
                    }
                }
                strInfo.AppendLine();
                strInfo.Append(' ', 4);
                strInfo.AppendLine("{");

                // Covers instance and static members, public and non-public. Even without
                // DeclaredOnly, reflection leaves out private members of base classes and
                // inherited static members (those need FlattenHierarchy). So "inherited" here
                // means inherited non-private instance members.
                BindingFlags bindingFlags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
                if (bShowBaseMember == false)
                {
                    bindingFlags = bindingFlags | BindingFlags.DeclaredOnly;
                }

                MemberInfo[] members = dimType.GetMembers(bindingFlags);
                if (members != null && members.Length > 0)
                {
                    List<MemberInfo> dimList = new List<MemberInfo>();
                    dimList.AddRange(members);
                    // CompareMembers puts higher GetSortOrder values first. The resulting order is
                    // constants, static fields, static properties, abstract/virtual/static/final
                    // methods, then nested types, constructors, events, instance properties,
                    // ordinary methods and instance fields.
                    dimList.Sort(CompareMembers);
                    int nMemberSortOrder;
                    int nLastMemberSortOrder = -1;
                    foreach (MemberInfo member in dimList)
                    {
                        nMemberSortOrder = GetSortOrder(member);
                        // A blank line is written whenever the group value changes. The initial -1
                        // keeps a blank line from appearing before the first member. For example,
                        // a constant (100) followed by a static readonly field (97) gets a blank
                        // line between them.
                        if (nLastMemberSortOrder > 0 && nLastMemberSortOrder != nMemberSortOrder)
                        {
                            strInfo.Append(' ', 8);
                            strInfo.AppendLine();
                        }
                        nLastMemberSortOrder = nMemberSortOrder;
                        // ToString(MemberInfo) returns null for nested types, and the method
                        // renderer returns null for accessors and other special-name methods.
                        // Appending a null StringBuilder adds nothing, so those members produce no
                        // line.
                        strInfo.Append(ToString(member, 8));
                    }
                }
                strInfo.Append(' ', 4);
                strInfo.AppendLine("}");
                strInfo.AppendLine("}");

                // The using block is built last because the namespaces are known only after every
                // member has been rendered; it is then inserted at position 0. The comparer puts
                // names beginning with "System." first, and orders names within each group by
                // length, shorter first.
                m_namespaceList.Sort(m_comparisonNamespaceName);
                StringBuilder strSpace = new StringBuilder(64);
                foreach (string space in m_namespaceList)
                {
                    strSpace.Append("using ");
                    strSpace.Append(space);
                    strSpace.AppendLine(";");
                }
                strSpace.AppendLine();
                strInfo.Insert(0, strSpace.ToString());
                // Cleared again so that no namespaces stay in the static list between calls.
                m_namespaceList.Clear();
                return strInfo;
            }
            /// <summary>
            /// Each element that is an Attribute becomes one line indented nTab spaces. Other
            /// objects in the array are skipped.
            /// </summary>
            public static StringBuilder ToString(object[] atts, int nTab)
            {
                StringBuilder strInfo = new StringBuilder(64);
                foreach (object att in atts)
                {
                    if (att is Attribute)
                    {
                        strInfo.Append(ToString(att as Attribute, nTab));
                    }
                }
                return strInfo;
            }
            public static StringBuilder ToString(Attribute att, int nTab)
            {
                StringBuilder strInfo = new StringBuilder(32);
                Type type = att.GetType();

                strInfo.Append(' ', nTab);
                strInfo.Append('[');
                // Replace removes every "Attribute" in the name, not only the suffix. For example,
                // "ObsoleteAttribute" becomes "Obsolete".
                strInfo.Append(type.Name.Replace("Attribute", ""));
                // A few ComponentModel attributes, and Serializable, are rendered with their one
                // meaningful argument or none. Every other attribute goes to the generic branch,
                // which lists all public property and field values.
                if (att is System.ComponentModel.DisplayNameAttribute)
                {
                    strInfo.Append("(\"");
                    strInfo.Append((att as System.ComponentModel.DisplayNameAttribute).DisplayName);
                    strInfo.AppendLine("\")]");
                }
                else if (att is System.ComponentModel.DescriptionAttribute)
                {
                    strInfo.Append("(\"");
                    strInfo.Append((att as System.ComponentModel.DescriptionAttribute).Description);
                    strInfo.AppendLine("\")]");
                }
                else if (att is System.ComponentModel.ReadOnlyAttribute)
                {
                    strInfo.Append("(");
                    // The bool is appended through its ToString, so ReadOnly(true) renders as
                    // "[ReadOnly(True)]".
                    strInfo.Append((att as System.ComponentModel.ReadOnlyAttribute).IsReadOnly);
                    strInfo.AppendLine(")]");
                }
                else if (att is System.ComponentModel.BrowsableAttribute)
                {
                    strInfo.Append("(");
                    strInfo.Append((att as System.ComponentModel.BrowsableAttribute).Browsable);
                    strInfo.AppendLine(")]");
                }
                else if (att is System.ComponentModel.TypeConverterAttribute)
                {
                    strInfo.Append("(typeof(");
                    // ConverterTypeName holds a type name string that Type.GetType resolves. The
                    // converter's namespace is then added to the using list.
                    Type converterType = Type.GetType((att as System.ComponentModel.TypeConverterAttribute).ConverterTypeName);
                    strInfo.Append(converterType.Name);
                    strInfo.AppendLine("))]");
                    AddNamespace(converterType);
                }
                else if (att is SerializableAttribute)
                {
                    strInfo.AppendLine("]");
                }
                else if (att is CategoryAttribute)
                {
                    strInfo.Append("(\"");
                    strInfo.Append((att as System.ComponentModel.CategoryAttribute).Category);
                    strInfo.AppendLine("\")]");
                }
                else
                {
                    // Generic fallback: values of every public property, then every public field,
                    // comma-separated inside one pair of parentheses and without names.
                    // Attribute's public TypeId property is among these, so most attributes print
                    // at least that value.
                    int nPropertyNum = 0;
                    PropertyInfo[] propertyInfos = type.GetProperties();
                    if (propertyInfos != null && propertyInfos.Length > 0)
                    {
                        strInfo.Append('(');
                        foreach (PropertyInfo info in propertyInfos)
                        {
                            nPropertyNum++;
                            if (nPropertyNum > 1)
                            {
                                strInfo.Append(',');
                            }
                            strInfo.Append(info.GetValue(att, null));
                        }
                    }
                    FieldInfo[] fieldInfos = type.GetFields();
                    if (fieldInfos != null && fieldInfos.Length > 0)
                    {
                        // nPropertyNum counts across both loops. The "(" is therefore opened only
                        // once, and the first field after any property still gets a leading comma.
                        if (nPropertyNum == 0)
                        {
                            strInfo.Append('(');
                        }
                        foreach (FieldInfo info in fieldInfos)
                        {
                            nPropertyNum++;
                            if (nPropertyNum > 1)
                            {
                                strInfo.Append(',');
                            }
                            strInfo.Append(info.GetValue(att));
                        }
                    }
                    if (nPropertyNum > 0)
                    {
                        strInfo.Append(')');
                    }
                    strInfo.AppendLine("]");
                }
                return strInfo;
            }
            /// <summary>
            /// Chooses a renderer by the runtime kind of the member. ConstructorInfo derives from
            /// MethodBase, so constructors use the method renderer. Nested types and any other kind
            /// return null, which the caller's Append ignores.
            /// </summary>
            public static StringBuilder ToString(MemberInfo info, int nTab)
            {
                if (info is FieldInfo)
                {
                    return ToString(info as FieldInfo, nTab);
                }
                else if (info is PropertyInfo)
                {
                    return ToString(info as PropertyInfo, nTab);
                }
                else if (info is MethodBase)
                {
                    return ToString(info as MethodBase, nTab);
                }
                else if (info is EventInfo)
                {
                    return ToString(info as EventInfo, nTab);
                }
                return null;
            }
            /// <summary>
            /// Attributes first, then access, then const/static/readonly, the short type name and
            /// the field name. Only public, family and assembly are tested; any other accessibility
            /// prints as "private".
            /// </summary>
            public static StringBuilder ToString(FieldInfo info, int nTab)
            {
                StringBuilder strInfo = new StringBuilder(32);
                object[] attArray = info.GetCustomAttributes(true);
                strInfo.Append(ToString(attArray, nTab));
                strInfo.Append(' ', nTab);

                if (info.IsPublic)
                {
                    strInfo.Append("public ");
                }
                else if (info.IsFamily)
                {
                    strInfo.Append("protected ");
                }
                else if (info.IsAssembly)
                {
                    strInfo.Append("internal ");
                }
                else
                {
                    strInfo.Append("private ");
                }

                // Const fields are also static in metadata, so a public constant renders as
                // "public const static Int32 Name;".
                if (info.IsLiteral)
                {
                    strInfo.Append("const ");
                }
                if (info.IsStatic)
                {
                    strInfo.Append("static ");
                }
                if (info.IsInitOnly)
                {
                    strInfo.Append("readonly ");
                }

                // Only the short Name of the type is used. For example, a List<string> field shows
                // "List`1", and an int field shows "Int32".
                strInfo.Append(info.FieldType.Name);
                strInfo.Append(' ');
                strInfo.Append(info.Name);
                strInfo.AppendLine(";");
                return strInfo;
            }
            /// <summary>
            /// Reads both accessors, including non-public ones. If the two share one access level
            /// it is written before the type; otherwise each accessor gets its own keyword inside
            /// the braces. For example, public get with private set gives "Int32 Count{public get;
            /// private set;}".
            /// </summary>
            public static StringBuilder ToString(PropertyInfo info, int nTab)
            {
                StringBuilder strInfo = new StringBuilder(32);
                object[] attArray = info.GetCustomAttributes(true);
                strInfo.Append(ToString(attArray, nTab));
                strInfo.Append(' ', nTab);
                AddNamespace(info.PropertyType);
                MethodInfo methodSet = info.GetSetMethod(true);
                MethodInfo methodGet = info.GetGetMethod(true);
                string strAccess=GetAccessRight(methodSet,methodGet);
                if(strAccess!=string.Empty)
                {
                    strInfo.Append(strAccess);
                    strInfo.Append(' ');
                }
                // Static and virtual are read from the getter, or from the setter when the
                // property is write-only.
                MethodInfo method = methodGet;
                if (method == null)
                {
                    method = methodSet;
                }
                if(method.IsStatic)
                {
                    strInfo.Append("static ");
                }
                // For a virtual accessor, "override" is written when the BaseType of the rendered
                // type has a property of the same name, and "virtual" otherwise.
                if (method.IsVirtual)
                {
                    PropertyInfo superInfo = m_dimType.BaseType.GetProperty(info.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    strInfo.Append((superInfo != null) ? "override " : "virtual ");
                }
                else if (method.IsVirtual)
                {
                    strInfo.Append("virtual ");
                }
                else if (method.IsAbstract)
                {
                    strInfo.Append("abstract ");
                }
                strInfo.Append(info.PropertyType.Name);
                strInfo.Append(' ');
                strInfo.Append(info.Name);
                strInfo.Append("{");
                if (methodGet != null)
                {
                    if (strAccess == string.Empty)
                    {
                        strInfo.Append(GetAccessRight(methodGet));
                        strInfo.Append(' ');
                    }
                    strInfo.Append("get; ");
                }
                if (methodSet != null)
                {
                    if (strAccess == string.Empty)
                    {
                        strInfo.Append(GetAccessRight(methodSet));
                        strInfo.Append(' ');
                    }
                    strInfo.Append("set;");
                }
                strInfo.AppendLine("}");

                // Each property is followed by a blank line that holds only the indentation
                // spaces.
                strInfo.Append(' ', nTab);
                strInfo.AppendLine();
                return strInfo;
            }
            public static StringBuilder ToString(MethodBase info, int nTab)
            {
                // Accessors of properties and events, and operators, are special-name methods.
                // They are skipped here because properties and events are rendered from their own
                // infos. Constructors are kept.
                if (info.IsSpecialName && !info.IsConstructor)
                {
                    return null;
                }

                StringBuilder strInfo = new StringBuilder(32);
                object[] attArray = info.GetCustomAttributes(true);
                strInfo.Append(ToString(attArray, nTab));
                strInfo.Append(' ', nTab);

                // Unlike fields, "static" comes before the access keyword here. A static Main
                // would read "static public Void Main(String[] args){ ...;}".
                if (info.IsStatic)
                {
                    strInfo.Append("static ");
                }
                if (info.IsPublic)
                {
                    strInfo.Append("public ");
                }
                else if (info.IsFamily)
                {
                    strInfo.Append("protected ");
                }
                else if (info.IsAssembly)
                {
                    strInfo.Append("internal ");
                }
                else
                {
                    strInfo.Append("private ");
                }
                // Tested in the order abstract, final, virtual, so only the first matching flag
                // contributes a keyword.
                if (info.IsAbstract)
                {
                    strInfo.Append("abstract ");
                }
                else if (info.IsFinal)
                {
                    strInfo.Append("new ");
                }
                else if (info.IsVirtual)
                {
                    try
                    {

                        // A virtual method prints "override" when the base of the rendered type
                        // has an instance method with that name. Several overloads raise
                        // AmbiguousMatchException, which is also taken as "override"; any other
                        // failure prints "virtual".
                        MethodInfo superInfo = m_dimType.BaseType.GetMethod(info.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                        strInfo.Append((superInfo != null) ? "override " : "virtual ");
                    }
                    catch (AmbiguousMatchException)
                    {
                        strInfo.Append("override ");
                    }
                    catch (System.Exception)
                    {
                        strInfo.Append("virtual ");
                    }
                }

                MethodInfo methodInfo;
                // Constructors, including a static one, print the declaring type's name where a
                // method would print its return type and name.
                if (info.IsConstructor)
                {
                    strInfo.Append(info.DeclaringType.Name);
                    strInfo.Append("(");
                }
                else
                {
                    methodInfo = info as MethodInfo;
                    strInfo.Append(methodInfo.ReturnType.Name);
                    strInfo.Append(' ');
                    strInfo.Append(methodInfo.Name);
                    strInfo.Append('(');

                    AddNamespace(methodInfo.ReturnType);
                }
                // Every parameter type, like the return type, is added to the using list. By-ref
                // types keep the "&" in their Name, so an out int parameter reads "out Int32&
                // value".
                ParameterInfo[] paramInfos = info.GetParameters();
                if (paramInfos != null && paramInfos.Length > 0)
                {
                    int nIndex = 0;
                    foreach (ParameterInfo param in paramInfos)
                    {
                        AddNamespace(param.ParameterType);

                        if (nIndex > 0)
                        {
                            strInfo.Append(", ");
                        }
                        if (param.IsOut)
                        {
                            strInfo.Append("out ");
                        }
                        else if (param.IsRetval)
                        {
                            strInfo.Append("ref ");
                        }
                        strInfo.Append(param.ParameterType.Name);
                        strInfo.Append(' ');
                        strInfo.Append(param.Name);
                        nIndex++;
                    }
                }
                // Bodies are not reflected, so each method ends with a fixed placeholder body.
                strInfo.AppendLine("){ ...;}");
                return strInfo;
            }
            public static StringBuilder ToString(EventInfo info, int nTab)
            {
                StringBuilder strInfo = new StringBuilder(32);
                object[] attArray = info.GetCustomAttributes(true);
                strInfo.Append(ToString(attArray, nTab));
                strInfo.Append(' ', nTab);
                // EventInfo.ToString gives the handler type and the event name. No access keyword
                // or modifier is written for events.
                strInfo.Append(info.ToString());
                strInfo.AppendLine(";");
                return strInfo;
            }
            /// <summary>
            /// Sorts by descending GetSortOrder, so a larger group value comes earlier. Each group
            /// value belongs to one member kind, so when two orders are equal both members are of
            /// info1's kind and the typed casts of info2 succeed.
            /// </summary>
            private static int CompareMembers(MemberInfo info1, MemberInfo info2)
            {
                int nOrder1 = GetSortOrder(info1);
                int nOrder2 = GetSortOrder(info2);
                if (nOrder1 > nOrder2)
                {
                    return -1;
                }
                else if (nOrder1 < nOrder2)
                {
                    return 1;
                }
                // Zero is returned only for null members, which are left in place relative to each
                // other.
                if (nOrder1 != 0)
                {
                    if (info1 is FieldInfo)
                    {
                        return CompareMembers(info1 as FieldInfo, info2 as FieldInfo);
                    }
                    else if (info1 is PropertyInfo)
                    {
                        return CompareMembers(info1 as PropertyInfo, info2 as PropertyInfo);
                    }
                    else if (info1 is MethodInfo)
                    {
                        return CompareMembers(info1 as MethodInfo, info2 as MethodInfo);
                    }
                    else if (info1 is EventInfo)
                    {
                        return CompareMembers(info1 as EventInfo, info2 as EventInfo);
                    }
                    else if (info1 is ConstructorInfo)
                    {
                        return CompareMembers(info1 as ConstructorInfo, info2 as ConstructorInfo);
                    }
                    else
                    {
                        return info1.Name.CompareTo(info2.Name);
                    }
                }
                return 0;
            }
            /// <summary>
            /// Fields in one group are ordered by type name, then by field name. string.CompareTo
            /// is culture-sensitive, so the order follows the current culture.
            /// </summary>
            private static int CompareMembers(FieldInfo info1, FieldInfo info2)
            {
                if (info1.FieldType != info2.FieldType)
                {
                    return info1.FieldType.Name.CompareTo(info2.FieldType.Name);
                }
                return info1.Name.CompareTo(info2.Name);
            }
            private static int CompareMembers(PropertyInfo info1, PropertyInfo info2)
            {
                return info1.Name.CompareTo(info2.Name);
            }
            private static int CompareMembers(MethodInfo info1, MethodInfo info2)
            {
                return info1.Name.CompareTo(info2.Name);
            }
            private static int CompareMembers(EventInfo info1, EventInfo info2)
            {
                return info1.Name.CompareTo(info2.Name);
            }
            private static int CompareMembers(ConstructorInfo info1, ConstructorInfo info2)
            {
                return info1.Name.CompareTo(info2.Name);
            }
            /// <summary>
            /// Assigns each member a group value; higher values print first. A private static
            /// readonly field gets 97, which places it ahead of public static mutable fields at 96.
            /// </summary>
            private static int GetSortOrder(MemberInfo info)
            {
                if (info == null)
                {
                    return 0;
                }
                if (info is FieldInfo)
                {
                    FieldInfo field = info as FieldInfo;
                    if (field.IsLiteral)
                    {
                        if (field.IsPublic)
                        {
                            return 100;
                        }
                        else if (field.IsFamilyOrAssembly)
                        {
                            return 99;
                        }
                        else
                        {
                            return 98;
                        }
                    }
                    if (field.IsStatic)
                    {
                        if (field.IsInitOnly)
                        {
                            return 97;
                        }
                        if (field.IsPublic)
                        {
                            return 96;
                        }
                        else if (field.IsFamilyOrAssembly)
                        {
                            return 95;
                        }
                        else
                        {
                            return 94;
                        }
                    }
                    return 1;
                }
                if (info is MethodInfo)
                {
                    MethodInfo methodInfo = info as MethodInfo;
                    // Abstract is tested before virtual because reflection also reports abstract
                    // methods as virtual; otherwise they would land in group 89.
                    if (methodInfo.IsAbstract)
                    {
                        return 90;
                    }
                    else if (methodInfo.IsVirtual)
                    {
                        return 89;
                    }
                    // Non-virtual methods split into static (88), final (87) and ordinary (2), the
                    // last group printing near the end of the listing.
                    if (methodInfo.IsStatic)
                    {
                        return 88;
                    }
                    else if (methodInfo.IsFinal)
                    {
                        return 87;
                    }
                    else
                    {
                        return 2;
                    }
                }
                if (info is PropertyInfo)
                {
                    PropertyInfo propertyInfo = info as PropertyInfo;
                    // Only the getter decides the group, so a static write-only property falls
                    // into the instance-property group 3.
                    MethodInfo methodInfo = propertyInfo.GetGetMethod(true);
                    if (methodInfo != null)
                    {
                        if (methodInfo.IsStatic)
                        {
                            return 93;
                        }
                    }
                    return 3;
                }
                if (info is EventInfo)
                {
                    return 4;
                }
                if (info is ConstructorInfo)
                {
                    return 5;
                }
                // Any other member kind, such as a nested type, gets 6. These sort just ahead of
                // constructors and produce no text.
                return 6;
            }
            /// <summary>
            /// Returns the access keyword shared by two accessors. It returns empty when they
            /// differ or both are null, and uses the keyword of whichever accessor exists when only
            /// one does.
            /// </summary>
            private static string GetAccessRight(MethodInfo info1, MethodInfo info2)
            {
                if (info1 == null && info2 == null)
                {
                    return string.Empty;
                }
                else if (info1 != null && info2 != null)
                {
                    string access1 = GetAccessRight(info1);
                    string access2 = GetAccessRight(info2);
                    if (access1 != access2)
                    {
                        return string.Empty;
                    }
                    return access1;
                }
                else if (info1 != null)
                {
                    return GetAccessRight(info1);
                }
                return GetAccessRight(info2);
            }
            /// <summary>
            /// Each test is a distinct accessibility, so at most one matches. Family-and-assembly
            /// prints "internal protected", and family-or-assembly prints "internal|protected".
            /// </summary>
            private static string GetAccessRight(MethodInfo info)
            {
                if (info.IsPublic)
                {
                    return "public";
                }
                else if (info.IsAssembly)
                {
                    return "internal";
                }
                else if (info.IsFamily)
                {
                    return "protected";
                }
                else if (info.IsPrivate)
                {
                    return "private";
                }
                else if (info.IsFamilyAndAssembly)
                {
                    return "internal protected";
                }
                else if (info.IsFamilyOrAssembly)
                {
                    return "internal|protected";
                }
                return string.Empty;
            }
            private static int m_comparisonNamespaceName(string n1, string n2)
            {
                if (n1 == n2)
                {
                    return 0;
                }
                bool b1 = n1.StartsWith("System.");
                bool b2 = n2.StartsWith("System.");
                if (b1)
                {
                    if (b2)
                    {
                        // Both names begin with "System.", so the shorter one sorts first. For
                        // example, "System.IO" (9 characters) comes before "System.Text" (11).
                        return (n1.Length >= n2.Length) ? 1 : -1;
                    }
                }
                if (b1)
                {
                    return -1;
                }
                if (b2)
                {
                    return 1;
                }

                // Neither name begins with "System.", so length alone decides. Plain "System" has
                // no trailing dot, so it is ordered here among the other names by its length of 6.
                return (n1.Length >= n2.Length) ? 1 : -1;
            }
            private static void AddNamespace(Type t)
            {
                // Skips a null type, the rendered type's own namespace and names already listed.
                // Array types report their element's namespace, so String[] adds System.
                if (t != null && t.Namespace != m_dimType.Namespace && !m_namespaceList.Contains(t.Namespace))
                {
                    m_namespaceList.Add(t.Namespace);
                }
            }
            /// <summary>
            /// The type being rendered. CreateAbstract sets it; AddNamespace and the override
            /// checks on its BaseType read it.
            /// </summary>
            private static Type m_dimType = null;
        }
    }
}
