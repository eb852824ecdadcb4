/*
 * Places each wrapper control and a ZMContextMenu on a form, then shows it and checks that each
 * control is visible, has a handle and can be drawn.
 */
using System;
using System.Windows.Forms;
using CyreZo;
using Xunit;

namespace CyreZo.Tests
{
	public class WrapperTests
	{
		[Fact]
		public void WrappersCanBePlacedOnAFormAndShown()
		{
			Type[] types = { typeof(ZMCheckBox), typeof(ZMGroupBox), typeof(ZMLabel), typeof(ZMLinkLabel), typeof(ZMListView),
				typeof(ZMPanel), typeof(ZMPictureBox), typeof(ZMRadioButton), typeof(ZMSplitter), typeof(ZMTextBox),
				typeof(ZMTreeView), typeof(ZMDataGrid), typeof(ZMAdvanceDataGrid) };
			Form form = new Form();
			foreach (Type type in types)
				form.Controls.Add((Control)Activator.CreateInstance(type));
			form.ContextMenu = new ZMContextMenu();
			form.Show();
			Application.DoEvents();
			foreach (Control control in form.Controls)
			{
				// The control's type name is the assertion message, so a failing control can be
				// identified.
				Assert.True(control.Visible && control.IsHandleCreated, control.GetType().Name);
				// Drawing each control must not throw.
				Ui.Draw(control);
			}
			form.Close();
		}
	}
}
