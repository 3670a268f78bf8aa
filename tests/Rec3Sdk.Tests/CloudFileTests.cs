/*
 * Round-trips clouds through the native file format and checks the error codes for files that
 * cannot be opened or saved. Reopen gives a cloud a path, saves it, closes it and opens the file
 * again, so each later check reads back what was written rather than what is still in memory.
 */
using System.IO;
using Xunit;
using static ColorLayerTests;
using static Module1;

public unsafe class CloudFileTests
{
	/// <summary>
	/// Closes the cloud it is given, so callers must use only the returned pointer afterwards.
	/// </summary>
	static Rec_PointCloud* Reopen(Rec_PointCloud* cloud, string path)
	{
		fixed (char* p = path)
		{
			Assert.Equal(Rec_ErrorCode.Rec_NoError, Rec_PointCloud_setFilepath(cloud, p));
			Assert.Equal(Rec_ErrorCode.Rec_NoError, Rec_PointCloud_save(cloud));
			Rec_PointCloud_close(cloud);
			return Rec_openFile(p);
		}
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void SavedCloudOpensAgainUnchanged(bool structured)
	{
		// Both shapes hold 6 points, so the same indices and expected counts fit either case.
		Rec_PointCloud* cloud = structured ? Rec_createEmptyStructuredCloud(3, 2) : Rec_createEmptyUnstructuredCloud(6);
		float* xyz = stackalloc float[] { 1.5f, -2f, 3.25f };
		Rec_PointCloud_setPoint(cloud, 4, xyz);
		Rec_PointCloud_setPointFlags(cloud, 4, Rec_PointFlags.Rec_PointValid);
		// Byte 1 of field 5 in a three-byte layer lands at raw offset 5 * 3 + 1 = 16, which the
		// check after reopening reads.
		Rec_ColorLayer_getDataField(Rec_PointCloud_addColorLayer(cloud, Ansi("rgb"), Ansi("BBB")), 5)[1] = 200;
		*(double*)Rec_ColorLayer_getDataField(Rec_PointCloud_addColorLayer(cloud, Ansi("range"), Ansi("d")), 2) = 0.1;
		double* pose = stackalloc double[16];
		Rec_PointCloud_getGlobalPoseMatrix(cloud, pose);
		// Entries 3 and 7 of the 4x4 pose get values that need every bit of a double, so the later
		// checks show they are stored without rounding.
		pose[3] = 1.0 / 3.0;
		pose[7] = 0.84551240822557006;
		Rec_PointCloud_setGlobalPoseMatrix(cloud, pose);

		// The name holds a space and a non-ASCII letter, so the wide-character path must survive
		// saving and reopening intact.
		string path = Path.Combine(Path.GetTempPath(), "rec3 cloud é.bin");
		Rec_PointCloud* opened = Reopen(cloud, path);
		Assert.True(opened != null);
		Assert.Equal(path, new string(Rec_PointCloud_getFilepath(opened)));
		// Passing the cloud's own returned path buffer back as the new path must leave the path
		// unchanged.
		Assert.Equal(Rec_ErrorCode.Rec_NoError, Rec_PointCloud_setFilepath(opened, Rec_PointCloud_getFilepath(opened)));
		Assert.Equal(path, new string(Rec_PointCloud_getFilepath(opened)));
		Assert.Equal("", new string(Rec_PointCloud_getSensorUsed(opened)));
		Assert.Equal(structured, Rec_PointCloud_isStructured(opened));
		Assert.Equal(structured ? 3u : 0u, Rec_PointCloud_getWidth(opened));
		Assert.Equal(6u, Rec_PointCloud_getNumPoints(opened));
		Assert.Equal(1u, Rec_PointCloud_getNumValidPoints(opened));
		// Point 4's z sits at raw offset 4 * 3 + 2 = 14.
		Assert.Equal(3.25f, Rec_PointCloud_getPointsRawBuffer(opened)[14]);
		Assert.Equal(2, Rec_PointCloud_getNumColorLayers(opened));
		Assert.Equal("BBB", new string(Rec_ColorLayer_getDataType(Rec_PointCloud_getColorLayer(opened, 0))));
		Assert.Equal(200, Rec_ColorLayer_getDataRawBuffer(Rec_PointCloud_getColorLayer(opened, 0))[16]);
		Assert.Equal(0.1, *(double*)Rec_ColorLayer_getDataField(Rec_PointCloud_findColorLayerByName(opened, Ansi("range")), 2));
		double* read = stackalloc double[16];
		Rec_PointCloud_getGlobalPoseMatrix(opened, read);
		Assert.Equal(1.0 / 3.0, read[3]);
		Assert.Equal(0.84551240822557006, read[7]);
		Assert.Equal(1.0, read[15]);
		Rec_releaseAllSDKresources();
		File.Delete(path);
	}

	[Fact]
	public void MissingOrForeignFileAndNoPathGiveTheirErrors()
	{
		string path = Path.Combine(Path.GetTempPath(), "rec3-not-a-cloud.txt");
		File.WriteAllText(path, "<PointCloud numPoints=\"4\"/>");
		fixed (char* missing = path + ".none", foreign = path)
		{
			Assert.True(Rec_openFile(missing) == null);
			Assert.Equal(Rec_ErrorCode.Rec_FileNotFound, Rec_lastErrorCode());
			Assert.True(Rec_openFile(foreign) == null);
			Assert.Equal(Rec_ErrorCode.Rec_InvalidFile, Rec_lastErrorCode());
		}
		Rec_PointCloud* cloud = Rec_createEmptyUnstructuredCloud(1);
		Assert.Equal(Rec_ErrorCode.Rec_NoFilepath, Rec_PointCloud_save(cloud));
		Rec_releaseAllSDKresources();
		File.Delete(path);
	}
}
