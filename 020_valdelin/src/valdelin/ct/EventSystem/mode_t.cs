namespace valdelin.ct.EventSystem
{
/// <summary>
/// Conditions an IoHandler waits for; its mask and readyMask are sums of these.
/// </summary>
public enum mode_t
{
    ONINPUT = 2,
    ONOUTPUT = 4,
    ONERROR = 8
}

}   // namespace valdelin.ct.EventSystem
