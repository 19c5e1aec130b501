/*
 * Checks that UIFade.ShowUI brings a child UILabel to full alpha after six engine frames, then
 * back to zero after twenty more.
 */
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class UIFadeTests
{
	[Fact]
	public void ShowUIFadesWidgetsInThenOutOverFrames()
	{
		Engine.Reset();
		GameObject panel = new GameObject("Panel");
		UIFade fade = panel.AddComponent<UIFade>();
		// The frame counts asserted below depend on these three intervals.
		fade.m_FadeInInterval = 0.1f;
		fade.m_KeepVisableInterval = 0.2f;
		fade.m_FadeOutInterval = 0.1f;
		GameObject child = new GameObject("Label");
		child.transform.parent = panel.transform;
		UILabel label = child.AddComponent<UILabel>();

		fade.ShowUI();
		Engine.RunFrames(6);
		Assert.Equal(1f, label.alpha, 2);

		Engine.RunFrames(20);
		Assert.Equal(0f, label.alpha, 2);
	}
}
