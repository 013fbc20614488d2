/*
 * Defines the day view's keyboard mapping types: a mapping class that narrows the base mapping's
 * action code and Int64 state masks to the day view's action and state enums, and a collection
 * that holds such mappings. The collection supplies two tables: a default key table, built and
 * added in LoadDefaultMappings, and an action-to-state table, built in
 * CreateActionStateMappingsCollection, that lists for each action the states that block it and the
 * states it needs. Each key mapping carries six criteria: key code, action, disallowed states,
 * required states, disallowed modifier keys and required modifier keys. The indexer and
 * GetEnumerator call VerifyMappingsAreLoaded before touching the items.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Describes a mapping between a keyboard action and a key code within a context.
	/// </summary>
public class UltraDayViewKeyActionMapping : KeyActionMappingBase
{
	#region Constructor (int - int - ...,...)

	/// <summary>
	/// Describes a default mapping between a keyboard action and a key code within a context.
	/// </summary>
	/// <param name="keyCode">Specifies the key code that will be mapped to an action and state.</param>
	/// <param name="actionCode">Specifies the action that will cause a keyboard mapping action.</param>
	/// <param name="stateDisallowed">Specifies the states that must not be true when the mapping action takes place.</param>
	/// <param name="stateRequired">Specifies the states that must be true when the mapping action takes place.</param>
	/// <param name="specialKeysDisallowed">Specifies a combination of special keys that must not be down when the mapping action takes place.</param>
	/// <param name="specialKeysRequired">Specifies a combination of special keys that must be down when the mapping action takes place.</param>
	public UltraDayViewKeyActionMapping( Keys keyCode, UltraDayViewAction actionCode, UltraDayViewState stateDisallowed, 
		UltraDayViewState stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired ) :
		base( keyCode, actionCode, (Int64)stateDisallowed, (Int64)stateRequired, specialKeysDisallowed, specialKeysRequired )
	{
	}
	#endregion //Constructor (int - int - ...,...)

	#region ActionCode

	/// <summary>
	/// Returns or sets a value indicating the action that will take place when this key mapping's criteria are met.
	/// </summary>
	public new UltraDayViewAction ActionCode
	{
		// Reads the stored action code and casts it back to the day view action enum; the cast
		// itself checks nothing, so validation happens only in the setter below.
		get
		{
			return (UltraDayViewAction)base.ActionCode;
		}
		set 
		{
			// Enum.IsDefined accepts only values declared in UltraDayViewAction, so an
			// out-of-range number cast to the enum throws ArgumentException with a localized
			// message, and the stored action stays unchanged.
			if ( !Enum.IsDefined( typeof( UltraDayViewAction ), value ) )
				throw new ArgumentException( SR.GetString( "LE_ArgumentException_84" ) );
			
			// Reached only after the check above, so this typed setter never stores an undeclared
			// action.
			base.ActionCode = value;
		}
	}
	#endregion //ActionCode

	#region StateDisallowed

	/// <summary>
	/// Returns or sets a value indicating the UltraDayView state flags that must not have been true when this key mapping's criteria are met.
	/// </summary>
	public new UltraDayViewState StateDisallowed
	{
		// The state masks are kept as Int64 in the base class; the getter casts back to the enum
		// so flag combinations such as AppointmentInEdit | Grouping come back intact.
		get
		{
			return (UltraDayViewState)base.StateDisallowed;
		}
		// Unlike ActionCode, no Enum.IsDefined check is made here, because state masks are
		// normally several flags ORed together and such combinations are not themselves declared
		// enum values.
		set 
		{
			// Widening to Int64 keeps every flag bit of the combination.
			base.StateDisallowed = (Int64)value;
		}
	}
	#endregion // StateDisallowed

	#region StateRequired

	/// <summary>
	/// Returns or sets a value indicating the UltraDayView state flags that must have been true when this key mapping's criteria are met.
	/// </summary>
	public new UltraDayViewState StateRequired
	{
		// Same Int64-to-enum cast as StateDisallowed; a value of 0 means no state is required.
		get
		{
			return (UltraDayViewState)base.StateRequired;
		}
		set 
		{
			// Stored unvalidated for the same reason as StateDisallowed: required masks such as
			// TimeSlotSelected | NextDayIsInMinMaxRange are flag combinations.
			base.StateRequired = (Int64)value;
		}
	}
	#endregion // StateRequired
}

	/// <summary>
	/// Specialized class used to hold UltraDayViewKeyActionMapping objects.
	/// </summary>
	public class UltraDayViewKeyActionMappings : KeyActionMappingsBase
{
	#region Constructor
	/// <summary>
	/// Specialized class used to hold UltraDayViewKeyActionMapping objects.
	/// </summary>
	public UltraDayViewKeyActionMappings( )
		: base( 75 )
	{
	}
	#endregion //Constructor

	#region Indexer

	/// <summary>
	/// The indexer for this collection.
	/// </summary>
	public UltraDayViewKeyActionMapping this[ int index ]
	{
		get
		{
			// Runs before the item is read, just as the setter and GetEnumerator do before they
			// touch the list.
			this.VerifyMappingsAreLoaded( );
			// GetItem returns the base type; the cast throws InvalidCastException if the slot
			// holds a mapping of any other KeyActionMappingBase type.
			return (UltraDayViewKeyActionMapping)this.GetItem( index );
		}
		set
		{
			// Called before the write, so the write goes to the same list the getter reads.
			this.VerifyMappingsAreLoaded( );
			// Writes straight into the underlying list at the index; the typed parameter means
			// only UltraDayViewKeyActionMapping objects can be stored through this setter.
			this.List[index] = value;
		}
	}
	#endregion //Indexer

	#region Methods

	#region GetEnumerator

	/// <summary>
	/// Returns a strongly-typed enumerator for the collection.
	/// </summary>
	public UltraDayViewKeyActionMappingEnumerator GetEnumerator( )
	{
		// Called before the enumerator is built, so enumeration starts from the same list the
		// indexer uses.
		this.VerifyMappingsAreLoaded( );
		// The typed enumerator wraps this collection and exposes each item as an
		// UltraDayViewKeyActionMapping.
		return new UltraDayViewKeyActionMappingEnumerator( this );
	}
	#endregion //GetEnumerator
	
	#region CopyTo

	/// <summary>
	/// Copy the items of the collection to an array, starting at a particular index.
	/// </summary>
	/// <param name="array">A one-dimensional <see cref="Array"/> that is the destination of the elements copied from the collection.</param>
	/// <param name="index">The zero-based index in array at which copying begins.</param>
	public void CopyTo( UltraDayViewKeyActionMapping[] array, int index )
	{
		// Delegates to the base copy; the array must have room for every item starting at index.
		base.CopyTo( array, index );
	}
	#endregion //CopyTo

	#region CreateActionStateMappingsCollection
	/// <summary>
	/// Called when the complete set of action state mappings are needed.
	/// </summary>
	protected override ActionStateMappingsCollection CreateActionStateMappingsCollection( )
	{
		// Each entry gives an action, then a mask of states that forbid it, then a mask of states
		// it requires, as EndCurrentEditSaveChanges shows: it forbids nothing (0) and requires
		// AppointmentInEdit. PageUp and PageDown pass 0 for both, so no state blocks them. The
		// mixed (Int64) casts and Convert.ToInt64 calls give the same numbers.
		// CreateAppointmentAndEnterEditMode has two entries, one requiring TimeSlotSelected and
		// one requiring VisibleDaySelected. Unlike the key table, these masks never mention
		// Grouping, ActiveOwnerLocked or AutoAppointmentCreate.
		ActionStateMapping[] mappings = new ActionStateMapping[]
		{
			// SameTimeSlotsNextDayForSelectedAppointments
			new ActionStateMapping( UltraDayViewAction.SameTimeSlotsNextDayForSelectedAppointments, 
				( Int64 ) UltraDayViewState.AppointmentInEdit | 
				( Int64 ) UltraDayViewState.VisibleDaySelected, 
				( Int64 ) UltraDayViewState.AppointmentsSelected | 
				( Int64 ) UltraDayViewState.NextDayIsInMinMaxRange ),
				// SameTimeSlotsPreviousDayForSelectedAppointments
			new ActionStateMapping( UltraDayViewAction.SameTimeSlotsPreviousDayForSelectedAppointments, 
				( Int64 ) UltraDayViewState.AppointmentInEdit | 
				( Int64 ) UltraDayViewState.VisibleDaySelected, 
				( Int64 ) UltraDayViewState.AppointmentsSelected | 
				( Int64 ) UltraDayViewState.PreviousDayIsInMinMaxRange ),

				// SameTimeSlotNextDay
			new ActionStateMapping( UltraDayViewAction.SameTimeSlotNextDay, 
				( Int64 ) UltraDayViewState.AppointmentInEdit | 
				( Int64 ) UltraDayViewState.VisibleDaySelected, 
				( Int64 ) UltraDayViewState.TimeSlotSelected ),

			// SameTimeSlotPreviousDay
			new ActionStateMapping( UltraDayViewAction.SameTimeSlotPreviousDay, 
				( Int64 ) UltraDayViewState.AppointmentInEdit | 
				( Int64 ) UltraDayViewState.VisibleDaySelected, 
				( Int64 ) UltraDayViewState.TimeSlotSelected ),

			new ActionStateMapping( UltraDayViewAction.PreviousTimeSlot, 
				Convert.ToInt64( UltraDayViewState.AppointmentInEdit ),
				Convert.ToInt64( UltraDayViewState.TimeSlotSelected ) ),
			new ActionStateMapping( UltraDayViewAction.NextTimeSlot, 
				Convert.ToInt64( UltraDayViewState.AppointmentInEdit ),  
				Convert.ToInt64( UltraDayViewState.TimeSlotSelected )),
			new ActionStateMapping( UltraDayViewAction.FirstWorkingHourTimeSlot, 
				Convert.ToInt64( UltraDayViewState.AppointmentInEdit ), 
				0 ),
			new ActionStateMapping( UltraDayViewAction.LastWorkingHourTimeSlot, 
				Convert.ToInt64( UltraDayViewState.AppointmentInEdit ),
				0 ),
			new ActionStateMapping( UltraDayViewAction.PageUp, 0, 0 ),
			new ActionStateMapping( UltraDayViewAction.PageDown, 0, 0 ),
			new ActionStateMapping( UltraDayViewAction.NextVisibleDay, 
				Convert.ToInt64( UltraDayViewState.AppointmentInEdit ),
				Convert.ToInt64( UltraDayViewState.VisibleDaySelected ) ),
			new ActionStateMapping( UltraDayViewAction.PreviousVisibleDay, 
				Convert.ToInt64( UltraDayViewState.AppointmentInEdit ),
				Convert.ToInt64( UltraDayViewState.VisibleDaySelected ) ),
			new ActionStateMapping( UltraDayViewAction.DeleteSelectedAppointments, 
				Convert.ToInt64( UltraDayViewState.AppointmentInEdit ), 
				Convert.ToInt64( UltraDayViewState.AppointmentsSelected ) ),
			new ActionStateMapping( UltraDayViewAction.EndCurrentEditSaveChanges, 
				0, 
				Convert.ToInt64( UltraDayViewState.AppointmentInEdit ) ),
			new ActionStateMapping( UltraDayViewAction.EndCurrentEditDiscardChanges, 
				0, 
				Convert.ToInt64( UltraDayViewState.AppointmentInEdit ) ),
			new ActionStateMapping( UltraDayViewAction.EnterEditMode, 
				( Int64 ) UltraDayViewState.AppointmentInEdit | 
				( Int64 ) UltraDayViewState.DraggingAppointments | 
				( Int64 )UltraDayViewState.ResizingAppointment,
				Convert.ToInt64( UltraDayViewState.AppointmentsSelected ) ),
			new ActionStateMapping( UltraDayViewAction.SameTimeSlotNextColumn, 
				( Int64 ) UltraDayViewState.AppointmentInEdit | 
				( Int64 ) UltraDayViewState.VisibleDaySelected, 
				( Int64 ) UltraDayViewState.TimeSlotSelected ),
				 
			new ActionStateMapping( UltraDayViewAction.SameTimeSlotPreviousColumn, 
				( Int64 ) UltraDayViewState.AppointmentInEdit | 
				( Int64 ) UltraDayViewState.VisibleDaySelected, 
				( Int64 ) UltraDayViewState.TimeSlotSelected ),

			new ActionStateMapping( UltraDayViewAction.NextColumn, 
				Convert.ToInt64( UltraDayViewState.AppointmentInEdit ),
				Convert.ToInt64( UltraDayViewState.VisibleDaySelected ) ),
			new ActionStateMapping( UltraDayViewAction.PreviousColumn, 
				Convert.ToInt64( UltraDayViewState.AppointmentInEdit ),
				Convert.ToInt64( UltraDayViewState.VisibleDaySelected ) ),

			new ActionStateMapping( UltraDayViewAction.CreateAppointmentAndEnterEditMode, 
				( Int64 ) UltraDayViewState.AppointmentInEdit | 
				( Int64 ) UltraDayViewState.DraggingAppointments | 
				( Int64 )UltraDayViewState.ResizingAppointment,
				Convert.ToInt64( UltraDayViewState.TimeSlotSelected ) ),

			new ActionStateMapping( UltraDayViewAction.CreateAppointmentAndEnterEditMode, 
				( Int64 ) UltraDayViewState.AppointmentInEdit | 
				( Int64 ) UltraDayViewState.DraggingAppointments | 
				( Int64 )UltraDayViewState.ResizingAppointment,
				Convert.ToInt64( UltraDayViewState.VisibleDaySelected ) )
		};

		// Wraps the table, in the order written above, in the collection type the base class asks
		// for.
		return new ActionStateMappingsCollection( mappings );
	}
	#endregion //CreateActionStateMappingsCollection

	#region LoadDefaultMappings

	/// <summary>
	/// Loads this collection with the default set of key/action mappings.
	/// </summary>
	public override void LoadDefaultMappings( )
	{
		// Arguments run key, action, disallowed states, required states, disallowed modifiers,
		// required modifiers. Example: Right with TimeSlotSelected, NextDayIsInMinMaxRange and
		// Grouping set, ActiveOwnerLocked and VisibleDaySelected clear, Ctrl down and Shift up
		// meets the SameTimeSlotNextDay entry that disallows Shift and requires Ctrl. The first
		// SameTimeSlotNextColumn entry, which disallows Ctrl and Shift, then fails. With Grouping
		// clear, the plain Right SameTimeSlotNextDay entry (Grouping disallowed, modifiers 0)
		// applies. The parentheses inside some required masks only group ORed flags and change no
		// value.
		UltraDayViewKeyActionMapping[] associationDefaults = 
			{
			// SameTimeSlotsNextDayForSelectedAppointments
			new UltraDayViewKeyActionMapping( Keys.Right, 
				UltraDayViewAction.SameTimeSlotsNextDayForSelectedAppointments, 
				UltraDayViewState.AppointmentInEdit | 
				UltraDayViewState.VisibleDaySelected |
				UltraDayViewState.Grouping |
				UltraDayViewState.ActiveOwnerLocked,
				UltraDayViewState.AppointmentsSelected | 
				UltraDayViewState.NextDayIsInMinMaxRange, 
				0, 0 ),
			// SameTimeSlotsPreviousDayForSelectedAppointments
			new UltraDayViewKeyActionMapping( Keys.Left, 
				UltraDayViewAction.SameTimeSlotsPreviousDayForSelectedAppointments, 
				UltraDayViewState.AppointmentInEdit | 
				UltraDayViewState.VisibleDaySelected |
				UltraDayViewState.Grouping |
				UltraDayViewState.ActiveOwnerLocked,
				UltraDayViewState.AppointmentsSelected | 
				UltraDayViewState.PreviousDayIsInMinMaxRange, 
				0, 0 ),

				// SameTimeSlotNextDay
			new UltraDayViewKeyActionMapping( Keys.Right, UltraDayViewAction.SameTimeSlotNextDay, 
				UltraDayViewState.AppointmentInEdit | 
				UltraDayViewState.VisibleDaySelected |
				UltraDayViewState.ActiveOwnerLocked,
				UltraDayViewState.TimeSlotSelected |
				( UltraDayViewState.NextDayIsInMinMaxRange |
				UltraDayViewState.Grouping ), 
				SpecialKeys.Shift, SpecialKeys.Ctrl),
			new UltraDayViewKeyActionMapping( Keys.Right, UltraDayViewAction.SameTimeSlotNextDay, 
				UltraDayViewState.AppointmentInEdit | 
				UltraDayViewState.VisibleDaySelected |
				UltraDayViewState.ActiveOwnerLocked,
				UltraDayViewState.TimeSlotSelected |
				( UltraDayViewState.NextDayIsInMinMaxRange |
				UltraDayViewState.Grouping ), 
				SpecialKeys.Ctrl, SpecialKeys.Shift),
			new UltraDayViewKeyActionMapping( Keys.Right, UltraDayViewAction.SameTimeSlotNextDay, 
				UltraDayViewState.AppointmentInEdit | 
				UltraDayViewState.VisibleDaySelected |
				UltraDayViewState.Grouping |
				UltraDayViewState.ActiveOwnerLocked,
				UltraDayViewState.TimeSlotSelected |
				UltraDayViewState.NextDayIsInMinMaxRange, 
				0, 0 ),

			// SameTimeSlotPreviousDay
			new UltraDayViewKeyActionMapping( Keys.Left, UltraDayViewAction.SameTimeSlotPreviousDay, 
				UltraDayViewState.AppointmentInEdit | 
				UltraDayViewState.VisibleDaySelected |
				UltraDayViewState.ActiveOwnerLocked,
				UltraDayViewState.TimeSlotSelected | 
				( UltraDayViewState.PreviousDayIsInMinMaxRange | 
				UltraDayViewState.Grouping ), 
				SpecialKeys.Shift, SpecialKeys.Ctrl),
			new UltraDayViewKeyActionMapping( Keys.Left, UltraDayViewAction.SameTimeSlotPreviousDay, 
				UltraDayViewState.AppointmentInEdit | 
				UltraDayViewState.VisibleDaySelected |
				UltraDayViewState.ActiveOwnerLocked,
				UltraDayViewState.TimeSlotSelected | 
				( UltraDayViewState.PreviousDayIsInMinMaxRange | 
				UltraDayViewState.Grouping ), 
				SpecialKeys.Ctrl, SpecialKeys.Shift),
			new UltraDayViewKeyActionMapping( Keys.Left, UltraDayViewAction.SameTimeSlotPreviousDay, 
				UltraDayViewState.AppointmentInEdit | 
				UltraDayViewState.VisibleDaySelected |
				UltraDayViewState.Grouping |
				UltraDayViewState.ActiveOwnerLocked,
				UltraDayViewState.TimeSlotSelected | 
				UltraDayViewState.PreviousDayIsInMinMaxRange, 
				0, 0 ),

			new UltraDayViewKeyActionMapping( Keys.Up, UltraDayViewAction.PreviousTimeSlot, 
				UltraDayViewState.AppointmentInEdit, 
				UltraDayViewState.TimeSlotSelected, 0, 0 ),
			new UltraDayViewKeyActionMapping( Keys.Down, UltraDayViewAction.NextTimeSlot, 
				UltraDayViewState.AppointmentInEdit, 
				UltraDayViewState.TimeSlotSelected, 0, 0 ),
			new UltraDayViewKeyActionMapping( Keys.Home, UltraDayViewAction.FirstWorkingHourTimeSlot, 
				UltraDayViewState.AppointmentInEdit, 
				0 , 0, 0),
			new UltraDayViewKeyActionMapping( Keys.End, UltraDayViewAction.LastWorkingHourTimeSlot, 
				UltraDayViewState.AppointmentInEdit, 
				0, 0, 0 ),
			new UltraDayViewKeyActionMapping( Keys.PageUp, UltraDayViewAction.PageUp, 
				0, 
				0, 0, 0 ),
			new UltraDayViewKeyActionMapping( Keys.PageDown, UltraDayViewAction.PageDown, 
				0, 
				0, 0, 0 ),
			new UltraDayViewKeyActionMapping( Keys.Right, UltraDayViewAction.NextVisibleDay, 
				UltraDayViewState.AppointmentInEdit |
				UltraDayViewState.ActiveOwnerLocked, 
				UltraDayViewState.VisibleDaySelected|
				UltraDayViewState.Grouping, 
				SpecialKeys.Shift, SpecialKeys.Ctrl),
			new UltraDayViewKeyActionMapping( Keys.Right, UltraDayViewAction.NextVisibleDay, 
				UltraDayViewState.AppointmentInEdit |
				UltraDayViewState.ActiveOwnerLocked, 
				UltraDayViewState.VisibleDaySelected|
				UltraDayViewState.Grouping, 
				SpecialKeys.Ctrl, SpecialKeys.Shift),
			new UltraDayViewKeyActionMapping( Keys.Right, UltraDayViewAction.NextVisibleDay, 
				UltraDayViewState.AppointmentInEdit |
				UltraDayViewState.Grouping|
				UltraDayViewState.ActiveOwnerLocked, 
				UltraDayViewState.VisibleDaySelected, 
				0, 0 ),
			new UltraDayViewKeyActionMapping( Keys.Left, UltraDayViewAction.PreviousVisibleDay,
				UltraDayViewState.AppointmentInEdit | 
				UltraDayViewState.ActiveOwnerLocked,  
				UltraDayViewState.VisibleDaySelected | 
				UltraDayViewState.Grouping,
				SpecialKeys.Shift, SpecialKeys.Ctrl ),
			new UltraDayViewKeyActionMapping( Keys.Left, UltraDayViewAction.PreviousVisibleDay,
				UltraDayViewState.AppointmentInEdit | 
				UltraDayViewState.ActiveOwnerLocked,  
				UltraDayViewState.VisibleDaySelected | 
				UltraDayViewState.Grouping, 
				SpecialKeys.Ctrl, SpecialKeys.Shift ),
			new UltraDayViewKeyActionMapping( Keys.Left, UltraDayViewAction.PreviousVisibleDay,
				UltraDayViewState.AppointmentInEdit |
				UltraDayViewState.Grouping |
				UltraDayViewState.ActiveOwnerLocked, 
				UltraDayViewState.VisibleDaySelected, 
				0, 0 ),
			new UltraDayViewKeyActionMapping( Keys.Delete, UltraDayViewAction.DeleteSelectedAppointments,
				UltraDayViewState.AppointmentInEdit, UltraDayViewState.AppointmentsSelected, 0, 0 ),
			new UltraDayViewKeyActionMapping( Keys.Enter, 
				UltraDayViewAction.EndCurrentEditSaveChanges, 0, 
				UltraDayViewState.AppointmentInEdit, 
				SpecialKeys.Ctrl | SpecialKeys.Shift | SpecialKeys.Alt, 0 ),

			new UltraDayViewKeyActionMapping( Keys.Escape, UltraDayViewAction.EndCurrentEditDiscardChanges, 
				0, UltraDayViewState.AppointmentInEdit, 
				SpecialKeys.Ctrl | SpecialKeys.Alt | SpecialKeys.Shift, 
				0 ),

			new UltraDayViewKeyActionMapping( Keys.F2, UltraDayViewAction.EnterEditMode, 
				UltraDayViewState.AppointmentInEdit | UltraDayViewState.DraggingAppointments | UltraDayViewState.ResizingAppointment,
				UltraDayViewState.AppointmentsSelected, 
				SpecialKeys.Ctrl | SpecialKeys.Alt | SpecialKeys.Shift, 
				0 ),

			new UltraDayViewKeyActionMapping( Keys.Right, 
				UltraDayViewAction.NextColumn, 
				UltraDayViewState.AppointmentInEdit |
				UltraDayViewState.ActiveOwnerLocked, 
				UltraDayViewState.VisibleDaySelected |
				UltraDayViewState.Grouping, 
				SpecialKeys.Ctrl | SpecialKeys.Shift, 
				0 ),

			new UltraDayViewKeyActionMapping( Keys.Right, 
				UltraDayViewAction.NextColumn, 
				UltraDayViewState.AppointmentInEdit,
				UltraDayViewState.VisibleDaySelected |
				UltraDayViewState.Grouping |
				UltraDayViewState.ActiveOwnerLocked, 
				0, 
				0 ),

			new UltraDayViewKeyActionMapping( Keys.Left, 
				UltraDayViewAction.PreviousColumn, 
				UltraDayViewState.AppointmentInEdit |
				UltraDayViewState.ActiveOwnerLocked, 
				UltraDayViewState.VisibleDaySelected |
				UltraDayViewState.Grouping, 
				SpecialKeys.Ctrl | SpecialKeys.Shift, 
				0 ),

			new UltraDayViewKeyActionMapping( Keys.Left, 
				UltraDayViewAction.PreviousColumn, 
				UltraDayViewState.AppointmentInEdit, 
				UltraDayViewState.VisibleDaySelected |
				UltraDayViewState.Grouping |
				UltraDayViewState.ActiveOwnerLocked, 
				0, 
				0 ),

			new UltraDayViewKeyActionMapping( Keys.Right, 
				UltraDayViewAction.SameTimeSlotNextColumn, 
				UltraDayViewState.AppointmentInEdit | 
				UltraDayViewState.ActiveOwnerLocked |
				UltraDayViewState.VisibleDaySelected, 
				UltraDayViewState.TimeSlotSelected |
				( UltraDayViewState.NextDayIsInMinMaxRange | 
				UltraDayViewState.Grouping ), 
				SpecialKeys.Ctrl | SpecialKeys.Shift, 
				0 ),

			new UltraDayViewKeyActionMapping( Keys.Right, 
				UltraDayViewAction.SameTimeSlotNextColumn, 
				UltraDayViewState.AppointmentInEdit | 
				UltraDayViewState.VisibleDaySelected,
				UltraDayViewState.TimeSlotSelected |
				( UltraDayViewState.NextDayIsInMinMaxRange | 
				UltraDayViewState.Grouping |
				UltraDayViewState.ActiveOwnerLocked ), 
				0, 
				0 ),

			new UltraDayViewKeyActionMapping( Keys.Left, 
				UltraDayViewAction.SameTimeSlotPreviousColumn, 
				UltraDayViewState.AppointmentInEdit | 
				UltraDayViewState.ActiveOwnerLocked |
				UltraDayViewState.VisibleDaySelected, 
				UltraDayViewState.TimeSlotSelected |
				( UltraDayViewState.PreviousDayIsInMinMaxRange | 
				UltraDayViewState.Grouping ), 
				SpecialKeys.Ctrl | SpecialKeys.Shift, 
				0 ),

			new UltraDayViewKeyActionMapping( Keys.Left, 
				UltraDayViewAction.SameTimeSlotPreviousColumn, 
				UltraDayViewState.AppointmentInEdit |
				UltraDayViewState.VisibleDaySelected, 
				UltraDayViewState.TimeSlotSelected |
				( UltraDayViewState.PreviousDayIsInMinMaxRange | 
				UltraDayViewState.Grouping |
				UltraDayViewState.ActiveOwnerLocked ), 
				0, 
				0 ),

			new UltraDayViewKeyActionMapping( Keys.Enter, 
				UltraDayViewAction.CreateAppointmentAndEnterEditMode,
				UltraDayViewState.AppointmentInEdit | 
				UltraDayViewState.DraggingAppointments | 
				UltraDayViewState.ResizingAppointment, 
				UltraDayViewState.TimeSlotSelected|
				UltraDayViewState.AutoAppointmentCreate, 
				SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift,
				0 ),

			new UltraDayViewKeyActionMapping( Keys.Enter, 
				UltraDayViewAction.CreateAppointmentAndEnterEditMode,
				UltraDayViewState.AppointmentInEdit | 
				UltraDayViewState.DraggingAppointments | 
				UltraDayViewState.ResizingAppointment, 
				UltraDayViewState.VisibleDaySelected|
				UltraDayViewState.AutoAppointmentCreate, 
				SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift,
				0 )
			};

		// Adds each default in array order; nothing here removes entries already in the collection
		// before adding. Several keys, Right and Left above all, carry many entries that differ
		// only in state flags or modifiers. The two Enter entries split on AppointmentInEdit:
		// EndCurrentEditSaveChanges requires it and CreateAppointmentAndEnterEditMode forbids it,
		// so both cannot hold at once. Escape, Enter and F2 disallow Ctrl, Alt and Shift, so each
		// fires only when unmodified.
		foreach ( KeyActionMappingBase m in associationDefaults )
			this.Add( m );
	}
	#endregion //LoadDefaultMappings

	#endregion //Methods

	#region UltraDayViewKeyActionMappingEnumerator

	/// <summary>
	/// Strongly-typed enumerator for the UltraDayViewKeyActionMapping objects of the collection.
	/// </summary>
	public class UltraDayViewKeyActionMappingEnumerator : DisposableObjectEnumeratorBase
	{
		/// <summary>
		/// Creates an enumerator for the specified collection.
		/// </summary>
		/// <param name="mappings">The collection to enumerate.</param>
		public UltraDayViewKeyActionMappingEnumerator( UltraDayViewKeyActionMappings mappings )
			: base( mappings )
		{
		}

		/// <summary>
		/// Returns the current UltraDayViewKeyActionMapping.
		/// </summary>
		public new UltraDayViewKeyActionMapping Current
		{
			// The new Current hides the base untyped one, so a foreach over this enumerator yields
			// UltraDayViewKeyActionMapping items without a cast at the call site.
			get
			{
				// Reads the base value through the explicit IEnumerator interface and casts it; an
				// item of another mapping type would throw InvalidCastException here.
				return (UltraDayViewKeyActionMapping)((IEnumerator)this).Current;
			}
		}
	}
	#endregion //UltraDayViewKeyActionMappingEnumerator
}
}
