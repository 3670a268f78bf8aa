/*
 * Builds a 4 x 3 structured cloud with an rgb colour layer, shifts its pose, saves it to the path
 * given on the command line, then closes it and opens the file again. It then prints what the
 * reopened cloud reports. Every Rec_ErrorCode result goes through Failed. The exit code is 2 for
 * bad arguments, 1 for a failed call and 0 otherwise.
 */
using System;
using System.Runtime.InteropServices;
using static Module1;

/// <summary>
/// Makes a structured cloud through the Rec_* calls, saves it, opens it again and prints what the
/// SDK says of it.
/// </summary>
internal unsafe static class Program
{
	/// <summary>
	/// Prints the call's name and code for anything but Rec_NoError and answers true in that case,
	/// so a caller can stop with if (Failed(...)) or print results only under !Failed(...).
	/// </summary>
	static bool Failed(Rec_ErrorCode code, string call)
	{
		if (code != Rec_ErrorCode.Rec_NoError)
		{
			Console.WriteLine(call + " failed: " + code);
		}
		return code != Rec_ErrorCode.Rec_NoError;
	}

	static int Main(string[] args)
	{
		if (args.Length != 1)
		{
			Console.WriteLine("usage: Rec3Sdk.Example OUTPUT-PATH");
			return 2;
		}
		// A 4 x 3 grid; the last column is left without valid points.
		Rec_PointCloud* cloud = Rec_createEmptyStructuredCloud(4, 3);
		Rec_ColorLayer* rgb = Rec_PointCloud_addColorLayer(cloud, (sbyte*)Marshal.StringToHGlobalAnsi("rgb"), (sbyte*)Marshal.StringToHGlobalAnsi("BBB"));
		for (uint row = 0; row < 3; row++)
		{
			for (uint col = 0; col < 3; col++)
			{
				// Point (col, row, (row + col) / 2): row 2, col 1 gives (1, 2, 1.5).
				float* xyz = stackalloc float[] { col, row, 0.5f * (row + col) };
				Rec_PointCloud_setPointFromRowCol(cloud, row, col, xyz);
				Rec_PointCloud_setPointFlagsFromRowCol(cloud, row, col, Rec_PointFlags.Rec_PointValid);
				byte* color = Rec_ColorLayer_getDataFieldFromRowCol(rgb, row, col);
				// The field is written in place through the returned pointer; col 2 gives red 160,
				// row 2 green 200.
				color[0] = (byte)(80 * col);
				color[1] = (byte)(100 * row);
				color[2] = 255;
			}
		}
		double* pose = stackalloc double[16];
		// Fetching the pose first keeps its other 14 elements; 3 and 7 are the x and y translation
		// of the row-major matrix.
		Rec_PointCloud_getGlobalPoseMatrix(cloud, pose);
		pose[3] = 100;
		pose[7] = 200;
		if (Failed(Rec_PointCloud_setGlobalPoseMatrix(cloud, pose), "setGlobalPoseMatrix"))
		{
			return 1;
		}
		// The pinned path is valid only inside this block, so the reopen happens here too.
		fixed (char* path = args[0])
		{
			if (Failed(Rec_PointCloud_setFilepath(cloud, path), "setFilepath") || Failed(Rec_PointCloud_save(cloud), "save"))
			{
				return 1;
			}
			Rec_PointCloud_close(cloud);
			cloud = Rec_openFile(path);
		}
		if (cloud == null)
		{
			Failed(Rec_lastErrorCode(), "openFile");
			return 1;
		}
		Console.WriteLine("opened {0}: {1} x {2}, {3} points, {4} valid", new string(Rec_PointCloud_getFilepath(cloud)), Rec_PointCloud_getWidth(cloud), Rec_PointCloud_getHeight(cloud), Rec_PointCloud_getNumPoints(cloud), Rec_PointCloud_getNumValidPoints(cloud));
		double* min = stackalloc double[3];
		double* max = stackalloc double[3];
		if (!Failed(Rec_PointCloud_getBoundingBox(cloud, min, max), "getBoundingBox"))
		{
			Console.WriteLine("bounding box: ({0}, {1}, {2}) to ({3}, {4}, {5})", min[0], min[1], min[2], max[0], max[1], max[2]);
		}
		for (int i = 0; i < Rec_PointCloud_getNumColorLayers(cloud); i++)
		{
			Rec_ColorLayer* layer = Rec_PointCloud_getColorLayer(cloud, i);
			Console.WriteLine("colour layer {0}: {1}, type {2}, {3} bytes a point", i, new string(Rec_ColorLayer_getName(layer)), new string(Rec_ColorLayer_getDataType(layer)), Rec_ColorLayer_getDataFieldSize(layer));
		}
		Rec_PointCloud_setRenderingLayerIdx(cloud, 0);
		double* offset = stackalloc double[] { 100, 200, 0 };
		// Room for exactly the budget of 5 points: three floats and three bytes each.
		float* points = stackalloc float[3 * 5];
		byte* colors = stackalloc byte[3 * 5];
		Console.WriteLine("points for rendering within a budget of 5: {0}", Rec_getPointsForRendering(offset, points, colors, 5));
		Rec_TrimmingOrientation orientation;
		int trimValue;
		if (!Failed(Rec_PointCloud_analyzeForAutoShotTrimming(cloud, &orientation, &trimValue), "analyzeForAutoShotTrimming"))
		{
			Console.WriteLine("trimming: {0} by {1}", orientation, trimValue);
		}
		Console.WriteLine("RAM used: {0} bytes", Rec_getRAMused());
		Rec_releaseAllSDKresources();
		return 0;
	}
}
