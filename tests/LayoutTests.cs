/*
 * Builds a bare Player with movement and status bar at 1600x1200 and checks the static health
 * rect, whose width follows health: 356 × 40/100 = 142.4.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LayoutTests
{
	[Fact]
	public void StatusBarScalesTheHealthRectFromThe800x600LayoutAndShrinksItWithHealth()
	{
		// Screen is shared static state, so finally restores 800x600.
		Screen.width = 1600;
		Screen.height = 1200;
		try
		{
			GameObject player = new GameObject("Player");
			PlayerContollerMovements movements = player.AddComponent<PlayerContollerMovements>();
			StatusBarControl bar = player.AddComponent<StatusBarControl>();
			Rect rect = StatusBarControl.helthRect;
			Assert.Equal((102f, 50f, 356f, 28f), (rect.x, rect.y, rect.width, rect.height));
			movements.health = 40;
			bar.adjustHealthStatus();
			Assert.Equal(142.4f, StatusBarControl.helthRect.width, 3);
		}
		finally { Screen.width = 800; Screen.height = 600; }
	}
}
