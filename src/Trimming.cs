using System;
using b;
using Rec3Sdk;

internal partial class Module1
{
	/// <summary>
	/// Whether column index (or row index) of the grid holds no valid point.
	/// </summary>
	internal unsafe static bool IsLineEmpty(GridPointCloud* c, bool column, uint index)
	{
		uint num = column ? c->height : c->width;
		for (uint num2 = 0u; num2 < num; num2++)
		{
			uint num3 = column ? (num2 * c->width + index) : (index * c->width + num2);
			if ((c->cloud.flags._Myfirst[num3] & Rec_PointFlags.Rec_PointValid) != 0)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Finds the side of a structured cloud with the most border columns or rows that hold no valid
	/// point (the first side in Rec_TrimmingOrientation's order on a tie), and how many there are.
	/// </summary>
	internal unsafe static void AnalyzeForAutoShotTrimming(SdkImpl* c, Rec_PointCloud* theCloud, Rec_TrimmingOrientation* orientation, int* trimValue)
	{
		GridPointCloud* ptr = AsGrid(c, FindOpenCloud(c, theCloud));
		if (ptr == null)
		{
			return;
		}
		*trimValue = -1;
		for (int i = 0; i < 4; i++)
		{
			bool flag = i < 2;
			uint num = flag ? ptr->width : ptr->height;
			uint num2 = 0u;
			while (num2 < num && IsLineEmpty(ptr, flag, (i % 2 == 0) ? num2 : (num - 1 - num2)))
			{
				num2++;
			}
			if ((int)num2 > *trimValue)
			{
				*orientation = (Rec_TrimmingOrientation)i;
				*trimValue = (int)num2;
			}
		}
	}

	/// <summary>
	/// A new open structured cloud without trimValue columns or rows on the orientation side,
	/// with the points, flags, colour layers, sensor and pose of the rest. A trim value that leaves
	/// no column or row gives null and Rec_IndexOutOfRange.
	/// </summary>
	internal unsafe static Rec_PointCloud* Trim(SdkImpl* c, Rec_PointCloud* inputCloud, Rec_TrimmingOrientation orientation, int trimValue)
	{
		GridPointCloud* ptr = AsGrid(c, FindOpenCloud(c, inputCloud));
		if (ptr == null)
		{
			return null;
		}
		bool flag = orientation == Rec_TrimmingOrientation.Rec_TrimLeft || orientation == Rec_TrimmingOrientation.Rec_TrimRight;
		if (trimValue < 0 || (uint)trimValue >= (flag ? ptr->width : ptr->height))
		{
			c->errorCode = (int)Rec_ErrorCode.Rec_IndexOutOfRange;
			return null;
		}
		uint num = flag ? (ptr->width - (uint)trimValue) : ptr->width;
		uint num2 = flag ? ptr->height : (ptr->height - (uint)trimValue);
		uint num3 = (orientation == Rec_TrimmingOrientation.Rec_TrimLeft) ? ((uint)trimValue) : 0u;
		uint num4 = (orientation == Rec_TrimmingOrientation.Rec_TrimTop) ? ((uint)trimValue) : 0u;
		GridPointCloud* ptr2 = CreateGridPointCloud(num, num2);
		PointCloud* cloud = &ptr2->cloud;
		Buffer.MemoryCopy(ptr->cloud.globalPose, cloud->globalPose, 128L, 128L);
		FreeString(cloud->sensor);
		cloud->sensor = CopyString(ptr->cloud.sensor);
		for (ColorLayerPtr* ptr3 = ptr->cloud.colorLayers._Myfirst; ptr3 < ptr->cloud.colorLayers._Mylast; ptr3++)
		{
			AddColorLayer(c, cloud, ptr3->_Myptr->name, ptr3->_Myptr->dataType);
		}
		for (uint num5 = 0u; num5 < num2; num5++)
		{
			for (uint num6 = 0u; num6 < num; num6++)
			{
				uint num7 = (num5 + num4) * ptr->width + num6 + num3;
				uint num8 = num5 * num + num6;
				cloud->points._Myfirst[num8] = ptr->cloud.points._Myfirst[num7];
				cloud->flags._Myfirst[num8] = ptr->cloud.flags._Myfirst[num7];
				for (long num9 = 0L; num9 < ptr->cloud.colorLayers._Mylast - ptr->cloud.colorLayers._Myfirst; num9++)
				{
					ColorLayer* myptr = ptr->cloud.colorLayers._Myfirst[num9]._Myptr;
					Buffer.MemoryCopy(myptr->data._Myfirst + (ulong)num7 * myptr->fieldSize, cloud->colorLayers._Myfirst[num9]._Myptr->data._Myfirst + (ulong)num8 * myptr->fieldSize, myptr->fieldSize, myptr->fieldSize);
				}
			}
		}
		return AddOpenCloud(c, cloud);
	}
}
