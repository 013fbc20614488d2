using valdelin.ct;
using valdelin.scs;
//======================================================================
	//  C#    SSSSSSSSSS    CCCCCCCCCC      SSSSSSSSSS   KK        KK
	// C# C#  S            CC            SS            KK      KK
	//C#   C# S           CC            S              KK    KK
	//       SSSSSSSSSS   CC            S                KK KK
	//             S      CC            S                KK    KK
	//            S       CC             S              KK      KK
	//    S      S          CC            S      S     KK        KK
	//     SSSSSS            CCCCCCCCCC     SSSSSS     KK          KK
//======================================================================
// This file is generated to contain all user-editable customization
//======================================================================

namespace valdelin.tscs
{
    /// <summary>
    /// Concrete chassis type registered in the class info. Customizations go here, because the
    /// skeleton file is regenerated and any edits to it are lost.
    /// </summary>
    public class Chassis : ChassisSkeleton
    {
        /// <summary>
        /// Calls only the base constructor, so every property starts at its schema default and the
        /// card list starts empty.
        /// </summary>
        public Chassis() : base()
        {
        }
    }
}
