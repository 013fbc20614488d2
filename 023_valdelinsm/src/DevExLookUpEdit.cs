/*
 * Wraps the DevExpress lookup editor so that its data source can be set through a top-level
 * DataSource property, which reads and writes the editor's Properties.DataSource directly.
 */
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

namespace valdelin.sm
{
    // ********************************************************************
    public class DevExLookUpEdit : DevExpress.XtraEditors.LookUpEdit
    {
        // **************************************************
        public DevExLookUpEdit()
        {
        }

        // **************************************************
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(true),
        Category("Data")
        ]
        public object DataSource
        {
            // The designer does not serialize this property, so the data source has to be assigned
            // in code at run time.
            set
            {
                Properties.DataSource = value;
            }
            get
            {
                return Properties.DataSource;
            }
        }
    }
}
