using UnityEngine;
using Xunit;

public class ButtonTests : Play
{
	[Fact]
	public void Help_opens_paused_and_done_closes_it ()
	{
		GameObject mapCamera = new GameObject ("mapCamera");
		mapCamera.tag = "mapcamera";
		ButtonClickListener buttons = Make<ButtonClickListener> (b => b.HelpMsgBox.SetActive (false));
		Send (buttons, "ClickHelp");
		Assert.True (buttons.HelpMsgBox.activeSelf);
		Assert.NotNull (buttons.HelpMsgBox.GetComponent<TweenScale> ());
		Assert.Equal (0f, Time.timeScale);
		Assert.False (mapCamera.activeSelf);

		Send (buttons, "ClickDone");
		Assert.False (buttons.HelpMsgBox.activeSelf);
		Assert.True (mapCamera.activeSelf);
		Assert.Equal (1f, Time.timeScale);
	}
}
