/*
 * A dialog and two designer helpers for editing a BindingCSSource, a pair of C# snippets that move
 * a property value to and from a control. The dialog shows both snippets with syntax colouring and
 * with completion words from a CodeGenerator built on the root DataDrivenForm. On OK it stores the
 * edited text and compiles both directions; if compiling throws, it restores the previous text and
 * keeps the dialog open. BindingTextEditor opens the dialog while a property is being edited, and
 * BindingTextConverter turns a typed string into a BindingCSSource for the same property.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml.XPath;

using valdelin.clcs;
using valdelin.scs;
using valdelin.sm.tools;
using valdelin.sm.Design;

namespace valdelin.sm
{
    public class DDControlBindingEditor : System.Windows.Forms.Form
    {
        internal readonly BindingCSSource m_binding;
        internal System.Windows.Forms.Label m_toLabel;
        private System.Windows.Forms.Splitter splitter1;
        internal System.Windows.Forms.Label m_fromLabel;
        private System.Windows.Forms.Panel m_panel;
        private System.Windows.Forms.Button m_Ok;
        private System.Windows.Forms.Button m_Cancel;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        internal valdelin.sm.Design.CSSyntaxTextBox m_toCtrl;
        internal valdelin.sm.Design.CSSyntaxTextBox m_fromCtrl;

        /// <summary>
        /// When i_bidir is false, the from-control snippet and its prototype label are disabled.
        /// The window position saved by Dispose is restored here.
        /// </summary>
        public DDControlBindingEditor(BindingCSSource i_binding, Boolean i_bidir)
        {
            m_binding = i_binding;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            AppConfig.LoadPosition(this);
            // Completion words are gathered from the form that contains m_binding.Control.
            DataDrivenForm root = DataDrivenForm.GetRootForm(m_binding.Control);
            CodeGenerator code = new CodeGenerator(root);
            string[] words = code.GetWords();

            m_toCtrl.Text = m_binding.ToControlCSSource;
            m_toCtrl.AddCompleteWords(words);
            m_toCtrl.ColorizeSyntax();
            m_toLabel.Text = CodeGenerator.GetToPrototype(m_binding);

            m_fromCtrl.Text = m_binding.FromControlCSSource;
            m_fromCtrl.ColorizeSyntax();
            m_fromCtrl.AddCompleteWords(words);
            m_fromCtrl.Enabled = i_bidir;

            m_fromLabel.Text = CodeGenerator.GetFromPrototype(m_binding);
            m_fromLabel.Enabled = i_bidir;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Saves the window position on every Dispose call, before components are released.
            AppConfig.WritePosition(this);
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(valdelin.sm.DDControlBindingEditor));
            this.m_toLabel = new System.Windows.Forms.Label();
            this.m_toCtrl = new valdelin.sm.Design.CSSyntaxTextBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.m_fromLabel = new System.Windows.Forms.Label();
            this.m_panel = new System.Windows.Forms.Panel();
            this.m_fromCtrl = new valdelin.sm.Design.CSSyntaxTextBox();
            this.m_Cancel = new System.Windows.Forms.Button();
            this.m_Ok = new System.Windows.Forms.Button();
            this.m_panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_toLabel
            // 
            this.m_toLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_toLabel.Location = new System.Drawing.Point(0, 0);
            this.m_toLabel.Name = "m_toLabel";
            this.m_toLabel.Size = new System.Drawing.Size(536, 23);
            this.m_toLabel.TabIndex = 0;
            this.m_toLabel.Text = "To control property binding";
            // 
            // m_toCtrl
            // 
            this.m_toCtrl.AcceptsTab = true;
            this.m_toCtrl.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_toCtrl.Location = new System.Drawing.Point(0, 23);
            this.m_toCtrl.Multiline = true;
            this.m_toCtrl.Name = "m_toCtrl";
            this.m_toCtrl.Size = new System.Drawing.Size(536, 201);
            this.m_toCtrl.TabIndex = 1;
            this.m_toCtrl.Text = "";
            this.m_toCtrl.WordWrap = false;
            // 
            // splitter1
            // 
            this.splitter1.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 224);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(536, 8);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // m_fromLabel
            // 
            this.m_fromLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_fromLabel.Location = new System.Drawing.Point(0, 232);
            this.m_fromLabel.Name = "m_fromLabel";
            this.m_fromLabel.Size = new System.Drawing.Size(536, 23);
            this.m_fromLabel.TabIndex = 3;
            this.m_fromLabel.Text = "from control property binding";
            // 
            // m_panel
            // 
            this.m_panel.Controls.Add(this.m_fromCtrl);
            this.m_panel.Controls.Add(this.m_Cancel);
            this.m_panel.Controls.Add(this.m_Ok);
            this.m_panel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_panel.Location = new System.Drawing.Point(0, 255);
            this.m_panel.Name = "m_panel";
            this.m_panel.Size = new System.Drawing.Size(536, 191);
            this.m_panel.TabIndex = 5;
            // 
            // m_fromCtrl
            // 
            this.m_fromCtrl.AcceptsTab = true;
            this.m_fromCtrl.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.m_fromCtrl.Location = new System.Drawing.Point(0, 0);
            this.m_fromCtrl.Multiline = true;
            this.m_fromCtrl.Name = "m_fromCtrl";
            this.m_fromCtrl.Size = new System.Drawing.Size(536, 144);
            this.m_fromCtrl.TabIndex = 5;
            this.m_fromCtrl.Text = "";
            this.m_fromCtrl.WordWrap = false;
            // 
            // m_Cancel
            // 
            this.m_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_Cancel.Location = new System.Drawing.Point(440, 152);
            this.m_Cancel.Name = "m_Cancel";
            this.m_Cancel.TabIndex = 1;
            this.m_Cancel.Text = "Cancel";
            this.m_Cancel.Click += new System.EventHandler(this.onCancelClick);
            // 
            // m_Ok
            // 
            this.m_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_Ok.Location = new System.Drawing.Point(344, 152);
            this.m_Ok.Name = "m_Ok";
            this.m_Ok.TabIndex = 0;
            this.m_Ok.Text = "Ok";
            // 
            // DDControlBindingEditor
            // 
            this.AcceptButton = this.m_Ok;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(536, 446);
            this.Controls.Add(this.m_panel);
            this.Controls.Add(this.m_fromLabel);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.m_toCtrl);
            this.Controls.Add(this.m_toLabel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DDControlBindingEditor";
            this.ShowInTaskbar = false;
            this.Text = "Property binding editor";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.onClosing);
            this.m_panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        
        /// <summary>
        /// Only an OK close is checked. The binding is changed in place so the compiler sees the
        /// new text. The old strings are kept so that if either compile throws, both are restored
        /// and the error is shown; the close is then cancelled, which leaves the user's edits in
        /// the dialog.
        /// </summary>
        private void onClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                string fromStr = m_binding.FromControlCSSource;
                string toStr = m_binding.ToControlCSSource;
                DataDrivenForm root = DataDrivenForm.GetRootForm(m_binding.Control);
                CodeGenerator code = new CodeGenerator(root);
                m_binding.FromControlCSSource = m_fromCtrl.Text;
                m_binding.ToControlCSSource = m_toCtrl.Text;
                try
                {
                    code.CompileFromBinding(m_binding);
                    code.CompileToBinding(m_binding);
                }
                catch(Exception ex)
                {
                    m_binding.FromControlCSSource = fromStr;
                    m_binding.ToControlCSSource = toStr;
                    MiscUtil.ShowException(this, ex);
                    e.Cancel = true;
                }
            }
        }

        private void onCancelClick(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }

    /// <summary>
    /// Lets a binding property be typed as plain text: the string becomes the to-control snippet of
    /// a new BindingCSSource for the edited control and property.
    /// </summary>
    class BindingTextConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if(sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override bool IsValid(ITypeDescriptorContext context, Object value)
        {
            if(value is string)
            {
                return true;
            }
            return base.IsValid(context, value);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type trgType)
        {
            if(trgType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, trgType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context,
                                                CultureInfo culture, object value)
        {
            if(value is string)
            {
                // Needs a context whose Instance is a Control. Surrounding whitespace is trimmed,
                // so "  x  " is stored as "x".
                return new BindingCSSource((Control)context.Instance, context.PropertyDescriptor.Name, value.ToString().Trim());
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, Object value, Type destinationType)
        {
            // Only the to-control snippet becomes the text; the from-control snippet is not part
            // of the string.
            if(destinationType == typeof(String) && value is BindingCSSource)
            {
                return ((BindingCSSource)value).ToControlCSSource;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }


    class BindingTextEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Falls back to the base editor when there is no context, provider or instance. The dialog
        /// edits the same BindingCSSource instance that is returned, so the new text reaches the
        /// property only through descriptor.SetValue on OK. The descriptor must be a
        /// BindingDescriptor, whose m_bidirectional flag decides whether the from snippet can be
        /// edited.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context,
                                    IServiceProvider provider, object value)
        {
            if (context == null || provider == null || context.Instance == null)
            {
                return base.EditValue(context, provider, value);
            }

            BindingDescriptor descriptor = (BindingDescriptor)context.PropertyDescriptor;
            BindingCSSource binding = (BindingCSSource)value;

            DDControlBindingEditor dialog = new DDControlBindingEditor(binding, descriptor.m_bidirectional);

            if(dialog.ShowDialog() == DialogResult.OK)
            {
                descriptor.SetValue(context.Instance, binding);
            }

            // Disposing saves the dialog's window position for the next time it opens.
            dialog.Dispose();
            return binding;
        }
    }
}
