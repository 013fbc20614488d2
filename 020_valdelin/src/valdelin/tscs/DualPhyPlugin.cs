using System;
using valdelin.scs;
using valdelin.ct;

namespace valdelin.tscs {

    //! <summary>DualPhy Ethernet card</summary>
    public class DualPhyPlugin : DualPhyPluginSkeleton {

        //! Obtain the layer 1 type name of this card
        public override System.String GetLayer1Type() {

            // The layer 1 type is fixed for this card and does not depend on the medium setting.
            return ChassisConfig.GetLayer1TypeName(valdelin.IChassisConfigPackage.Layer1Type.EthernetDualPhyType);
        }


        //! Constructor
        public DualPhyPlugin() {
        }

    }
}
