/*
 * Drop-down edit command holding texts, each optionally paired with a value, with an editable
 * flag.
 */
namespace guiFramework.shared.framework
{
    public interface ICommandCombo : ICommandEditBase
    {
        bool Editable { get; set; }
        object EditValue { get; set; }
        void Add(string i_text);
        void Add(string i_text, object i_value);
        void RemoveAll();
    }
}
