using System;
using System.Windows.Forms;

namespace Renbevia.CLIDSI
{
    /// <summary>
    /// Adapts a raw native window handle to IWin32Window so Windows Forms dialogs can take it as
    /// their owner and appear in front of it.
    /// </summary>
    class CLIDSIWindowWrapper : IWin32Window
    {
        private IntPtr m_hwnd;

        /// <summary>
        /// Creates a new CLIDSIWindowWrapper.
        /// </summary>
        /// <param name="in_handle">The in_handle.</param>
        public CLIDSIWindowWrapper(IntPtr in_handle)
        {
            // The handle is stored as given; a zero handle is not rejected here.
            this.m_hwnd = in_handle;
        }

        #region IWin32Window Members
        /// <summary>
        /// Gets the handle.
        /// </summary>
        public virtual IntPtr Handle
        {
            get
            {
                return m_hwnd;
            }
        }
        #endregion
    }

}
