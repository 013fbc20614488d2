namespace valdelin.tscs {

    public class TenGigabitWANPlugin : valdelin.tscs.TenGigabitWANPluginSkeleton {
        
            /// <summary>
            /// Returns a layer 1 type specific for this class.
            /// </summary>
        public override string GetLayer1Type() {
            // Reports the layer 1 type name as the chassis config maps TenGigabitWANType.
            return valdelin.tscs.ChassisConfig.GetLayer1TypeName(
                IChassisConfigPackage.Layer1Type.TenGigabitWANType);
        }
    }
}
