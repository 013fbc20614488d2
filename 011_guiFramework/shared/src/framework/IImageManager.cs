using System.Drawing;

namespace guiFramework.shared.framework
{
    /// <summary>
    /// Keeps the images commands, nodes and buttons refer to by id.
    /// </summary>
    public interface IImageManager
    {
        void AddImage(string i_fileName, string i_key);
        void AddImage(Image i_image, string i_key);
        void SetTransperentColor(string i_key, int i_x, int i_y);
    }
}
