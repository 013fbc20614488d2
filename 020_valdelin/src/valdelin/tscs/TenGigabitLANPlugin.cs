/*
 * Concrete card plugin that adds only a report of the ten-gigabit LAN layer-1 type name from
 * chassis configuration.
 */
using valdelin;
using valdelin.scs;
using valdelin.ct;

namespace valdelin.tscs
{
public class TenGigabitLANPlugin : TenGigabitLANPluginSkeleton
{
    public override string GetLayer1Type()
    {
        return ChassisConfig.GetLayer1TypeName(IChassisConfigPackage.Layer1Type.TenGigabitLANType);
    }
}
}
