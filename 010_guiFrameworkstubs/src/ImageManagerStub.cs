/*
 * Stands in for the image manager: both AddImage overloads and SetTransperentColor run the
 * inherited throw check first. With the flag off they store nothing, so no image is kept under any
 * key given here.
 */
namespace guiFramework.stubs
{
    using System.Drawing;
    using guiFramework.shared.framework;

    /// <summary>
    /// Summary description for ImageManagerStub.
    /// </summary>
    public class ImageManagerStub : StubBase, IImageManager
    {
        public ImageManagerStub()
        {
        }

        public ImageManagerStub(bool throwNotImplemented)
            : base(throwNotImplemented)
        {
        }

        #region IImageManager Members

        /// <summary>
        /// The file name is never opened, so a missing file raises no error on a non-throwing stub.
        /// </summary>
        public virtual void AddImage(string i_FileName, string i_Key)
        {
            this.ThrowNotImplemented();
        }

        public virtual void AddImage(Image i_Image, string i_Key)
        {
            this.ThrowNotImplemented();
        }

        public virtual void SetTransperentColor(string i_Key, int i_X, int i_Y)
        {
            this.ThrowNotImplemented();
        }

        #endregion
    }
}
