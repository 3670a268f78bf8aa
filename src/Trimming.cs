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
		uint count = column ? c->height : c->width;
		for (uint i = 0u; i < count; i++)
		{
			uint pointIdx = column ? (i * c->width + index) : (index * c->width + i);
			if ((c->cloud.flags._Myfirst[pointIdx] & Rec_PointFlags.Rec_PointValid) != 0)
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
		GridPointCloud* grid = AsGrid(c, FindOpenCloud(c, theCloud));
		if (grid == null)
		{
			return;
		}
		*trimValue = -1;
		for (int i = 0; i < 4; i++)
		{
			bool columns = i < 2;
			uint lineCount = columns ? grid->width : grid->height;
			uint emptyLines = 0u;
			while (emptyLines < lineCount && IsLineEmpty(grid, columns, (i % 2 == 0) ? emptyLines : (lineCount - 1 - emptyLines)))
			{
				emptyLines++;
			}
			if ((int)emptyLines > *trimValue)
			{
				*orientation = (Rec_TrimmingOrientation)i;
				*trimValue = (int)emptyLines;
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
		GridPointCloud* grid = AsGrid(c, FindOpenCloud(c, inputCloud));
		if (grid == null)
		{
			return null;
		}
		bool columns = orientation == Rec_TrimmingOrientation.Rec_TrimLeft || orientation == Rec_TrimmingOrientation.Rec_TrimRight;
		if (trimValue < 0 || (uint)trimValue >= (columns ? grid->width : grid->height))
		{
			c->errorCode = (int)Rec_ErrorCode.Rec_IndexOutOfRange;
			return null;
		}
		uint width = columns ? (grid->width - (uint)trimValue) : grid->width;
		uint height = columns ? grid->height : (grid->height - (uint)trimValue);
		uint firstCol = (orientation == Rec_TrimmingOrientation.Rec_TrimLeft) ? ((uint)trimValue) : 0u;
		uint firstRow = (orientation == Rec_TrimmingOrientation.Rec_TrimTop) ? ((uint)trimValue) : 0u;
		GridPointCloud* trimmed = CreateGridPointCloud(width, height);
		PointCloud* cloud = &trimmed->cloud;
		Buffer.MemoryCopy(grid->cloud.globalPose, cloud->globalPose, 128L, 128L);
		FreeString(cloud->sensor);
		cloud->sensor = CopyString(grid->cloud.sensor);
		for (ColorLayerPtr* layer = grid->cloud.colorLayers._Myfirst; layer < grid->cloud.colorLayers._Mylast; layer++)
		{
			AddColorLayer(c, cloud, layer->_Myptr->name, layer->_Myptr->dataType);
		}
		for (uint row = 0u; row < height; row++)
		{
			for (uint col = 0u; col < width; col++)
			{
				uint sourceIdx = (row + firstRow) * grid->width + col + firstCol;
				uint targetIdx = row * width + col;
				cloud->points._Myfirst[targetIdx] = grid->cloud.points._Myfirst[sourceIdx];
				cloud->flags._Myfirst[targetIdx] = grid->cloud.flags._Myfirst[sourceIdx];
				for (long layerIdx = 0L; layerIdx < grid->cloud.colorLayers._Mylast - grid->cloud.colorLayers._Myfirst; layerIdx++)
				{
					ColorLayer* sourceLayer = grid->cloud.colorLayers._Myfirst[layerIdx]._Myptr;
					Buffer.MemoryCopy(sourceLayer->data._Myfirst + (ulong)sourceIdx * sourceLayer->fieldSize, cloud->colorLayers._Myfirst[layerIdx]._Myptr->data._Myfirst + (ulong)targetIdx * sourceLayer->fieldSize, sourceLayer->fieldSize, sourceLayer->fieldSize);
				}
			}
		}
		return AddOpenCloud(c, cloud);
	}
}
