// Stands in for Infragistics.Win.UltraWinSchedule.UltraCalendarCombo: a date box with a drop-down
// month calendar (the WinForms date picker), whose Value is handed as an object.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSchedule.CalendarCombo;

namespace Infragistics.Win.UltraWinSchedule
{
    public class UltraCalendarCombo : DateTimePicker, ISupportInitialize
    {
        private readonly List<DateButton> dateButtons = new List<DateButton>();
        private int nonAutoSizeHeight;

        public UltraCalendarCombo()
        {
            Format = DateTimePickerFormat.Short;
        }

        /// <summary>
        /// Kept for the program; the drop-down calendar of the date picker has its own "today".
        /// </summary>
        public List<DateButton> DateButtons
        {
            get { return dateButtons; }
        }

        public int NonAutoSizeHeight
        {
            get { return nonAutoSizeHeight; }
            set { nonAutoSizeHeight = value; }
        }

        public new object Value
        {
            get { return base.Value; }
            set { base.Value = (DateTime)value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
