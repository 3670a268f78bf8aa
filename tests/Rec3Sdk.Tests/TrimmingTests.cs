/*
 * Checks that the auto-trim analysis finds empty border columns of a structured grid and that
 * trimming returns a new, smaller cloud keeping positions and colour values, with error codes for
 * unstructured clouds and oversized trims.
 */
using Xunit;
using static ColorLayerTests;
using static Module1;

public unsafe class TrimmingTests
{
	[Fact]
	public void EmptyBorderColumnsAreFoundAndTrimmed()
	{
		// A 5 x 2 grid whose last two columns hold no valid point.
		Rec_PointCloud* grid = Rec_createEmptyStructuredCloud(5, 2);
		Rec_ColorLayer* rgb = Rec_PointCloud_addColorLayer(grid, Ansi("rgb"), Ansi("BBB"));
		for (uint row = 0; row < 2; row++)
		{
			for (uint col = 0; col < 3; col++)
			{
				float* xyz = stackalloc float[] { col, row, 1f };
				Rec_PointCloud_setPointFromRowCol(grid, row, col, xyz);
				Rec_PointCloud_setPointFlagsFromRowCol(grid, row, col, Rec_PointFlags.Rec_PointValid);
				// The red byte encodes the cell as row * 10 + col, so each field shows its origin
				// after trimming.
				Rec_ColorLayer_getDataFieldFromRowCol(rgb, row, col)[0] = (byte)(row * 10 + col);
			}
		}
		Rec_TrimmingOrientation orientation;
		int trimValue;
		Assert.Equal(Rec_ErrorCode.Rec_NoError, Rec_PointCloud_analyzeForAutoShotTrimming(grid, &orientation, &trimValue));
		Assert.Equal(Rec_TrimmingOrientation.Rec_TrimRight, orientation);
		Assert.Equal(2, trimValue);

		Rec_PointCloud* trimmed = Rec_PointCloud_trim(grid, orientation, trimValue);
		Assert.Equal(3u, Rec_PointCloud_getWidth(trimmed));
		Assert.Equal(2u, Rec_PointCloud_getHeight(trimmed));
		Assert.Equal(6u, Rec_PointCloud_getNumValidPoints(trimmed));
		// Trimming returns a new cloud and leaves the source grid at its 10 points.
		Assert.Equal(10u, Rec_PointCloud_getNumPoints(grid));
		float* read = stackalloc float[3];
		Rec_PointCloud_getPointFromRowCol(trimmed, 1, 2, read);
		Assert.Equal(new[] { 2f, 1f, 1f }, new[] { read[0], read[1], read[2] });
		// Columns were cut on the right, so row 1, column 2 is the same cell as before; its red
		// byte is 1 * 10 + 2 = 12.
		Assert.Equal(12, Rec_ColorLayer_getDataFieldFromRowCol(Rec_PointCloud_getColorLayer(trimmed, 0), 1, 2)[0]);

		Rec_PointCloud* fromTop = Rec_PointCloud_trim(grid, Rec_TrimmingOrientation.Rec_TrimTop, 1);
		// Cutting one row from the top moves old row 1 up to row 0, so column 1 there holds (1, 1,
		// 1).
		Rec_PointCloud_getPointFromRowCol(fromTop, 0, 1, read);
		Assert.Equal(new[] { 1f, 1f, 1f }, new[] { read[0], read[1], read[2] });
		Rec_releaseAllSDKresources();
	}

	[Fact]
	public void PlainCloudOrTooLargeTrimGivesItsError()
	{
		Rec_TrimmingOrientation orientation;
		int trimValue;
		Rec_PointCloud* plain = Rec_createEmptyUnstructuredCloud(4);
		Assert.Equal(Rec_ErrorCode.Rec_NotStructured, Rec_PointCloud_analyzeForAutoShotTrimming(plain, &orientation, &trimValue));
		Rec_PointCloud* grid = Rec_createEmptyStructuredCloud(3, 2);
		// Trimming 2 rows from a grid 2 high is refused with Rec_IndexOutOfRange.
		Assert.True(Rec_PointCloud_trim(grid, Rec_TrimmingOrientation.Rec_TrimBottom, 2) == null);
		Assert.Equal(Rec_ErrorCode.Rec_IndexOutOfRange, Rec_lastErrorCode());
		Assert.True(Rec_PointCloud_trim(plain, Rec_TrimmingOrientation.Rec_TrimLeft, 1) == null);
		Assert.Equal(Rec_ErrorCode.Rec_NotStructured, Rec_lastErrorCode());
		Rec_releaseAllSDKresources();
	}
}
