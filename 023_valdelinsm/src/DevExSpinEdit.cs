/*
 * Extends the DevExpress spin editor in two ways. It adds a ValueChanged event that is raised each
 * time the editor's EditValueChanged fires. It also adds Minimum and Maximum properties that read
 * and write MinValue and MaxValue on the editor's Properties.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

namespace valdelin.sm
{
    // ********************************************************************
    /// <summary>
    /// A spin edit control with minimum and maximum values.
    /// </summary>
    // ********************************************************************
    public class DevExSpinEdit : DevExpress.XtraEditors.SpinEdit
    {
        /// <summary>
        /// Handlers receive the same sender and arguments that EditValueChanged reported. They do
        /// not receive a new event object.
        /// </summary>
        public event EventHandler ValueChanged;

        // **************************************************
        public DevExSpinEdit()
        {
            // The subscription is made once, in the constructor, so ValueChanged follows every
            // edit value change for the life of the control.
            this.EditValueChanged += new EventHandler(onEditValueChanged);
        }

        /// <summary>
        /// When no handler is attached, the null check skips the call, because invoking a null
        /// delegate would throw.
        /// </summary>
        private void onEditValueChanged(object sender, EventArgs e)
        {
            // Just pass-through
            if (ValueChanged != null)
            {
                ValueChanged(sender, e);
            }
        }

        // **************************************************
        [
        Description("The maximum value for spin control"),
        Browsable(true),
        Category("Data")
        ]
        public decimal Maximum
        {
            set
            {
                // Setting a limit changes only the range on Properties; the current value itself
                // is not touched here.
                this.Properties.MaxValue = value;
            }
            get
            {
                return this.Properties.MaxValue;
            }
        }

        // **************************************************
        [
        Description("The minimum value for spin control"),
        Browsable(true),
        Category("Data")
        ]
        public decimal Minimum
        {
            set
            {
                this.Properties.MinValue = value;
            }
            get
            {
                return this.Properties.MinValue;
            }
        }
        
    }
}
