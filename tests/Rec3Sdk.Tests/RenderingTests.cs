/*
 * Checks how a cloud's global pose, visibility and rendering layer shape the output of
 * Rec_getPointsForRendering, which gathers points across the open clouds. Line builds n valid
 * points in a row along y at a fixed x, so each rendered point's x tells which cloud it came from.
 */
using Xunit;
using static ColorLayerTests;
using static Module1;

public unsafe class RenderingTests
{
	static Rec_PointCloud* Line(uint n, float x)
	{
		Rec_PointCloud* cloud = Rec_createEmptyUnstructuredCloud(n);
		for (uint i = 0; i < n; i++)
		{
			float* xyz = stackalloc float[] { x, i, 0f };
			Rec_PointCloud_setPoint(cloud, i, xyz);
			Rec_PointCloud_setPointFlags(cloud, i, Rec_PointFlags.Rec_PointValid);
		}
		return cloud;
	}

	[Fact]
	public void PoseMovesBoundsAndRenderedPoints()
	{
		// Rendering reads the open clouds, so leftovers from other tests are released first.
		Rec_releaseAllSDKresources();
		Rec_PointCloud* cloud = Line(3, 1f);
		Rec_PointCloud_setPointFlags(cloud, 2, Rec_PointFlags.Rec_PointInvalid);
		// A quarter turn about z, then a shift of 10 along x.
		double* pose = stackalloc double[] { 0, -1, 0, 10, 1, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };
		Assert.Equal(Rec_ErrorCode.Rec_NoError, Rec_PointCloud_setGlobalPoseMatrix(cloud, pose));
		double* min = stackalloc double[3];
		double* max = stackalloc double[3];
		// The pose moves point i at (1, i, 0) to (10 - i, 1, 0): point 0 gives (10, 1, 0), point 1
		// gives (9, 1, 0), and the invalid point 2 stays out of the box.
		Assert.Equal(Rec_ErrorCode.Rec_NoError, Rec_PointCloud_getBoundingBox(cloud, min, max));
		Assert.Equal(new double[] { 9, 1, 0, 10, 1, 0 }, new[] { min[0], min[1], min[2], max[0], max[1], max[2] });

		double* offset = stackalloc double[] { 10, 0, 0 };
		float* points = stackalloc float[9];
		byte* colors = stackalloc byte[9];
		// Points come back relative to the offset, so they become (0, 1, 0) and (-1, 1, 0); a
		// budget of 100 covers both.
		Assert.Equal(2uL, Rec_getPointsForRendering(offset, points, colors, 100));
		Assert.Equal(new float[] { 0, 1, 0, -1, 1, 0 }, new[] { points[0], points[1], points[2], points[3], points[4], points[5] });
		// Without a rendering layer, byte 5, the last channel of the second point, is 255.
		Assert.Equal(255, colors[5]);
		Rec_releaseAllSDKresources();
	}

	[Fact]
	public void RenderingThinsVisibleCloudsEvenlyWithLayerColours()
	{
		Rec_releaseAllSDKresources();
		Rec_PointCloud* small = Line(10, 1f);
		Rec_PointCloud* large = Line(30, 2f);
		Rec_PointCloud* hidden = Line(5, 3f);
		Assert.True(Rec_PointCloud_isVisible(hidden));
		Rec_PointCloud_setVisible(hidden, false);
		Assert.False(Rec_PointCloud_isVisible(hidden));
		Rec_ColorLayer* rgb = Rec_PointCloud_addColorLayer(large, Ansi("rgb"), Ansi("BBB"));
		for (uint i = 0; i < 30; i++)
		{
			Rec_ColorLayer_getDataField(rgb, i)[0] = 7;
		}
		Assert.Equal(-1, Rec_PointCloud_getRenderingLayerIdx(large));
		Rec_PointCloud_setRenderingLayerIdx(large, 0);
		Assert.Equal(0, Rec_PointCloud_getRenderingLayerIdx(large));

		double* offset = stackalloc double[3];
		float* points = stackalloc float[3 * 45];
		byte* colors = stackalloc byte[3 * 45];
		// Only visible clouds count, 10 + 30 = 40 points, and 8 is split in proportion: 8 * 10 /
		// 40 = 2 from small and 8 * 30 / 40 = 6 from large.
		Assert.Equal(8uL, Rec_getPointsForRendering(offset, points, colors, 8));
		int fromSmall = 0, fromLarge = 0;
		for (int i = 0; i < 8; i++)
		{
			Assert.NotEqual(3f, points[i * 3]);
			if (points[i * 3] == 1f)
			{
				fromSmall++;
				Assert.Equal(255, colors[i * 3]);
			}
			else
			{
				fromLarge++;
				// Points from large take red byte 7 from its rendering layer, while small has no
				// layer and gives 255.
				Assert.Equal(7, colors[i * 3]);
			}
		}
		Assert.Equal(2, fromSmall);
		Assert.Equal(6, fromLarge);
		// A budget above 40 returns every valid point of the visible clouds.
		Assert.Equal(40uL, Rec_getPointsForRendering(offset, points, colors, 1000));
		Rec_releaseAllSDKresources();
	}

	[Fact]
	public void UnknownCloudOrLayerIndexGivesItsError()
	{
		double* min = stackalloc double[3];
		Assert.Equal(Rec_ErrorCode.Rec_InvalidCloud, Rec_PointCloud_getBoundingBox(null, min, min));
		Assert.Equal(Rec_ErrorCode.Rec_InvalidCloud, Rec_PointCloud_getGlobalPoseMatrix(null, min));
		Assert.False(Rec_PointCloud_isVisible(null));
		Assert.Equal(Rec_ErrorCode.Rec_InvalidCloud, Rec_lastErrorCode());
		Rec_PointCloud* cloud = Line(2, 0f);
		Assert.Equal(Rec_ErrorCode.Rec_NoError, Rec_PointCloud_setRenderingLayerIdx(cloud, 0));
		Assert.Equal(Rec_ErrorCode.Rec_IndexOutOfRange, Rec_lastErrorCode());
		Assert.Equal(-1, Rec_PointCloud_getRenderingLayerIdx(cloud));
		Rec_releaseAllSDKresources();
	}
}
