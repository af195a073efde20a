/*
 * Checks how drags draw, cut back and connect lines on a level's cells, and how tunnels take them.
 * Each test starts fresh through Play, opens a pack's level, then feeds Game.Drag indices into
 * start_levels.prefabsS. The tests treat each Drag call as one touch from press to release, since
 * a later call carries a line on only when it starts on a cell of that line. Results are read from
 * cell tags, where Grid marks a cell no line holds, and from the controllers' RadGrid lists, the
 * CountColor counters and tunnel arm colours.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BoardTests : Play
{
	static string Arms (int cell)
	{
		// Finds the tunnel clone whose x and y equal the cell's exactly and gives the red byte of
		// each arm, joined by spaces. All white arms read "255 255 255 255", while "71 236 71 236"
		// shows two lines' colours on alternate arms. First throws when no tunnel sits on the
		// cell.
		GameObject tunnel = start_levels.MassObjects.First (o => o.name == "tunnel(Clone)" && o.transform.position.x == start_levels.prefabsS [cell].transform.position.x && o.transform.position.y == start_levels.prefabsS [cell].transform.position.y);
		return string.Join (" ", tunnel.GetComponent<TunelScripts> ().lineTunel.Select (arm => ((Color32)arm.color).r));
	}

	[Fact]
	public void ALevelIsBuiltFromItsString ()
	{
		Start ();
		Level ("tunel", 25);
		// The expected text pins level 25's symbol in every cell, row by row, so any change in how
		// that level is read or placed fails here.
		Assert.Equal (
			"    .   .\n" +
			"  .   .   .\n" +
			".   P   .   .\n" +
			"  .   .   T\n" +
			".   .   .   .\n" +
			"  .   .   .\n" +
			".   .   B   #\n" +
			"  .   O   .\n" +
			"O   T   P   .\n" +
			"  .   *   .\n" +
			".   B   R   .\n" +
			"  .   G   .\n" +
			".   .   .   .\n" +
			"  .   R   .\n" +
			".   .   G   .\n" +
			"  .   .   .\n" +
			".   .   .   .\n" +
			"  .   @   .\n" +
			"    .   .\n\n", Game.Board ());
		Assert.Equal ("blue_End", start_levels.MassObjects.Last (o => o.name == "end(Clone)").tag);
		Assert.Equal (6, start_levels.Finish);
	}

	[Fact]
	public void DraggingFromAStartThroughNeighboursConnectsAtTheEnd ()
	{
		Start ();
		Level ("classic", 1);
		Game.Drag (33, 34, 35, 36, 37, 38);
		Assert.Contains ("sound Puck at 0.7\nmenu: Play = 2", Printed ());
		Assert.Equal (new[] { "turquoise", "turquoise", "turquoise", "turquoise" }, new[] { 34, 35, 36, 37 }.Select (Tag));
		Assert.Equal (1, start_levels.CountColor1);
	}

	[Fact]
	public void DrawingSkipsCellsThatAreNotNeighboursCutsBackOnItsOwnLineAndStopsOnRelease ()
	{
		Start ();
		Level ("classic", 1);
		// 36 is not next to 34, so it is skipped and the line stops at 34.
		Game.Drag (33, 34, 36);
		Assert.Equal ("turquoise", Tag (34));
		Assert.Equal ("Grid", Tag (36));
		// Starting on 34, which the line already holds, carries the line on, and going back into
		// 36 cuts 37 off.
		Game.Drag (34, 35, 36, 37, 36);
		Assert.Equal ("turquoise", Tag (36));
		Assert.Equal ("Grid", Tag (37));
		// 37 is empty again, so a drag from it draws nothing.
		Game.Drag (37, 38);
		Assert.Equal ("Grid", Tag (37));
		Assert.Equal (0, start_levels.CountColor1);
		Game.Drag (33);
		Assert.Equal ("Grid", Tag (34));
	}

	[Fact]
	public void AConnectedLineTakesNoMoreStepsUntilReleaseAndAnotherLineBlocksIt ()
	{
		Start ();
		Level ("classic", 3);
		Game.Drag (33, 24);
		Assert.Equal ("red", Tag (24));
		Game.Drag (33);
		// The line connects at 28, so the steps back to 27 and 26 are ignored until release.
		Game.Drag (23, 24, 25, 26, 27, 28, 27, 26);
		Assert.Equal ("turquoise", Tag (27));
		Assert.Equal (5, GameObject.Find ("turquoise").GetComponent<TurqСontreoller> ().RadGrid.Count);
		Game.Drag (33, 24);
		Assert.Equal ("turquoise", Tag (24));
		Assert.Empty (GameObject.Find ("red").GetComponent<RedСontreoller> ().RadGrid);
	}

	[Fact]
	public void TunnelsAreCrossedDiagonallyAndTakeTheColoursOfTheLinesThroughThem ()
	{
		Start ();
		Level ("tunel", 1);
		Solve ("Tunel 1");
		Assert.Equal ("71 236 71 236", Arms (36));
		Assert.Contains ("menu: Play = 2", Printed ());
	}

	[Fact]
	public void ATunnelRefusesAStraightStepCutsBackOnAReleaseInsideAndOnASecondTouch ()
	{
		Start ();
		Level ("tunel", 4);
		// 37 is the tunnel: a straight step into it from 36 is refused, while 47 to 37 enters it
		// diagonally.
		Game.Drag (36, 37);
		Assert.Empty (GameObject.Find ("purple").GetComponent<PurpleСontreoller> ().RadGrid);
		Game.Drag (36, 47, 37);
		Assert.Equal ("purple", Tag (47));
		Assert.Equal ("255 255 255 255", Arms (37));
		Assert.Single (GameObject.Find ("purple").GetComponent<PurpleСontreoller> ().RadGrid);
		Game.Drag (47, 37, 28);
		Assert.Equal ("163 255 163 255", Arms (37));
		Game.Drag (28, 37, 28);
		Assert.Equal ("255 255 255 255", Arms (37));
		Assert.Equal ("Grid", Tag (28));
		Assert.Equal ("purple", Tag (47));
	}

	[Theory]
	[InlineData (4, "red", new[] { 25, 26, 27, 37, 27, 28 })]
	[InlineData (4, "purple", new[] { 36, 47, 37, 47, 48 })]
	[InlineData (10, "turquoise", new[] { 26, 27, 37, 48, 38, 48, 47 })]
	[InlineData (10, "orange", new[] { 36, 37, 48, 38, 48, 47 })]
	[InlineData (22, "green", new[] { 36, 35, 34, 44, 33, 44, 43 })]
	[InlineData (25, "blue", new[] { 26, 27, 28, 29, 39, 29, 30 })]
	public void ACutBackBeforeATunnelLeavesItSoAStraightStepIsTakenAgain (int level, string colour, int[] cells)
	{
		Start ();
		Level ("tunel", level);
		Game.Drag (cells);
		Assert.Equal (colour, Tag (cells [^1]));
		Assert.Equal ("255 255 255 255", Arms (cells [^3]));
	}

	[Theory]
	[InlineData (1, new[] { 33, 24, 25, 26, 36, 35 })]
	[InlineData (2, new[] { 34, 25, 26, 27, 37, 36 })]
	[InlineData (17, new[] { 6, 5, 4, 13, 23, 32, 43, 44 })]
	public void AStraightStepOutOfATunnelDoesNotConnectTheEnd (int level, int[] cells)
	{
		Start ();
		Level ("tunel", level);
		Game.Drag (cells);
		Assert.Equal (0, start_levels.CountColor1 + start_levels.CountColor2 + start_levels.CountColor3);
	}
}
