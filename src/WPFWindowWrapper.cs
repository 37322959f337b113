/*
 * Exposes a WPF window's handle as an IWin32Window so Windows Forms dialogs can take that window
 * as their owner.
 */
using System;
using System.Windows;

namespace Kingdee.K3.Setup.UI
{
	public class WPFWindowWrapper : System.Windows.Forms.IWin32Window
	{
		private System.Windows.Interop.WindowInteropHelper interopHelper;

		public WPFWindowWrapper(System.Windows.Window owner)
		{
			this.interopHelper = new System.Windows.Interop.WindowInteropHelper(owner);
		}

		public IntPtr Handle
		{
			get
			{
				return interopHelper.Handle;
			}
		}
	}
}
