/*
 * Checks that colour layers are added to a cloud, found by position or name, and written and read
 * per point, and that bad type strings, names, indices and closed clouds give null with a matching
 * error code. Ansi is the helper other test classes import to pass names and types as C strings.
 */
using System.Runtime.InteropServices;
using Xunit;
using static Module1;

public unsafe class ColorLayerTests
{
	/// <summary>
	/// Copies the string into unmanaged memory as a null-terminated ANSI byte string and returns
	/// that pointer.
	/// </summary>
	internal static sbyte* Ansi(string s)
	{
		return (sbyte*)Marshal.StringToHGlobalAnsi(s);
	}

	[Fact]
	public void LayersAreAddedFoundFilledAndReadBack()
	{
		Rec_PointCloud* grid = Rec_createEmptyStructuredCloud(2, 2);
		Rec_ColorLayer* rgb = Rec_PointCloud_addColorLayer(grid, Ansi("rgb"), Ansi("BBB"));
		Rec_ColorLayer* temp = Rec_PointCloud_addColorLayer(grid, Ansi("temp"), Ansi("fs"));
		Assert.Equal(2, Rec_PointCloud_getNumColorLayers(grid));
		Assert.True(rgb == Rec_PointCloud_getColorLayer(grid, 0));
		Assert.True(temp == Rec_PointCloud_findColorLayerByName(grid, Ansi("temp")));
		Assert.Equal("temp", new string(Rec_ColorLayer_getName(temp)));
		Assert.Equal("fs", new string(Rec_ColorLayer_getDataType(temp)));
		Assert.Equal(2, Rec_ColorLayer_getNumFields(temp));
		// Field sizes add up per point: "BBB" takes 3 bytes, and "fs" with its two fields takes 6.
		Assert.Equal(6, Rec_ColorLayer_getDataFieldSize(temp));
		Assert.Equal(3, Rec_ColorLayer_getDataFieldSize(rgb));

		byte* field = Rec_ColorLayer_getDataField(rgb, 3);
		field[0] = 10;
		field[2] = 30;
		// Byte 2 of field 3 is raw offset 3 * 3 + 2 = 11.
		Assert.Equal(30, Rec_ColorLayer_getDataRawBuffer(rgb)[11]);
		// Row 1, column 1 of a width-2 grid is field 3, so both calls return the same address.
		Assert.True(field == Rec_ColorLayer_getDataFieldFromRowCol(rgb, 1, 1));
		*(float*)Rec_ColorLayer_getDataField(temp, 1) = 2.5f;
		Rec_ColorLayer* depth = Rec_PointCloud_addColorLayer(grid, Ansi("depth"), Ansi("F"));
		*(float*)Rec_ColorLayer_getDataFieldFromRowCol(depth, 1, 0) = 7.5f;
		Assert.Equal(7.5f, *Rec_ColorLayer_getFloatDataField(depth, 2));
		// The float accessor works on the "F" layer but gives null for the two-field "fs" layer.
		Assert.True(Rec_ColorLayer_getFloatDataField(temp, 1) == null);
		Assert.Equal(Rec_ErrorCode.Rec_InvalidDataType, Rec_lastErrorCode());
		Rec_releaseAllSDKresources();
	}

	[Fact]
	public void BadTypeNameOrIndexGivesNullAndItsError()
	{
		Rec_PointCloud* cloud = Rec_createEmptyUnstructuredCloud(2);
		Rec_ColorLayer* layer = Rec_PointCloud_addColorLayer(cloud, Ansi("a"), Ansi("B"));
		// Neither rejected type adds a layer, as the count of 1 checked further down shows.
		Assert.True(Rec_PointCloud_addColorLayer(cloud, Ansi("bad"), Ansi("BQ")) == null);
		Assert.Equal(Rec_ErrorCode.Rec_InvalidDataType, Rec_lastErrorCode());
		Assert.True(Rec_PointCloud_addColorLayer(cloud, Ansi("empty"), Ansi("")) == null);
		Assert.Equal(Rec_ErrorCode.Rec_InvalidDataType, Rec_lastErrorCode());
		Assert.True(Rec_PointCloud_findColorLayerByName(cloud, Ansi("none")) == null);
		Assert.Equal(Rec_ErrorCode.Rec_ColorLayerNotFound, Rec_lastErrorCode());
		Assert.True(Rec_PointCloud_getColorLayer(cloud, 1) == null);
		Assert.Equal(Rec_ErrorCode.Rec_IndexOutOfRange, Rec_lastErrorCode());
		Assert.True(Rec_ColorLayer_getDataField(layer, 2) == null);
		Assert.Equal(Rec_ErrorCode.Rec_IndexOutOfRange, Rec_lastErrorCode());
		Assert.True(Rec_ColorLayer_getDataFieldFromRowCol(layer, 0, 0) == null);
		Assert.Equal(Rec_ErrorCode.Rec_NotStructured, Rec_lastErrorCode());
		Assert.Equal(1, Rec_PointCloud_getNumColorLayers(cloud));
		Rec_PointCloud_close(cloud);
		// Closing the cloud also makes its layer pointers unusable.
		Assert.True(Rec_ColorLayer_getName(layer) == null);
		Assert.Equal(Rec_ErrorCode.Rec_InvalidColorLayer, Rec_lastErrorCode());
	}
}
