/*
 * Wraps a DevExpress bar so that worker threads can read and change its caption, docking,
 * whole-row use and visibility, and can add commands to it. Every public member checks whether the
 * owning form needs invoking; if it does, the member re-runs itself on the UI thread through a
 * private delegate and helper pair, and the actual work happens there. Added commands are kept in
 * an ordered map keyed by Id, which blocks duplicates and is cleared together with the links by
 * RemoveAll. Requested visibility is cached in m_visible so that deactivate can hide floating bars
 * and activate or update can restore them later.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;
using DevExpress.XtraEditors;
using System.Reflection;
using guiFramework.shared.framework;

namespace guiFramework
{
	public class FWBar : Bar, ICommandBar
	{
		/// <summary>
		/// Last visibility requested through Visible or saved by deactivate. It answers Visible
		/// while the form is not active, and activate and update apply it to the bar.
		/// </summary>
		volatile bool m_visible = true;
		internal const string XML_TAG_STATUSBAR = "StatusBar";
		internal const string XML_TAG_MENUBAR = "MenuBar";
		internal const string XML_TAG_TOOLBAR = "Toolbar";
		internal OrderedMap m_CommandsMap = new OrderedMap();

		/// <summary>
		/// Each get/set delegate pair below wraps a private helper that re-reads or re-assigns the
		/// public property. Invoke runs the helper on the UI thread, where InvokeRequired is false
		/// and the property does the real work.
		/// </summary>
		private delegate string Delegate_getCaption();
		private delegate void Delegate_setCaption( string i_Caption );

		private string getCaption()
		{
			return Caption;
		}
		private void setCaption( string i_Caption )
		{
			Caption = i_Caption;
		}

		private delegate eDockStyle Delegate_getDock();
		private delegate void Delegate_setDock( eDockStyle i_dock );

		private eDockStyle getDock()
		{
			return Dock;
		}
		private void setDock( eDockStyle i_dock )
		{
			Dock = i_dock;
		}

		private delegate eCanDockStyle Delegate_getCanDock();
		private delegate void Delegate_setCanDock( eCanDockStyle i_canDock );

		private eCanDockStyle getCanDock()
		{
			return CanDock;
		}
		private void setCanDock( eCanDockStyle i_canDock )
		{
			CanDock = i_canDock;
		}

		private delegate bool Delegate_getWholeRow();
		private delegate void Delegate_setWholeRow( bool i_wholeRow );

		private bool getWholeRow()
		{
			return WholeRow;
		}
		private void setWholeRow( bool i_wholeRow )
		{
			WholeRow = i_wholeRow;
		}

		private delegate bool Delegate_getVisible();
		private delegate void Delegate_setVisible( bool i_visible );

		private bool getVisible()
		{
			return Visible;
		}
		private void setVisible( bool i_visible )
		{
			Visible = i_visible;
		}

		/// <summary>
		/// The category becomes the bar's name, and the row and column give its docking slot. The
		/// options switch off multi-line, whole-row, quick customization and rotation, and the text
		/// starts empty.
		/// </summary>
		public FWBar( BarManager i_barManager, String i_Category ,int i_Row, int i_Col, bool i_DrawDragBorder ) : base( i_barManager )
		{
			BarName = i_Category;
			DockCol = i_Col;
			DockRow = i_Row;
			OptionsBar.DrawDragBorder = i_DrawDragBorder;
			OptionsBar.MultiLine = false;
			OptionsBar.UseWholeRow = false;
			OptionsBar.AllowQuickCustomization = false;
			OptionsBar.RotateWhenVertical = false;
			Text = "";
		}


		public string Caption
		{
			get
			{
				if( Manager.Form.InvokeRequired )
					return (string) Manager.Form.Invoke( new Delegate_getCaption( getCaption ), new object[]{} );
				else
					return Text;
			}
			set
			{
				if( Manager.Form.InvokeRequired )
					Manager.Form.Invoke( new Delegate_setCaption( setCaption ), new object[]{ value } );
				else
					Text = value;
			}
		}

		public eDockStyle Dock
		{
			get
			{
				if( Manager.Form.InvokeRequired )
					return (eDockStyle) Manager.Form.Invoke( new Delegate_getDock( getDock ), new object[]{} );
				else
				{
					eDockStyle rc = eDockStyle.NONE;

					// Maps the DevExpress dock style one to one onto the framework enum. Any other
					// DevExpress value matches no case and is reported as NONE.
					switch( DockStyle )
					{
						case BarDockStyle.Bottom: rc = eDockStyle.BOTTOM; break;
						case BarDockStyle.Left: rc = eDockStyle.LEFT; break;
						case BarDockStyle.Right: rc = eDockStyle.RIGHT; break;
						case BarDockStyle.Top: rc = eDockStyle.TOP; break;
						case BarDockStyle.None: rc = eDockStyle.NONE; break;
					}

					return rc;
				}
			}
			set
			{
				if( Manager.Form.InvokeRequired )
					Manager.Form.Invoke( new Delegate_setDock( setDock ), new object[]{ value } );
				else
				{
					switch( value )
					{
						case eDockStyle.BOTTOM: DockStyle = BarDockStyle.Bottom; break;
						case eDockStyle.LEFT: DockStyle = BarDockStyle.Left; break;
						case eDockStyle.RIGHT: DockStyle = BarDockStyle.Right; break;
						case eDockStyle.TOP: DockStyle = BarDockStyle.Top; break;
						case eDockStyle.NONE: DockStyle = BarDockStyle.None; break;
					}
				}
			}
		}

		public eCanDockStyle CanDock
		{
			get
			{
				if( Manager.Form.InvokeRequired )
					return (eCanDockStyle) Manager.Form.Invoke( new Delegate_getCanDock( getCanDock ), new object[]{} );
				else
				{
					// Starts with no flags and ORs in one framework flag for each DevExpress flag
					// found, going through int. For example, Top|Floating yields TOP|FLOATING.
					eCanDockStyle rc = 0;

					if( ( CanDockStyle & BarCanDockStyle.Bottom ) !=0 )
						rc = (eCanDockStyle)( (int)rc | (int)eCanDockStyle.BOTTOM );

					if( ( CanDockStyle & BarCanDockStyle.Left ) != 0 )
						rc = (eCanDockStyle)( (int)rc | (int)eCanDockStyle.LEFT );

					if( ( CanDockStyle & BarCanDockStyle.Right ) != 0 )
						rc = (eCanDockStyle)( (int)rc | (int)eCanDockStyle.RIGHT );

					if( ( CanDockStyle & BarCanDockStyle.Top ) != 0 )
						rc = (eCanDockStyle)( (int)rc | (int)eCanDockStyle.TOP );

					if( ( CanDockStyle & BarCanDockStyle.Floating ) != 0 )
						rc = (eCanDockStyle)( (int)rc | (int)eCanDockStyle.FLOATING );

					return rc;
				}
			}
			set
			{
				if( Manager.Form.InvokeRequired )
					Manager.Form.Invoke( new Delegate_setCanDock( setCanDock ), new object[]{ value } );
				else
				{
					// Resetting to None first drops any flag that is absent from value. Each
					// framework flag then adds its DevExpress counterpart.
					CanDockStyle = BarCanDockStyle.None;
					if( ( value & eCanDockStyle.BOTTOM ) !=0 )
						CanDockStyle |= BarCanDockStyle.Bottom;
					if( ( value & eCanDockStyle.LEFT ) !=0 )
						CanDockStyle |= BarCanDockStyle.Left;
					if( ( value & eCanDockStyle.RIGHT ) !=0 )
						CanDockStyle |= BarCanDockStyle.Right;
					if( ( value & eCanDockStyle.TOP ) !=0 )
						CanDockStyle |= BarCanDockStyle.Top;
					if( ( value & eCanDockStyle.FLOATING ) !=0 )
						CanDockStyle |= BarCanDockStyle.Floating;
				}
			}
		}

		public bool WholeRow
		{
			get
			{
				if( Manager.Form.InvokeRequired )
					return (bool) Manager.Form.Invoke( new Delegate_getWholeRow( getWholeRow ), new object[]{} );
				else
					return OptionsBar.UseWholeRow;
			}
			set
			{
				if( Manager.Form.InvokeRequired )
					Manager.Form.Invoke( new Delegate_setWholeRow( setWholeRow ), new object[]{ value } );
				else
					OptionsBar.UseWholeRow = value;
			}
		}

		private delegate void Delegate_Add( ICommandBase i_commandBase, bool i_BeginGroup );
		public void Add( ICommandBase i_commandBase ) { Add( i_commandBase, false ); }
		public void Add( ICommandBase i_commandBase, bool i_BeginGroup )
		{
			if( Manager.Form.InvokeRequired )
				Manager.Form.Invoke( new Delegate_Add( Add ), new object[]{ i_commandBase, i_BeginGroup } );
			else
			{
				// Adding an Id already in the map does nothing, so the same command never appears
				// twice on one bar.
				if( m_CommandsMap[i_commandBase.Id]!=null )
					return;

				// The command must be an FWCommandBase. Its item for this bar's manager is fetched
				// or created, and the new link is stored in m_link. BeginGroup draws a separator
				// before the link.
				BarItem barItem = (i_commandBase as FWCommandBase).getBarItem( Manager );
				(i_commandBase as FWCommandBase).m_link = AddItem( barItem );
				(i_commandBase as FWCommandBase).m_link.BeginGroup = i_BeginGroup;

				m_CommandsMap[i_commandBase.Id] = i_commandBase;
			}
		}

		public override bool Visible
		{
			get
			{
				if( Manager.Form.InvokeRequired )
					return (bool)Manager.Form.Invoke( new Delegate_getVisible( getVisible ), new object[]{} );
				else
				{
					// While the form is active, the bar's real state is reported. Otherwise the
					// cached request is returned, because deactivate may have hidden the bar only
					// for the time being.
					if( Manager.Form==Form.ActiveForm )
						return base.Visible;
					else
						return m_visible;
				}
			}
			set
			{
				if( Manager.Form.InvokeRequired )
					Manager.Form.Invoke( new Delegate_setVisible( setVisible ), new object[]{ value } );
				else
				{
					// The request is always cached but is applied to the bar only while its form
					// is active. Otherwise activate or update applies it later.
					m_visible = value;
					if( Manager.Form==Form.ActiveForm )
						base.Visible = value;
				}
			}
		}


		private delegate void Delegate_ForceRepaint();

		public void ForceRepaint()
		{
			if( Manager.Form.InvokeRequired )
				Manager.Form.Invoke( new Delegate_ForceRepaint( ForceRepaint ), new object[]{} );
			else
			{
				// BarControl is looked up by reflection as a non-public instance property. Update
				// then paints any invalidated area of that control at once. If no control comes
				// back, nothing is repainted.
				PropertyInfo pi = GetType().GetProperty( "BarControl", BindingFlags.NonPublic | BindingFlags.Instance );
				Control c = pi.GetValue( this, null ) as Control;
				if( c!=null )
					c.Update();
			}
		}

		internal void RemoveAll()
		{
			// Links are cleared first and then the map, so Add accepts the same Ids again
			// afterwards.
			ClearLinks();
			m_CommandsMap.Clear();
		}

		internal void deactivate()
		{
			// Only floating bars (DockStyle None) are hidden. Their current visibility is saved
			// first so that activate can restore it.
			if( DockStyle == BarDockStyle.None )
			{
				m_visible = base.Visible;
				base.Visible = false;
			}
		}

		internal void activate()
		{
			// A floating bar gets its saved visibility back. Then any bar whose saved state is
			// hidden is forced hidden, docked bars included.
			if( DockStyle == BarDockStyle.None ) 
				base.Visible = m_visible;
			if( !m_visible )
				base.Visible = false;
		}
		internal void update()
		{
			// Applies the cached visibility directly, without the active-form check that the
			// Visible setter makes.
			base.Visible = m_visible;
		}
	}
}
