/*
 * Builds an editing panel for a client object and keeps its controls in step with that object's
 * cached data proxy. LoadForm tries three layout sources in a fixed order: a compiled per-type
 * form assembly, then an XML layout file in the shared forms folder, then layout XML supplied by
 * the object itself. After an XML load it compiles and attaches a per-type form script. All data
 * flows through one CachingProxyWrapper that is shared with every control: SetData swaps its proxy
 * and passes the object to nested sub-forms, RefreshData redraws bound controls, and PushData and
 * SaveData write values back. A name-keyed control map, kept current by designer callbacks, is
 * used to keep names unique before SaveForm writes the layout back. DDButton takes part in the
 * same protocol but only evaluates an enable expression and stores its text and click setting.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;

using valdelin.clcs;
using valdelin.scs;
using valdelin.sm.Design;
using valdelin.sm.tools;
using valdelin.gt;

namespace valdelin.sm
{
    public class DataDrivenForm : System.Windows.Forms.Panel
    {
        /// <summary>
        /// Chains to the wrapper constructor with an empty wrapper, so m_dataProxy stays null until
        /// SetData or a load assigns one.
        /// </summary>
        public DataDrivenForm()
            : this(new CachingProxyWrapper())
        {
        }
 
        /// <summary>
        /// Runs its teardown once, guarded by m_disposed. It first detaches the form script so the
        /// script no longer refers to this panel, then clears and drops every collection. After
        /// this, members that use the lists or the wrapper would hit null fields.
        /// </summary>
        protected override void Dispose(bool i_d)
        {
            if (!m_disposed)
            {
                m_disposed = true;
                if (m_formScript != null)
                {
                    m_formScript.SetForm(null);
                }
                m_eventSources.Clear();
                m_bindingSources.Clear();
                m_controls.Clear();

                m_dataWrapper = null;
                m_eventSources = null;
                m_bindingSources = null;
                m_controls = null;
                m_formScript = null;
                m_error = null;
                m_hardCodedForm = null;
                m_setData = null;
                base.Dispose(i_d);
                // The proxy is released only after base.Dispose, so it stays available while child
                // controls are being disposed.
                m_dataProxy = null;
            }
        }

        /// <summary>
        /// The object whose data the panel currently shows, read through the proxy. It is null
        /// before any proxy has been set.
        /// </summary>
        internal ClientObjectBase TargetObject
        {
            get
            {
                if (m_dataProxy == null) return null;
                return m_dataProxy.Node;
            }
        }

        /// <summary>
        /// Visible is set before SetProxy, so the refresh flag passed there reflects the state set
        /// just above. The schema comes from the stack, and the proxy is fetched from the same
        /// cache.
        /// </summary>
        public DataDrivenForm(PortGroup i_group, StackElementPlugin i_stack)
        {
            Visible = true;
            SchemaNode schema = CachingMap.GetMetaSchema(i_stack);
            m_dataWrapper = new CachingProxyWrapper(schema);
            m_dataProxy = CachingMap.GetProxy(i_stack);
            m_dataWrapper.SetProxy(m_dataProxy, Visible); 
            SetStyle(ControlStyles.Selectable, true);       // Form uses keyboards events!
        }

        /// <summary>
        /// Same setup as the PortGroup constructor, but it takes its schema and proxy from a
        /// DataDrivenFormBase.
        /// </summary>
        public DataDrivenForm(DataDrivenFormBase i_stack)
        {
            Visible = true;
            SchemaNode schema = CachingMap.GetMetaSchema(i_stack);
            m_dataWrapper = new CachingProxyWrapper(schema);
            m_dataProxy = CachingMap.GetProxy(i_stack);
            m_dataWrapper.SetProxy(m_dataProxy, Visible);
            SetStyle(ControlStyles.Selectable, true);       // Form uses keyboards events!
        }

        /// <summary>
        /// Only stores the wrapper. It does not set a proxy, so TargetObject stays null and the
        /// panel is not made selectable.
        /// </summary>
        public DataDrivenForm(CachingProxyWrapper dataWrapper)
        {
            m_dataWrapper = dataWrapper;
        }

        [Description("Occures when stack configuration changed.")]
        public event System.EventHandler OnRefreshData;

        public static string FormPath
        {
            get { return ms_formPath; }
        }

        /// <summary>
        /// Prefers a local override file over the shipped one, both named after the object's
        /// runtime type. A type PortX gives PortX.form.local.xml if that file exists, otherwise
        /// PortX.form.xml. The second path is returned even when no such file exists.
        /// </summary>
        public static string GetFormFile(valdelin.clcs.ClientObjectBase i_object)
        {
            string formFile = Path.Combine(DataDrivenForm.FormPath, i_object.GetType().Name + ".form.local.xml");
            if (File.Exists(formFile))
            {
                return formFile;
            }
            else
            {
                return Path.Combine(DataDrivenForm.FormPath, i_object.GetType().Name + ".form.xml");
            }
        }
        /// <summary>
        /// A form counts as editable when its layout file does not exist yet, because EditForm will
        /// create it, or when the file lacks the read-only attribute.
        /// </summary>
        public static bool IsEditable(valdelin.clcs.ClientObjectBase i_object)
        {
            string formFile = GetFormFile(i_object);
            bool editable = (!File.Exists(formFile)) || ((File.GetAttributes(formFile) & FileAttributes.ReadOnly) == 0);
            return editable;
        }
        private string getFormXmlLayout()
        {
            return GetFormFile(m_dataWrapper.Proxy.Node);
        }

        public String StackElementType
        {
            get
            {
                if ((m_dataWrapper == null) || (m_dataWrapper.Proxy == null) || (m_dataWrapper.Proxy.Node == null)) return null;
                return m_dataWrapper.Proxy.Node.ToString();
            }
        }
        private string getFormDll()
        {
            string formdll = Path.Combine(DataDrivenForm.FormPath, m_dataWrapper.Proxy.Node.GetType().Name + ".form.dll");
            return formdll;
        }

        /// <summary>
        /// Returns null when the layout file is missing or cannot be parsed. A parse failure is
        /// only written to the console. Setting XmlResolver to null stops the reader from resolving
        /// external entities.
        /// </summary>
        private XmlDocument getFormXmlDocument()
        {
            string formFile = getFormXmlLayout();
            if (File.Exists(formFile))
            {
              try
              {
                 XmlTextReader xmlFile = new XmlTextReader(formFile);
                 xmlFile.XmlResolver = null;
                 XmlDocument xmlDoc = new XmlDocument();
                 xmlDoc.Load(xmlFile); 
                 xmlFile.Close();
                 return xmlDoc;
              }
              catch (Exception e)
              {
                  Console.WriteLine(e);
              }
            }
            return null;
        }

        public new Control.ControlCollection Controls
        {
            get
            {
                return base.Controls;
            }
        }
        /// <summary>
        /// Event bindings of the designed form. OnRemoveComponent prunes entries whose Control
        /// matches a removed component.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ArrayList EventSources
        {
            get { return m_eventSources; }
        }
        /// <summary>
        /// Data bindings of the designed form, pruned in the same way as EventSources.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ArrayList BindingSources
        {
            get { return m_bindingSources; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CachingProxyWrapper ProxyWrapper
        {
            get { return m_dataWrapper; }
            set { m_dataWrapper = value; }
        }
        [Category("Design")]
        [Description("Error provider - to indicate an error.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ErrorProvider ErrorProvider
        {
            // Created lazily, and only once the panel sits on a Form. Before that the getter
            // returns null. DeserializeForm passes the field, so controls receive whatever has
            // been created so far.
            get
            {
                if ((m_error == null) && (FindForm() != null))
                {
                    m_error = new ErrorProvider(this.FindForm());
                    m_error.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                }
                return m_error;
            }
        }
        [Category("Design")]
        [Description("The unique name associated with the control.")]
        public string ControlName
        {
            get
            {
                return Name;
            }
            set
            {
                Name = value;
            }
        }

        /// <summary>
        /// Rebuilds the name-to-control map from scratch, starting with this panel.
        /// </summary>
        public void CollectControls()
        {
            m_controls.Clear();
            collectControls(this, m_controls);
        }

        /// <summary>
        /// Records a control under its Name and then recurses into its children. A later control
        /// with the same name overwrites an earlier entry. It stops descending when the control
        /// type's Controls property is marked DesignerSerializationVisibility.Hidden, but the
        /// control itself is still recorded.
        /// </summary>
        private static void collectControls(Control i_control, Hashtable i_controls)
        {
            i_controls[i_control.Name] = i_control;
            Type type = i_control.GetType();
            PropertyInfo controlProperty = type.GetProperty("Controls");
            DesignerSerializationVisibilityAttribute designVisibilityAttribute
                = (DesignerSerializationVisibilityAttribute)Attribute.GetCustomAttribute(controlProperty, typeof(DesignerSerializationVisibilityAttribute));
            if ((designVisibilityAttribute != null) && (designVisibilityAttribute.Visibility == DesignerSerializationVisibility.Hidden))
            {
                return;
            }

            foreach (Control child in i_control.Controls) collectControls(child, i_controls);
        }

        /// <summary>
        /// Walks the same tree as collectControls, with the same Hidden cut-off, but renames
        /// controls through AssignUniqueName instead of only recording them. SaveForm runs it
        /// before serializing.
        /// </summary>
        private void collectAssignUniqueNames(Control i_control)
        {
            AssignUniqueName(i_control);
            Type type = i_control.GetType();
            PropertyInfo controlProperty = type.GetProperty("Controls");
            DesignerSerializationVisibilityAttribute designVisibilityAttribute = (DesignerSerializationVisibilityAttribute)Attribute.GetCustomAttribute(
                controlProperty, typeof(DesignerSerializationVisibilityAttribute));
            if ((designVisibilityAttribute != null) && (designVisibilityAttribute.Visibility == DesignerSerializationVisibility.Hidden))
            {
                return;
            }

            foreach (Control child in i_control.Controls) collectAssignUniqueNames(child);
        }

        [Browsable(false)]
        public Hashtable ControlMap
        {
            get { return m_controls; }
        }

        /// <summary>
        /// Registers a control under a chosen key, overwriting any existing entry for that key.
        /// </summary>
        public void AddToCache(string i_name, Control i_component)
        {
            m_controls[i_name] = i_component;
        }
        /// <summary>
        /// Designer callback. Drops the component from the name map by its site name, so Site must
        /// be set. Then it removes every binding and every event source attached to the component.
        /// </summary>
        public void OnRemoveComponent(System.ComponentModel.IComponent i_component)
        {
            m_controls.Remove(i_component.Site.Name);
            for (int i = 0; i < m_bindingSources.Count; i++)
            {
                BindingCSSource bindInfo = (BindingCSSource)m_bindingSources[i];
                if (bindInfo.Control == i_component)
                {
                    // The post-decrement offsets the loop's increment, so the entry that shifts
                    // into slot i is still checked.
                    m_bindingSources.RemoveAt(i--);
                }
            }
            for (int i = 0; i < m_eventSources.Count; i++)
            {
                EventCSSource eventInfo = (EventCSSource)m_eventSources[i];
                if (eventInfo.Control == i_component)
                {
                    m_eventSources.RemoveAt(i--);
                }
            }
        }
        /// <summary>
        /// Re-keys the map after a rename. The old key is removed even if it mapped to a different
        /// control.
        /// </summary>
        public void OnChangeName(Control i_control, string i_oldName, string i_newName)
        {
            m_controls.Remove(i_oldName);
            m_controls[i_newName] = i_control; 
        }
        /// <summary>
        /// Trims the name in place as a side effect. A name is unique when it is non-empty and
        /// either absent from the map or already mapped to this same control.
        /// </summary>
        public bool IsUniqueName(Control i_control)
        {
            i_control.Name = i_control.Name.Trim(); 
            Object control = m_controls[i_control.Name];
            return i_control.Name.Length > 0  && ((control == null) || (control == i_control));
        }
        /// <summary>
        /// Only acts when the trimmed name is empty or is taken by another control. An empty name
        /// falls back to the type name. Digits are then appended until the name is free: if
        /// "DDLabel" and "DDLabel1" are taken, the result is "DDLabel2". The map is updated only
        /// when a rename happens.
        /// </summary>
        public void AssignUniqueName(Control i_control)
        {
            i_control.Name = i_control.Name.Trim();
            Object control = m_controls[i_control.Name];
            if((i_control.Name.Length == 0) || ((control != null) && (control != i_control)))
            {
                if (i_control.Name.Length == 0) i_control.Name = i_control.GetType().Name;
                String prefix = i_control.Name;
                int id = 0;
                while(m_controls.Contains(i_control.Name))
                {
                    i_control.Name = prefix + (++id);
                }
                m_controls[i_control.Name] = i_control;
            }

        }
        /// <summary>
        /// Sets the layout name that loadOldForm passes to the object's GetFormLayout. The default
        /// is "form.xml".
        /// </summary>
        public void SetFormFilename(string filename)
        {
            m_formFilename = filename;
        }

        /// <summary>
        /// Visits only direct children. A child that implements both interfaces, like DDButton,
        /// receives both calls.
        /// </summary>
        public void PushData()
        {
            foreach (Control child in Controls)
            {
                if (child is IDDControl)
                {
                    ((IDDControl)child).PushData();
                }
                if (child is IDDSubForm)
                {
                    ((IDDSubForm)child).PushData();
                }
            }
        }

        /// <summary>
        /// Does nothing when the shown object is marked deleted. Otherwise the proxy saves first,
        /// then each direct sub-form saves its own data.
        /// </summary>
        public void SaveData()
        {
            if ((m_dataProxy != null) && (m_dataProxy.Node._Deleted)) return;

            if (m_dataProxy != null) m_dataProxy.SaveData();
            foreach (Control child in Controls)
            {
                if (child is IDDSubForm)
                {
                    ((IDDSubForm)child).SaveData();
                }
            }
        }

        /// <summary>
        /// Uses two passes, so all bound controls at this level refresh with a proxy-changed hint
        /// before any sub-form refreshes. The empty string and -1 are the remaining arguments of
        /// that hint.
        /// </summary>
        public void RefreshData()
        {
            foreach (Control child in Controls)
            {
                if (child is IDataBindingControl)
                {
                    IDataBindingControl ctrl = (IDataBindingControl)child;
                    ctrl.RefreshData(CachingProxyWrapper.eUpdateHint.kProxyChanged, string.Empty, -1);
                }
            }
            foreach (Control child in Controls)
            {
                if (child is IDDSubForm)
                {
                    ((IDDSubForm)child).RefreshData();
                }
            }
        }
        /// <summary>
        /// When a compiled form is loaded, the call is forwarded to that form's SetData through
        /// reflection, and everything below is skipped: proxy, script, sub-forms and the
        /// OnRefreshData event. Exceptions from the forwarded call are shown to the user.
        /// </summary>
        public void SetData(ClientObjectBase node, bool refreshControls)
        {
            if ((m_hardCodedForm != null) && (m_setData != null))
            {
                try
                {
                    m_setData.Invoke(m_hardCodedForm, new object[] { node });
                }
                catch (Exception e)
                {
                    MiscUtil.ShowException(this, e);
                }
                return;
            }

            // A null node clears the proxy, and the wrapper is still given the null proxy.
            if (node == null)
            {
                m_dataProxy = null;
            }
            else
            {
                m_dataProxy = CachingMap.GetProxy(node);
                if (m_formScript != null)
                {
                    // The script is told about both the node and its enclosing PortGroup, which
                    // may be null.
                    m_formScript.SetObject(getPortGroup(node), node);
                }
            }
            m_dataWrapper.SetProxy(m_dataProxy, refreshControls);
            foreach (Control child in Controls)
            {
                if (child is IDDSubForm)
                {
                    ((IDDSubForm)child).SetData(node, refreshControls);
                }
            }

            // Raised only at the end of the normal path, after the wrapper and all sub-forms hold
            // the new object.
            if (OnRefreshData != null)
            {
                OnRefreshData(this, new EventArgs());
            }
        }

        /// <summary>
        /// Re-applies the current object, which fetches its proxy again from CachingMap and
        /// refreshes all controls.
        /// </summary>
        public void NotifyHierarchyChanged()
        {
            SetData(TargetObject, true);
        }

        /// <summary>
        /// Replaces the proxy with CachingMap's empty proxy for the node and refreshes. Unlike
        /// SetData, it does not touch the script or sub-forms and raises no event.
        /// </summary>
        public void ReloadData(ClientObjectBase node)
        {
            m_dataProxy = CachingMap.EmptyProxy(node);
            m_dataWrapper.SetProxy(m_dataProxy, true);
        }


        /// <summary>
        /// Walks all the way up the parent chain and keeps the last match, so it returns the
        /// outermost DataDrivenForm. Given a DataDrivenForm, it never returns null.
        /// </summary>
        public static DataDrivenForm GetRootForm(Control i_control)
        {
            DataDrivenForm form = null;
            for (Control control = i_control; control != null; control = control.Parent)
            {
                if (control is DataDrivenForm)
                {
                    form = (DataDrivenForm)control;
                }
            }
            return form;
        }

        /// <summary>
        /// Climbs container links until it reaches a PortGroup. It returns null if the chain ends
        /// first.
        /// </summary>
        private static PortGroup getPortGroup(ClientObjectBase i_object)
        {
            while ((i_object != null) && !(i_object is PortGroup)) i_object = i_object._Property.Container;
            return i_object as PortGroup;
        }

        /// <summary>
        /// Compiled script assemblies are cached per node type in the static table. The schema time
        /// therefore matters only on the first compile for a type, or after EditForm evicts the
        /// entry. Any failure is shown to the user and leaves the form without a newly attached
        /// script.
        /// </summary>
        private void attachFormScript(DateTime i_schemaTime)
        {
            try
            {
                CodeGenerator generator = new CodeGenerator(this);
                Assembly assembly = (Assembly)ms_assemblies[m_dataWrapper.Proxy.Node.GetType()];
                if (assembly == null)
                {
                    ms_assemblies[m_dataWrapper.Proxy.Node.GetType()] = assembly = generator.Compile(i_schemaTime);
                }
                // The script class name is derived from the node type: a node type named PortX
                // yields "valdelin.sm.form.PortX_Script".
                m_formScript = (IFormScript)assembly.CreateInstance(string.Format("valdelin.sm.form.{0}_Script", m_dataWrapper.Proxy.Node.GetType().Name));
                // The script is bound to this form before it receives the object.
                m_formScript.SetForm(this);
                m_formScript.SetObject(getPortGroup(m_dataWrapper.Proxy.Node), m_dataWrapper.Proxy.Node);
            }
            catch (Exception e)
            {
                MiscUtil.ShowException(this, e);
            }
        }

        /// <summary>
        /// Last-resort layout source. The node itself, which must be a DataDrivenFormBase, supplies
        /// the layout XML for m_formFilename. The proxy is re-applied afterwards so the freshly
        /// created controls show data.
        /// </summary>
        private void loadOldForm()
        {
            SuspendLayout();
            String formXml = null;
            ((DataDrivenFormBase)m_dataWrapper.Proxy.Node).GetFormLayout(m_formFilename, ref formXml);
            Deserialize(formXml);
            ResumeLayout(false);
            m_dataWrapper.SetProxy(m_dataProxy, true);
        }

        /// <summary>
        /// Returns false only when no readable XML layout exists, which lets LoadForm fall through
        /// to loadOldForm.
        /// </summary>
        private bool loadNewForm()
        {
            XmlDocument xmlDoc = getFormXmlDocument();
            if (xmlDoc == null)
            {
                return false;
            }
            // The panel is detached from its parent while it is rebuilt. The finally block
            // re-attaches it even if deserialization or script setup throws, and the exception
            // then reaches LoadForm.
            Control parent = Parent;
            if (parent != null)
            {
                parent.Controls.Remove(this);
            }
            // Set on this form. Nested forms call GetRootForm in LoadForm and skip their own
            // loading when the root has this flag.
            m_newForm = true;
            SuspendLayout();
            try
            {
                XmlSerializeContext xmlContext = new XmlSerializeContext();
                xmlContext.Deserialize(xmlDoc, this);

                // The name map is rebuilt from the deserialized tree before the script is
                // attached.
                CollectControls();

                // The layout file's last write time is passed to the script compiler.
                attachFormScript(File.GetLastWriteTime(getFormXmlLayout()));
            }
            finally
            {
                ResumeLayout(true);
                if (parent != null)
                {
                    parent.Controls.Add(this);
                }
            }
            // Data is bound only after the layout is resumed and the panel is back in its parent.
            // Then every control is refreshed.
            SetData(m_dataWrapper.Proxy.Node, true);
            RefreshData();
            return true;
        }

        /// <summary>
        /// Looks for FormPath/&lt;Type&gt;.form.dll and creates the type
        /// valdelin.sm.&lt;Type&gt;Form from it. Passing true to GetType makes a missing type
        /// throw. The instance fills the panel, and its SetData method is kept so later SetData
        /// calls route to it. Returns false when the dll is absent or anything fails; a failure is
        /// shown to the user.
        /// </summary>
        private bool loadHardCodedForm()
        {
            string formdll = getFormDll();
            try
            {
                if (File.Exists(formdll))
                {
                    Assembly assembly = Assembly.LoadFrom(formdll);
                    // The form type name is "valdelin.sm." plus the node type name plus "Form"; the
                    // true argument makes a missing type throw.
                    Type type = assembly.GetType("valdelin.sm." + m_dataWrapper.Proxy.Node.GetType().Name + "Form", true);
                    m_hardCodedForm = (Control)Activator.CreateInstance(type);
                    SuspendLayout();
                    m_hardCodedForm.Dock = DockStyle.Fill;
                    Controls.Add(m_hardCodedForm);
                    // If the compiled form has no public SetData, m_setData stays null and SetData
                    // falls back to the normal proxy path.
                    m_setData = type.GetMethod("SetData");
                    if (m_setData != null)
                    {
                        m_setData.Invoke(m_hardCodedForm, new object[] { m_dataWrapper.Proxy.Node });
                    }
                    ResumeLayout(false);
                    return true;
                }
            }
            catch (System.Exception e)
            {
                MiscUtil.ShowException(this, e);
            }
            return false;
        }

        /// <summary>
        /// Nested forms under a root that loaded an XML layout skip this. Otherwise all controls,
        /// bindings, events and map entries are cleared, and the three sources are tried in order.
        /// A ClientException and any other exception are both shown to the user. The cursor is
        /// reset only when loading completes.
        /// </summary>
        public void LoadForm()
        {
            DataDrivenForm rootForm = GetRootForm(this);
            if (rootForm.m_newForm && (rootForm != this))
            {
                return;
            }
            try
            {
                 Controls.Clear();
                 m_eventSources.Clear();
                 m_bindingSources.Clear();
                 m_controls.Clear();
                 if (!loadHardCodedForm() && !loadNewForm())
                 {
                      loadOldForm();
                 }
                 System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (ClientException e)
            {
                MiscUtil.ShowException(this, e);
            }
            catch (System.Exception e)
            {
                MiscUtil.ShowException(this, e);
            }
        }

        /// <summary>
        /// Creates each known DD control type with the shared wrapper, so every control reads the
        /// same proxy. Any other type yields null.
        /// </summary>
        private IDDControl CreateObject(Type type)
        {
            if (type == typeof(DDLabel))
                return new DDLabel(m_dataWrapper);
            if (type == typeof(DDCheckBox))
                return new DDCheckBox(m_dataWrapper);
            if (type == typeof(DDRadioButton))
                return new DDRadioButton(m_dataWrapper);
            if (type == typeof(DDGroupBox))
                return new DDGroupBox(m_dataWrapper);
            if (type == typeof(DDTextEdit))
                return new DDTextEdit(m_dataWrapper);
            if (type == typeof(DDLongEdit))
                return new DDLongEdit(m_dataWrapper);
            if (type == typeof(DDHexEdit))
                return new DDHexEdit(m_dataWrapper);
            if (type == typeof(DDIPEdit))
                return new DDIPEdit(m_dataWrapper);
            if (type == typeof(DDComboBox))
                return new DDComboBox(m_dataWrapper);
            if (type == typeof(DDListBox))
                return new DDListBox(m_dataWrapper);
            if (type == typeof(DDGroupBox))
                return new DDGroupBox(m_dataWrapper);
            if (type == typeof(DDListAddButton))
                return new DDListAddButton(m_dataWrapper);
            if (type == typeof(DDListDeleteButton))
                return new DDListDeleteButton(m_dataWrapper);
            if (type == typeof(DDListUpButton))
                return new DDListUpButton(m_dataWrapper);
            if (type == typeof(DDListDownButton))
                return new DDListDownButton(m_dataWrapper);
            if (type == typeof(DDSubForm))
                return new DDSubForm(m_dataWrapper);
            if (type == typeof(DDTabControl))
                return new DDTabControl(m_dataWrapper);
            if (type == typeof(DDSplitterViewCtrl))
                return new DDSplitterViewCtrl(m_dataWrapper);
            if (type == typeof(DDGridCtrl))
                return new DDGridCtrl(m_dataWrapper);

            return null;
        }

        /// <summary>
        /// Serializes the outermost form, not this one, into the current layout path after making
        /// every name in its tree unique. Errors are shown to the user rather than thrown.
        /// </summary>
        private void SaveForm()
        {
            try
            {
                using (new valdelin.gt.WaitCursor())
                {
                    XmlSerializeContext xmlContext = new XmlSerializeContext();
                    StreamWriter writer = new StreamWriter(getFormXmlLayout());
                    DataDrivenForm rootForm = GetRootForm(this);
                    rootForm.collectAssignUniqueNames(rootForm);
                    xmlContext.Serialize(rootForm, writer);
                    writer.Close();
                }
            }
            catch (Exception e)
            {
                MiscUtil.ShowException(this, e);
            }
        }

        /// <summary>
        /// If no layout file exists yet, the current form is saved first so the designer has a file
        /// to open. On OK, the script is detached, the cached script assembly for this type is
        /// dropped so it recompiles, and the form reloads.
        /// </summary>
        public void EditForm()
        {
            string formFile = getFormXmlLayout();
            if (!File.Exists(formFile))
            {
                SaveForm();
            }
            FormDesigner dlg = new FormDesigner(formFile, m_dataWrapper.Proxy.Node, getPortGroup(m_dataWrapper.Proxy.Node));
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                if (m_formScript != null) m_formScript.SetForm(null);
                ms_assemblies.Remove(m_dataWrapper.Proxy.Node.GetType());
                LoadForm();
            }
            dlg.Dispose();
        }

//  xml deserialization
        private void DeserializeForm(XmlElement i_form)
        {
            DockStyle edockStyle = Dock;
            Dock = DockStyle.None;
            Controls.Clear();
            SuspendLayout();
            Size size = DDCtrlXmlDefines.ReadSize(i_form, DDCtrlXmlDefines.ms_sizeTag);
            if (size != Size.Empty) Size = size;
            size = DDCtrlXmlDefines.ReadSize(i_form, DDCtrlXmlDefines.ms_scrollsizeTag);
            if (size != Size.Empty) AutoScrollMinSize = size;

            Assembly assembly = Assembly.GetExecutingAssembly();
            // GetElementsByTagName finds control elements at any depth under the form element, not
            // only direct children.
            XmlNodeList controls = i_form.GetElementsByTagName(DDCtrlXmlDefines.ms_controlTag);
            foreach (XmlElement control in controls)
            {
                // The editor attribute holds a type name that is created from this assembly, with
                // the shared wrapper as the only constructor argument. The result must implement
                // IDDControl.
                string editor = control.GetAttribute(DDCtrlXmlDefines.ms_editorTag);
                object[] args = new object[1] { m_dataWrapper };
                object o = assembly.CreateInstance(editor, false, BindingFlags.Default, null, args, null, null);
                IDDControl ctrl = (IDDControl)o;
                
                ctrl.SetErrorProvider(m_error);
                ctrl.ddControl.Deserialize(control);
                // Each control is set up in this order: error provider, then its own XML settings,
                // then Init, and only then is it added to the panel.
                ctrl.Init();
                Controls.Add((Control) ctrl);
            }
            ResumeLayout();
            Dock = edockStyle;
        }

        /// <summary>
        /// The root element must be named GUIDescription and contain exactly one Form element;
        /// otherwise Verify rejects the XML. External entity resolution is off for this document.
        /// </summary>
        public void Deserialize(string i_xml)
        {
            StringReader reader = new StringReader(i_xml);
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.Load(reader);
            XmlElement root = document.DocumentElement;
            ClientException.Verify(root.Name == ms_rootTag);
            XmlNodeList forms = root.GetElementsByTagName(ms_formTag);
            ClientException.Verify(forms.Count == 1);
            XmlElement form = (XmlElement) forms[0];
            DeserializeForm(form);
        }

        protected override void OnHelpRequested(HelpEventArgs e)
        {
            // Opens help for the node type. Marking the event handled keeps it from going up to
            // parent controls.
            StackManagerHelp.Launch(this, m_dataWrapper.NodeType);
            e.Handled = true;
        }

        #region attributes ---
        /// <summary>
        /// Shared with every control the form creates. Replacing its proxy is how new data reaches
        /// all bound controls.
        /// </summary>
        private CachingProxyWrapper m_dataWrapper = null;
        private String m_formFilename = "form.xml";
        private CachingProxy m_dataProxy = null;
        private ArrayList m_eventSources = new ArrayList();
        private ArrayList m_bindingSources = new ArrayList();
        /// <summary>
        /// True once an XML layout has been loaded into this form. LoadForm reads it on the root
        /// form.
        /// </summary>
        private bool m_newForm = false;
        private Hashtable m_controls = new Hashtable();
        private IFormScript m_formScript = null;
        private ErrorProvider m_error = null;
        /// <summary>
        /// Set only by loadHardCodedForm. When this and m_setData are both set, SetData takes the
        /// reflection path.
        /// </summary>
        private Control m_hardCodedForm = null;
        private MethodInfo m_setData = null;
        private bool m_disposed = false;

        #endregion

        #region static members ---

        private static string ms_formPath;
        /// <summary>
        /// FormPath is two directories above the folder of this assembly, joined with data/forms.
        /// All per-type layout, script and dll files are looked up there.
        /// </summary>
        static DataDrivenForm()
        {
            Assembly codeAssembly = Assembly.GetExecutingAssembly();
            Uri codeBase = new Uri(codeAssembly.CodeBase);
            ms_formPath = System.IO.Path.GetDirectoryName(codeBase.LocalPath);
            ms_formPath = System.IO.Path.Combine(ms_formPath, "../../data/forms");
        }
        /// <summary>
        /// Static cache shared by all instances. It maps a node Type to its compiled form-script
        /// assembly.
        /// </summary>
        private static Hashtable ms_assemblies = new Hashtable();

        /// <summary>
        /// Names of the root and form elements that Deserialize requires in old-style layout XML.
        /// </summary>
        private static string ms_rootTag = "GUIDescription";
        private static string ms_formTag = "Form";

        #endregion
    }


    /// <summary>
    /// Button that joins the data-driven form protocol. Its PushData, SaveData and SetData do
    /// nothing, and RefreshData only sets Enabled from the enable expression. It saves its click
    /// flag and text as XML attributes.
    /// </summary>
    [Serializable]
    public class DDButton : DevExpress.XtraEditors.SimpleButton, IDDControl, IDDSubForm
    {
        public DDButton()
            : this(new CachingProxyWrapper())
        {
        }

        [Category("Design")]
        [Description("The unique name associated with the control.")]
        public string ControlName
        {
            get
            {
                return Name;
            }
            set
            {
                Name = value;
            }
        }

        /// <summary>
        /// Name of the XML attribute that stores EnableOnClick.
        /// </summary>
        private string ms_onclickid = "onclick";

        /// <summary>
        /// EnableOnClick starts true, and Deserialize keeps that value when the attribute is
        /// absent.
        /// </summary>
        public DDButton(CachingProxyWrapper dataWrapper)
        {
            m_ddControl = new DDControl(this, dataWrapper);
            m_onClick = true;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CachingProxyWrapper ProxyWrapper
        {
            get { return m_ddControl.dataWrapper; }
            set { m_ddControl.dataWrapper = value; }
        }

        public void SetErrorProvider(ErrorProvider errorProvider)
        {
            return;
        }

        public void PushData()
        {
            // Do nothing!
        }
        public void Init()
        {
            m_ddControl.Init();
        }

        [Category("OBSOLETE")]
        public string enableExpression
        {
            get { return m_ddControl.enableExpression; }
            set { m_ddControl.enableExpression = value; }
        }

        [Category("OBSOLETE")]
        public string ControlId
        {
            get { return m_ddControl.ControlId; }
            set { m_ddControl.ControlId = value; }
        }

        [Browsable(false)]
        public bool EnableOnClick { get { return m_onClick; } set { m_onClick = value; } }

        public void SaveData()
        {
            // Do nothing!
        }

        public void RefreshData()
        {
            // The button's only reaction to data changes is re-evaluating its enable expression.
            Enabled = m_ddControl.EvaluateEnableExpression();
        }

        public void SetData(ClientObjectBase node, bool refreshControls)
        {
            // Do nothing!
        }

        public void Serialize(XmlTextWriter writer)
        {
            // bool.ToString writes "True" or "False", which bool.Parse in Deserialize reads back.
            writer.WriteAttributeString(ms_onclickid, EnableOnClick.ToString());
            writer.WriteAttributeString(DDCtrlXmlDefines.ms_textTag, this.Text);
        }

        public void Deserialize(XmlElement element)
        {
            // GetAttribute returns an empty string for a missing attribute, so the click flag is
            // parsed only when present. A missing text attribute sets Text to empty.
            string onclick = element.GetAttribute(ms_onclickid);
            if (onclick.Length > 0)
            {
                EnableOnClick = bool.Parse(onclick);
            }
            this.Text = element.GetAttribute(DDCtrlXmlDefines.ms_textTag);

        }

        [Browsable(false)]
        public DDControl ddControl
        {
            get { return m_ddControl; }
        }

#region data members:
        private DDControl m_ddControl;
        private bool m_onClick;
#endregion
    }
}
