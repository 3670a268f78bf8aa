/*
 * Checks how a cloud stores points and flags by flat index and by row and column, how the SDK's
 * RAM count follows clouds as they are created and closed, and which error codes bad indices and
 * bad clouds produce.
 */
using Xunit;
using static Module1;

public unsafe class CloudTests
{
	[Fact]
	public void CloudsHoldPointsAndFlagsByIndexAndByRowCol()
	{
		Rec_PointCloud* plain = Rec_createEmptyUnstructuredCloud(3);
		float* xyz = stackalloc float[] { 1f, 2f, 3f };
		float* read = stackalloc float[3];
		Assert.Equal(Rec_ErrorCode.Rec_NoError, Rec_PointCloud_setPoint(plain, 1, xyz));
		Rec_PointCloud_setPointFlags(plain, 1, Rec_PointFlags.Rec_PointValid);
		Assert.False(Rec_PointCloud_isStructured(plain));
		Assert.Equal(3u, Rec_PointCloud_getNumPoints(plain));
		Assert.Equal(1u, Rec_PointCloud_getNumValidPoints(plain));
		// Points are packed as x, y, z floats, so offset 4 is point 1's y.
		Assert.Equal(2f, Rec_PointCloud_getPointsRawBuffer(plain)[4]);

		Rec_PointCloud* grid = Rec_createEmptyStructuredCloud(3, 2);
		// Row 1, column 2 of a width-3 grid is flat index 1 * 3 + 2 = 5, which getPoint reads back
		// below.
		Assert.Equal(Rec_ErrorCode.Rec_NoError, Rec_PointCloud_setPointFromRowCol(grid, 1, 2, xyz));
		// Row 1, column 0 maps to index 3, so together with index 5 two points are valid.
		Rec_PointCloud_setPointFlagsFromRowCol(grid, 1, 0, Rec_PointFlags.Rec_PointValid);
		Rec_PointCloud_setPointFlags(grid, 5, Rec_PointFlags.Rec_PointValid);
		Assert.True(Rec_PointCloud_isStructured(grid));
		Assert.Equal(3u, Rec_PointCloud_getWidth(grid));
		Assert.Equal(2u, Rec_PointCloud_getHeight(grid));
		Assert.Equal(6u, Rec_PointCloud_getNumPoints(grid));
		Assert.Equal(2u, Rec_PointCloud_getNumValidPoints(grid));
		Assert.Equal(Rec_PointFlags.Rec_PointValid, Rec_PointCloud_getPointFlagsRawBuffer(grid)[3]);
		Assert.Equal(Rec_ErrorCode.Rec_NoError, Rec_PointCloud_getPoint(grid, 5, read));
		Assert.Equal(new[] { 1f, 2f, 3f }, new[] { read[0], read[1], read[2] });
		// The result is ignored; only the error code from a row-column read on an unstructured
		// cloud is checked.
		Rec_PointCloud_getPointFromRowCol(plain, 0, 0, read);
		Assert.Equal(Rec_ErrorCode.Rec_NotStructured, Rec_lastErrorCode());
		Rec_releaseAllSDKresources();
	}

	[Fact]
	public void RamFollowsOpenClouds()
	{
		// Clears whatever earlier tests left open so the RAM count starts from zero.
		Rec_releaseAllSDKresources();
		Assert.Equal(0uL, Rec_getRAMused());
		Rec_PointCloud* a = Rec_createEmptyStructuredCloud(100, 100);
		ulong one = Rec_getRAMused();
		// The grid must cost more than 16 bytes for each of its 10000 points.
		Assert.True(one > 100 * 100 * 16);
		Rec_PointCloud* b = Rec_createEmptyUnstructuredCloud(10);
		Assert.True(Rec_getRAMused() > one);
		Assert.Equal(Rec_ErrorCode.Rec_NoError, Rec_PointCloud_close(b));
		Assert.Equal(one, Rec_getRAMused());
		// A closed cloud's pointer is no longer recognised, so a second close is refused.
		Assert.Equal(Rec_ErrorCode.Rec_InvalidCloud, Rec_PointCloud_close(b));
		Rec_releaseAllSDKresources();
		Assert.Equal(0uL, Rec_getRAMused());
		// After the release the old pointer is stale: reads give 0 and set Rec_InvalidCloud.
		Assert.Equal(0u, Rec_PointCloud_getNumPoints(a));
		Assert.Equal(Rec_ErrorCode.Rec_InvalidCloud, Rec_lastErrorCode());
	}

	[Fact]
	public void BadIndexOrCloudGivesItsErrorAndChangesNothing()
	{
		Rec_PointCloud* grid = Rec_createEmptyStructuredCloud(2, 2);
		float* xyz = stackalloc float[] { 1f, 2f, 3f };
		// A 2 x 2 grid has flat indices 0 to 3 and columns 0 to 1, so both writes are out of range
		// and the valid count stays 0.
		Assert.Equal(Rec_ErrorCode.Rec_IndexOutOfRange, Rec_PointCloud_setPoint(grid, 4, xyz));
		Assert.Equal(Rec_ErrorCode.Rec_IndexOutOfRange, Rec_PointCloud_setPointFlagsFromRowCol(grid, 0, 2, Rec_PointFlags.Rec_PointValid));
		Assert.Equal(0u, Rec_PointCloud_getNumValidPoints(grid));
		Assert.Equal(Rec_ErrorCode.Rec_InvalidCloud, Rec_PointCloud_setPoint(null, 0, xyz));
		Assert.Equal(0u, Rec_PointCloud_getWidth(Rec_createEmptyUnstructuredCloud(2)));
		Assert.Equal(Rec_ErrorCode.Rec_NotStructured, Rec_lastErrorCode());
		Assert.Equal(Rec_ErrorCode.Rec_NoError, Rec_PointCloud_getPoint(grid, 3, xyz));
		Assert.Equal(0f, xyz[0]);
		Rec_releaseAllSDKresources();
	}
}
