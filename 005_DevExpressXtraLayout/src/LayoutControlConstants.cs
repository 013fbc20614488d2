/*
 * Holds assembly-qualified names of design-time designer types as string constants. Code using
 * these plain strings compiles without referencing the design assembly, and the type is resolved
 * only when the name is looked up.
 */
namespace DevExpress.XtraLayout 
{
    public class LayoutControlConstants {
        public const string LayoutControlDesignerName       = "DevExpress.XtraLayout.DesignTime.LayoutControlDesigner, DevExpress.XtraLayout.v6.1.Design";
        public const string LayoutControlItemDesignerName   = "DevExpress.XtraLayout.DesignTime.LayoutControlItemDesigner, DevExpress.XtraLayout.v6.1.Design";
        public const string LayoutControlGroupDesignerName  = "DevExpress.XtraLayout.DesignTime.LayouytControlGroupDesigner, DevExpress.XtraLayout.v6.1.Design";
        public const string TabbedGroupDesignerName         = "DevExpress.XtraLayout.DesignTime.TabbedGroupDesigner, DevExpress.XtraLayout.v6.1.Design";
    }
}
