/*
 * Carries the details of one grid action to event handlers: the action, the data list, a row index
 * and, optionally, a grid column and a data object. The three internal constructors chain, each
 * adding one value, so only code inside this assembly can raise it. Column-based properties return
 * -1, null or an empty string when no column was given. Error is the only writable member, so a
 * handler can hand a message back to the code that raised the event.
 */
using System;

namespace valdelin.sm
{
    public class DynamicGridControlEvent : EventArgs
    {

        private DynamicGridControlAction m_action;
        private DynamicDataList m_dataList = null;
        private DevExpress.XtraGrid.Columns.GridColumn m_column = null;
        private int m_rowIndex = -1;
        private object m_data = null;
        /// <summary>
        /// Starts empty; only a handler's assignment through Error changes it.
        /// </summary>
        private string m_error = String.Empty;

        internal DynamicGridControlEvent(DynamicGridControlAction i_action, DynamicDataList i_dataList, int i_rowIndex)
        {
            this.m_action = i_action;
            this.m_dataList = i_dataList;
            this.m_rowIndex = i_rowIndex;
        }

        internal DynamicGridControlEvent(DynamicGridControlAction i_action, DynamicDataList i_dataList, int i_rowIndex, DevExpress.XtraGrid.Columns.GridColumn i_column)
            : this(i_action, i_dataList, i_rowIndex)
        {
            this.m_column = i_column;
        }

        internal DynamicGridControlEvent(DynamicGridControlAction i_action, DynamicDataList i_dataList, int i_rowIndex, DevExpress.XtraGrid.Columns.GridColumn i_column, object i_data)
            : this(i_action, i_dataList, i_rowIndex, i_column)
        {
            this.m_data = i_data;
        }

        public DynamicGridControlAction Action
        {
            get { return this.m_action; }
        }

        public DynamicDataList DataList
        {
            get { return this.m_dataList; }
        }

        public int RowIndex
        {
            get { return this.m_rowIndex; }
        }

        /// <summary>
        /// Returns the column's ColumnHandle, not its visible position, so hidden or reordered
        /// columns keep their value; -1 when the event carries no column.
        /// </summary>
        public int ColumnIndex
        {
            get
            {
                if (this.m_column != null)
                    return this.m_column.ColumnHandle;

                return -1;
            }
        }

        public DevExpress.XtraEditors.Repository.RepositoryItem ColumnEditor
        {
            get
            {
                if (this.m_column != null)
                    return this.m_column.ColumnEdit;

                return null;
            }
        }

        /// <summary>
        /// Needs an event built with a data list, since there is no null check here.
        /// </summary>
        public Type RowType
        {
            get { return this.m_dataList.ElementType; }
        }

        /// <summary>
        /// Unlike the other column accessors this has no null guard, so it needs an event created
        /// with a column.
        /// </summary>
        public Type ColumnType
        {
            get { return this.m_column.ColumnType; }
        }

        public string FieldName
        {
            get
            {
                if (this.m_column != null)
                    return this.m_column.FieldName;

                return String.Empty;
            }
        }

        public string Error
        {
            get { return this.m_error; }
            set { this.m_error = value; }
        }

        public object Data
        {
            get { return this.m_data; }
        }
    }
}
