/*
 * Boots the effect plugin and clicks connect while no effect program is running; the form must
 * show only the error label, keep the button's 接続 text and leave ClsPlugin.mControl null.
 */
using System.Linq;
using System.Windows.Forms;
using PrjElvinixEffectPlugin;
using PrjElvinixPlugin;
using Xunit;

namespace Elvinix.Tests
{
	public class EffectPluginTests
	{
		[Fact]
		public void ConnectWithoutEffectProgramShowsErrorAndStaysDisconnected()
		{
			IElvinixPlugin clPlugin = new ClsPlugin();
			clPlugin.Boot();
			// Boot is expected to open exactly one plugin FormMain.
			Form clForm = Application.OpenForms.OfType<PrjElvinixEffectPlugin.FormMain>().Single();
			try
			{
				Ui.Get<Button>(clForm, "button_Connect").PerformClick();
				Ui.Pump(100);
				Assert.True(Ui.Get<Label>(clForm, "label_ConnectError").Visible);
				Assert.False(Ui.Get<Label>(clForm, "label_ConnectSuccess").Visible);
				Assert.Equal("接続", Ui.Get<Button>(clForm, "button_Connect").Text);
				Assert.Null(ClsPlugin.mControl);
			}
			finally
			{
				clForm.Close();
			}
		}
	}
}
