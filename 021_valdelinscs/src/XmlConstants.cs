/*
 * Collects string constants for XML element names, attribute names, data strings and data-type
 * names. The data-type names differ from the Property-prefixed tag names that SchemaParser
 * matches.
 */
namespace valdelin.scs
{
	public class XmlConstants
	{
		/// <summary>
		/// Element names for object and event requests, event cancellation, methods, arguments,
		/// return values, preliminary responses, failures, status, id and text.
		/// </summary>
		public const string kTagObjectRequest = "object-request";
		public const string kTagEventRequest = "event-request";
		public const string kTagEventCancel = "event-cancellation";
		public const string kTagMethod = "method";
		public const string kTagEvent = "event";
		public const string kTagArgument = "argument";
		public const string kTagRetValue = "retval";
		public const string kTagEventPrelim = "event-preliminary-resp";
		public const string kTagEventFailure = "event-failure";
		public const string kTagIxlevikStatus = "ixlevik-status";
		public const string kTagID = "id";
		public const string kTagText = "text";

		public const string kTagTrace = "trace";
				
		/// <summary>
		/// Element names for object and event responses, object failures, list items and members.
		/// </summary>
		public const string kTagObjectResponse = "object-response";
		public const string kTagEventResponse = "event-response";
		public const string kTagObjectFailure = "object-failure";
		public const string kTagItem = "item";
		public const string kTagMember = "member";

		public const string kTagValdelin = "valdelin";

		/// <summary>
		/// Attribute names used on these elements, such as request-id, address, type, direction,
		/// name and the object ids.
		/// </summary>
		public const string kAttrRequestId = "request-id";
		public const string kAttrAddress = "address";
		public const string kAttrType = "type";
		public const string kAttrDirection = "direction";
		public const string kAttrName = "name";
		public const string kAttrObjId = "objectid";
		public const string kAttrNewObjId = "new-objectid";
		
		/// <summary>
		/// Literal data strings: a "ts/" prefix and a cancel marker.
		/// </summary>
		public const string kDataTS = "ts/";
		public const string kDataCancel = "Valdelin.Cancel";
		
		/// <summary>
		/// Type names for int, string, bool and double values, their lists, and list nodes.
		/// </summary>
		public const string kDataTypeInt = "Int";
		public const string kDataTypeString = "String";
		public const string kDataTypeBool = "Bool";
		public const string kDataTypeDouble = "Double";
		public const string kDataTypeIntList = "IntList";
		public const string kDataTypeStringList = "StringList";
		public const string kDataTypeDoubleList = "DoubleList";
		public const string kDataTypeListNode = "ListNode";
	}
}
