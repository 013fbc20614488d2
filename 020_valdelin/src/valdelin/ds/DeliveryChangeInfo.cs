using System;

namespace valdelin.ds
{
	/// <summary>
	/// One stat change of a delivery (a StatChange of a stat set) as the datastore keeps it: where
	/// the stat sits in the view, its captions and CSV labels, and the timestamp of the set that
	/// announced it.
	/// </summary>
	internal class DeliveryChangeInfo
	{
		public Int64	timeStamp;
		public Int64	position;
		public Int64	statSpecIndex;
		public Int64	resultIndex;
		public string	statSpecCaption;
		public string	filterGroupToolTip;
		public string	statSourceType;
		public string	statName;
		public string	statFilterGroupCaption;
		public string	csvStatLabel;
		public string	csvFunctionLabel;
	}
}
