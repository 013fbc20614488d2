using System.Collections;
using System.Net.Sockets;

namespace valdelin.ct.EventSystem
{
/// <summary>
/// The sockets a Notifier selects on, one list per condition of mode_t. Callers hold the
/// notifier's lock.
/// </summary>
public class SelectSet
{
    internal ArrayList readList = new ArrayList();
    internal ArrayList writeList = new ArrayList();
    internal ArrayList errorList = new ArrayList();

    public void AddItem(int i_mask, Socket i_socket)
    {
        if ((i_mask & (int)mode_t.ONINPUT) != 0) readList.Add(i_socket);
        if ((i_mask & (int)mode_t.ONOUTPUT) != 0) writeList.Add(i_socket);
        if ((i_mask & (int)mode_t.ONERROR) != 0) errorList.Add(i_socket);
    }

    public void RemoveItem(int i_mask, Socket i_socket)
    {
        if ((i_mask & (int)mode_t.ONINPUT) != 0) readList.Remove(i_socket);
        if ((i_mask & (int)mode_t.ONOUTPUT) != 0) writeList.Remove(i_socket);
        if ((i_mask & (int)mode_t.ONERROR) != 0) errorList.Remove(i_socket);
    }

    /// <summary>
    /// Replaces whatever the socket was waiting for by i_mask.
    /// </summary>
    public void ResetItem(int i_mask, Socket i_socket)
    {
        RemoveItem((int)(mode_t.ONINPUT | mode_t.ONOUTPUT | mode_t.ONERROR), i_socket);
        AddItem(i_mask, i_socket);
    }
}

}   // namespace valdelin.ct.EventSystem
