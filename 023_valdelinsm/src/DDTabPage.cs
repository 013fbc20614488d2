/*
 * A tab page whose content is a DataDrivenForm created through CreateSubForm during base
 * construction. Activate loads the form on first use and then binds it to a node. The other
 * overrides forward to the form. Each method does nothing when there is no DataDrivenForm, as with
 * the parameterless constructor's empty file name.
 */
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;

using valdelin.clcs;

using DevExpress.XtraTreeList.Nodes;
namespace valdelin.sm
{
    public class DDTabPage : DDTabBasePage
    {
        public DDTabPage()
            :this(new CachingProxyWrapper(),"")
        {
        }

        public DDTabPage(CachingProxyWrapper dataWrapper, string formfilename)
            :base(dataWrapper,formfilename)
        {
        }

        public override void Activate(ClientObjectBase node)
        {
            DataDrivenForm subf = m_subForm as DataDrivenForm;
            if (subf == null)
                return;

            // If the form is not loaded yet
            if (subf.Controls.Count == 0)
            {
                // This prevents creating the table layout 3 times
                subf.Dock = DockStyle.None;
                
                // A form with no child controls counts as not yet loaded, so LoadForm runs only on
                // the first activation. SetData with refresh runs on every activation.
                subf.LoadForm();
                subf.Dock = DockStyle.Fill;
            }
            subf.SetData(node, true);
        }

        // Push the form's data
        public override void PushData()
        {
            DataDrivenForm subf = m_subForm as DataDrivenForm;
            if (subf != null)
                subf.PushData();
        }

        // Save the form
        public override void SaveData()
        {
            DataDrivenForm subf = m_subForm as DataDrivenForm;
            if (subf != null)
                subf.SaveData();
        }

        // Refresh the form
        public override void RefreshData()
        {
            DataDrivenForm subf = m_subForm as DataDrivenForm;
            if (subf != null)
                subf.RefreshData();
        }

        public override void SetData(ClientObjectBase node, bool refreshControls)
        {
            DataDrivenForm subf = m_subForm as DataDrivenForm;
            if (subf != null)
                subf.SetData(node, refreshControls);
        }

        // Create the data driven form for this page
        protected override Control CreateSubForm(CachingProxyWrapper dataWrapper, string formfilename)
        {
            // Runs from the base constructor before this class's constructor body. The form gets
            // its file name here, but loading waits for Activate.
            DataDrivenForm form = new DataDrivenForm(dataWrapper);
            form.SetFormFilename(formfilename);
            form.Dock = DockStyle.Fill;

            return form;
        }

    }
}
