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

namespace valdelin.tscs {
   /// <summary>
   /// Element type of Chassis.cardList, the cards shown when a chassis cannot be reached. Custom
   /// code goes here; the skeleton is regenerated.
   /// </summary>
   public class ChassisCard : ChassisCardSkeleton {
      /// <summary>
      /// Adds nothing, so all state comes from the skeleton defaults.
      /// </summary>
      public ChassisCard() : base() {
      }
   }
}
